/*
 * Network settings for the game connection, adding nothing to NetworkConfig.
 */
using org.garvavia.network;

public class GameNetworkConfig : NetworkConfig
{
}
