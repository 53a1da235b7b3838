/*
 * Registers three scene layouts under build indices 0 StartMenu, 1 MainScene and 2 End.
 * Engine.Load runs the chosen lambda, and each GameObject joins the scene as it is constructed.
 * Load calls Awake only after the lambda returns, so every value set here is in place before any
 * script wakes. Labels start as transparent white text and sprites take a flat colour. The order
 * of creation is the order in which components later get Start and Update.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's three scenes in build order, laid out in code with the objects the scripts look up
/// and the values an editor would set; missing art is a plain colour.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("StartMenu", () =>
        {
            Label("Menu", "Menu");
            Label("Start", "Press Space to start, X to quit");
            Label("Quote", "Quote");
            Add<StartMenuController>("StartMenuController");
        });
        Engine.AddScene("MainScene", () =>
        {
            Sprite("Square", new Color(0, 0, 0, 0));
            // An opaque black sprite over the scene at load; the tests expect its alpha to reach 0
            // within 110 frames.
            Sprite("StartOverlay", new Color(0, 0, 0, 1)).AddComponent<OverlayToAlphaZero>();
            var player = Sprite("Player", new Color(1, 1, 1, 1)).AddComponent<Player>();
            player.gameObject.tag = "MainPlayer";
            player.gameObject.AddComponent<Collider2D>();
            player.gravity = -50;
            player.maxXVelocity = 40;
            player.music = player.gameObject.AddComponent<AudioSource>();
            // This runs after AddComponent, so groundHeight already holds the Player's own
            // starting value and the player starts on the ground.
            player.transform.position = new Vector2(0, player.groundHeight);
            Sprite("Hills", new Color(0.3f, 0.5f, 0.3f, 1)).AddComponent<Parallax>();
            // Hills keeps the Parallax default depth; the tests expect it to drift further left
            // than these mountains at depth 3.
            Sprite("Mountains", new Color(0.4f, 0.4f, 0.5f, 1)).AddComponent<Parallax>().depth = 3;
            Sprite("Cloud", new Color(1, 1, 1, 1)).AddComponent<UpAndDown>();
            Sprite("RedPickup", new Color(1, 0, 0, 1)).AddComponent<OnCollisionRed>();
            Sprite("GreenPickup", new Color(0, 1, 0, 1)).AddComponent<OnCollisionGreen>();
            Sprite("BluePickup", new Color(0, 0, 1, 1)).AddComponent<OnCollisionBlue>();
            Sprite("DarkPickup", new Color(0, 0, 0, 1)).AddComponent<OnCollisionBlack>();
            Sprite("LightPickup", new Color(1, 1, 1, 1)).AddComponent<onColision>();
            Add<UIController>("UI");
        });
        Engine.AddScene("End", () =>
        {
            Label("Poem", "Poem");
            Label("Again", "Press M for the menu");
            Add<loadMainScene>("EndController");
            Add<PlayAgain>("PlayAgain");
        });
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static void Label(string name, string words)
    {
        var text = Add<Text>(name);
        text.text = words;
        // White with alpha 0, so each label is invisible until a script raises its alpha.
        text.color = new Color(1, 1, 1, 0);
    }

    static GameObject Sprite(string name, Color color)
    {
        var sprite = Add<SpriteRenderer>(name);
        sprite.color = color;
        // Returns the GameObject so callers can chain AddComponent onto it.
        return sprite.gameObject;
    }
}
