// Stand-in for the Unity engine (not rebuilt): Animator (state hash and time only) and Animation (records what was played).
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal int state;
        internal double time;

        // FNV-1a of the name.
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char ch in name)
                {
                    hash ^= ch;
                    hash *= 16777619;
                }
                return (int)hash;
            }
        }

        public void Play(int stateNameHash) => Play(stateNameHash, -1, 0f);

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            state = stateNameHash;
            time = normalizedTime;
        }

        // Every state lasts one second, so normalizedTime is the seconds since the state (or the object) started.
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, (float)time);

        internal override void OnBecameActive() => time = 0;
    }

    public struct AnimatorStateInfo
    {
        public int nameHash { get; }
        public float normalizedTime { get; }

        public AnimatorStateInfo(int nameHash, float normalizedTime)
        {
            this.nameHash = nameHash;
            this.normalizedTime = normalizedTime;
        }
    }

    // Clips need not exist: Play records the clip name ("" for the default clip) for the host to read.
    public class Animation : Behaviour
    {
        public string lastPlayed;
        public int playCount;

        public bool Play() => Play("");

        public bool Play(string animation)
        {
            lastPlayed = animation;
            playCount++;
            return true;
        }
    }
}
