// Stand-in for the Unity engine: the small value types, components and services that the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
    }

    // Art is a blank placeholder: a sprite is its name.
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour { }

    public class Collider2D : Behaviour
    {
        public float size;
    }

    public enum KeyCode { A, D, E, I, Q, S, W, Escape }

    // The keys pressed in the current frame: E, I and Q are Fire1, Fire2 and Fire3; A/D and S/W are the axes.
    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        public static bool GetButtonDown(string button) => button switch
        {
            "Fire1" => GetKeyDown(KeyCode.E),
            "Fire2" => GetKeyDown(KeyCode.I),
            "Fire3" => GetKeyDown(KeyCode.Q),
            _ => false
        };

        public static float GetAxisRaw(string axis) => axis == "Horizontal" ? Axis(KeyCode.D, KeyCode.A) : Axis(KeyCode.W, KeyCode.S);

        public static float GetAxis(string axis) => GetAxisRaw(axis);

        static float Axis(KeyCode plus, KeyCode minus) => (GetKeyDown(plus) ? 1 : 0) - (GetKeyDown(minus) ? 1 : 0);
    }

    public static class Time
    {
        // A fixed step: speed 10 moves 1 unit a frame.
        public static float deltaTime => 0.1f;
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max) => generator.Next(min, max);
    }
}
