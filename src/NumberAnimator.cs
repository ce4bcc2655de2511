/*
 * Shows an integer in a TextMeshProUGUI, either set at once or counted toward a target with a
 * pulsing scale. m_TargetValue feeds the count, the optional sign and the optional color. Because
 * of that, the sign and color match the final value while the count is still running. Starting a
 * count or setting a value stops any running count and restores the text's scale.
 */
using UnityEngine;
using System.Collections;
using TMPro;
using System;

public class NumberAnimator : MonoBehaviour 
{
	[SerializeField] private TextMeshProUGUI m_TextComponent;
		
	public bool changeColor = false;
	public bool showSign = false;
	
	private Coroutine valueChangeCoroutine;
	private Vector3 m_TextInitialScale;
		
	private float m_CurrentValue;
	private float m_TargetValue;
		
	public void SetValue(int newValue)
    {
		if(valueChangeCoroutine != null)
		{
			StopCoroutine(valueChangeCoroutine);
			m_TextComponent.transform.localScale = m_TextInitialScale;
		}
				
		m_TargetValue = newValue;
				
    	SetTextValue((int)m_TargetValue);
				
		if(changeColor)
    	{
			SetTextColor();
    	}
	}
			
	/// <summary>
	/// Starting a new animation stops any running one and restores the text to its initial scale.
	/// </summary>
	public void AnimateValue(int initialValue, int newValue, float animationDelayTime = 0.0f, Action<float> onValueChanged = null, Action onComplete = null)
	{
		if(valueChangeCoroutine != null)
		{
			StopCoroutine(valueChangeCoroutine);
			m_TextComponent.transform.localScale = m_TextInitialScale;
		}
					
		valueChangeCoroutine = StartCoroutine(AnimateValue_Routine(initialValue, newValue, animationDelayTime, onValueChanged, onComplete));
	}	
	
    private IEnumerator AnimateValue_Routine(int initialValue, int newValue, float animationDelayTime = 0.0f, Action<float> onValueChanged = null, Action onComplete = null)
    {
    	Transform textTransform = m_TextComponent.transform;
    	Vector3 textInitialScale = textTransform.localScale;
    	// Stored so that an interrupted count can restore the scale the text had before the pulse.
    	m_TextInitialScale = textInitialScale;
    	       		
       	m_CurrentValue = initialValue;
		m_TargetValue = newValue;
				
		SetTextValue((int)initialValue);
				
		yield return new  WaitForSeconds(animationDelayTime);
				
		// When both values are equal, Mathf.Sign returns 1 and the loop below ends at once,
		// leaving only the final text update.
		float direction = Mathf.Sign(newValue - initialValue);
		float lerpValue = 0.0f;
				
		if(changeColor)
    	{
			SetTextColor();
    	}
				
        float countDuration = 2.0f;
		// Speed is at least 30 per second, so a count takes at most 2 seconds after the delay. For
		// example, 0 to 100 runs at 50 per second, while 0 to 20 runs at 30 per second and takes
		// about 0.67 seconds.
		float currencyPerSecond = Mathf.Max(30f, (Mathf.Abs(newValue - initialValue)) / countDuration);
				
        while ((newValue - m_CurrentValue) * direction > 0.0f)
        {
            m_CurrentValue += currencyPerSecond * Time.deltaTime * direction;
					
			if(onValueChanged != null)
				onValueChanged(m_CurrentValue);
					
			SetTextValue((int)m_CurrentValue);
						
   	   	    lerpValue += 12.0f * Time.deltaTime;
			
       	   	// PingPong keeps the sine's input in 0 to 1, so the scale swings between 1.1 and about
       	   	// 1.44. The scale is set absolutely, not relative to the starting scale.
       	   	float pulseValue = Mathf.Lerp(1.1f, 1.5f, Mathf.Sin(Mathf.PingPong(lerpValue, 1.0f)));
       	   	textTransform.localScale = new Vector3(pulseValue, pulseValue, pulseValue);
					
            yield return null;
        }
				
		SetTextValue((int)m_TargetValue);
      	textTransform.localScale = textInitialScale;
				
		if(onComplete != null)
			onComplete();
					
		valueChangeCoroutine = null;
    }
	
	private void SetTextValue(int valueToShow)
	{
		if(showSign)
		{
			string signSymbol = string.Empty;
					
						
			// The sign follows the target value. Negative numbers already carry a minus sign from
			// ToString.
			if(m_TargetValue > 0.0f)
				signSymbol = "+";
									
			m_TextComponent.text = string.Format("{0}{1}", signSymbol, valueToShow.ToString());
		}else
		{
			m_TextComponent.text = valueToShow.ToString();
		}
	}
	
	void SetTextColor()
	{
		Color postiveColor = ColorX.FromHex(GameConfigConstants.GreenColor);
		Color negativeColor = ColorX.FromHex(GameConfigConstants.RedColor);
						
						
		if(m_TargetValue > 0.0f)
			m_TextComponent.color = postiveColor;
		else if(m_TargetValue < 0.0f)
			m_TextComponent.color = negativeColor;
		else
			m_TextComponent.color = Color.white;
	}
}
