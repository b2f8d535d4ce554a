/*
 * Drives mainWorking items through clicks, OnClick messages and ActiveDressUpScroller calls on a
 * fresh scene, then checks which items, panels and buttons end up shown or enabled. The
 * constructor makes the back and dress buttons and two shown items before each test; Item then
 * puts a clickable box at a given x, points it at one of those items with both as its others, and
 * activates it last. Enabled reads a button's BoxCollider, Drawn its SpriteRenderer, and
 * DressShownFrames counts the frames in which the dress button is drawn as the engine steps.
 */
using UnityEngine;
using Xunit;

public class MainWorkingTests : SceneTest
{
    readonly GameObject backButton;
    readonly GameObject dressButton;
    readonly GameObject[] items;

    public MainWorkingTests()
    {
        // mainWorking is never handed these buttons, yet the tests assert it switches their
        // collider and renderer, so these names are kept exactly as they are.
        backButton = Button("BackButton");
        dressButton = Button("dressBtn");
        // Item picks one of these by index as its MainItem; a click is expected to leave only that
        // one active.
        items = new[] { Shown(), Shown() };
    }

    /// <summary>
    /// Both components are needed: Enabled reads the BoxCollider and Drawn the SpriteRenderer, and
    /// either helper throws on a button that lacks its component.
    /// </summary>
    static GameObject Button(string name)
    {
        GameObject button = Shown(name);
        button.AddComponent<SpriteRenderer>();
        button.AddComponent<BoxCollider>();
        return button;
    }

    mainWorking Item(float x, int index)
    {
        // Box gives the item a BoxCollider2D at (x, 0), the point a later Click(x, 0) aims at.
        GameObject item = Box(x, 0);
        mainWorking working = item.AddComponent<mainWorking>();
        working.MainItem = items[index];
        working.otherItems = items;
        working.dressUpRef = Make();
        working.eatableObject = Make();
        working.diaperIndi = Shown();
        // Activated only after every field is set, so its Awake and OnEnable already see them.
        item.SetActive(true);
        return working;
    }

    bool Enabled(GameObject button) => button.GetComponent<BoxCollider>().enabled;

    /// <summary>Frames over that many seconds in which the dress button showed.</summary>
    int DressShownFrames(float seconds)
    {
        int shown = 0;
        // The bound is a float, so a fractional last frame still runs: 840.5 frames' worth of time
        // steps 841 times.
        for (int frame = 0; frame < seconds / Engine.FrameTime; frame++)
        {
            Engine.Step();
            shown += Drawn(dressButton) ? 1 : 0;
        }
        return shown;
    }

    [Fact]
    public void Click_shows_its_item_hides_the_others_and_locks_every_item()
    {
        mainWorking first = Item(0, 1);
        // With ExtraButtons on, the click must also disable both buttons and hide the dress
        // button, as the assert after it checks.
        first.ExtraButtons = true;
        Item(3, 0);

        Click(0, 0);
        Assert.True(items[1].activeSelf);
        Assert.False(items[0].activeSelf || mainWorking.isClickAvailble);
        Assert.False(Enabled(backButton) || Enabled(dressButton) || Drawn(dressButton));
        // isClickAvailble is now false, so clicking the item at x = 3, whose MainItem is items[0],
        // must not bring items[0] back.
        Click(3, 0);
        Assert.False(items[0].activeSelf);
    }

    [Fact]
    public void OnClick_hides_the_diaper_hint_and_without_LockOther_or_ExtraButtons_leaves_all_open()
    {
        mainWorking item = Item(0, 1);
        item.LockOther = false;
        // Both start off so the final asserts show that OnClick turned them on; the step lets the
        // item finish starting first.
        backButton.GetComponent<BoxCollider>().enabled = false;
        dressButton.GetComponent<SpriteRenderer>().enabled = false;
        Engine.Step();

        // With time stopped, OnClick still hides the diaper hint but leaves items[0] shown; only
        // the call at normal speed swaps the items.
        Time.timeScale = 0;
        item.gameObject.SendMessage("OnClick");
        Assert.False(item.diaperIndi.activeSelf);
        Assert.True(items[0].activeSelf);

        Time.timeScale = 1;
        item.gameObject.SendMessage("OnClick");
        Assert.False(items[0].activeSelf);
        Assert.True(items[1].activeSelf && mainWorking.isClickAvailble);
        Assert.True(Enabled(backButton) && Enabled(dressButton) && Drawn(dressButton));
    }

    [Fact]
    public void Dress_up_scroller_stops_the_dress_button_blink_and_index_0_keeps_one_loop()
    {
        mainWorking item = Item(0, 0);
        Engine.Step();

        // Index 1 opens the dress-up panel, hides the eatable one and disables back; the dress
        // button is then drawn in none of 14 s of frames.
        item.ActiveDressUpScroller(1);
        Assert.True(item.dressUpRef.activeSelf);
        Assert.False(item.eatableObject.activeSelf || Enabled(backButton));
        Assert.Equal(0, DressShownFrames(14));

        // Calling index 0 a second time, 5 s later, must not add to the blink: the count over 26 s
        // stays at 2 * 3 * 64.
        item.ActiveDressUpScroller(0);
        Engine.Run(5);
        item.ActiveDressUpScroller(0);
        Assert.False(item.dressUpRef.activeSelf || item.eatableObject.activeSelf);
        Assert.True(Enabled(backButton));
        Assert.Equal(2 * 3 * 64, DressShownFrames(26));

        // Index 2 opens the eatable panel, disables back and stops the blink again.
        item.ActiveDressUpScroller(2);
        Assert.True(item.eatableObject.activeSelf);
        Assert.False(item.dressUpRef.activeSelf || Enabled(backButton) || Drawn(dressButton));
        Assert.Equal(0, DressShownFrames(14));
    }
}
