// Stand-in for the Unity engine (UnityEngine.Animator): keeps the state last played.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        string state;

        public void Play(string stateName)
        {
            // This takes effect at once here; Unity switches state on the animator's next update.
            state = stateName;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(state);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string name;

        internal AnimatorStateInfo(string name)
        {
            this.name = name;
        }

        public bool IsName(string name)
        {
            return this.name == name;
        }
    }
}
