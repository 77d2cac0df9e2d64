// Plain stand-in for the game engine: box colliders, the character controller and sound.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An axis-aligned box of this size centred on its transform.</summary>
    public class Collider : Component
    {
        public Vector3 size = new(1, 1, 1);
        public bool isTrigger;

        internal virtual Vector3 Size => size;
        internal Vector3 Min => transform.position + Size * -0.5f;
        internal Vector3 Max => transform.position + Size * 0.5f;

        internal bool OverlapsAcross(Collider o) => Min.x < o.Max.x && o.Min.x < Max.x && Min.z < o.Max.z && o.Min.z < Max.z;
        internal bool Overlaps(Collider o) => OverlapsAcross(o) && Min.y < o.Max.y && o.Min.y < Max.y;
    }

    public class CharacterController : Collider
    {
        public float height = 2;

        internal override Vector3 Size => new(size.x, height, size.z);
        internal Vector3? at;

        /// <summary>Moves from where physics last put it, then stands on top of any solid box that the
        /// controller's bottom went into while its centre was above that box's top.</summary>
        public void Move(Vector3 motion)
        {
            transform.position = at ?? transform.position;
            float centre = transform.position.y;
            transform.position = transform.position + motion;
            foreach (var c in Engine.All<Collider>())
                if (!c.isTrigger && c != this && centre > c.Max.y && Min.y < c.Max.y && OverlapsAcross(c))
                    transform.position = new(transform.position.x, c.Max.y + height / 2, transform.position.z);
            at = transform.position;
        }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new() { value = value };
    }

    public static class Physics
    {
        /// <summary>True when the sphere touches a collider whose object's layer is in the mask.</summary>
        public static bool CheckSphere(Vector3 position, float radius, int layerMask) =>
            Engine.All<Collider>().Any(c => (layerMask & 1 << c.gameObject.layer) != 0
                && Gap(position.x, c.Min.x, c.Max.x) + Gap(position.y, c.Min.y, c.Max.y) + Gap(position.z, c.Min.z, c.Max.z) <= radius * radius);

        /// <summary>Hands moved transforms to the controllers, as each physics step does.</summary>
        public static void SyncTransforms() => Engine.All<CharacterController>().ForEach(c => c.at = c.transform.position);

        static float Gap(float p, float min, float max) => MathF.Pow(p - Math.Clamp(p, min, max), 2);
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine($"sound: {gameObject.name}");
    }
}
