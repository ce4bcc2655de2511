/*
 * Lists alliances whose names match a search. InitDependencies binds the buttons and labels. Init
 * stores the join callback, adds input listeners and immediately starts a search with the current
 * text. Each search hides the results, shows the loading icon and locks the controls.
 * OnSearchResultReceived restores them and fills one result row per returned alliance.
 */
using System;
using System.Collections.Generic;
using snake.game.model;

using UnityEngine;
using UnityEngine.UI;
using TMPro;
using snake.gameconfig;
using snake.game.proto;


public class FindAllianceContentPanel : UITab
{
	[SerializeField] private AllianceSearchResultItem searchItemPrefab;
	[SerializeField] private GameObject resultRoot;
	[SerializeField] private Transform loadingIconParent;

	[Header("Controls")]
	[SerializeField] private TextMeshProUGUI nameLabel;
	[SerializeField] private TMP_InputField searchInput;
	[SerializeField] private Button btnSearch;
	[SerializeField] private Button btnClearInput;
	[SerializeField] private TextMeshProUGUI searchTipText;

	private GlobalContext globalContext;

	/// <summary>
	/// Passed to every result row, which uses it when the player joins an alliance from the list.
	/// </summary>
	private Action onJoinAlliance;

	private ScrollItemManager<AllianceSearchResultItem> searchResultManager = new ScrollItemManager<AllianceSearchResultItem>();
	private List<AllianceSearchResultItem> searchResultItems = new List<AllianceSearchResultItem>();

	public override void InitDependencies (GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		LocalisationRepository localRepo = globalContext.localisationRepository;
		globalContext.uiHelper.ShowLoadingIcon (loadingIconParent);

		btnSearch.onClick.AddListener (OnSearchAlliance);
		btnClearInput.onClick.AddListener (() => {
			searchInput.text = string.Empty;
		});

		globalContext.uiHelper.SetControlLabel (btnSearch.gameObject, "SearchButton_AllianceSearch", localRepo);
		nameLabel.text = localRepo.GetTranslation ("Name_AllianceCreate");
		globalContext.uiHelper.SetControlLabel (searchInput.placeholder.gameObject, "SearchNamePlaceholder_AllianceSearch", localRepo);
		searchTipText.text = globalContext.localisationRepository.GetTranslation ("SearchInputTip_AllianceSearch");
	}

	public void Init (Action onJoinAlliance)
	{
		this.onJoinAlliance = onJoinAlliance;

		searchInput.onValidateInput += (string input, int charIndex, char addedChar) =>
		{
			return ValidateSearchTextInput(addedChar);
		};

		searchInput.onValueChanged.AddListener ((string searchString) => {
			ValidateSearchText (searchString);
		});

		ValidateSearchText (searchInput.text);

		OnSearchAlliance ();
	}

	private void OnSearchAlliance ()
	{
		resultRoot.SetActive (false);
		loadingIconParent.gameObject.SetActive (true);
		
		string nameToSearch = searchInput.text;
		searchInput.interactable = false;
		btnSearch.interactable = false;

		// The name is sent as typed. An empty string is not blocked here, because
		// ValidateSearchText only rejects null.
		SearchAlliancesCommand searchCmd = new SearchAlliancesCommand (nameToSearch, -1, -1, -1, null);
		searchCmd.OnResponded = OnSearchResultReceived;
		globalContext.GetGameRpcService ().ExecuteCmd (searchCmd, false);

	}

	private void OnSearchResultReceived (List<AllianceSearchInfo> results)
	{
		loadingIconParent.gameObject.SetActive (false);
		resultRoot.SetActive (true);
		searchInput.interactable = true;

		ValidateSearchText (searchInput.text);

		// Asks the manager for results.Count rows in searchResultItems. The factory makes new rows
		// from the prefab and parents them with worldPositionStays false, so they take the result
		// root's layout.
		searchResultManager.GetScrollItems (searchResultItems, results.Count, () =>{
			AllianceSearchResultItem item = Instantiate(searchItemPrefab);
			item.transform.SetParent (resultRoot.transform, false);
			return item;
		});
			
		// Bounded by both counts so that neither list is read past its end. The rank passed is
		// 1-based; for example, the third result gets 3.
		for (int i = 0; i < results.Count && i < searchResultItems.Count; i++) {
			searchResultItems [i].SetAllianceInfo (globalContext, results [i], i + 1, null, onJoinAlliance);
		}
		// An empty result replaces the tip text with a no-results message, and any non-empty
		// result restores the normal tip.
		if (results.Count == 0) {
			searchTipText.text = globalContext.localisationRepository.GetTranslation ("SearchNoResults_AllianceSearch");
		} else {
			searchTipText.text = globalContext.localisationRepository.GetTranslation ("SearchInputTip_AllianceSearch");
		}
	}

	/// <summary>
	/// Enables the search button for any non-null text, including an empty string.
	/// </summary>
	private bool ValidateSearchText (string searchText)
	{
		bool valid = searchText != null;
		btnSearch.interactable = valid;
		return valid;
	}

	/// <summary>
	/// Drops any character the search field's font cannot draw by returning '\0'.
	/// </summary>
	private char ValidateSearchTextInput (char charToValidate)
	{
		char ret = charToValidate;
		if (!searchInput.textComponent.font.HasCharacter (charToValidate)) {
			ret = '\0';
		}
		return ret;
	}
}
