/*
 * Plays an array of sprites frame by frame in a coroutine, one frame every intervalMS
 * milliseconds, and can also scale the transform along an AnimationCurve as the frames advance.
 * Subclasses decide where a frame is drawn through RenderSprite and RenderToNull, and start the
 * coroutine in StartAnimation, keeping its handle in animRoutine. StopAnimation and the end of the
 * coroutine both set animRoutine back to null, which is what IsRunning reports.
 */
using UnityEngine;
using System.Collections;

public abstract class AbstractAnimSpritesView : MonoBehaviour {
	[SerializeField] protected bool loop = false;
	[SerializeField] protected bool lastFrameStay = false;
	[SerializeField] protected bool startOnEable = true;
	[SerializeField] protected int intervalMS;
	[SerializeField] protected AnimationCurve scaleAnimation;
	[SerializeField] protected bool scalaAnimationEnabled;
	[SerializeField] protected bool disableOnEnd;
	[SerializeField] protected bool startWithRandomFrame = false;
    
	protected Coroutine animRoutine = null;
    
	private void Awake()
	{
		// Wrap modes follow the loop flag, so a curve sampled outside its key range ping-pongs
		// when looping.
		scaleAnimation.preWrapMode = loop ? WrapMode.PingPong : WrapMode.Once;
		scaleAnimation.postWrapMode = loop ? WrapMode.PingPong : WrapMode.Once;
	}

	public bool IsRunning() {
		return animRoutine != null;
	}
	public void StopAnimation(){
		if(animRoutine != null){
			StopCoroutine(animRoutine);
			animRoutine = null;
		}
	}
	public abstract void StartAnimation();

	protected System.Collections.IEnumerator RunSpriteAnimation(Sprite[] sprites){
		// Milliseconds to seconds: an intervalMS of 100 waits 0.1 s per frame.
		float speed = ((float)intervalMS)/1000.0f;
		bool finished = false;
		int index = 0;
		if(startWithRandomFrame){
			// The integer division runs before CeilToInt: with 5 sprites, 5/2 is 2, and Range(0,
			// 2) starts at frame 0 or 1.
			index = UnityEngine.Random.Range(0, Mathf.CeilToInt(sprites.Length/2));
		}
		float animationSampler = 0f;
		while(!finished && index < sprites.Length){
			RenderSprite(sprites[index]);
			if(scalaAnimationEnabled)
			{
				float scale = scaleAnimation.Evaluate(animationSampler);
				transform.localScale = new Vector3(scale, scale, scale);
			}
			index++;
			if(index >= sprites.Length){
				if(loop){
					index = 0;
				} else {
					finished = true;
				}
			}
			// Maps the next frame index to 0..1 for the curve: with 5 sprites, index 2 samples
			// 0.5, and after a loop wraps to 0 the curve restarts at 0.
			animationSampler = index / (sprites.Length - 1.0f);
			// On the last frame of a run that does not loop, an extra zero-second wait comes
			// before the normal interval, so the final frame still stays up for the full interval
			// before cleanup.
			if(finished){
				yield return new WaitForSeconds(0);
			}
			yield return new WaitForSeconds(speed);
		}
		if(!lastFrameStay){
			RenderToNull();
		}
		if(disableOnEnd){
			gameObject.SetActive(false);
		}
		animRoutine = null;
	}

	protected abstract void RenderSprite(Sprite sprite);
	protected abstract void RenderToNull();
}
