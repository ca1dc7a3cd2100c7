/*
 * Drives the small panel reached from the level 2 room and checks each of its small behaviour
 * scripts by what appears on screen. These are a tip, growing dots, a verse that fades in piece by
 * piece, a text that fades away, a two-lamp puzzle and a return button. Host.Wait advances game
 * time, so each asserted window depends on the scripts' fade and delay lengths. The solved puzzle
 * is recorded in PlayerPrefs under canStart, which is what lets a later visit go straight to the
 * start button. The map test calls methods by name with SendMessage, the same way the map's UI
 * events reach them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallScriptTests
{
    /// <summary>
    /// Hierarchy path of the panel under test; child paths are appended to it.
    /// </summary>
    const string Small = "Canvas_scene/PanelRoot/small";

    [Fact]
    public void APanelsSmallScriptsPlayTheirPart() => Play.Run(() =>
    {
        Level2.Enter();
        // Opening the panel starts its scripts at once, so the tip is checked before any wait.
        Play.Click(Level2.Room + "/mask11/root/bg/btn_2");
        // showTISHI: tip 13 on start; loadingText: the dots grow; showshiAni: the verse fades in one by one.
        Assert.Equal("Look around carefully for clues.", Play.Text("Canvas_ui/Root/tipPanel(Clone)/info/Text"));
        Host.Wait(0.3f);
        // After 0.3 s the dots text holds one to four characters, wherever its cycle happens to
        // be.
        Assert.InRange(Play.Text(Small + "/dots").Length, 1, 4);
        // At 0.3 s the first verse image is fully opaque and the second is still transparent; by
        // 0.8 s the second has faded in too.
        Assert.Equal(1f, GameObject.Find(Small + "/shi/1").GetComponent<Image>().color.a);
        Assert.Equal(0f, GameObject.Find(Small + "/shi/2").GetComponent<Image>().color.a);
        Host.Wait(0.5f);
        Assert.Equal(1f, GameObject.Find(Small + "/shi/2").GetComponent<Image>().color.a);
        // deleItem: the text fades out over 4 s and goes.
        Assert.True(Play.Shown(Small + "/gone"));
        // The text fades over 4 s. The earlier waits of 0.3 s and 0.5 s plus this 3.3 s make 4.1
        // s, just past the end of the fade.
        Host.Wait(3.3f);
        Assert.False(Play.Shown(Small + "/gone"));
        // btnClick and btnClick_c press the lamps; the solved puzzle's canStartGame shows the start button.
        Play.Click(Small + "/g5/btns/1");
        Assert.True(Play.Shown(Small + "/g5/dianLiangRoot/1"));
        // Pressing lamp 2 after lamp 1 solves the puzzle, shows the start button and stores
        // canStart as 1.
        Play.Click(Small + "/g5/btns/2");
        Assert.True(Play.Shown(Small + "/startBtn"));
        Assert.Equal(1, PlayerPrefs.GetInt("canStart"));
        // The open root is hidden within 0.4 s of the solve.
        Host.Wait(0.4f);
        Assert.False(Play.Shown(Small + "/g5/openRoot"));
        // returnOnly goes back to the room.
        Play.Click(Small + "/return");
        Assert.False(Play.Shown(Small));
        Assert.True(Play.Shown(Level2.Room));
        // checkCanStar: after a reload the door opens straight to the start button.
        Play.Click("Canvas_ui/Root/uiPanel/mask/root/Button_Home");
        // Two frames pass so that the home panel exists before its start button is clicked.
        Host.Frame(2);
        Play.Click("Canvas_scene/homePanel(Clone)/start");
        Play.Click("Canvas_ui/Root/seleLevelPanel(Clone)/Content/2");
        Host.Wait(1.5f);
        Play.Click(Level2.Room + "/mask11/root/bg/btn_2");
        // Because canStart was saved, the rebuilt panel hides the door's open button and shows the
        // start button at once.
        Assert.False(Play.Shown(Small + "/door/点击打开柜子"));
        Assert.True(Play.Shown(Small + "/startBtn"));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void SpotsShowTheirTipsAndTalksAndThePhoneGoesBack() => Play.Run(() =>
    {
        Level2.Enter();
        Play.Click(Level2.Room + "/spots/tai");
        Assert.Equal("Nothing happens.", Play.Text("Canvas_ui/Root/tipPanel(Clone)/info/Text"));
        // The tai spot shows a tip, but the placement spot opens a talk. The two clicks that
        // follow close that talk, just as TalkTests steps through a two-line talk.
        Play.Click(Level2.Room + "/spots/wadi/放置物品");
        Assert.Equal("That does not fit here.", Play.Text("Canvas_scene/PanelRoot/talkPanel(Clone)/info/Text"));
        Play.Click("Canvas_scene/PanelRoot/talkPanel(Clone)");
        Play.Click("Canvas_scene/PanelRoot/talkPanel(Clone)");
        // btn_1 opens the phone panel, and its return button hides it and shows the room again.
        Play.Click(Level2.Room + "/mask11/root/bg/btn_1");
        Assert.StartsWith("I need a file on the computer", Play.Text("Canvas_scene/PanelRoot/phone/info"));
        Play.Click("Canvas_scene/PanelRoot/phone/return");
        Assert.False(Play.Shown("Canvas_scene/PanelRoot/phone"));
        Assert.True(Play.Shown(Level2.Room));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void TheMapMovesItsLayersAndTheMaskShowsAndHidesBoth() => Play.Run(() =>
    {
        Level2.Enter();
        Play.Click(Level2.Room + "/mask11/root/bg/btn_2");
        Transform map = GameObject.Find(Small + "/map").transform;
        // The scroll view's value-changed event and a button's click call these methods by name.
        map.Find("Content").localPosition = new Vector3(-600f, 0f, 0f);
        map.gameObject.SendMessage("OnValueChange");
        Assert.Equal(-600f, map.Find("1").localPosition.x);
        Assert.Equal(-290f, map.Find("2").localPosition.x);
        Assert.Equal(-30f, map.Find("6").localPosition.x);
        // heid hides layers 1 and 2 together, and show brings both back.
        map.gameObject.SendMessage("heid");
        Assert.False(Play.Shown(Small + "/map/1") || Play.Shown(Small + "/map/2"));
        map.gameObject.SendMessage("show");
        Assert.True(Play.Shown(Small + "/map/1") && Play.Shown(Small + "/map/2"));
        Assert.Empty(Host.Errors);
    });
}
