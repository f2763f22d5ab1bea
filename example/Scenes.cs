// The host's scenes: each builds its objects and sets their fields as a scene file would. There is
// no art: a sprite, clip or material is a bare named object.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Registers the scenes in build order.</summary>
    public static void Register()
    {
        SceneManager.AddScene("splash", Splash);
        SceneManager.AddScene("game", () => { });
        SceneManager.AddScene("characters", () => { });
        SceneManager.AddScene("vr_mode", () => { });
        SceneManager.AddScene("loader", () => Make("loader").AddComponent<loadGame>());
    }

    // ---- helpers ----

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, string text, GameObject parent = null)
    {
        Text label = Make<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button Button(string name, Component target, string method, GameObject parent = null)
    {
        Button button = Make<Button>(name, parent);
        button.onClickTarget = target;
        button.onClickMethod = method;
        return button;
    }

    static T Asset<T>(string name) where T : UnityEngine.Object, new()
    {
        return new T { name = name };
    }

    // ---- scene 0 ----

    static void Splash()
    {
        Splash splash = Make<Splash>("splash");
        GameObject story = Make("story");
        splash.storyCanvas = story.AddComponent<CanvasGroup>();
        splash.storyCanvas.alpha = 0;
        splash.storyBoard = story.AddComponent<Image>();
        splash.storyImages = new[] { Asset<Sprite>("story 1"), Asset<Sprite>("story 2"), Asset<Sprite>("story 3") };
        splash.skipButton = Button("skip", splash, "skip");
        splash.logoCanvas = Make<CanvasGroup>("logo");
        splash.logoCanvas.alpha = 0;
        splash.loadingPanel = Make("loading", null, false);
        splash.loadingBackgroundImage = Make<Image>("loading background", splash.loadingPanel);
        splash.backgroundImages = new[] { Asset<Sprite>("background 1"), Asset<Sprite>("background 2") };
        splash.tipText = Label("tip", "", splash.loadingPanel);
        splash.tipSet = new[] { "hold the screen left or right to steer", "double tap to boost when the bar is full" };
    }
}
