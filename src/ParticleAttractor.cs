using UnityEngine;

/// <summary>
/// While enabled, pulls the particles of a particle system to this object's position; the pull
/// grows from nothing to full over easeInTime.
/// </summary>
public class ParticleAttractor : MonoBehaviour
{
	public float easeInTime = 0.5f;

	[SerializeField]
	private ParticleSystem attractedParticles;

	private ParticleSystem.Particle[] particles = new ParticleSystem.Particle[0];
	private float enabledTime;

	private void OnEnable()
	{
		enabledTime = Time.time;
	}

	private void LateUpdate()
	{
		if (particles.Length < attractedParticles.maxParticles)
		{
			particles = new ParticleSystem.Particle[attractedParticles.maxParticles];
		}
		int count = attractedParticles.GetParticles(particles);
		float pull = easeInTime > 0 ? Mathf.Clamp01((Time.time - enabledTime) / easeInTime) : 1f;
		Vector3 target = transform.position;
		for (int i = 0; i < count; i++)
		{
			particles[i].position = Vector3.Lerp(particles[i].position, target, pull);
		}
		attractedParticles.SetParticles(particles, count);
	}
}
