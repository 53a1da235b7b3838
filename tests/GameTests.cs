/*
 * Drives the game through Engine directly. Each test loads a scene by build index, which clears
 * the previous scene's objects, invokes and coroutines. It then steps frames, queues keys or sends
 * trigger messages, and checks components found by object name. One frame is 0.02 seconds, so 50
 * frames make one second. Load does not reset Time.fixedTime, which keeps rising across tests.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is static, so every test stays in this one class: one collection, run in turn.
public class GameTests
{
    static GameTests() => Scenes.Register();

    static void Frames(int count)
    {
        while (count-- > 0)
            Engine.Frame();
    }

    /// <summary>
    /// The next frame moves the press into the key-down set, so that frame sees GetKeyDown; the
    /// release queued after it shows as GetKeyUp in the second frame.
    /// </summary>
    static void Tap(KeyCode key)
    {
        Input.Press(key);
        Engine.Frame();
        Input.Release(key);
        Engine.Frame();
    }

    static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// The player's collider does the touching by default; another collider can be passed to check
    /// that pickups react only to the player.
    /// </summary>
    static void Touch(string pickup, Collider2D by = null) =>
        GameObject.Find(pickup).SendMessage("OnTriggerEnter2D", by ?? Find<Collider2D>("Player"));

    static bool QuitsOn(KeyCode key)
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        // The handler is removed after the tap, so the static event keeps nothing from this test.
        Application.quitting += onQuit;
        Tap(key);
        Application.quitting -= onQuit;
        return quit;
    }

    [Theory]
    [InlineData(0, new[] { "Menu", "Start", "Quote" })]
    [InlineData(2, new[] { "Poem", "Again" })]
    public void TextsFadeInWhite(int scene, string[] names)
    {
        Engine.Load(scene);
        // At one second the alpha must be near half, and after 250 frames in all it must be 1,
        // with a small overshoot allowed.
        Frames(50);
        foreach (var name in names)
        {
            var color = Find<Text>(name).color;
            Assert.Equal((1f, 1f, 1f), (color.r, color.g, color.b));
            Assert.InRange(color.a, 0.45f, 0.55f);
        }
        Frames(200);
        Assert.All(names, name => Assert.InRange(Find<Text>(name).color.a, 1f, 1.02f));
    }

    [Theory]
    [InlineData(0, KeyCode.Space, "Menu", "MainScene")]
    [InlineData(2, KeyCode.M, "Again", "StartMenu")]
    public void KeyShowsLoadingAndLoadsTheNextScene(int scene, KeyCode key, string textName, string next)
    {
        Engine.Load(scene);
        // The label is fetched before the tap, because the reload at the end of that frame
        // replaces the scene's objects.
        var text = Find<Text>(textName);
        Tap(key);
        Assert.Equal("Loading...", text.text);
        Assert.Equal(next, Engine.activeScene);
    }

    [Fact]
    public void XQuitsFromTheMenu()
    {
        Engine.Load(0);
        var menu = Find<Text>("Menu");
        Assert.True(QuitsOn(KeyCode.X));
        Assert.Equal("Goodbye", menu.text);
    }

    [Fact]
    public void StartOverlayFadesOut()
    {
        Engine.Load(1);
        // 110 frames are 2.2 seconds; later the alpha may dip below 0, but only by up to 0.02.
        Frames(110);
        var color = Find<SpriteRenderer>("StartOverlay").color;
        Assert.Equal((0f, 0f, 0f), (color.r, color.g, color.b));
        Assert.True(color.a <= 0);
        Frames(200);
        Assert.InRange(Find<SpriteRenderer>("StartOverlay").color.a, -0.02f, 0f);
    }

    [Fact]
    public void PlayerRunsFasterTowardsTheCap()
    {
        Engine.Load(1);
        var player = Find<Player>("Player");
        Frames(50);
        float speed = player.velocity.x, distance = player.distance;
        Frames(500);
        // The speed after one second must be at least 1, and at least 1 below the speed ten
        // seconds later.
        Assert.InRange(speed, 1, player.velocity.x - 1);
        Assert.True(player.velocity.x <= player.maxXVelocity);
        Assert.True(player.distance > distance + speed * 10);
    }

    static float JumpPeak(int heldFrames)
    {
        Engine.Load(1);
        var player = Find<Player>("Player");
        Input.Press(KeyCode.Space);
        Frames(heldFrames);
        Input.Release(KeyCode.Space);
        float peak = 0;
        // 200 frames are four seconds, long enough for the jump to end; the landing must put the
        // player exactly at groundHeight.
        for (int i = 0; i < 200; i++)
        {
            Engine.Frame();
            peak = Math.Max(peak, player.transform.position.y);
        }
        Assert.True(player.isGrounded);
        Assert.Equal(player.groundHeight, player.transform.position.y);
        return peak - player.groundHeight;
    }

    [Fact]
    public void HoldingSpaceJumpsHigherAndThePlayerLands()
    {
        float tap = JumpPeak(1);
        Assert.True(tap > 1);
        Assert.True(JumpPeak(30) > tap + 1);
    }

    [Fact]
    public void SpaceInMidAirDoesNotJumpAgain()
    {
        Engine.Load(1);
        var player = Find<Player>("Player");
        Tap(KeyCode.Space);
        Frames(10);
        Tap(KeyCode.Space);
        Assert.False(player.isHoldingJump);
        // The second tap must start no new jump, so vertical speed stays more than 1 below
        // jumpVelocity.
        Assert.True(player.velocity.y < player.jumpVelocity - 1);
    }

    [Theory]
    [InlineData(10)] // several physics steps at distance 6850
    [InlineData(100)] // two units a step, past 6850 and 6980
    public void RunEndsWithAFadeAndTheEndScene(float speed)
    {
        Engine.Load(1);
        var player = Find<Player>("Player");
        var square = Find<SpriteRenderer>("Square");
        var sprite = Find<SpriteRenderer>("Player");
        player.velocity.x = player.maxXVelocity = speed;
        player.distance = 6849.9f;
        // After 60 frames (1.2 seconds) the fade is under way: the square is barely visible, the
        // player sprite is black and the music is partly faded.
        Frames(60);
        Assert.InRange(square.color.a, 0.01f, 0.03f);
        Assert.Equal((0f, 0f, 0f), (sprite.color.r, sprite.color.g, sprite.color.b));
        Assert.InRange(player.music.volume, 0.5f, 0.95f);
        // This sits just below the second threshold, so one more frame crosses it and the load of
        // End happens at the end of that frame.
        player.distance = 6979.9f;
        Engine.Frame();
        Assert.Equal("End", Engine.activeScene);
    }

    [Fact]
    public void BackgroundLayersDriftByDepth()
    {
        Engine.Load(1);
        var near = GameObject.Find("Hills").transform;
        var far = GameObject.Find("Mountains").transform;
        Frames(100);
        Assert.True(near.position.x < far.position.x);
        Assert.True(far.position.x < 0);
    }

    [Fact]
    public void FloatingThingsDriftAndBob()
    {
        Engine.Load(1);
        var cloud = GameObject.Find("Cloud").transform;
        float low = 0, high = 0;
        for (int i = 0; i < 100; i++)
        {
            Engine.Frame();
            low = Math.Min(low, cloud.position.y);
            high = Math.Max(high, cloud.position.y);
        }
        Assert.True(cloud.position.x < 0);
        Assert.True(high - low > 1);
        // After 100 frames the cloud must be back within 0.01 of height 0, having moved more than
        // 1 up and down along the way.
        Assert.Equal(0, cloud.position.y, 0.01);
    }

    [Fact]
    public void ColourPickupsTintTheScreenAndAreGone()
    {
        Engine.Load(1);
        string[] pickups = { "RedPickup", "GreenPickup", "BluePickup" };
        foreach (var pickup in pickups)
            Touch(pickup);
        // Three colour pickups together give 0.1 on each channel and alpha 0.3; the pickups are
        // destroyed only when a frame ends, hence the frame before the null check.
        Assert.Equal(new Color(0.1f, 0.1f, 0.1f, 0.3f), Find<SpriteRenderer>("Square").color);
        Engine.Frame();
        Assert.All(pickups, pickup => Assert.Null(GameObject.Find(pickup)));
    }

    [Fact]
    public void ColourChannelsStopRisingAboveNineTenths()
    {
        Engine.Load(1);
        var square = Find<SpriteRenderer>("Square");
        square.color = new Color(0.95f, 0.95f, 0.95f, 0);
        foreach (var pickup in new[] { "RedPickup", "GreenPickup", "BluePickup" })
            Touch(pickup);
        Assert.Equal(new Color(0.95f, 0.95f, 0.95f, 0.3f), square.color);
    }

    [Fact]
    public void DarkAndLightPickupsChangeTheOverlayAlpha()
    {
        Engine.Load(1);
        var square = Find<SpriteRenderer>("Square");
        Touch("DarkPickup");
        Assert.Equal(0.1f, square.color.a, 0.001f);
        Touch("LightPickup");
        // The dark pickup adds 0.1 from 0, then the light pickup takes off 0.15: 0.1 - 0.15 =
        // -0.05.
        Assert.Equal(-0.05f, square.color.a, 0.001f);
        Engine.Frame();
        Assert.Null(GameObject.Find("DarkPickup"));
        Assert.Null(GameObject.Find("LightPickup"));
    }

    [Fact]
    public void DarkPickupStopsAtOneAndLightPickupAtZero()
    {
        Engine.Load(1);
        var square = Find<SpriteRenderer>("Square");
        square.color = new Color(0, 0, 0, 1);
        Touch("DarkPickup");
        Assert.Equal(1, square.color.a);
        square.color = new Color(0, 0, 0, 0);
        Touch("LightPickup");
        Assert.Equal(0, square.color.a);
    }

    [Fact]
    public void PickupTouchedByAnotherColliderStays()
    {
        Engine.Load(1);
        var rock = new GameObject("Rock").AddComponent<Collider2D>();
        Touch("DarkPickup", rock);
        Engine.Frame();
        // A collider other than the player's leaves the pickup in place, though the square's alpha
        // still reads 0.1.
        Assert.NotNull(GameObject.Find("DarkPickup"));
        Assert.Equal(0.1f, Find<SpriteRenderer>("Square").color.a, 0.001f);
    }

    [Fact]
    public void XQuitsDuringTheRun()
    {
        Engine.Load(1);
        Assert.True(QuitsOn(KeyCode.X));
    }

    [Fact]
    public void FadeOfNoDurationLeavesTheVolume()
    {
        var music = new GameObject("Music").AddComponent<AudioSource>();
        music.volume = 0.7f;
        // With both numbers zero, the routine ends on its first step and the volume keeps 0.7.
        Assert.False(FadeAudioSource.StartFade(music, 0, 0).MoveNext());
        Assert.Equal(0.7f, music.volume);
    }

    [Theory]
    [InlineData("StartAgain")]
    [InlineData("StartAgain2")]
    public void PlayAgainReloadsTheRun(string method)
    {
        Engine.Load(2);
        GameObject.Find("PlayAgain").SendMessage(method);
        // Either message schedules the reload, and the frame applies it at its end.
        Engine.Frame();
        Assert.Equal("MainScene", Engine.activeScene);
    }
}
