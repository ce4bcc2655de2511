/*
 * Plays a staged level-up effect: Play stops any running sequence and restarts it, activating and
 * starting the swirl, then the ball 0.3 s later, then the shard lights 0.3 s after that.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class HeroLevelUpAnimationParticles : MonoBehaviour
{
	[SerializeField] private AnimatedImageUI swirl;
	[SerializeField] private AnimatedImageUI ball;
	[SerializeField] private AnimatedImageUI shardLights;
	
	private Sequence mySequence;

	public void Play()
	{
		StopAllCoroutines();
		StartCoroutine(PlayAnimation());
	}

	IEnumerator PlayAnimation()
	{
		swirl.gameObject.SetActive(true);
		swirl.StartAnimation();

		yield return new WaitForSeconds(0.3f);
		
		ball.gameObject.SetActive(true);
		ball.StartAnimation();
		yield return new WaitForSeconds(0.3f);

		shardLights.gameObject.SetActive(true);
		shardLights.StartAnimation();
	}
}
