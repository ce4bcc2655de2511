/*
 * On each Update, reports any pending network-issue signal once through ShowSignal and then resets
 * it to NoIssue, so later updates do not repeat it.
 */
using System;
using net.rpc;

public class NetSignalUpdateListener : StateUpdateListener
{
    private NetworkIssueSignalType signalType;

    public Action<NetworkIssueSignalType> ShowSignal;

    public override void Update()
    {
        if (signalType != NetworkIssueSignalType.NoIssue)
        {
            if (ShowSignal != null)
            {
                ShowSignal(signalType);
            }
            signalType = NetworkIssueSignalType.NoIssue;
        }

    }
}
