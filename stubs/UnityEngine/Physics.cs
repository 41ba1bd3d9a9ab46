// Stand-in for Unity, not the engine: sphere colliders, a character controller on the ground at y = 0, triggers and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // A sphere of this radius around its object; a trigger only tells who comes within it
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class CharacterController : Collider
    {
        public bool isGrounded;
        internal HashSet<Collider> within = new HashSet<Collider>();

        // Moves its object, standing it on the ground when the move would take it below
        public void Move(Vector3 motion)
        {
            // Colliders never block the move here, only the ground at y = 0, whereas Unity's
            // controller stops at colliders.
            Vector3 position = transform.position + motion;
            isGrounded = position.y <= 0;
            if (isGrounded)
            {
                position.y = 0;
            }
            transform.position = position;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        // Hits the nearest collider within the distance whose object's layer is in the mask
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            bool hit = false;
            foreach (Collider collider in SceneManager.Active<Collider>())
            {
                Vector3 o = origin - collider.transform.position;
                float b = Vector3.Dot(o, d), disc = b * b - Vector3.Dot(o, o) + collider.radius * collider.radius;
                float t = -b - MathF.Sqrt(disc);
                if ((layerMask & 1 << collider.gameObject.layer) != 0 && disc >= 0 && t >= 0 && t <= maxDistance)
                {
                    maxDistance = t;
                    hitInfo.point = origin + d * t;
                    hit = true;
                }
            }
            return hit;
        }

        // Sends OnTriggerEnter and OnTriggerExit to a controller's scripts as it comes within a trigger or leaves it
        internal static void SendTriggers()
        {
            foreach (CharacterController controller in SceneManager.Active<CharacterController>())
            {
                foreach (Collider trigger in SceneManager.Active<Collider>())
                {
                    bool within = trigger.isTrigger && (controller.transform.position - trigger.transform.position).magnitude < controller.radius + trigger.radius;
                    if (within ? controller.within.Add(trigger) : controller.within.Remove(trigger))
                    {
                        // Only the controller's scripts hear it, whereas Unity tells the trigger's
                        // scripts too.
                        foreach (MonoBehaviour script in controller.gameObject.components.OfType<MonoBehaviour>())
                        {
                            script.Send(within ? "OnTriggerEnter" : "OnTriggerExit", trigger);
                        }
                    }
                }
            }
        }
    }
}
