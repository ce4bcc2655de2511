using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles the menu expansion based on their type
/// </summary>
class MenuButton : MonoBehaviour
{
	/// <summary>
    /// Gets the type.
    /// </summary>
    /// <value>The type.</value>
    public MainDialog.PanelType type 
	{
    	get 
    	{
           return m_Type; 
    	}
    }

	/// <summary>
	/// Gets the tween identifier.
	/// </summary>
	/// <value>The tween identifier.</value>
	private string tweenId
	{
		get
		{
			// One id per panel type, so a new resize kills only this button's tween.
			return "ChangeSize " + type;
		}
	}
	
	/// Reference to button
	public Button button;
	
	/// Text label for button text
	[SerializeField]
	private TextMeshProUGUI label;

	private RectTransform thisTransform;

	private LayoutElement layoutElement;

	private float originalHeight;
	
	[SerializeField]
	private LayoutElement buttonContentLayout;
	
	[SerializeField]
	private Animator buttonContentAnimator;

	[SerializeField]
	private GameObject notificationObject;

	/// Panel type
	[SerializeField]
	private MainDialog.PanelType m_Type;

	/// Time it takes to change size
	[SerializeField]
	private float timeToChangeSize = 0.75f;

	/// <summary>
	/// Inits the button.
	/// </summary>
	/// <param name="text">Text.</param>
	/// <param name="onClickFunction">On click function.</param>
	public void Init(string text, System.Action<MainDialog.PanelType> onClickFunction)
	{
		label.text = text;

		if (onClickFunction != null)
		{
			button.onClick.AddListener(() => onClickFunction(type));
		}

		thisTransform = GetComponent<RectTransform>();
		layoutElement = GetComponent<LayoutElement>();
		
		// Holds the width despite its name; Unselect restores it.
		originalHeight = layoutElement.preferredWidth;
		buttonContentLayout.preferredWidth = layoutElement.preferredWidth;
		buttonContentAnimator.SetBool("selected", false);
	}
	
	public void Select(float newHeight, bool instant)
	{
		ChangeSelectedState(true, newHeight, instant);
	}
	
	public void Unselect(bool instant)
	{
		ChangeSelectedState(false, originalHeight, instant);
	}

	private void ChangeSelectedState(bool selected, float newSize, bool instant)
	{		
		buttonContentAnimator.SetBool("selected", selected);
				
		if (instant)
		{
			layoutElement.preferredWidth = newSize;
			buttonContentLayout.preferredWidth = newSize;
			return;
		}

		// Kills any resize still running so two tweens never set the width at the same time.
		DOTween.Kill(tweenId);

		DOTween.To(() => layoutElement.preferredWidth, (float newValue) => 
        {
            layoutElement.preferredWidth = newValue;
		    buttonContentLayout.preferredWidth = newValue;
        }, newSize, timeToChangeSize).SetEase(Ease.InOutSine).SetId(tweenId);
	}
	
	/// <summary>
	/// Returns the image object
	/// </summary>
	/// <returns>The image object.</returns>
	public GameObject GetImageObject()
	{
		return buttonContentAnimator.gameObject;
	}

	public void ShowNotifications(bool show)
	{
		if (show)
		{
			notificationObject.SetActive(true);
		}
		else
		{
			notificationObject.SetActive(false);
		}
	}
}
