/*
 * Plays the serialized sprites through the inherited spriteRenderer, starting on enable and
 * stopping on disable when startOnEable is set.
 */
using UnityEngine;

public class AnimatedCustomSpritesView : AbstractAnimSpriteRendererView {

	[SerializeField] public Sprite[] sprites;
    public AnimatedCustomSpritesView() {
    }
    private void OnEnable(){
		if(startOnEable){
			StartAnimation();
		}
	}
	private void OnDisable(){
		if(startOnEable){
			StopAnimation();
		}
	}

	public override void StartAnimation(){
		if(sprites == null) return;
		if(spriteRenderer == null) return;
		StopAnimation();
		animRoutine = StartCoroutine(RunSpriteAnimation(sprites));
	}

}
