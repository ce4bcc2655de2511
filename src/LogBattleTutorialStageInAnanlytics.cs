/// <summary>
/// The battle tutorial reached a stage.
/// </summary>
public class LogBattleTutorialStageInAnanlytics : ActionEvent
{
    /// <summary>
    /// Fixed at construction. DoView passes them unchanged to analyticsHelper.LogTutorialProgress.
    /// </summary>
    private readonly string stageName;
    private readonly int stageNumber;

    public LogBattleTutorialStageInAnanlytics(string stageName, int stageNumber)
    {
        this.stageName = stageName;
        this.stageNumber = stageNumber;
    }

    public override void DoView()
    {
        actionEventServiceRepository.analyticsHelper.LogTutorialProgress(stageName, stageNumber);
    }
}
