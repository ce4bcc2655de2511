/*
 * Plays one burst of currency particles that fly to a UI target. PlayParticles stops any previous
 * run, sizes the burst and starts emitting, and a coroutine turns the attractor on after a delay
 * so particles spread out before being pulled in.
 */
using System.Collections;
using UnityEngine;

public class CurrencyParticleCloud : MonoBehaviour
{
    public ParticleSystem particleSystem;
    public ParticleAttractor particleAttractor;
    public const int maxParticles = 30;

    private void Awake()
    {
        if (this.enabled)
            particleAttractor.enabled = false;
    }

    public void Stop()
    {
        particleSystem.Stop();
        particleAttractor.enabled = false;
    }

    public void PlayParticles(int numParticles, RectTransform targetTransform, float attractorDelay)
    {
        Stop();

        numParticles = Mathf.Min(maxParticles, numParticles);
        particleAttractor.transform.position = new Vector3(targetTransform.position.x, targetTransform.position.y, transform.position.z);

        particleSystem.maxParticles = numParticles;
        var emission = particleSystem.emission;
        // Spreads the burst over one system duration, e.g. 30 particles with a 1.5 s duration emit
        // 20 per second.
        emission.rateOverTime = numParticles / particleSystem.main.duration;

        particleAttractor.enabled = false;

        if (!particleSystem.isPlaying)
        {
            particleSystem.Play();
        }

        StartCoroutine(PlayParticleRoutine(numParticles, targetTransform, attractorDelay));
    }

    private IEnumerator PlayParticleRoutine(int numParticles, RectTransform targetTransform, float attractorDelay)
    {
        yield return new WaitForSeconds(attractorDelay);

        particleAttractor.enabled = true;
    }
}
