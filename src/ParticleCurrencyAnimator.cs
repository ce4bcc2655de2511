/*
 * Animates currency gains as particle clouds flying from a source rectangle to a target rectangle,
 * using a growing pool of clouds instantiated from one prefab. AddCurrency picks the sprite-sheet
 * row for the currency type, takes a free cloud from the pool and plays as many particles as the
 * amount gained. The timing properties read the first pooled cloud and create one if the pool is
 * empty.
 */
using System.Collections.Generic;
using UnityEngine;
using snake.gameconfig;


public class ParticleCurrencyAnimator : MonoBehaviour
{
    [SerializeField]
    private CurrencyParticleCloud uiParticleSystemPrefab;
    
    private List<CurrencyParticleCloud> uiParticleSystems = new List<CurrencyParticleCloud>();
    public float delayTime = 1;

    /// <summary>
    /// Texture sheet row per currency; a currency type missing from this table is not animated at
    /// all.
    /// </summary>
    private Dictionary<CurrencyType, int> animationRowNumbers = new Dictionary<CurrencyType, int>() 
    {
        {CurrencyType.Coins,     3},
        {CurrencyType.PlayerXP,  2},
        {CurrencyType.Premium,   0},
        {CurrencyType.Stardusts, 1},
    };

    public float duration
    {
        get
        {
            CurrencyParticleCloud particles;
            if (uiParticleSystems.Count == 0)
            {
                particles = GetNextParticleSystem();
            }
            else particles = uiParticleSystems[0];

            // Total visible time is the emission duration plus the particle lifetime, because the
            // last particles emitted still live that long.
            return particles.particleSystem.main.duration + particles.particleSystem.main.startLifetimeMultiplier;
        }
    }

    public float timeToReachDestination
    {
        get
        {
            CurrencyParticleCloud particles;
            if (uiParticleSystems.Count == 0)
            {
                particles = GetNextParticleSystem();
            }
            else particles = uiParticleSystems[0];

            return delayTime + particles.particleAttractor.easeInTime;
        }
    }

    public void AddCurrency(RectTransform sourceTransform, RectTransform targetTransform, CurrencyChange currencyToAdd)
    {
        int rowNumer;
        if (animationRowNumbers.TryGetValue(currencyToAdd.currencyType, out rowNumer))
        {
            CurrencyParticleCloud particles = GetNextParticleSystem();
            particles.particleSystem.transform.position = new Vector3(sourceTransform.position.x, sourceTransform.position.y, transform.position.z);
            var textureSheetAnimmation = particles.particleSystem.textureSheetAnimation;
            textureSheetAnimmation.rowIndex = rowNumer;

            // The gain is the particle count, e.g. coins going from 100 to 145 give 45, which
            // PlayParticles clamps to 30.
            particles.PlayParticles(
                currencyToAdd.newValue - currencyToAdd.previousValue,
                targetTransform,
                delayTime);
        }
    }

    public void Stop()
    {
        for (int i = 0; i < uiParticleSystems.Count; i++)
        {
            if (uiParticleSystems[i].particleSystem.isPlaying)
                uiParticleSystems[i].Stop();
        }
    }

    private CurrencyParticleCloud GetNextParticleSystem()
    {
        int i = 0;
        CurrencyParticleCloud nextParticleSystem = null;
        while (nextParticleSystem == null && i < uiParticleSystems.Count)
        {
            // A cloud counts as free only when it is stopped and all its particles have died, so a
            // burst that is still finishing is never cut off.
            if (!uiParticleSystems[i].particleSystem.isPlaying && uiParticleSystems[i].particleSystem.particleCount <= 0)
                nextParticleSystem = uiParticleSystems[i];
            ++i;
        }

        if (nextParticleSystem == null)
        {
            // With no free cloud, the pool grows by one, parented under this object without
            // keeping its world position.
            nextParticleSystem = Instantiate(uiParticleSystemPrefab);
            nextParticleSystem.transform.SetParent(transform, false);
            uiParticleSystems.Add(nextParticleSystem);
        }

        return nextParticleSystem;
    }
}
