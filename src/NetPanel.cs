/*
 * Debug network indicator. SetDisplayState shows the signal and lag panels only outside production
 * and when the ShowBattleLag flag is on. Lag in milliseconds maps to signal levels 3 down to 0 and
 * is also printed; network issue types map to low levels, and reconnecting also blinks.
 */
using DG.Tweening;
using net.rpc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class NetPanel : MonoBehaviour
{
	[SerializeField] private NetSignalPanel signalPanel;
	[SerializeField] private LagPanel lagPanel;

	bool shouldDisplay;

	public void SetDisplayState(GlobalContext globalContext)
	{
		shouldDisplay = !globalContext.IsProduction()
			&& globalContext.flagsService.GetFlag(FlagsService.Flag.ShowBattleLag);
		signalPanel.gameObject.SetActive(shouldDisplay);
		lagPanel.gameObject.SetActive(shouldDisplay);
	}

	public void ShowLag(long lag)
	{
		// Below 300 ms gives 3, below 900 gives 2, below 1500 gives 1, and anything else gives 0;
		// for example, 950 ms shows level 1.
		if (lag < 300)
		{
			signalPanel.ShowSignal(3);
		}
		else if (lag < 900)
		{
			signalPanel.ShowSignal(2);
		}
		else if (lag < 1500)
		{
			signalPanel.ShowSignal(1);
		}
		else
		{
			signalPanel.ShowSignal(0);
		}

		lagPanel.ShowLag(lag);
	}

	public void ShowSignal(NetworkIssueSignalType signalType)
	{
		switch (signalType)
		{
			case NetworkIssueSignalType.Receiving:
				signalPanel.ShowSignal(0);
				break;
			case NetworkIssueSignalType.Sending:
				signalPanel.ShowSignal(0);
				break;
			case NetworkIssueSignalType.FlushDelay:
				signalPanel.ShowSignal(1);
				break;
			case NetworkIssueSignalType.Reconnecting:
				signalPanel.ShowSignal(1);
				signalPanel.BlinkSignal();
				break;
		}
	}
}
