// Stand-in for the Unity engine: only what FuelMod calls. The host sets the key and the time step.
namespace UnityEngine;

public class Component
{
    private static int _lastId;
    private readonly int _id = ++_lastId;

    public int GetInstanceID() => _id;

    public T? GetComponent<T>() where T : class => this as T;
}

public sealed record AnimationCurve(float TimeStart, float ValueStart, float TimeEnd, float ValueEnd)
{
    public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
        new(timeStart, valueStart, timeEnd, valueEnd);
}

public enum KeyCode { R }

public static class Input
{
    public static KeyCode? KeyDown { get; set; }

    public static bool GetKeyDown(KeyCode key) => KeyDown == key;
}

public static class Time
{
    public static float deltaTime { get; set; }
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);

    public static float Max(float a, float b) => Math.Max(a, b);

    public static int CeilToInt(float f) => (int)Math.Ceiling(f);
}

public record struct Rect(float X, float Y, float Width, float Height);

public static class GUI
{
    // A label is drawn as a line of output.
    public static void Label(Rect position, string text) => Console.WriteLine(text);
}
