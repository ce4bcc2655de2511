/*
 * Shows a unit's health on a sprite slider, tints one sprite by the unit's relation to the player,
 * and controls the alpha of every child sprite. ApplyChanges pushes new health values to the
 * slider; SetAlpha and EnableAllSpriteRenderers write alpha to every child sprite renderer found
 * in Awake. PlayAnimation runs a short scale pop as a MovementEffects coroutine, and the
 * isPlayingAnimation flag keeps it from starting again while one is running.
 */
using UnityEngine;
using System.Collections.Generic;
using MovementEffects;

public class HealthBar : MonoBehaviour 
{
	[SerializeField]
	private SpriteSlider slider;
	[SerializeField]
    private SpriteRenderer relationColouredSprite;

    private SpriteRenderer[] spriteRenderers;

    private float currentHealth;
	private float totalHealth;
    private bool  isPlayingAnimation;

	[SerializeField]
	private ViewPlayerRelation heroRelation;
    private float currentAlpha = 1f;

	public void Awake() 
    {
		// Renderers are collected once, so sprites added under this object later are not affected
		// by alpha changes.
		spriteRenderers = GetComponentsInChildren<SpriteRenderer>();

		// Hides the bar at start by setting every child sprite's alpha to 0.
		EnableAllSpriteRenderers(false);

		slider.minValue = 0;
		// Uses whatever health values the fields hold when Awake runs, 0 unless set earlier.
		slider.maxValue = totalHealth;
		slider.SetValueWithoutSmoothing(currentHealth);
	}

	public void ApplyChanges(float currentHealth, float totalHealth) {
		this.currentHealth = currentHealth;
		this.totalHealth = totalHealth;

		slider.maxValue = totalHealth;
		slider.value = currentHealth;
	}

	public void SetHeroRelation(ViewPlayerRelation heroRelation) {
		this.heroRelation = heroRelation;

		var color = ViewCreatingHelper.GetHealtBarRelationColor(heroRelation);
        // Keeps the tint's alpha in step with the current fade instead of the relation color's own
        // alpha.
        color.a = currentAlpha;
		relationColouredSprite.color = color;
	}

    public void PlayAnimation()
	{
        // Starts only when the object still exists, is active in the hierarchy, and no run is in
        // progress.
        if( !gameObject.Equals( null ) && gameObject.activeInHierarchy && !isPlayingAnimation )
            Timing.RunCoroutine(Animate_Routine());
	}

    private IEnumerator<float> Animate_Routine()
	{
        isPlayingAnimation = true;
		float time = 0.25f;
		float t = 0;
        while(t < time)
		{
            // Ends the loop early if the component or its object has been destroyed between
            // frames.
            if( this == null || this.Equals( null ) || this.gameObject == null || this.gameObject.Equals( null ) )
                break;

            t += Time.deltaTime;
			// The scale factor is (sin(t / 0.25) + 1) / 2: at t = 0 it is 0.5, giving scale 1.5,
			// and at t = 0.25 it is about 0.92, giving about 1.08.
			transform.localScale = Vector3.Lerp(Vector3.one * 2, Vector3.one, (Mathf.Sin(t / time) + 1) / 2);
			yield return Timing.WaitForOneFrame;
		}

        // Cleared after a normal finish or an early break, so a later PlayAnimation can start
        // again.
        isPlayingAnimation = false;
	}

	private void EnableAllSpriteRenderers(bool enable)
	{
		foreach (var spriteRenderer in spriteRenderers)
		{
			var color = spriteRenderer.color;
            // When enabling, the stored currentAlpha is restored instead of full opacity.
            color.a = enable? currentAlpha : 0;
			spriteRenderer.color = color;
		}
	}

    public void SetAlpha(float alpha)
    {
        currentAlpha = alpha;

        ApplyCurrentAlpha();
    }

    private void ApplyCurrentAlpha()
    {
        foreach (var spriteRenderer in spriteRenderers)
        {
            var color = spriteRenderer.color;
            color.a = currentAlpha;
            spriteRenderer.color = color;
        }
    }

    public bool IsDamaged()
    {
        return currentHealth < totalHealth;
    }

    public bool IsHealthDifferent(int health)
	{
		// Compares the float health with the integer exactly, so any fractional part makes it
		// report a difference.
		return !(currentHealth == health);
	}
}
