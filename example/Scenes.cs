// The scenes, built in code from blank placeholder objects with the components and references that the Unity scenes would give.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Register()
    {
        // Each name maps to a builder that Engine.LoadNow can run; LoadingScene's builder makes
        // just one object.
        Engine.RegisterScene("MainMenu", MainMenu);
        Engine.RegisterScene("LoadingScene", () => Obj("Loading").AddComponent<LoadingScene>());
        Engine.RegisterScene("GamePlay", GamePlay);
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        // Passing false for worldPositionStays and then setting localPosition makes x, y and z
        // relative to the parent, or to the world when there is none.
        o.transform.SetParent(parent == null ? null : parent.transform, false);
        o.transform.localPosition = new Vector3(x, y, z);
        // Activity is set last, after the tag, parent and position.
        o.SetActive(active);
        return o;
    }

    /// <summary>An object with a box collider, which the host's enter and exit commands need.</summary>
    static GameObject Solid(string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged")
    {
        var o = Obj(name, parent, x, y, z, active, tag);
        o.AddComponent<BoxCollider>();
        return o;
    }

    static GameObject Visible(string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var o = Obj(name, parent, x, y, z, active);
        // Each object gets its own material named after it, so Show has a colour to print.
        o.AddComponent<MeshRenderer>().material = new Material { name = name };
        return o;
    }

    static GameObject UI(string name, GameObject parent, bool active = true)
    {
        // UI objects stay at the parent's origin, and callers move them afterwards where needed.
        var o = Obj(name, parent, active: active);
        o.AddComponent<Image>();
        return o;
    }

    static Text Label(string name, GameObject parent, bool active = true)
    {
        return Obj(name, parent, active: active).AddComponent<Text>();
    }

    /// <summary>A Button whose onClick makes the call that the Unity scene gives it.</summary>
    static Button OnClick(GameObject button, Action call)
    {
        var b = button.AddComponent<Button>();
        // Adds one listener per call, and returns the Button so MainMenu can keep it in ls.Levels.
        b.onClick.AddListener(call);
        return b;
    }

    static GameObject[] Row(int count, Func<int, GameObject> make)
    {
        // Passes 0 to count - 1 in order, so a count of 0 gives an empty array.
        return Enumerable.Range(0, count).Select(make).ToArray();
    }

    static AudioClip Clip(string name)
    {
        // Length 1 is the only property set besides the name.
        return new AudioClip { name = name, length = 1 };
    }

    static void MainMenu()
    {
        var canvas = Obj("Canvas");
        canvas.AddComponent<Canvas>();
        Obj("MainMenuUI").AddComponent<MainMenuUI>().clickClip = Clip("Click");
        var ls = Obj("LevelSelection").AddComponent<LevelSelection>();
        ls.BtnClickClip = Clip("ButtonClick");
        ls.mainMenu = Obj("mainMenu", canvas);
        ls.levelSelection = Obj("levelSelection", canvas, active: false);
        ls.pleaseWait = Obj("pleaseWait", canvas, active: false);
        ls.playBTn = UI("Play", ls.mainMenu);
        // Play's onClick is written inline: it shows the level selection, hides the main menu,
        // then calls PlaySound.
        OnClick(ls.playBTn, () =>
        {
            ls.levelSelection.SetActive(true);
            ls.mainMenu.SetActive(false);
            ls.PlaySound();
        });
        OnClick(UI("Back", ls.levelSelection), ls.btn_back);
        ls.scrollRect = Obj("LevelScroll", ls.levelSelection).AddComponent<ScrollRect>();
        ls.lockSprite = new Sprite { name = "Lock" };
        ls.multipleLockSprite = Enumerable.Range(1, 12).Select(i => new Sprite { name = "Lock" + i }).ToArray();
        ls.levels = Row(12, i => UI("Level" + (i + 1), ls.scrollRect.gameObject));
        // Each lambda keeps its own index, so the Level3 button calls btnSelectLevel(3).
        ls.Levels = ls.levels.Select((l, i) => OnClick(l, () => ls.btnSelectLevel(i + 1))).ToArray();
        foreach (var level in ls.levels) UI("lock", level);
        // Every level button has an active child named lock and an inactive Lock{n} kept in
        // ls.locks.
        ls.locks = Row(12, i => UI("Lock" + (i + 1), ls.levels[i], false));
    }
}
