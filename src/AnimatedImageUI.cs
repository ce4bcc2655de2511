/*
 * UI variant that writes each frame to an Image's sprite, taking the Image on the same GameObject
 * when none is assigned. With startOnEable set, playback follows the enable and disable of the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimatedImageUI : AbstractAnimSpritesView {

	[SerializeField] private Image image;
	[SerializeField] private Sprite[] sprites;
    public AnimatedImageUI() {
    }
    // Use this for initialization
    private void Awake()
    {
        if (image == null)
        {
            image = GetComponent<Image>();
        }
    }
	protected override void RenderSprite(Sprite sprite){
		image.sprite = sprite;
	}
	protected override void RenderToNull(){
		image.sprite = null;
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
		if(image == null) return;
		// Stopping first means a second call cannot leave two coroutines writing to the same
		// image.
		StopAnimation();
		animRoutine = StartCoroutine(RunSpriteAnimation(sprites));
	}

}
