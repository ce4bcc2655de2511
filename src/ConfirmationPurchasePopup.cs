/*
 * Fills a purchase prompt and wires its buttons. InitDependencies must run before Init, since Init
 * uses the localisation repository to name the currency in the cost line. Init sets the texts,
 * shows the extra message only when it is not null or empty, and rebinds both buttons.
 */
using System;
using snake.gameconfig;
using snake.gameconfig.iap;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks the player to confirm paying an amount of a currency. OK and cancel close the popup, then
/// run their action.
/// </summary>
public class ConfirmationPurchasePopup : UIPopup
{
	private LocalisationRepository localisationRepository;

	[SerializeField]
	private TextMeshProUGUI titleText;
	[SerializeField]
	private TextMeshProUGUI messageText;
	[SerializeField]
	private TextMeshProUGUI additionalMessageText;
	[SerializeField]
	private TextMeshProUGUI costText;
	[SerializeField]
	private Button okButton;
	[SerializeField]
	private Button cancelButton;

	private Action onOk;
	private Action onCancel;

	public override void InitDependencies(GlobalContext globalContext)
	{
		localisationRepository = globalContext.localisationRepository;
	}

	public void Init(string title, string message, CurrencyType currencyType, Action onOk = null, Action onCancel = null,
		int amount = 0, bool queryPurchaseServer = false, BundleProduct offerBasedProduct = null, IAPProduct product = null,
		string productId = null, string additionalMessage = null)
	{
		this.onOk = onOk;
		this.onCancel = onCancel;

		titleText.text = title;
		messageText.text = message;
		additionalMessageText.text = additionalMessage;
		additionalMessageText.gameObject.SetActive(!string.IsNullOrEmpty(additionalMessage));
		// The cost is the amount and the currency's localised name: amount 50 of Coins looks up
		// the name for "Coins". A hero or skin piece looks up its type name alone, since no
		// template id is passed.
		costText.text = amount + " " + localisationRepository.GetCurrencyName(CurrencyHelper.CurrencyTemplateId(currencyType));

		// Clearing the listeners first means a popup initialised again still runs one handler per
		// click.
		okButton.onClick.RemoveAllListeners();
		okButton.onClick.AddListener(OnOkClicked);
		cancelButton.onClick.RemoveAllListeners();
		cancelButton.onClick.AddListener(OnCancelClicked);
	}

	public Button GetOKButton()
	{
		return okButton;
	}

	private void OnOkClicked()
	{
		// The popup is closed before the action runs; a null action just closes it.
		Close();
		if (onOk != null)
		{
			onOk();
		}
	}

	private void OnCancelClicked()
	{
		Close();
		if (onCancel != null)
		{
			onCancel();
		}
	}
}
