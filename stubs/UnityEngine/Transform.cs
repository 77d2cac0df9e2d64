// Plain stand-in for the game engine: transforms and math; rotations just keep their angles.
using System;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation;

        /// <summary>
        /// Parents only shift position here; Unity also applies the parent's rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value + parent.position * -1f;
        }

        public Vector3 forward => Turn(0, 1);
        public Vector3 right => Turn(1, 0);

        /// <summary>The direction (x, 0, z) turned by the yaw, the angle about the vertical axis.</summary>
        Vector3 Turn(float x, float z)
        {
            float yaw = localRotation.eulerAngles.y * MathF.PI / 180, cos = MathF.Cos(yaw), sin = MathF.Sin(yaw);
            return new Vector3(x * cos + z * sin, 0, z * cos - x * sin);
        }

        public void Translate(float x, float y, float z) => localPosition = localPosition + new Vector3(x, y, z);
        /// <summary>
        /// Euler angles add up unwrapped here, so -20 stays -20; Unity reads eulerAngles back
        /// within 0 to 360.
        /// </summary>
        public void Rotate(Vector3 eulers) => localRotation.eulerAngles = localRotation.eulerAngles + eulers;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 up => new(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = new(x, y, z) };
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => MathF.Sqrt(f);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    }
}
