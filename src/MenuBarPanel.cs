using System.Collections;
using System.Collections.Generic;
using common.unity;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel at the bottom of the game that allows to navigate
/// </summary>
class MenuBarPanel : UIDialogPanel
{
	/// Reference to localisation repository
	private LocalisationRepository localisationRepository;
    
    /// Reference to the selected indicator
    [SerializeField]
	private RectTransform selectedIndicator;

    #region Sound
    /// Refernece to audio source
    [SerializeField]
    private AudioSource audioSource;

    /// <summary>
    /// Initialised with the local player.
    /// </summary>
    [SerializeField]
    private SoundEffectController soundEffectController;

    /// Button click audio clip name
    private const string buttonClickSoundName = "Nav_Accept";
    #endregion

    #region Buttons
	/// Panel buttons
	[SerializeField]
	private MenuButton[] panelButtons;

	/// Map from panel type to panel button
	private Dictionary<MainDialog.PanelType, MenuButton> buttons = new Dictionary<MainDialog.PanelType, MenuButton>();

	/// Selected button type
	private MainDialog.PanelType selectedButton;

	/// The selected button preferred with
	private float selectedButtonPreferredWidth = 0.0f;

	/// The selected button actual size
	private Vector2 selectedButtonActualSize;

	/// The deselected button actual size
	private Vector2 deselectedButtonSize;

	/// Time it takes to move selected indicator
	[SerializeField]
	private float indicatorMoveTime = 0.3f;

	/// Selection ease mode
	[SerializeField]
	Ease selectionEaseMode = Ease.InOutSine;
	#endregion

	#region Interactable
	// Indicates if menu bar buttons can be selected and used
	[HideInInspector]
	public bool interactable = true;
	#endregion

	protected override void InitPanel()
	{
		localisationRepository = globalContext.localisationRepository;

        soundEffectController.Init(globalContext.GetLocalPlayer());

        audioSource = GetComponent<AudioSource>();

        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }

		for (int i = 0; i < panelButtons.Length; i++)
		{
			MainDialog.PanelType type = panelButtons[i].type;

			if (type != MainDialog.PanelType.None)
			{
				buttons[type] = panelButtons[i];
				
				panelButtons[i].Init(localisationRepository.GetEnum(type.ToString()), OnButtonClicked);
			}
		}
		// The indicator's authored width becomes the width a selected button expands to.
		selectedButtonPreferredWidth = selectedIndicator.rect.width;
		StartCoroutine(StoreSizeRoutine());
	}
	
	/// <summary>
	/// Stores size of selected button and also use it to initialize object
	/// </summary>
	private IEnumerator StoreSizeRoutine()
	{		
		// Select first button to initialize stuff
		selectedIndicator.gameObject.SetActive(false);
		// Selects Map once so the button sizes exist before they are measured.
		SelectCurrentButton(MainDialog.PanelType.Map, true);

        // Waiting a frame to compute the positions correctly, since they might get screwed up due to resize of canvas
        yield return null;

        selectedIndicator.gameObject.SetActive(true);
		
		if (selectedButton == MainDialog.PanelType.None)
		{
			SelectCurrentButton(MainDialog.PanelType.Map, true);
		}

		// Both sizes use the rect width for x and y; only x is read afterwards.
		Rect selectedButtonRect = buttons[selectedButton].GetComponent<RectTransform>().rect;
		selectedButtonActualSize = new Vector2(selectedButtonRect.width, selectedButtonRect.width);

		// The Clan button is assumed to be unselected at this point and serves as the reference
		// width for every unselected button.
		Rect deselectedButtonRect = buttons[MainDialog.PanelType.Clan].GetComponent<RectTransform>().rect;
		deselectedButtonSize = new Vector2(deselectedButtonRect.width, deselectedButtonRect.width);
		
		selectedIndicator.sizeDelta = new Vector2(selectedButtonActualSize.x, selectedIndicator.sizeDelta.y);
		
		// Need to reselect current button to update positions
		MainDialog.PanelType previousSelectedButton = selectedButton;
		// Clearing selection bypasses the same-type early return so the indicator moves with the
		// measured sizes.
		selectedButton = MainDialog.PanelType.None;
		SelectCurrentButton(previousSelectedButton, true);
	}

	/// <summary>
	/// Returns the button for type
	/// </summary>
	/// <returns>The button.</returns>
	/// <param name="type">Type.</param>
	public MenuButton GetButton(MainDialog.PanelType type)
	{
		MenuButton foundButton = null;

		buttons.TryGetValue(type, out foundButton);

		return foundButton;
	}
	
	private void OnButtonClicked(MainDialog.PanelType type)
	{
        // Scrolling is requested even when not interactable, so ScrollToPanel can show the locked
        // message.
        mainDialog.ScrollToPanel(type);

        if(interactable)
        {
            SelectCurrentButton(type);
            audioSource.PlayOneShot(globalContext.audioClipPool.GetAudioClip(buttonClickSoundName));
		}
	}

	public void SelectCurrentButton(MainDialog.PanelType newType, bool instant = false)
	{
		// Repeat selections are ignored, so selecting the same type again neither animates nor
		// moves the indicator.
		if (selectedButton == newType) 
		{
			return;
		}

		if (buttons.ContainsKey (selectedButton)) 
		{
			buttons[selectedButton].Unselect (instant);
		}

		selectedButton = newType;
		
		if (buttons.ContainsKey (selectedButton)) 
		{
			buttons[selectedButton].Select(selectedButtonPreferredWidth, instant);
			
			RectTransform newSelectedButtonTransform = buttons[selectedButton].GetComponent<RectTransform>();
			
			// Buttons left of the selected one are all at unselected width; e.g. sibling index 2,
			// unselected width 100, selected width 160 gives 200 + 80 = 280.
			float horPos = deselectedButtonSize.x * newSelectedButtonTransform.GetSiblingIndex();
			horPos += selectedButtonActualSize.x * 0.5f;
			
			Vector2 newPosition = new Vector2(horPos, selectedIndicator.anchoredPosition.y);
			if(instant) {
				selectedIndicator.anchoredPosition = newPosition;
			} else {
				DOTween.To(() => selectedIndicator.anchoredPosition, (Vector2 newValue) => selectedIndicator.anchoredPosition = newValue, newPosition, indicatorMoveTime).SetEase(selectionEaseMode);
			}
		}
	}

	
}
