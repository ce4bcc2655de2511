/*
 * Extends NetworkConfig with two battle settings, a TCP flag and a poll interval.
 */
using common;
using org.garvavia.network;

public class BattleNetworkConfig : NetworkConfig
{
    public bool isTcp = false;
    public float pollInterval = 0.1f;
}
