// Stand-in for the Unity engine (UnityEngine): 2D physics components, which keep their settings; nothing is simulated.
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
    }

    /// <summary>As nothing is simulated, no force or torque ever acts on the joint.</summary>
    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public bool enableCollision;
        public float breakForce = float.PositiveInfinity;
        public float breakTorque = float.PositiveInfinity;

        public Vector2 reactionForce
        {
            get { return GetReactionForce(StandIn.FrameTime); }
        }

        public float reactionTorque
        {
            get { return GetReactionTorque(StandIn.FrameTime); }
        }

        public Vector2 GetReactionForce(float timeStep)
        {
            return new Vector2(0f, 0f);
        }

        public float GetReactionTorque(float timeStep)
        {
            return 0f;
        }
    }
}
