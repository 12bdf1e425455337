using UnityEngine;

namespace GameEngine.EffectNS
{
    /// <summary>
    /// The runtime of one effect: it is bound to its Effect, linked to the particle systems its loaded asset
    /// carries, stepped by the Effect's Update and stops them when the effect is disposed.
    /// </summary>
    public class EffectExec
    {
        private Effect _effect = null;
        private ParticleSystem[] _particles = null;

        public void initESP(Effect effect)
        {
            _effect = effect;
        }

        public void linkObjs()
        {
            // A pooled asset comes back with its particle systems stopped, so they are played again.
            _particles = _effect.effectRes.GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < _particles.Length; ++i)
            {
                _particles[i].Play();
            }
        }

        public void update(float deltaTime)
        {
            // The particle systems run by themselves; there is nothing else to step.
        }

        public void dispose(bool customStop)
        {
            // A custom stop (the effect's object is being destroyed) leaves the particle systems as they are.
            if (!customStop && _particles != null)
            {
                for (int i = 0; i < _particles.Length; ++i)
                {
                    if (_particles[i] != null)
                    {
                        _particles[i].Stop();
                    }
                }
            }
            _particles = null;
        }
    }
}
