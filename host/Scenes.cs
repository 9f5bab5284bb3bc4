// The scenes a Unity scene file would hold, built by the host when the game loads a scene (no game logic here).
using System;
using UnityEngine;

public static class Scenes
{
    public static void Build(string scene)
    {
        if (scene == "login") BuildLogin();
        else if (scene == "cheku") BuildGarage();
        else BuildRace();
    }

    // An inactive object with the given components: wire it, fill its blanks, then Show() wakes it.
    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    static void Show(GameObject go)
    {
        Engine.FillBlanks(go);
        go.SetActive(true);
    }

    // Each scene holds its own UI root (a new UIManager with no pages); only the GameFacade object is kept.
    static void BuildUIRoot()
    {
        GameObject ui = Make("UI Root", null, typeof(UIManager));
        GameObject head = Make("headPanel", ui.transform);
        head.SetActive(true);
        GameObject mask = Make("maskUI", ui.transform, typeof(UISprite), typeof(UIPanel));
        UIManager manager = ui.GetComponent<UIManager>();
        manager.headPanel = head;
        manager.maskUI = mask.GetComponent<UISprite>();
        manager.maskPanel = mask.GetComponent<UIPanel>();
        Show(ui);
    }

    static void BuildLogin()
    {
        BuildUIRoot();
        // The GameFacade object is kept across scenes (DontDestroyOnLoad): it is built once.
        if (GameObject.Find("GameFacade") == null)
            Show(Make("GameFacade", null, typeof(GameFacadeManager), typeof(SoundController),
                typeof(TaskManager), typeof(GameAdsManager)));
        Show(Make("GameStart", null, typeof(GameStart)));
    }

    static void BuildGarage()
    {
        BuildUIRoot();
        Show(Make("CarPort", null));
        Show(Make("Camera", null, typeof(AudioSource), typeof(Circler)));
    }

    static void BuildRace()
    {
        BuildUIRoot();
        Show(Make("MatchManager", null, typeof(MatchManager)));
        GameObject cam = Make("Main Camera", null, typeof(Camera), typeof(CarCamera), typeof(AudioSource));
        cam.tag = "MainCamera";
        Show(cam);
        Show(Make("FinishLine", null, typeof(BoxCollider)));
        Show(Make("StartUI", null, typeof(StartUI)));
        GameObject magnets = Make("MagnetManager", null, typeof(MagnetManager));
        for (int i = 1; i <= 3; i++) Make("Magnet" + i, magnets.transform, typeof(MagnetItem), typeof(BoxCollider)).SetActive(true);
        Show(magnets);
    }
}
