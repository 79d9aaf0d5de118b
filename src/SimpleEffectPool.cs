/*
 * Effects move between two lists. CreateSimple takes a free effect of the wanted type, or makes a
 * new one, then parents it to the spawn point, plays it and adds it to playingEffects with an end
 * time. Update sends each expired effect back to freeEffects by stopping it, moving it under the
 * pool and deactivating it.
 */
using System.Collections.Generic;
using Constant;
using UnityEngine;

/// <summary>
/// The short effects shown over creatures (SimpleEffectType): each plays for a moment at a point of the creature,
/// following it, then goes back to the pool.
/// </summary>
public class SimpleEffectPool : MonoInstance<SimpleEffectPool>
{
    /// <summary>
    /// This is measured in Time.time, which stands still while Time.timeScale is 0, so effects do
    /// not expire during a pause.
    /// </summary>
    private const float EFFECT_DURATION = 1.5f;

    private class SimpleEffect
    {
        public SimpleEffectType type;
        public ParticleSystem particle;
        public float endTime;
    }

    private List<SimpleEffect> playingEffects = new List<SimpleEffect>();

    private List<SimpleEffect> freeEffects = new List<SimpleEffect>();

    public void CreateSimple(SimpleEffectType type, Transform spawnPoint)
    {
        SimpleEffect effect = Take(type);
        Transform trEffect = effect.particle.transform;
        trEffect.parent = spawnPoint;
        trEffect.localPosition = Vector3.zero;
        effect.particle.Play();
        effect.endTime = Time.time + EFFECT_DURATION;
        playingEffects.Add(effect);
    }

    /// <summary>
    /// Returns the first free effect of that type. If there is none, it makes a new GameObject
    /// named after the type, holding a bare ParticleSystem.
    /// </summary>
    private SimpleEffect Take(SimpleEffectType type)
    {
        for (int i = 0; i < freeEffects.Count; i++)
        {
            if (freeEffects[i].type == type)
            {
                SimpleEffect effect = freeEffects[i];
                freeEffects.RemoveAt(i);
                effect.particle.gameObject.SetActive(true);
                return effect;
            }
        }
        SimpleEffect newEffect = new SimpleEffect();
        newEffect.type = type;
        newEffect.particle = new GameObject(type.ToString()).AddComponent<ParticleSystem>();
        return newEffect;
    }

    private void Update()
    {
        // It walks backwards so that RemoveAt does not skip the next entry.
        for (int i = playingEffects.Count - 1; i >= 0; i--)
        {
            SimpleEffect effect = playingEffects[i];
            if (effect.particle == null)
            {
                // Destroyed with what it followed: it cannot go back to the pool.
                playingEffects.RemoveAt(i);
                continue;
            }
            if (Time.time < effect.endTime)
            {
                continue;
            }
            effect.particle.Stop();
            // The idle effect is parented back to the pool so that it is not destroyed with the
            // creature it followed.
            effect.particle.transform.parent = transform;
            effect.particle.gameObject.SetActive(false);
            playingEffects.RemoveAt(i);
            freeEffects.Add(effect);
        }
    }
}
