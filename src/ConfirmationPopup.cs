using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message with an OK button, or a question with OK and cancel. Either button closes the popup,
/// then runs its action.
/// </summary>
public class ConfirmationPopup : UIPopup
{
	[SerializeField]
	private TextMeshProUGUI titleText;
	[SerializeField]
	private TextMeshProUGUI messageText;
	[SerializeField]
	private Button okButton;
	[SerializeField]
	private TextMeshProUGUI okButtonLabel;
	[SerializeField]
	private Button cancelButton;

	private Action onOk;
	private Action onCancel;

	/// <summary>
	/// Only an OK button; promptCloseManual runs once the player has closed the message with it.
	/// A null okLabel keeps the button's own label.
	/// </summary>
	public void InitOKMessage(string title, string message, Action promptCloseManual = null, string okLabel = null)
	{
		Init(title, message, promptCloseManual, null);
		cancelButton.gameObject.SetActive(false);
		if (okLabel != null)
		{
			okButtonLabel.text = okLabel;
		}
	}

	public void Init(string title, string message, Action onOk, Action onCancel)
	{
		titleText.text = title;
		messageText.text = message;
		this.onOk = onOk;
		this.onCancel = onCancel;
		cancelButton.gameObject.SetActive(true);

		okButton.onClick.RemoveAllListeners();
		okButton.onClick.AddListener(OnOkClicked);
		cancelButton.onClick.RemoveAllListeners();
		cancelButton.onClick.AddListener(OnCancelClicked);
	}

	private void OnOkClicked()
	{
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
