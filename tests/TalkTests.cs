/*
 * Checks the talk, tip, sleep and choice panels opened through GameManager. A talk shows one sheet
 * line per click and runs its callback once when it closes, tips go away on their own, and a
 * choice passes the clicked index back. The static fields record callback results so they can be
 * read after a panel closes. A sheet id with no row closes the talk at once and still calls back,
 * while a choice with no row shows nothing.
 */
using UnityEngine;
using Xunit;

public class TalkTests
{
    /// <summary>
    /// chosen starts at -1 so that an unfired choice callback can be seen; calls counts callbacks.
    /// </summary>
    static int chosen = -1, calls;

    [Fact]
    public void ATalkShowsItsLinesOneAClickThenCloses() => Play.Run(() =>
    {
        Level2.Enter();
        Play.Click(Level2.Room + "/spots/talk");
        const string talk = "Canvas_scene/PanelRoot/talkPanel(Clone)";
        // The first click shows the second line, and the second click closes the panel.
        Assert.Equal("That does not fit here.", Play.Text(talk + "/info/Text"));
        Play.Click(talk);
        Assert.Equal("I need something else.", Play.Text(talk + "/info/Text"));
        Play.Click(talk);
        Assert.False(Play.Shown(talk));
        // Two showTalk calls in the same frame still leave a single panel, and after two clicks
        // its callback has run only once.
        GameManager.GetInstance().showTalk(1, () => calls++);
        GameManager.GetInstance().showTalk(1, () => calls++);
        Host.Frame();
        Assert.Single(Host.Show().Split('\n'), l => l == talk);
        Play.Click(talk);
        Play.Click(talk);
        Assert.Equal(1, calls);
        Assert.False(Play.Shown(talk));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void TipsShowTheirTextThenGoAndTheNewOneCallsBack() => Play.Run(() =>
    {
        Level2.Enter();
        Play.Click(Level2.Room + "/spots/tip");
        Assert.Equal("That is not right. Try again.", Play.Text("Canvas_ui/Root/tipPanel(Clone)/info/Text"));
        // The plain tip closes by itself within 2.6 s.
        Host.Wait(2.6f);
        Assert.False(Play.Shown("Canvas_ui/Root/tipPanel(Clone)"));
        GameManager.GetInstance().showTip(13, 1f, () => calls++);
        Assert.Equal("Look around carefully for clues.", Play.Text("Canvas_ui/Root/tipPanel_new(Clone)/info/Text"));
        // The new tip's callback has not run at 1.9 s, has run by 2.1 s, and its panel is gone by
        // then.
        Host.Wait(1.9f);
        Assert.Equal(0, calls);
        Host.Wait(0.2f);
        Assert.Equal(1, calls);
        Assert.False(Play.Shown("Canvas_ui/Root/tipPanel_new(Clone)"));
        // The sleep panel shows at once, tip 14's text appears after 1.1 s, and by 4.1 s the sleep
        // panel is gone.
        GameManager.GetInstance().showSelep(14, 1f);
        Assert.True(Play.Shown("Canvas_ui/Root/sleepPanel(Clone)"));
        Host.Wait(1.1f);
        Assert.Equal("Nothing happens.", Play.Text("Canvas_ui/Root/tipPanel(Clone)/info/Text"));
        Host.Wait(3f);
        Assert.False(Play.Shown("Canvas_ui/Root/sleepPanel(Clone)"));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void AChoiceCallsBackWithItsIndex() => Play.Run(() =>
    {
        Level2.Enter();
        GameManager.GetInstance().showSele(1, i => chosen = i);
        const string sele = "Canvas_scene/PanelRoot/selePanel(Clone)/root";
        Assert.Equal("Left", Play.Text(sele + "/0/Text"));
        Assert.Equal("Right", Play.Text(sele + "/1/Text"));
        Play.Click(sele + "/1");
        Assert.Equal(1, chosen);
        Assert.False(Play.Shown(sele));
    });

    [Fact]
    public void AMissingSheetRowClosesTheTalkAtOnceAndShowsNoChoice() => Play.Run(() =>
    {
        Level2.Enter();
        // Row 99 does not exist, yet the callback still runs within a frame and no panel stays
        // open.
        GameManager.GetInstance().showTalk(99, () => calls++);
        Host.Frame();
        Assert.Equal(1, calls);
        Assert.False(Play.Shown("Canvas_scene/PanelRoot/talkPanel(Clone)"));
        GameManager.GetInstance().showSele(99, i => chosen = i);
        Host.Frame();
        Assert.False(Play.Shown("Canvas_scene/PanelRoot/selePanel(Clone)"));
        Assert.Equal(-1, chosen);
        Assert.Empty(Host.Errors);
    });
}
