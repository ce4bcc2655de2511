/*
 * Shows the map's localised name and a countdown, then calls the callback passed to Init; the
 * dialog is closed by being destroyed.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// Shown before a single-player battle starts: counts the wait down, then hands on to the battle.
/// </summary>
public class WaitingToStartDialog : BattleUIDialog
{
	private LocalisationRepository localisationRepository;

	[SerializeField]
	private float waitTimeSecs = 3f;
	[SerializeField]
	private TextMeshProUGUI mapNameText;
	[SerializeField]
	private TextMeshProUGUI countdownText;

	/// <summary>
	/// Must run before Init, which reads the map name through localisationRepository.
	/// </summary>
	public override void InitDependencies(BattleContext battleContext)
	{
		localisationRepository = battleContext.globalContext.localisationRepository;
	}

	public void Init(BattleModel battleModel, Action onWaitFinished)
	{
		mapNameText.text = localisationRepository.GetMapLevelName(battleModel.mapLevelTemplate.levelId);
		StartCoroutine(Countdown(onWaitFinished));
	}

	private IEnumerator Countdown(Action onWaitFinished)
	{
		// With waitTimeSecs at 0 or less the loop is skipped, and onWaitFinished runs inside the
		// StartCoroutine call.
		float timeLeft = waitTimeSecs;
		while (timeLeft > 0)
		{
			// Rounded up: with 3 s set it shows 3 until 1 s has passed, and it never shows 0.
			countdownText.text = Mathf.CeilToInt(timeLeft).ToString();
			yield return null;
			timeLeft -= Time.deltaTime;
		}
		onWaitFinished();
	}

	public override bool IsCloseByDestroy()
	{
		return true;
	}

	public override string GetDialogID()
	{
		return "WaitingToStartDialog";
	}
}
