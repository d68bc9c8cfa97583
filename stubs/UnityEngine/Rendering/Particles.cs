// Stand-in for the Unity engine (not a rebuild): the particle system's play state. No particles are
// simulated; a played non-looping system reports isPlaying until its duration has passed on Time.time.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public float duration = 5f, startLifetime = 5f;
        public bool loop;
        float playStart, pausedAt = -1f;
        bool played;

        float elapsed => pausedAt >= 0f ? pausedAt : Time.time - playStart;
        public bool isPlaying => played && pausedAt < 0f && (loop || elapsed < duration);
        public bool IsAlive() => played && (loop || elapsed < duration + startLifetime);
        public bool isPaused => played && pausedAt >= 0f;
        public bool isStopped => !IsAlive();
        public int particleCount { get; private set; }
        public void Emit(int count) { if (count > 0) particleCount += count; }
        public void Clear() => particleCount = 0;
        public void Pause() { if (isPlaying) pausedAt = elapsed; }

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            if (!isPlaying) { playStart = Time.time - (pausedAt >= 0f ? pausedAt : 0f); }
            pausedAt = -1f; played = true;
            if (withChildren) ForChildren(p => p.Play(true));
        }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren)
        {
            played = false; pausedAt = -1f;
            if (withChildren) ForChildren(p => p.Stop(true));
        }
        // Fast-forwards to time t (from the start when restart is set) and leaves the system paused there.
        public void Simulate(float t, bool withChildren, bool restart)
        {
            float from = restart || !played ? 0f : elapsed;
            played = true; pausedAt = from + t;
            if (withChildren) ForChildren(p => p.Simulate(t, true, restart));
        }

        void ForChildren(System.Action<ParticleSystem> act) => Walk(transform, act);
        static void Walk(Transform tr, System.Action<ParticleSystem> act)
        {
            if (tr == null) return;
            for (int i = 0; i < tr.childCount; i++)
            {
                ParticleSystem p = tr.GetChild(i).GetComponent<ParticleSystem>();
                if (p != null) act(p); else Walk(tr.GetChild(i), act);
            }
        }
    }
}
