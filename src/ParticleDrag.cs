using UnityEngine;

public class ParticleDrag : MonoBehaviour
{
    public ParticleSystem affectedParticles;

    //! Add slowdown to all the particles
    public float drag = 5.0f;

    private ParticleSystem.Particle[] m_rParticlesArray;

    private int m_iNumActiveParticles;

    // Use this for initialization
    void Awake()
    {
        // Overwrites the inspector field, so this component must sit on the particle system's own
        // object.
        affectedParticles = GetComponent<ParticleSystem>();
        // The buffer is sized once here, so only this many particles are read and slowed each
        // frame.
        m_rParticlesArray = new ParticleSystem.Particle[affectedParticles.maxParticles];
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // Calculate the drag force for each particle by simple discrete integration
        m_iNumActiveParticles = affectedParticles.GetParticles(m_rParticlesArray);
        for (int i = 0; i < m_iNumActiveParticles; i++)
        {
            // At drag 5 and 60 fps, each frame keeps about 92% of velocity (1 - 5/60).
            m_rParticlesArray[i].velocity *= (1.0f - drag * Time.deltaTime);
        }

        // Setting the particle system
        affectedParticles.SetParticles(m_rParticlesArray, m_iNumActiveParticles);
    }
}
