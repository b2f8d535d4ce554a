/*
 * Checks the treatment-step scripts by making each one's objects inactive, wiring its fields,
 * activating it and then acting on it as play would. Drop moves a rigidbody icon onto the target's
 * collider and back; Click, Press, Move and Release drive the pointer; SendMessage calls event
 * methods by name. Asserts read activeSelf, the Drawn and Animated flags of Sprite objects,
 * Playing on ProjectManager's sound sources, and ParticlePlayedAt for the shared particle. Scene
 * loads show up in the active scene's name, which stays null until a delayed load fires.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The scripts of the treatment steps: drops, clicks, drags and animation events.</summary>
public class StepTests : SceneTest
{
    [Fact]
    public void Medicine_drop_readies_the_next_medicine_and_the_last_loads_CheckUp_after_1_5_s()
    {
        GameObject target = Box();
        CollisionDetectionForMedicine medicine = target.AddComponent<CollisionDetectionForMedicine>();
        medicine.currentMedicine = Shown();
        medicine.currentIndicator = Shown();
        medicine.nextIndicator = Make();
        medicine.nextMedicine = Shown();
        // raycastTarget starts off so the assert can show the drop turned on the next medicine's
        // Image.
        Image image = medicine.nextMedicine.AddComponent<Image>();
        image.raycastTarget = false;
        medicine.currentCollider = Shown();
        medicine.nextCollider = Make();
        medicine.currentItemToBeActivated = Make();
        // As the last medicine, the drop also schedules the CheckUp scene.
        medicine.lastMedicine = true;
        target.SetActive(true);

        Drop(target);

        Assert.False(medicine.currentMedicine.activeSelf || medicine.currentIndicator.activeSelf || medicine.currentCollider.activeSelf);
        Assert.True(medicine.nextIndicator.activeSelf && image.raycastTarget && medicine.nextCollider.activeSelf);
        // The particle plays at x = 0, where the target box sits.
        Assert.True(medicine.currentItemToBeActivated.activeSelf && Playing(SoundName.dragdrop) && ParticlePlayedAt(0));
        // The load fires between 1.4 s and 1.6 s after the drop; before it the active scene has no
        // name.
        Engine.Run(1.4f);
        Assert.Null(SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("CheckUp", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Cotton_Scripts_f_drop_animates_and_ForNextPacket_moves_on()
    {
        GameObject target = Box();
        Cotton_Scripts_f cotton = target.AddComponent<Cotton_Scripts_f>();
        // Sprite objects start with renderer and animator off, so the asserts show the drop turned
        // both on.
        cotton.cotton = Sprite();
        cotton.medicien = Sprite();
        cotton.cotton_icon = Shown();
        cotton.indication = Shown();
        cotton.currentPacket = Shown();
        cotton.nextPacket = Make();
        cotton.line = Make();
        target.SetActive(true);

        Drop(target);
        Assert.True(Playing(SoundName.dragdrop) && Playing(SoundName.cotton));
        Assert.True(Drawn(cotton.cotton) && Animated(cotton.cotton) && Drawn(cotton.medicien) && Animated(cotton.medicien));
        Assert.False(cotton.cotton_icon.activeSelf || cotton.indication.activeSelf);

        // Called by name through SendMessage: renaming the method breaks this call with no compile
        // error.
        target.SendMessage("ForNextPacket");
        // The particle goes to x = -2.5, not to the target at 0; most step scripts below play it
        // there too.
        Assert.True(ParticlePlayedAt(-2.5f) && cotton.nextPacket.activeSelf && cotton.line.activeSelf);
        Assert.False(cotton.currentPacket.activeSelf || Playing(SoundName.cotton));
    }

    [Fact]
    public void Cotton_scripts_f_drop_animates_and_AfterAnimation_moves_on()
    {
        GameObject target = Box();
        // Cotton_scripts_f differs from Cotton_Scripts_f only in letter case; they are separate
        // types with their own fields.
        Cotton_scripts_f cotton = target.AddComponent<Cotton_scripts_f>();
        cotton.Cotton_tool = Sprite();
        cotton.Cotton_Icon = Shown();
        cotton.Cotton_medicine = Make();
        cotton.Cotton_Hint = Shown();
        cotton.CurrentPacket = Shown();
        cotton.NextPacket = Make();
        target.SetActive(true);

        Drop(target);
        // Unlike the other cotton script, this one shows its medicine as an object rather than
        // drawing a sprite.
        Assert.True(Drawn(cotton.Cotton_tool) && Animated(cotton.Cotton_tool) && cotton.Cotton_medicine.activeSelf);
        Assert.False(cotton.Cotton_Icon.activeSelf || cotton.Cotton_Hint.activeSelf);

        // AfterAnimation must stop the cotton sound and swap the packets.
        target.SendMessage("AfterAnimation");
        Assert.False(Playing(SoundName.cotton) || cotton.CurrentPacket.activeSelf);
        Assert.True(cotton.NextPacket.activeSelf);
    }

    [Fact]
    public void Cutter_moves_left_only_and_cuts_at_its_bound()
    {
        GameObject cutterObject = Box();
        Drag_Cutter_f cutter = cutterObject.AddComponent<Drag_Cutter_f>();
        cutter.Cutter = Sprite();
        cutter.Cutter_icon = Sprite();
        // The icon starts drawn so the drop can be seen hiding it.
        cutter.Cutter_icon.GetComponent<SpriteRenderer>().enabled = true;
        cutter.indication = Make();
        cutter.indication1 = Shown();
        cutter.Current_Packet = Shown();
        cutter.Next_Packet = Make();
        cutter.Marker_line_Packet = Shown();
        cutter.first_layer_Packet = Make();
        cutterObject.SetActive(true);

        Drop(cutterObject);
        Assert.True(Drawn(cutter.Cutter) && cutter.indication.activeSelf);
        Assert.False(Drawn(cutter.Cutter_icon) || cutter.indication1.activeSelf);

        // Pressing on the cutter turns on first_layer_Packet before any move.
        Engine.Press(new Vector2(0, 0));
        Assert.True(cutter.first_layer_Packet.activeSelf);
        // Moving right to x = 1 leaves the cutter at 0; moving left to -1 then follows the pointer
        // exactly.
        Engine.Move(new Vector2(1, 0));
        Assert.Equal(0, cutterObject.transform.position.x);
        Engine.Move(new Vector2(-1, 0));
        Assert.Equal(-1, cutterObject.transform.position.x);
        Assert.True(Playing(SoundName.skin_cut) && cutter.Current_Packet.activeSelf);
        // Asked for -5, the cutter stops at -2.82; reaching that bound hides it and the marker
        // line, swaps the packets and plays the particle.
        Engine.Move(new Vector2(-5, 0));
        Assert.Equal(-2.82f, cutterObject.transform.position.x);
        Assert.False(Drawn(cutter.Cutter) || cutter.Marker_line_Packet.activeSelf || cutter.Current_Packet.activeSelf);
        Assert.True(cutter.Next_Packet.activeSelf && ParticlePlayedAt(-2.5f));
        // Releasing stops the cutting sound.
        Engine.Release();
        Assert.False(Playing(SoundName.skin_cut));
    }

    [Fact]
    public void Marker_moves_right_only_and_marks_at_its_bound()
    {
        GameObject markerObject = Box();
        Marker_Script_f marker = markerObject.AddComponent<Marker_Script_f>();
        marker.Marker = Sprite();
        marker.Marker_icon = Sprite();
        marker.Marker_icon.GetComponent<SpriteRenderer>().enabled = true;
        marker.indication = Shown();
        marker.Current_Packet = Shown();
        marker.Next_Packet = Make();
        markerObject.SetActive(true);

        Drop(markerObject);
        Assert.True(Drawn(marker.Marker));
        Assert.False(Drawn(marker.Marker_icon) || marker.indication.activeSelf);

        // The marker mirrors the cutter: it ignores moves to the left and follows moves to the
        // right.
        Engine.Press(new Vector2(0, 0));
        Engine.Move(new Vector2(-1, 0));
        Assert.Equal(0, markerObject.transform.position.x);
        Engine.Move(new Vector2(1, 0));
        Assert.Equal(1, markerObject.transform.position.x);
        Assert.True(Playing(SoundName.marker) && marker.Current_Packet.activeSelf);
        // Asked for 5, the marker stops at 2.4, and reaching that bound hides it and swaps the
        // packets.
        Engine.Move(new Vector2(5, 0));
        Assert.Equal(2.4f, markerObject.transform.position.x);
        Assert.False(Drawn(marker.Marker) || marker.Current_Packet.activeSelf);
        Assert.True(marker.Next_Packet.activeSelf && ParticlePlayedAt(-2.5f));
        Engine.Release();
        Assert.False(Playing(SoundName.marker));
    }

    [Fact]
    public void Drag_object_follows_the_pointer_and_goes_back_on_release_but_not_while_paused()
    {
        // The tool starts at (2, 3), the spot it must return to on release.
        GameObject tool = Box(2, 3);
        Drag_object drag = tool.AddComponent<Drag_object>();
        drag.HintObject = Make();
        drag.Partical = Make();
        drag.particles = Make();
        ParticleSystem sparkle = drag.particles.AddComponent<ParticleSystem>();
        tool.SetActive(true);

        Engine.Press(new Vector2(2, 3));
        // The press plays the button sound, shows the hint and Partical, and starts the sparkle.
        Assert.True(Playing(SoundName.buttonpress) && drag.HintObject.activeSelf && drag.Partical.activeSelf && sparkle.IsAlive(true));
        Engine.Move(new Vector2(5, 5));
        // Moving to (5, 5) puts the tool at (5, 6.5): x follows the pointer and y sits 1.5 above
        // it.
        Assert.Equal((5f, 6.5f), (tool.transform.position.x, tool.transform.position.y));
        Engine.Release();
        // Release puts the tool back at (2, 3) and turns the hint, Partical and sparkle off again.
        Assert.Equal((2f, 3f), (tool.transform.position.x, tool.transform.position.y));
        Assert.False(drag.HintObject.activeSelf || drag.Partical.activeSelf || sparkle.IsAlive(true));

        // With timeScale 0 a press starts no drag: the tool stays at (2, 3) and the hint stays
        // hidden.
        Time.timeScale = 0;
        Engine.Press(new Vector2(2, 3));
        Engine.Move(new Vector2(5, 5));
        Assert.Equal((2f, 3f), (tool.transform.position.x, tool.transform.position.y));
        Assert.False(drag.HintObject.activeSelf);
    }

    [Fact]
    public void Facewash_events_swap_to_the_still_image_only_when_flagged()
    {
        GameObject host = Make();
        Facewash wash = host.AddComponent<Facewash>();
        // facewash on lets FaceWash swap the soap animation for its still image; ShampoWash does
        // nothing while shampowash is false.
        wash.facewash = true;
        wash.SoapImagewithAnimation = Shown();
        wash.SoapStillImage = Make();
        wash.foamImagewithAnim = Shown();
        wash.foamStillImage = Make();
        host.SetActive(true);

        host.SendMessage("FaceWash");
        host.SendMessage("ShampoWash");
        Assert.True(wash.SoapStillImage.activeSelf && wash.foamImagewithAnim.activeSelf);
        Assert.False(wash.SoapImagewithAnimation.activeSelf || wash.foamStillImage.activeSelf);

        // Only once shampowash is set does ShampoWash swap the foam animation for its still image.
        wash.shampowash = true;
        host.SendMessage("ShampoWash");
        Assert.True(wash.foamStillImage.activeSelf);
        Assert.False(wash.foamImagewithAnim.activeSelf);
    }

    [Fact]
    public void Breaker_drop_animates_and_After_Animation_breaks_the_injection()
    {
        GameObject target = Box();
        Injection_Braker_Scripts_f breaker = target.AddComponent<Injection_Braker_Scripts_f>();
        breaker.Braker_Tool = Sprite();
        breaker.Braker_Icon = Shown();
        breaker.Braker_Tool_Hint = Shown();
        breaker.Brake_topPart = Sprite();
        breaker.Brake_Injection = Make();
        breaker.injection_Icon = Shown();
        breaker.CurrentPacket = Shown();
        breaker.NextPacket = Make();
        target.SetActive(true);

        // The drop hides the hint and icon and starts the tool's animation.
        Drop(target);
        Assert.False(breaker.Braker_Tool_Hint.activeSelf || breaker.Braker_Icon.activeSelf);
        Assert.True(Drawn(breaker.Braker_Tool) && Animated(breaker.Braker_Tool));

        // After_Animation breaks the top part, swaps the packets, plays injection_break and puts
        // the particle at x = 2.5, the side opposite the other steps.
        target.SendMessage("After_Animation");
        Assert.True(Drawn(breaker.Brake_topPart) && Animated(breaker.Brake_topPart) && breaker.Brake_Injection.activeSelf);
        Assert.False(breaker.injection_Icon.activeSelf || breaker.CurrentPacket.activeSelf);
        Assert.True(breaker.NextPacket.activeSelf && Playing(SoundName.injection_break) && ParticlePlayedAt(2.5f));
    }

    [Fact]
    public void Injection_completion_ends_the_scene_through_SceneEnded_Asf_after_1_5_s()
    {
        GameObject target = Box();
        Injection_Completion_f injection = target.AddComponent<Injection_Completion_f>();
        // nextScene is read from the SceneEnded_Asf on the same object, so this completion loads
        // Home.
        target.AddComponent<SceneEnded_Asf>().nextScene = "Home";
        injection.CompleteInjection = Make();
        injection.CompleteInjection_Icon = Shown();
        injection.CompleteInjection_Hint = Shown();
        target.SetActive(true);

        Drop(target);
        Assert.True(injection.CompleteInjection.activeSelf);
        Assert.False(injection.CompleteInjection_Icon.activeSelf || injection.CompleteInjection_Hint.activeSelf);
        // AfterAnim plays the injection sound and AfterAnim13 the particle; both are reached only
        // by name.
        target.SendMessage("AfterAnim");
        Assert.True(Playing(SoundName.injection));
        target.SendMessage("AfterAnim13");
        Assert.True(ParticlePlayedAt(-2.5f));
        // As with the medicine, the load fires between 1.4 s and 1.6 s.
        Engine.Run(1.4f);
        Assert.Null(SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Item_drop_animates_and_After_Anim_moves_on()
    {
        GameObject target = Box();
        Item_Script_f item = target.AddComponent<Item_Script_f>();
        item.Item = Sprite();
        item.Item_Icon = Shown();
        item.Hint_Item = Shown();
        item.Layer = Make();
        item.currentPacket = Shown();
        item.nextPacket = Make();
        target.SetActive(true);

        Drop(target);
        Assert.True(item.Layer.activeSelf && Drawn(item.Item) && Animated(item.Item));
        Assert.False(item.Item_Icon.activeSelf || item.Hint_Item.activeSelf);

        // Spray is started by hand so the assert can show After_Anim stops it.
        ProjectManager.PlaySound(SoundName.spray, true, 0);
        target.SendMessage("After_Anim");
        Assert.True(item.nextPacket.activeSelf && ParticlePlayedAt(-2.5f));
        Assert.False(item.currentPacket.activeSelf || Playing(SoundName.spray));
    }

    [Fact]
    public void Next_packet_button_moves_on_when_clicked_and_not_while_its_collider_is_off()
    {
        GameObject button = Box();
        NextPacket_Script_f next = button.AddComponent<NextPacket_Script_f>();
        next.currentPacket = Shown();
        next.nextPacket = Make();
        next.skinLayer = Shown();
        next.Indication = Make();
        button.SetActive(true);

        // A click at x = 3 misses the box at 0, and one with its collider off is ignored, so
        // nextPacket stays hidden.
        Click(3, 0);
        button.GetComponent<BoxCollider2D>().enabled = false;
        Click(0, 0);
        Assert.False(next.nextPacket.activeSelf);

        button.GetComponent<BoxCollider2D>().enabled = true;
        // With the collider back on, the click swaps the packets, hides the skin layer and shows
        // the indication.
        Click(0, 0);
        Assert.True(ParticlePlayedAt(-2.5f) && Playing(SoundName.buttonpress) && next.Indication.activeSelf && next.nextPacket.activeSelf);
        Assert.False(next.currentPacket.activeSelf || next.skinLayer.activeSelf);
    }

    [Fact]
    public void Second_layer_click_swaps_the_layers()
    {
        GameObject button = Box();
        Second_layer_Script_f layers = button.AddComponent<Second_layer_Script_f>();
        layers.Layer1 = Shown();
        layers.Layer2 = Make();
        layers.Layer3 = Make();
        layers.currentPacket = Shown();
        layers.nextPacket = Make();
        button.SetActive(true);

        // One click hides Layer1, shows Layer2 and Layer3, swaps the packets and plays puch.
        Click(0, 0);
        Assert.False(layers.Layer1.activeSelf || layers.currentPacket.activeSelf);
        Assert.True(layers.Layer2.activeSelf && layers.Layer3.activeSelf && layers.nextPacket.activeSelf && Playing(SoundName.puch));
    }

    [Fact]
    public void Skin_separation_peels_with_the_first_tool_then_the_second()
    {
        // One icon is dragged onto both tools; tool1's collider starts off so it cannot be used
        // before the first peel ends.
        GameObject icon = Sprite();
        icon.AddComponent<Rigidbody2D>();
        GameObject tool = Box(0, 0);
        GameObject tool1 = Box(3, 0);
        tool1.GetComponent<BoxCollider2D>().enabled = false;
        Skin_Seprate_Script_f first = null, second = null;
        foreach (GameObject host in new[] { tool, tool1 })
        {
            Skin_Seprate_Script_f peel = host.AddComponent<Skin_Seprate_Script_f>();
            host.AddComponent<SpriteRenderer>().enabled = false;
            host.AddComponent<Animator>().enabled = false;
            // msg tells each of the two components which tool it drives; both get the same tool,
            // tool1 and icon.
            peel.msg = host == tool ? "tool" : "tool1";
            (peel.Skin_S_T, peel.Skin_S_T1, peel.Skin_S_T_icon) = (tool, tool1, icon);
            peel.first_layer = Sprite();
            peel.first_layer_left = Sprite();
            peel.Indicator8 = Make();
            peel.Indicator9 = Make();
            peel.Current_Packet = Shown();
            peel.Next_Packet = Make();
            // first keeps the component on tool, second the one on tool1.
            first ??= peel;
            second = peel;
        }
        // Sharing one Indicator8 makes it a single object that either component turns on or off.
        second.Indicator8 = first.Indicator8;
        tool.SetActive(true);
        tool1.SetActive(true);

        // Dropping the icon on tool draws tool, shows Indicator8 and hides and disables the icon.
        Drop(tool, icon);
        Assert.True(Drawn(tool) && first.Indicator8.activeSelf && Playing(SoundName.dragdrop));
        Assert.False(Drawn(icon) || icon.GetComponent<BoxCollider2D>().enabled);
        // The click on tool starts the peel animation and disables tool's collider, so it takes no
        // second click.
        Click(0, 0);
        Assert.True(Animated(first.first_layer) && Animated(tool) && Playing(SoundName.remove_layer));
        Assert.False(tool.GetComponent<BoxCollider2D>().enabled);
        // packet_tool ends the first peel: it returns the icon, enables tool1 and hides tool and
        // Indicator8.
        first.packet_tool();
        Assert.True(Drawn(icon) && icon.GetComponent<BoxCollider2D>().enabled && tool1.GetComponent<BoxCollider2D>().enabled);
        Assert.False(Drawn(tool) || first.Indicator8.activeSelf || Playing(SoundName.remove_layer));

        // The second drop hides the icon object altogether instead of only its renderer.
        Drop(tool1, icon);
        Assert.True(Drawn(tool1) && second.Indicator9.activeSelf);
        Assert.False(icon.activeSelf);
        Click(3, 0);
        Assert.True(Animated(second.first_layer_left) && Animated(tool1) && Playing(SoundName.remove_layer));
        // packet_tool1 ends the step: tool1 is disabled and hidden, the sound stops, the packets
        // swap and the particle plays at -2.5.
        second.packet_tool1();
        Assert.False(tool1.GetComponent<BoxCollider2D>().enabled || Drawn(tool1) || second.Indicator9.activeSelf);
        Assert.False(Playing(SoundName.remove_layer) || second.Current_Packet.activeSelf);
        Assert.True(second.Next_Packet.activeSelf && ParticlePlayedAt(-2.5f));
    }
}
