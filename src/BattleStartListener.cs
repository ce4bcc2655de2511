/*
 * Turns battle start steps into a loading fraction and a translated label, and passes both to the
 * onIncreaseProgress callback. Each OnNextStep call stores the step and reports at once. Values
 * run from 0.1 for ConfigReady to 0.7 for ReadyCommandSent, and None reports 0 with an empty
 * label.
 */
using System;

public class BattleStartListener
{
	public enum BattleStartSteps
	{
		None, ConfigReady, DataCreated, RpcServiceCreated, ModelCreated, WorldCreated, ReadyCommandSent
	}

	private Action<float, string> onIncreaseProgress;

	private BattleStartSteps currentStep = BattleStartSteps.None;
	private LocalisationRepository localisationRepository;

	public BattleStartListener(Action<float, string> onIncreaseProgress, LocalisationRepository localisationRepository)
	{
		this.onIncreaseProgress = onIncreaseProgress;
		this.localisationRepository = localisationRepository;
	}

	/// <summary>
	/// The report depends only on the latest step, not the order of calls: ModelCreated followed by
	/// RpcServiceCreated moves the bar back from 0.45 to 0.3.
	/// </summary>
	public void OnNextStep(BattleStartSteps step)
	{
		this.currentStep = step;
		IncreaseProgress();
	}

	private void IncreaseProgress()
	{
		float progress = 0.0f;
		string info = string.Empty;

		switch (this.currentStep)
		{
			case BattleStartSteps.ConfigReady:
				progress = 0.1f;
				info = localisationRepository.GetTranslation(UILabelConstants.Battle_ConfigReady);
				break;
			case BattleStartSteps.DataCreated:
				progress = 0.2f;
				info = localisationRepository.GetTranslation(UILabelConstants.Battle_DataCreated);
				break;
			case BattleStartSteps.RpcServiceCreated:
				progress = 0.3f;
				info = localisationRepository.GetTranslation(UILabelConstants.RpcService_Created);
				break;
			case BattleStartSteps.ModelCreated:
				progress = 0.45f;
				info = localisationRepository.GetTranslation(UILabelConstants.Battle_ModelCreated);
				break;
			case BattleStartSteps.WorldCreated:
				progress = 0.6f;
				info = localisationRepository.GetTranslation(UILabelConstants.Battle_WorldCreated);
				break;
			case BattleStartSteps.ReadyCommandSent:
				progress = 0.7f;
				info = localisationRepository.GetTranslation(UILabelConstants.Battle_ReadyCommandSent);
				break;
			default:
				break;
		}

		// With no callback, steps are still stored and labels still translated, but nothing is
		// reported.
		if (this.onIncreaseProgress != null)
			this.onIncreaseProgress(progress, info);
	}
}
