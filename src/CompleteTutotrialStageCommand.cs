/*
 * Reports a completed tutorial stage to the game service. It mirrors the passive-stage command:
 * the stage goes into a read-only request field, the body is serialized after the base headers,
 * and the empty ReceivedResponseBodyPayload discards the reply.
 */
using sharedlibs.rpc;
using snake.game.model;
using snake.game.proto;
using snake.model.tutorial;

public class CompleteTutotrialStageCommand : GameServiceCommand
{
	public readonly ReqCompleteTutorialStage completeTutorialStageReq;

    public CompleteTutotrialStageCommand(TutorialStage completedTutorialStage)
    {
        this.completeTutorialStageReq = new ReqCompleteTutorialStage();
        this.completeTutorialStageReq.tutorialStage = completedTutorialStage;
    }
    public override int RpcType()
    {
        return 43;
    }
    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.completeTutorialStageReq);
    }

}
