/*
 * Applies a CustomButton's look from ButtonTransitionState presets in place of Unity's built-in
 * transition. Init records the button's starting look as the normal preset, subscribes to
 * onStateChanged and sets the built-in transition to None. Each reported state is then mapped to a
 * preset, and SetTransitionState sets color, sprite, material and text color at once while
 * tweening scale and position with DOTween. currentState holds the last applied preset, and the
 * next change reads it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using TMPro;

[System.Serializable]
public class ButtonTransitionState
{
	public Color color = Color.white;
	public Color textColor;
	public float scaleFactor = 1f;
	public Ease easeFromScaleMode = Ease.Linear;
	public Sprite sprite;
	public Material material;
	public Vector2 positionOffset = Vector2.zero;
	

	public ButtonTransitionState()
	{
		color = Color.white;
		textColor = Color.white;
		scaleFactor = 1.0f;
	}

	/// <summary>
	/// Captures the button's current look. Field initializers still run, so scaleFactor is 1.
	/// textColor keeps its default of transparent black when there is no TextMeshProUGUI child.
	/// </summary>
	public ButtonTransitionState(Button button, Image targetGraphic)
	{
		color = targetGraphic.color;

		var txt = button.GetComponentInChildren<TextMeshProUGUI>();
		if(txt != null){
			textColor = txt.color;
		}
		
		sprite = targetGraphic.sprite;
		material = targetGraphic.material;
	}
}

public class ButtonTransition : MonoBehaviour
{
	bool listenersAdded = false;
	private EventTrigger eventTrigger;

	[SerializeField]
	private CustomButton button;

	[SerializeField]
	private Image alternateTargetGraphic;

	[SerializeField]
	private bool ignoreText;

	[SerializeField]
	private bool ignoreMaterial;

	[SerializeField]
	private bool ignoreColor;

		private RectTransform buttonTransform;
	private TextMeshProUGUI[] buttonText;
	private const float scaleTime = 0.08f;
	
	[Tooltip("Applies modified scale to Transform of button's target graphic, instead of to the Transform of the button Component itself.")]
	[SerializeField]
	private bool scaleTargetGraphic = false;

	private ButtonTransitionState m_NormalState;
	public ButtonTransitionState normalState
	{
		get { return m_NormalState; }
		set
		{
			// The states are compared by reference, so the new preset is applied at once only
			// while the old normal preset is the one showing.
			bool wasNormal = currentState == m_NormalState;
			m_NormalState = value;
			if (wasNormal)
			{
				SetTransitionState(m_NormalState);
			}
		}
	}

	private ButtonTransitionState currentState;

	[Space]
	[SerializeField]
	private ButtonTransitionState disabledState;

	[SerializeField]
	private ButtonTransitionState pressedState;

	private Image m_Image;
	protected Image image
	{
		get
		{
			if (m_Image == null)
			{
				m_Image = alternateTargetGraphic;
				if (m_Image == null)
				{
					m_Image = button.targetGraphic as Image;
				}
			}

			return m_Image;
		}
	}

    private Vector3 normalScale = Vector3.one;
    private Vector2 originalPosition = Vector2.zero;

	void Init()
	{
		if(button == null)
		{
			button = GetComponent<CustomButton>();
		}

		button.onStateChanged.AddListener(OnStateChanged);

		button.transition = Button.Transition.None;

		if(scaleTargetGraphic)
		{
			buttonTransform = image.rectTransform;
		}else
		{
			buttonTransform = button.GetComponent<RectTransform>();
		}

		// This is the base scale that each state's scaleFactor multiplies: a localScale of 2 with
		// a pressed scaleFactor of 0.9 tweens to 1.8.
		normalScale = buttonTransform.localScale;
		
		m_NormalState = new ButtonTransitionState(button, image);
		// Do not keep custom sprite in this config
		m_NormalState.sprite = null;

		buttonText = button.GetComponentsInChildren<TextMeshProUGUI>();

		currentState = m_NormalState;

		listenersAdded = true;
	}

	/// <summary>
	/// Awake and OnEnable both call Init behind listenersAdded, so whichever runs first does the
	/// setup and the listener is added once.
	/// </summary>
	void OnEnable()
	{
		if(!listenersAdded)
		{
			Init();
		}   
	}

	void Awake()
	{
		if (!listenersAdded)
		{
			Init();
		}
	}

    System.Collections.IEnumerator Start()
    {
		// Waiting for the end of the frame lets layout place the transform before its anchored
		// position is stored as the base for positionOffset.
		yield return new WaitForEndOfFrame();
         originalPosition = buttonTransform.anchoredPosition;
         SetTransitionState(currentState);
	}

	void OnStateChanged(ButtonSelectionState state)
	{
		ButtonTransitionState targetState = m_NormalState;
		switch(state)
		{
			default:
				break;
			case ButtonSelectionState.Pressed:
				targetState = pressedState;
				break;
			case ButtonSelectionState.Disabled:
				targetState = disabledState;
				break;
		}

		SetTransitionState(targetState);
	}

	public void Reset()
	{
		SetTransitionState(m_NormalState);
	}

    void SetTransitionState(ButtonTransitionState state)
	{
		// Calls made before Init, such as Reset or the normalState setter, do nothing here.
		if(buttonTransform == null)
        	return;

		if(!ignoreColor){
			image.color = state.color;
		}
		image.overrideSprite = state.sprite;
		if(!ignoreMaterial){
			image.material = state.material;
		}

		if(!ignoreText){
			for(int i = 0; i < buttonText.Length; i++)
			{
				buttonText[i].color = state.textColor;
			}
		}

		// The ease comes from currentState, which is the preset being left, not the one being
		// entered.
		DOTween.To(()=> buttonTransform.localScale, value => buttonTransform.localScale = value, normalScale * state.scaleFactor, scaleTime)
			.SetEase(currentState.easeFromScaleMode);

		// This compares against currentState before it is replaced below; if the assignment came
		// first, every position tween would be skipped.
		if(state.positionOffset != currentState.positionOffset)
		{
			DOTween.To(()=> buttonTransform.anchoredPosition, value=> buttonTransform.anchoredPosition = value, originalPosition + state.positionOffset, scaleTime);
		}

		currentState = state;
	}
}
