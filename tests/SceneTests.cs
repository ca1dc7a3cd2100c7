using UnityEngine;
using Xunit;

/// <summary>Level 1 of tests/level/game1, entered as the player enters it.</summary>
static class Level1
{
    public const string W = "Canvas_scene/PanelRoot/world1/mask11/root/bg/";
    public const string Bar = "Canvas_ui/Root/uiPanel/mask/root/";

    /// <summary>Starts the game and plays level 1 from the level select.</summary>
    public static void Enter()
    {
        Play.Start();
        Select();
    }

    static void Select()
    {
        Play.Click("Canvas_scene/homePanel(Clone)/start");
        Play.Click("Canvas_ui/Root/seleLevelPanel(Clone)/Content/1");
        Host.Wait(1.2f);
    }

    /// <summary>Home from the bar, then level 1 again: a fresh game scene over the same save.</summary>
    public static void Again()
    {
        Play.Click(Bar + "Button_Home");
        Host.Wait(0.2f);
        Select();
    }

    /// <summary>Clicks world 1's hotspot n and waits for its window; the path of the window's root.</summary>
    public static string Open(int n)
    {
        Play.Click(W + "btn_" + n);
        Host.Wait(0.7f);
        return "Canvas_scene/PanelRoot/s1_guizi" + n + "/root/";
    }

    /// <summary>Whether the object at path under a loaded panel (active or not) is itself active.</summary>
    public static bool Active(string panel, string path)
    {
        return PanelManager.GetInstance().GetPanel(panel).transform.Find(path).gameObject.activeSelf;
    }
}

public class SceneTests
{
    [Fact]
    public void WorldShowsAndItsOpenedDoorPassesTheLevel() => Play.Run(() =>
    {
        Level1.Enter();
        Assert.True(Play.Shown(Level1.W + "btn_20"));
        Assert.Equal(1, GameManager.cur_scene);

        // The door window opens the door and closes; world1 stays.
        Level1.Open(20);
        Assert.False(Play.Shown("Canvas_scene/PanelRoot/s1_guizi20"));
        Assert.True(Play.Shown("Canvas_scene/PanelRoot/world1"));
        Assert.True(Play.Shown("Canvas_scene/PanelRoot/PJPanel(Clone)"));
        Assert.False(Play.Shown(Level1.W + "btn_20"));
        Play.Click("Canvas_scene/PanelRoot/PJPanel(Clone)/bg/close");
        Play.Click(Level1.W + "btn_21");
        Host.Wait(0.5f);

        Assert.Equal(1, PlayerPrefs.GetInt("levelUnlock2"));
        Assert.True(Play.Shown("Canvas_scene/homePanel(Clone)"));
        Assert.True(Play.Shown("Canvas_ui/Root/seleLevelPanel(Clone)/Content/1/pass"));
        Assert.True(Play.Shown("Canvas_ui/Root/seleLevelPanel(Clone)/Content/2/Now"));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void HotspotsOpenPanelsAndBtn9AndReturnGoBack() => Play.Run(() =>
    {
        Level1.Enter();
        Play.Click(Level1.W + "btn_1");
        Assert.True(Play.Shown("Canvas_scene/PanelRoot/room2"));
        Assert.Equal(3, GameManager.cur_scene);

        // btn_9 with no target goes back and re-enables the panel below.
        Play.Click("Canvas_scene/PanelRoot/room2/mask11/root/bg/btn_9");
        Assert.False(Play.Shown("Canvas_scene/PanelRoot/room2"));
        Assert.Equal(1, GameManager.cur_scene);

        // btn_19 is in noEventList: it opens nothing (no attempt to load s1_guizi19).
        Play.Click(Level1.W + "btn_19");
        Assert.DoesNotContain(Host.Lines, l => l.Contains("s1_guizi19"));

        // The return button shows once the room has slid open; it slides the room out, and world1
        // comes back with its bar and scene as the caller of the next window.
        Play.Click(Level1.W + "btn_1");
        Host.Wait(1f);
        Assert.True(Play.Shown(Level1.Bar + "itemRoot"));
        Play.Click("Canvas_scene/PanelRoot/room2/returnBtn");
        Assert.False(Play.Shown(Level1.Bar + "itemRoot"));
        Host.Wait(2.1f);
        Assert.Equal("gameSceneManager", PanelManager.GetInstance().GetPanel("room2").transform.parent.name);
        Assert.True(Play.Shown(Level1.Bar + "itemRoot"));
        Assert.Equal(1, GameManager.cur_scene);
        string cab = Level1.Open(2);
        Play.Click(cab + "cab/close_btn");
        Play.Click(cab + "cab/open_btn");
        Assert.True(Level1.Active("world1", "mask11/root/bg/openGuiziRoot/box"));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void SavedSceneStateComesBackOnReload() => Play.Run(() =>
    {
        Level1.Enter();
        Play.Click(Level1.W + "getItemRoot/key");
        string cab = Level1.Open(2);
        Assert.True(gameSceneManager.instance.FindGlobalOBJ("world1").GetComponent<scenePanel_common>().GetOver1());
        Play.Click(cab + "cab/close_btn");
        Play.Click(cab + "cab/open_btn");
        Play.Click(Level1.Bar + "itemRoot/key");
        Play.Click(cab + "spot/放置物品");
        Play.Click("Canvas_scene/PanelRoot/s1_guizi2/return");
        Host.Wait(0.7f);

        // Going back through btn_9 re-reads the save: the opened cabinet and the placed key show.
        Play.Click(Level1.W + "btn_1");
        Play.Click("Canvas_scene/PanelRoot/room2/mask11/root/bg/btn_9");
        Assert.True(Play.Shown(Level1.W + "openGuiziRoot/box"));
        Assert.True(Play.Shown(Level1.W + "sceneOBJ1/key"));

        Level1.Again();
        Assert.True(gameSceneManager.instance.FindGlobalOBJ("world1").GetComponent<scenePanel_common>().GetOver1());
        Assert.False(Play.Shown(Level1.W + "getItemRoot/key"));
        Assert.True(Play.Shown(Level1.W + "getItemRoot/LookItem1"));
        Assert.True(Play.Shown(Level1.W + "openGuiziRoot/box"));
        Assert.True(Play.Shown(Level1.W + "sceneOBJ1/key"));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void InAGameSceneTheInterstitialShowsAfterItsInterval() => Play.Run(() =>
    {
        Level1.Enter();
        Host.Wait(58f);
        Assert.False(Play.Printed("ad: show interstitial"));
        Host.Wait(2f);
        Assert.True(Play.Printed("ad: show interstitial"));
    });
}
