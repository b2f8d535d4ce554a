using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new scene for each test, with its ProjectManager, and the ways a scene is built and played.
/// </summary>
public abstract class SceneTest
{
    protected readonly ProjectManager manager;
    protected readonly GameObject particle;
    readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Engine.Reset();
        Console.SetOut(log);
        particle = Make();
        particle.AddComponent<ParticleSystem>();
        GameObject managerObject = Make();
        manager = managerObject.AddComponent<ProjectManager>();
        manager.sounds = Enum.GetValues<SoundName>().Select(sound => managerObject.AddComponent<AudioSource>()).ToArray();
        foreach (AudioSource sound in manager.sounds)
        {
            sound.length = 60;
        }
        manager.particles = new[] { particle };
        managerObject.SetActive(true);
    }

    /// <summary>What Debug.Log wrote since the last call.</summary>
    protected string Log()
    {
        string written = log.ToString();
        log.GetStringBuilder().Clear();
        return written;
    }

    protected bool Playing(SoundName sound) => manager.sounds[(int)sound].isPlaying;

    protected bool ParticlePlayedAt(float x) =>
        particle.activeSelf && particle.GetComponent<ParticleSystem>().IsAlive(true) && particle.transform.position.x == x;

    /// <summary>Inactive, so that its scripts get their fields before Awake and OnEnable.</summary>
    protected static GameObject Make(float x = 0, float y = 0, string name = "object")
    {
        GameObject made = new GameObject(name);
        made.SetActive(false);
        made.transform.position = new Vector2(x, y);
        return made;
    }

    protected static GameObject Shown(string name = "object")
    {
        GameObject shown = Make(name: name);
        shown.SetActive(true);
        return shown;
    }

    protected static GameObject Box(float x = 0, float y = 0)
    {
        GameObject box = Make(x, y);
        box.AddComponent<BoxCollider2D>();
        return box;
    }

    /// <summary>An active object whose renderer and animator are off until a script turns them on.</summary>
    protected static GameObject Sprite()
    {
        GameObject sprite = Box(50, 50);
        sprite.AddComponent<SpriteRenderer>().enabled = false;
        sprite.AddComponent<Animator>().enabled = false;
        sprite.SetActive(true);
        return sprite;
    }

    protected static bool Drawn(GameObject sprite) => sprite.GetComponent<SpriteRenderer>().enabled;

    protected static bool Animated(GameObject sprite) => sprite.GetComponent<Animator>().enabled;

    protected static void Click(float x, float y)
    {
        Engine.Press(new Vector2(x, y));
        Engine.Release();
    }

    /// <summary>A tool icon touches the target's collider, then goes back where it was.</summary>
    protected static void Drop(GameObject target, GameObject icon = null)
    {
        if (icon == null)
        {
            icon = Box(-50, -50);
            icon.AddComponent<Rigidbody2D>();
            icon.SetActive(true);
        }
        Vector3 start = icon.transform.position;
        icon.transform.position = target.transform.position;
        Engine.Step();
        icon.transform.position = start;
        Engine.Step();
    }
}
