/*
 * Keeps an integer between minValue and maxValue and changes it through two buttons whose press
 * and release are caught by EventTrigger entries. A release within ScrollDelay of the press steps
 * once by increment. Holding longer starts a coroutine that steps by 1 at most MaxChangesPerSecond
 * times a second until it reaches a bound, and the release then only stops it. With loop on,
 * hold-repeat is off and a tap past a bound wraps to the other bound, while SetValue handles each
 * change and sets which buttons stay interactable.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections;
using UnityEngine;
using System;

[AddComponentMenu("UI/DaldeTia/Spinner")]
[DisallowMultipleComponent]
public class IntSpinner : UIBehaviour
{
	public const float ScrollDelay		= 1.0f; 
	/// <summary>
	/// At 9 changes a second, held steps are about 0.111 seconds apart.
	/// </summary>
	public const int  MaxChangesPerSecond = 9;

	[Serializable]
	public class IntSpinnerEvent : UnityEvent<int> {}
	
	// a routine for increasing and decreasing values
	// by holding an up or down button
	Coroutine scrollCoroutine;

	// is our text view scrolling atm?
	protected bool isScrolling { get; set; }

	[SerializeField]
	int m_MinValue	= 0;

	[SerializeField]
	int m_MaxValue	= 10;	

	[SerializeField]
	int m_Value;

    public IntSpinnerEvent onValueChanged;
    
    public int increment = 1;

    [SerializeField]
    protected Button reduceValueButton;
    
    [SerializeField]
    protected Button increaseValueButton;
    
    [SerializeField]
    protected TMPro.TextMeshProUGUI valueDisplay;

    [SerializeField]
    bool loop;

    public int minValue
    {
		get
		{
			return m_MinValue;
		}
		set
		{
			// A value left below the new minimum is first raised to it, with callbacks.
			if(m_Value < value)
			{
				SetValue (value, true);
			}
			m_MinValue = value;
		}
    }
    
    public int maxValue
    {
		get
		{
			return m_MaxValue;
		}
		set
		{
			if(m_Value > value)
			{
				SetValue (value, true);
			}
			m_MaxValue = value;
		}
    }
    
    /// <summary>
    /// Read-only; changes go through SetValue so that bounds, display and callbacks are applied.
    /// </summary>
    public int value
    {
		get
		{
			return m_Value;
		}
    }

    /// <summary>
    /// OnEnable runs on every enable, and without this flag each run would add another set of
    /// trigger entries, making one tap step several times.
    /// </summary>
    bool listenersAdded = false;

    protected override void OnEnable()
    {
		base.OnEnable();

		AddListeners();
    }
    
    protected override void Start()
    {
		base.Start ();

		m_Value = Mathf.Clamp(m_Value, m_MinValue, m_MaxValue);

		// The value equals m_Value here, so SetValue changes nothing and only refreshes the
		// buttons' interactable state.
		SetValue (m_Value, false);
    }

    void AddListeners()
    {
		if(listenersAdded)
		{
			return;
		}
		
		// An EventTrigger already on a button is reused; otherwise one is added.
		var rbe = reduceValueButton.GetComponent<EventTrigger>();

		if(rbe == null)
		{
			rbe = reduceValueButton.gameObject.AddComponent<EventTrigger>();
		}

		var ibe = increaseValueButton.GetComponent<EventTrigger>();

		if(ibe == null)
		{
			ibe = increaseValueButton.gameObject.AddComponent<EventTrigger>();
		}

		var rup = new EventTrigger.Entry();

		rup.eventID = EventTriggerType.PointerDown;
		rup.callback.AddListener( (data) => {OnReduceButtonPointerDown((PointerEventData)data);} );
		rbe.triggers.Add(rup);
		
		
		var iup = new EventTrigger.Entry();

		iup.eventID = EventTriggerType.PointerDown;
		iup.callback.AddListener( (data) => {OnIncreaseButtonPointerDown((PointerEventData)data);} );
		ibe.triggers.Add(iup);
		
		
		var rdown = new EventTrigger.Entry();

		rdown.eventID = EventTriggerType.PointerUp;
		rdown.callback.AddListener( (data) => {OnReduceButtonPointerUp((PointerEventData)data);} );
		rbe.triggers.Add(rdown);

		
		var idown = new EventTrigger.Entry();

		idown.eventID = EventTriggerType.PointerUp;
		idown.callback.AddListener( (data) => {OnIncreaseButtonPointerUp((PointerEventData)data);} );
		ibe.triggers.Add(idown);

		listenersAdded = true;
    }
    
    public virtual bool SetValue(int newValue, bool invokeCallbacks = true)
    {
		bool valueChanged = false;
		
		// Unchanged or out-of-range values are ignored and false is returned, yet the buttons are
		// still refreshed below.
		if(newValue!= m_Value && newValue >=minValue && newValue <= maxValue)
		{
			m_Value = newValue;
			DisplayValue();

			if(invokeCallbacks)
			{
                onValueChanged.Invoke(m_Value);
			}
			valueChanged = true;
		}
		
		// Example: with min 0, max 10 and value 10, the increase button turns off unless loop is
		// set.
		reduceValueButton.interactable = m_Value > minValue || loop;
		increaseValueButton.interactable = m_Value < maxValue || loop;

		return valueChanged;
    }
    
    
    protected virtual void DisplayValue()
    {
		if(valueDisplay != null)
		{
			valueDisplay.text	= m_Value.ToString();		
		}
    }
    
    
    //scrolls the spinner, delayed and in it's own coroutine
    private IEnumerator ScrollSpinner (bool raise)
    {
		yield return new WaitForSeconds(ScrollDelay);
		
		isScrolling	= true;

		int direction = raise ? 1 : -1;

		// Steps by 1 rather than by increment, and each step raises onValueChanged; at a bound the
		// loop ends, but isScrolling stays true until pointer-up.
		while( (raise && m_Value < maxValue) || (!raise && m_Value > minValue))
		{
			SetValue (m_Value + direction);
			
			yield return new WaitForSeconds(1.0f/MaxChangesPerSecond);
		}
    }
    
    // used when scrolling is done so that we know scrolling has ended next update
    void EndScrolling ()
    {		
		if (scrollCoroutine != null)
		{
            StopCoroutine (scrollCoroutine);
		}
		
		isScrolling	= false;
    }

    //handlers called by the UI element's events/delegates

    public void OnReduceButtonPointerDown(PointerEventData data)
    {
		if (scrollCoroutine != null)
		{
            StopCoroutine (scrollCoroutine);
		}

		// With loop on no hold coroutine starts, so isScrolling stays false and every release
		// counts as a tap.
		if(!loop)
		{
			scrollCoroutine = StartCoroutine (ScrollSpinner (false));
		}
    }

    public void OnReduceButtonPointerUp(PointerEventData data)
    {
		// single click behaviour if value is not currently being scrolled
		if (!isScrolling)
		{
			if(m_Value - increment >= minValue)
			{
				SetValue (m_Value - increment);
			}
			else if(loop)
			{
				SetValue(maxValue);
			}
		}
		EndScrolling ();
    }
    
    public void OnIncreaseButtonPointerDown(PointerEventData data)
    {
		if (scrollCoroutine != null)
		{
            StopCoroutine (scrollCoroutine);
		}
		if(!loop)
		{
			scrollCoroutine = StartCoroutine (ScrollSpinner (true));
		}
    }
    
    public void OnIncreaseButtonPointerUp(PointerEventData data)
    {
		// single click behaviour if value is not currently being scrolled
		if (!isScrolling)
		{
			// Example: with value 9, increment 2 and max 10, 11 exceeds the max, so nothing
			// happens without loop; with loop the value jumps to minValue, not to 1.
			if(m_Value + increment <= maxValue)
			{
				SetValue (m_Value + increment);
			}
			else if(loop)
			{
				SetValue(minValue);
			}
		}
		EndScrolling ();
    }
    
    public void DisableEditing()
    {
		ToggleInteractable(false);
    }

    public void EnableEditing()
    {
		ToggleInteractable(true);
    }

    void ToggleInteractable(bool flag)
    {
		// Disabling lasts only until the next SetValue, which recomputes both buttons.
		if (flag)
		{
			reduceValueButton.interactable = m_Value > minValue || loop;
			increaseValueButton.interactable = m_Value < maxValue || loop;
		}
		else
		{
			reduceValueButton.interactable = false;
			increaseValueButton.interactable = false;
		}
    }
    
}
