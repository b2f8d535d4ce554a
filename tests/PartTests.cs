/*
 * Tests ProjectManager's static sound and particle calls and several small scripts: one that hides
 * a hint and is destroyed by Powder, ones that deactivate or destroy spent particles, a timed
 * destroy, particle sorting, and a static counter. Each test makes its objects inactive with Make,
 * sets their fields, activates them, then advances the engine with Step or Run. Results are read
 * from activeSelf, component flags, the log, or Unity's object truth test, which turns false once
 * an object is destroyed. The ProjectManager and its single particle come from SceneTest.
 */
using UnityEngine;
using Xunit;

/// <summary>ProjectManager and the small scripts that objects carry.</summary>
public class PartTests : SceneTest
{
    [Fact]
    public void ProjectManager_leaves_a_playing_sound_alone_stops_it_and_plays_particles_at_a_point()
    {
        AudioSource marker = manager.sounds[(int)SoundName.marker];
        // Shortened to 1 s so a non-looping play can be seen to end: the second PlaySound at 0.5 s
        // finds it still playing and leaves it, so it is over by 1.1 s; a restart would have run
        // to 1.5 s.
        marker.length = 1;
        ProjectManager.PlaySound(SoundName.marker, false, 0);
        Engine.Run(0.5f);
        ProjectManager.PlaySound(SoundName.marker, false, 0);
        Engine.Run(0.6f);
        Assert.False(marker.isPlaying);
        // Looped, it is still playing after 2 s, well past its 1 s length, until StopSound.
        ProjectManager.PlaySound(SoundName.marker, true, 0);
        Engine.Run(2);
        Assert.True(marker.isPlaying);
        ProjectManager.StopSound(SoundName.marker);
        Assert.False(marker.isPlaying);

        // The one pooled particle is moved to (1, 2) and played there.
        ProjectManager.play_at_pos(Particle_name.Task_Complition, new Vector2(1, 2));
        Assert.True(ParticlePlayedAt(1) && particle.transform.position.y == 2);
        // Switched off and left 2 s, the particle must be reactivated and replayed by
        // playparticles, which keeps it at x = 1.
        particle.SetActive(false);
        Engine.Run(2);
        ProjectManager.playparticles(Particle_name.Task_Complition);
        Assert.True(ParticlePlayedAt(1));
    }

    [Fact]
    public void DestoryOnEnable_hides_the_diaper_hint_enables_the_powder_and_Powder_destroys_it()
    {
        GameObject host = Make();
        DestoryOnEnable onEnable = host.AddComponent<DestoryOnEnable>();
        onEnable.diaperindicator = Shown();
        onEnable.powder = Shown();
        tk2dButton button = onEnable.powder.AddComponent<tk2dButton>();
        button.enabled = false;
        host.SetActive(true);
        // A second DestoryOnEnable with no fields set is enabled as well; the asserts below must
        // still hold for the first.
        Make().AddComponent<DestoryOnEnable>().gameObject.SetActive(true);

        Assert.False(onEnable.diaperindicator.activeSelf);
        Assert.True(button.enabled);
        onEnable.Powder();
        // Powder destroys the host itself, so its truth test turns false.
        Assert.False(host);
    }

    [Fact]
    public void DestoryParticles_deactivates_or_destroys_once_the_particles_die_and_again_on_each_enable()
    {
        GameObject pooled = Make();
        ParticleSystem pooledSystem = pooled.AddComponent<ParticleSystem>();
        // OnlyDeactivate picks the pooled path: turned off, not destroyed.
        pooled.AddComponent<DestoryParticles>().OnlyDeactivate = true;
        GameObject once = Make();
        once.AddComponent<ParticleSystem>();
        once.AddComponent<DestoryParticles>();
        foreach (GameObject particles in new[] { pooled, once })
        {
            particles.SetActive(true);
            particles.GetComponent<ParticleSystem>().Play();
        }

        // The particles end between 0.9 s and 1.1 s; both must survive the first run and be gone
        // after the second, one inactive and one destroyed.
        Engine.Run(0.9f);
        Assert.True(pooled.activeSelf && once.activeSelf);
        Engine.Run(0.2f);
        Assert.False(pooled.activeSelf || once);
        Assert.True(pooled);
        // Re-enabling and replaying arms the check again, so a pooled effect can be reused.
        pooled.SetActive(true);
        pooledSystem.Play();
        Engine.Run(1.1f);
        Assert.False(pooled.activeSelf);
    }

    [Fact]
    public void DestroyPar_destroys_its_object_10_s_after_Start()
    {
        GameObject effect = Make();
        effect.AddComponent<DestroyPar>();
        effect.SetActive(true);

        // Destroyed between 9.9 s and 10.1 s after activation.
        Engine.Run(9.9f);
        Assert.True(effect);
        Engine.Run(0.2f);
        Assert.False(effect);
    }

    [Fact]
    public void SetParticleSortingLayer_sets_the_layer_and_order_at_Start()
    {
        GameObject effect = Make();
        effect.AddComponent<ParticleSystem>();
        Renderer renderer = effect.AddComponent<Renderer>();
        SetParticleSortingLayer sorting = effect.AddComponent<SetParticleSortingLayer>();
        sorting.sortingLayerName = "Front";
        sorting.sortOrder = 7;
        effect.SetActive(true);

        // One step runs Start, which copies sortingLayerName and sortOrder onto the Renderer.
        Engine.Step();
        Assert.Equal(("Front", 7), (renderer.sortingLayerName, renderer.sortingOrder));
    }

    [Fact]
    public void demoScript_counts_QuametraGame_across_instances()
    {
        // i is static and outlives a test, so it is reset before any instance is made.
        demoScript.i = 0;
        demoScript first = Make().AddComponent<demoScript>();
        first.gameObject.SetActive(true);
        Make().AddComponent<demoScript>().gameObject.SetActive(true);
        // After Start on both, choto holds an instance other than first, as NotSame checks.
        Engine.Step();

        first.QuametraGame();
        demoScript.choto.QuametraGame();
        Assert.NotSame(first, demoScript.choto);
        // Calls on two instances both add to the one static i, so the log reports 2, written with
        // no space before the number.
        Assert.Contains("value of i is2", Log());
    }
}
