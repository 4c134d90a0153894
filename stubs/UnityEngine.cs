// A plain stand-in for the engine, not the engine itself: only the members that src/Cars.cs calls
// and that the example needs to do the engine's part (a frame, one physics step, the camera, input).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up => new Vector2(0f, 1f);

        public float magnitude => MathF.Sqrt(x * x + y * y);

        public Vector2 normalized => magnitude > 0f ? this * (1f / magnitude) : new Vector2(0f, 0f);

        public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0f, 1f, 0f);

        public static Vector3 forward => new Vector3(0f, 0f, 1f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        // A turn of angle degrees about axis, counter-clockwise looking down the axis
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float half = angle * MathF.PI / 360f;
            float length = MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            float s = MathF.Sin(half) / length;
            return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = MathF.Cos(half) };
        }

        // Rotates v: v + 2w(q x v) + 2 q x (q x v)
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float tx = 2f * (q.y * v.z - q.z * v.y);
            float ty = 2f * (q.z * v.x - q.x * v.z);
            float tz = 2f * (q.x * v.y - q.y * v.x);
            return new Vector3(
                v.x + q.w * tx + (q.y * tz - q.z * ty),
                v.y + q.w * ty + (q.z * tx - q.x * tz),
                v.z + q.w * tz + (q.x * ty - q.y * tx));
        }
    }

    public class Object
    {
        public string name;
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 up = Vector3.up;
    }

    public class Component : Object
    {
        public Transform transform = new Transform();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Rigidbody2D : Component
    {
        // Fixed physics step in seconds; the mass is 1 and there is no drag
        private const float step = 0.02f;

        public Vector2 velocity;
        // Degrees, counter-clockwise
        public float rotation;
        public float angularVelocity;
        private Vector2 force;

        public void AddForce(Vector2 f)
        {
            force = force + f;
        }

        // A vector in the body's own space turned into world space
        public Vector2 GetRelativeVector(Vector2 relativeVector)
        {
            return Quaternion.AngleAxis(rotation, Vector3.forward) * relativeVector;
        }

        // One physics step, which the engine runs after FixedUpdate: force to velocity, velocity to position
        public void Step()
        {
            velocity = velocity + force * step;
            force = new Vector2(0f, 0f);
            rotation += angularVelocity * step;
            transform.position = transform.position + (Vector3)velocity * step;
            transform.up = GetRelativeVector(Vector2.up);
        }
    }

    public class Camera : Component
    {
        public static Camera main;
        // An orthographic view 10 units high on a 800 x 600 pixel screen
        private const float orthographicSize = 5f;
        private const int pixelWidth = 800;
        private const int pixelHeight = 600;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelsPerUnit = pixelHeight / (2f * orthographicSize);
            return new Vector3(
                (position.x - transform.position.x) * pixelsPerUnit + pixelWidth / 2f,
                (position.y - transform.position.y) * pixelsPerUnit + pixelHeight / 2f,
                position.z - transform.position.z);
        }
    }

    public static class Input
    {
        // Set by the example for each frame; an axis that is not set does not exist
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();

        public static float GetAxis(string axisName) => axes[axisName];

        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
    }
}
