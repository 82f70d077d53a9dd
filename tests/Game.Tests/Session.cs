/*
 * Supplies the base every test class inherits: helpers that press keys, run frames and look up
 * objects, plus a reset of the game's static state. The static list is filled once, the first time
 * it is used, from every non-generic type in the game's assembly, with each class constructor run
 * first, so that each recorded value is the starting one. Each test's constructor writes those
 * values back and then resets the engine and registers the scenes; tests run one at a time because
 * they share these statics.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh session: the engine reset, the scenes registered and every static field of
/// the game's classes back to the value it had when the program started.
/// </summary>
public abstract class Session
{
    /// <summary>
    /// Only fields that can be assigned are kept; for an object-typed field the stored reference is
    /// put back, not the contents of the object it points to.
    /// </summary>
    static readonly List<(FieldInfo field, object value)> statics = typeof(Attack).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t =>
        {
            RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly);
        })
        .Select(f => (f, f.GetValue(null))).ToList();

    protected Session()
    {
        foreach (var (field, value) in statics) field.SetValue(null, value);
        Engine.Reset();
        Scenes.Register();
    }

    protected static void Load(string level) => Engine.Load(level);

    protected static void Run(float seconds) => Engine.Run(seconds);

    /// <summary>
    /// The press and the release each get a frame of their own, so the game sees the key down and
    /// then up.
    /// </summary>
    protected static void Tap(string key)
    {
        Engine.Press(key);
        Engine.Frame();
        Engine.Release(key);
        Engine.Frame();
    }

    protected static void Hold(string key, float seconds)
    {
        Engine.Press(key);
        Run(seconds);
        Engine.Release(key);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static Vector3 At(string name) => Find(name).transform.position;

    protected static int Count(string name) => Engine.Objects.Count(o => o.name == name);

    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
        => Assert.True(Vector3.Distance(expected, actual) < tolerance, $"expected {expected}, was {actual}");

    protected static bool Logged(string text) => Engine.Logs.Any(l => l.Text == text);
}
