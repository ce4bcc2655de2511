/*
 * Searches alliances by name, member-count bounds, a trophy ceiling and a location as type 29, and
 * gives OnResponded only the list of AllianceSearchInfo from the reply, not the whole response.
 */
using System;
using System.Collections.Generic;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.model;
using snake.game.proto;

public class SearchAlliancesCommand : GameServiceCommand
{

    /// <summary>
    /// Receives resp.alliances, not the RespSearchAlliances object itself.
    /// </summary>
    public Action<List<AllianceSearchInfo>> OnResponded;

    private ReqSearchAlliances reqSearchAlliances;

    public SearchAlliancesCommand(String name,int minMembers,int maxMembers,int maxTrophyPoints,string location)
    {
        this.reqSearchAlliances = new ReqSearchAlliances();
        this.reqSearchAlliances.name = name;
        // The member and trophy bounds are passed through unchanged; nothing here checks that
        // minMembers is at most maxMembers.
        this.reqSearchAlliances.minMembers = minMembers;
        this.reqSearchAlliances.maxMembers = maxMembers;
        this.reqSearchAlliances.maxTrophyPoints = maxTrophyPoints;
        this.reqSearchAlliances.location = location;
    }

    override public int RpcType() {
        return 29;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoded before the handler check.
        RespSearchAlliances resp = MessageReader.MergeFrom<RespSearchAlliances>(new RespSearchAlliances(), bytes);
        if(this.OnResponded != null) {
            this.OnResponded(resp.alliances);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.reqSearchAlliances);
    }
}
