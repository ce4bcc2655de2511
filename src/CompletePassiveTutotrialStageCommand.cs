/*
 * Reports a completed passive tutorial stage to the game service. The stage is stored in a public
 * read-only request message and serialized in PrepareRpcRequest after the base headers. The
 * response body is ignored and there is no OnResponded, so callers see only the header effects and
 * the failure callback.
 */
using sharedlibs.rpc;
using snake.game.model;
using snake.game.proto;
using snake.model.tutorial;

public class CompletePassiveTutotrialStageCommand : GameServiceCommand
{
	public readonly ReqCompletePassiveTutorialStage completePassiveTutorialStageReq;

	public CompletePassiveTutotrialStageCommand(PassiveTutorialStage completedTutorialStage)
    {
        this.completePassiveTutorialStageReq = new ReqCompletePassiveTutorialStage();
        this.completePassiveTutorialStageReq.passiveTutorialStage = completedTutorialStage;
    }
	public override int RpcType()
	{
		return 55;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
	}

	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.completePassiveTutorialStageReq);
	}

}
