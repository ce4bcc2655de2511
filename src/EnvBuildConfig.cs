/*
 * Holds per-build environment settings: version and environment names, debug flags, the game and
 * battle network configs, RPC timing, host shortcuts, and tuning numbers with their defaults.
 */
using System.Collections.Generic;
using net.rpc;
using UnityEngine;

public class EnvBuildConfig
{
    public string clientVersion;
    public string envName;

    /// <summary>
    /// Should disabled in production
    /// </summary>
    public bool devMode;

    public bool replayWithReverting;

    public GameNetworkConfig gameNetConfig;
    public BattleNetworkConfig battleNetConfig;
    public RpcServiceConfig rpcServiceConfig;
    public Dictionary<string, string> hostShortCuts;

    public int missingEventFetchSize  =5;
    public int quadTreeDefaultCapacity = 100;

    /// show red light at T - eventRedSignalDelayedTicks
    public int eventRedSignalDelayedTicks = 4;

    public int battlePingTimes = 20;
    public int battlePingDurationMS = 1000;
}
