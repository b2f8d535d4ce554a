/*
 * Checks Baby_Script_f on a belly built with three baby sprites, a current and next packet and a
 * stitches layer. The baby key in PlayerPrefs picks twin, triplet or single. It checks which
 * babies are drawn and animated, and when, along with the sounds that go with them and the
 * hand-over to the next packet. For a single, the test fixes the parity of the Random roll.
 */
using UnityEngine;
using Xunit;

public class BabyTests : SceneTest
{
    Baby_Script_f Belly(string baby)
    {
        PlayerPrefs.SetString("baby", baby);
        GameObject belly = Box();
        Baby_Script_f script = belly.AddComponent<Baby_Script_f>();
        script.boy = Sprite();
        script.boy2 = Sprite();
        script.girl = Sprite();
        script.currentPacket = Shown();
        script.nextPacket = Make();
        script.stitches_layer = Make();
        belly.SetActive(true);
        return script;
    }

    /// <summary>Seeds Random so that the next roll is even or odd.</summary>
    static void SeedNextRoll(bool even)
    {
        // Tries seeds 0, 1, 2 and so on, and returns at the first seed whose first Range(0, 10)
        // draw has the wanted parity. It then seeds again, so that this draw is the next one.
        for (int seed = 0; ; seed++)
        {
            Random.InitState(seed);
            if (Random.Range(0, 10) % 2 == 0 == even)
            {
                Random.InitState(seed);
                return;
            }
        }
    }

    [Fact]
    public void Click_reveals_twins_then_shows_the_stitches()
    {
        Baby_Script_f belly = Belly("twin");

        // Twins: one baby at the click, the second by 1.5 s with the first hidden, then the next
        // packet and stitches by 4 s, when the current packet is gone and the crying has stopped.
        Click(0, 0);
        Assert.True(Drawn(belly.boy) && Animated(belly.boy) && Playing(SoundName.baby_crying) && Playing(SoundName.its_twin));
        Engine.Run(1.5f);
        Assert.True(Drawn(belly.girl) && Animated(belly.girl));
        Assert.False(Drawn(belly.boy) || belly.nextPacket.activeSelf);
        Engine.Run(2.5f);
        Assert.True(belly.nextPacket.activeSelf && belly.stitches_layer.activeSelf);
        Assert.False(belly.currentPacket.activeSelf || Playing(SoundName.baby_crying));
    }

    [Fact]
    public void Triplets_come_out_boy_boy2_then_girl()
    {
        Baby_Script_f belly = Belly("triplet");

        // Triplets: boy at the click, boy2 by 1.5 s, girl by 3 s, and the next packet by 5.5 s.
        Click(0, 0);
        Assert.True(Drawn(belly.boy) && Playing(SoundName.triplet));
        Engine.Run(1.5f);
        Assert.True(Drawn(belly.boy2) && Animated(belly.boy2) && Playing(SoundName.its_a_boy));
        Assert.False(Drawn(belly.boy) || Drawn(belly.girl));
        Engine.Run(1.5f);
        Assert.True(Drawn(belly.girl));
        Assert.False(Drawn(belly.boy2) || belly.nextPacket.activeSelf);
        Engine.Run(2.5f);
        Assert.True(belly.nextPacket.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Single_is_a_boy_on_an_even_roll_locks_and_the_AsfScene_shows_the_same(bool even)
    {
        Baby_Script_f belly = Belly("single");
        SeedNextRoll(even);

        Click(0, 0);
        Assert.Equal(even, Drawn(belly.boy) && Playing(SoundName.its_a_boy));
        Assert.Equal(!even, Drawn(belly.girl) && Playing(SoundName.its_a_girl));
        // A second click must log nothing containing click2.
        Click(0, 0);
        Assert.DoesNotContain("click2", Log());
        Engine.Run(2.5f);
        Assert.True(belly.nextPacket.activeSelf && belly.stitches_layer.activeSelf);

        // A second script with AsfScene set, given Awake and one frame, must show the boy or the
        // girl that the first roll gave, with no new seed.
        GameObject asfScene = Make();
        Baby_Script_f later = asfScene.AddComponent<Baby_Script_f>();
        later.AsfScene = true;
        later.boy = Make();
        later.girl = Make();
        asfScene.SetActive(true);
        Engine.Step();
        Assert.Equal(even, later.boy.activeSelf);
        Assert.Equal(!even, later.girl.activeSelf);
    }
}
