/*
 * Checks the home menu and its dialogs: level select, volume, restart, reset, intro, follow and
 * rate, each reached by clicking scene paths. Each test asserts both the panels shown and the data
 * each button leaves in PlayerPrefs, SQLManager or GameManager. Level2 is a shared helper that the
 * hint tests also use to get into level 2 with it unlocked. Waits of 0.3 to 0.4 s after a close
 * give the dialogs time to disappear before they are asserted hidden.
 */
using UnityEngine;
using Xunit;

/// <summary>Enters level 2 (the tests' own small level) from the home menu, as a player does.</summary>
static class Level2
{
    public const string Room = "Canvas_scene/PanelRoot/world1";

    /// <summary>
    /// Sets levelUnlock2 before Play.Start, then follows the same menu path a player would; callers
    /// rely on the 1.5 s wait having passed when it returns.
    /// </summary>
    public static void Enter()
    {
        PlayerPrefs.SetInt("levelUnlock2", 1);
        Play.Start();
        Play.Click("Canvas_scene/homePanel(Clone)/start");
        Play.Click("Canvas_ui/Root/seleLevelPanel(Clone)/Content/2");
        Host.Wait(1.5f);
    }
}

public class MenuTests
{
    const string Home = "Canvas_scene/homePanel(Clone)";
    const string Sele = "Canvas_ui/Root/seleLevelPanel(Clone)";

    [Fact]
    public void LevelSelectShowsPassedCurrentAndLockedLevels() => Play.Run(() =>
    {
        PlayerPrefs.SetInt("levelUnlock2", 1);
        Play.Start();
        Play.Click(Home + "/start");
        // With only level 2 unlocked, level 1 shows as passed, level 2 as current and level 3 as
        // neither.
        Assert.True(Play.Shown(Sele + "/Content/1/pass"));
        Assert.True(Play.Shown(Sele + "/Content/2/Now"));
        Assert.False(Play.Shown(Sele + "/Content/3/Now"));
        Play.Click(Sele + "/Content/3");
        Play.Click(Sele + "/Content/4");
        Assert.Equal("This level is locked", Play.Text("Canvas_ui/Root/messageBox(Clone)/root/message"));
        // Levels 3 and 4 are both clicked while locked, yet exactly one message box line must
        // appear in the Host.Show() list.
        Assert.Single(Host.Show().Split('\n'), l => l == "Canvas_ui/Root/messageBox(Clone)");
        Play.Click("Canvas_ui/Root/messageBox(Clone)/root/ok");
        Host.Wait(0.4f);
        Assert.False(Play.Shown("Canvas_ui/Root/messageBox(Clone)"));
        // Level 7 shows once level 2 is unlocked, but is locked itself: its box offers the store.
        Play.Click(Sele + "/7");
        Assert.Equal("Level 7 is locked.", Play.Text(Sele + "/messageBoxPanel(Clone)/root/message"));
        Play.Click(Sele + "/messageBoxPanel(Clone)/root/gotoShop");
        // Play.Printed checks the printed output: the store call reports that siji_unlock was not
        // paid.
        Assert.True(Play.Printed("store: siji_unlock not paid"));
        Host.Wait(0.3f);
        Assert.False(Play.Shown(Sele + "/messageBoxPanel(Clone)"));
        Play.Click(Sele + "/homeBtn");
        // Two frames after homeBtn, the home panel is back and the select panel is gone.
        Host.Frame(2);
        Assert.True(Play.Shown(Home) && !Play.Shown(Sele));
        Play.Click(Home + "/start");
        Play.Click(Sele + "/Content/2");
        Host.Frame(3);
        // Entering level 2 sets GameManager.cur_level and also saves it under curLevel.
        Assert.Equal(2, GameManager.cur_level);
        Assert.Equal(2, PlayerPrefs.GetInt("curLevel"));
        Assert.True(Play.Shown(Level2.Room));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void VolumeSlidersSetAndKeepTheVolumes() => Play.Run(() =>
    {
        Play.Start();
        Play.Click(Home + "/voice");
        Assert.True(Host.Slide("Canvas_ui/Root/voicePanel(Clone)/root/mainVoice", 0.25f));
        Assert.True(Host.Slide("Canvas_ui/Root/voicePanel(Clone)/root/effectVoice", 0.5f));
        Host.Wait(0.2f);
        // Each bar shrinks by its slider's share of the width.
        Assert.Equal(150f, GameObject.Find("Canvas_ui/Root/voicePanel(Clone)/root/voice1").GetComponent<RectTransform>().sizeDelta.x, 3);
        Assert.Equal(100f, GameObject.Find("Canvas_ui/Root/voicePanel(Clone)/root/voice2").GetComponent<RectTransform>().sizeDelta.x, 3);
        Play.Click("Canvas_ui/Root/voicePanel(Clone)/root/close");
        Host.Wait(0.3f);
        Assert.False(Play.Shown("Canvas_ui/Root/voicePanel(Clone)"));
        // Closing the panel plays the button sound at the new effect volume of 0.5.
        Assert.True(Play.Printed("play btnCommon volume 0.5"));
        Play.Click(Home + "/voice");
        // Reopening the panel shows the saved music volume, and both volumes stay in PlayerPrefs.
        Assert.Equal(0.25f, GameObject.Find("Canvas_ui/Root/voicePanel(Clone)/root/mainVoice").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("musicVolume"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("effectVolume"));
    });

    [Fact]
    public void RestartCancelShowsTheMenuAndYesStartsLevel1Afresh() => Play.Run(() =>
    {
        PlayerPrefs.SetInt("curLevel", 3);
        PlayerPrefs.SetInt("curWorld", 2);
        Play.Start();
        // A saved cabinet state of 1 for level 3 gives the restart something to wipe.
        SQLManager.GetInstance().SaveOverGuiZi(3, 1, 1, 1);
        Play.Click(Home + "/restart");
        // The restart dialog hides the home panel while it is open; cancel brings the menu back.
        Assert.False(Play.Shown(Home));
        Assert.Equal("Restart the game from level 1?", Play.Text("Canvas_ui/Root/restartPanel(Clone)/root/Text"));
        Play.Click("Canvas_ui/Root/restartPanel(Clone)/root/quxiao");
        Host.Wait(0.4f);
        Assert.True(Play.Shown(Home) && !Play.Shown("Canvas_ui/Root/restartPanel(Clone)"));
        Play.Click(Home + "/restart");
        Play.Click("Canvas_ui/Root/restartPanel(Clone)/root/yes");
        Host.Frame(3);
        // After yes, the cabinet state reads -1, the game is on level 1 and curWorld is deleted.
        Assert.Equal(-1, SQLManager.GetInstance().GetOverGuiZi(3, 1, 1));
        Assert.Equal(1, GameManager.cur_level);
        Assert.Equal(1, PlayerPrefs.GetInt("curLevel"));
        Assert.False(PlayerPrefs.HasKey("curWorld"));
        Assert.True(Play.Shown("Canvas_ui/Root/uiPanel"));
    });

    [Fact]
    public void ResetYesWipesProgressAndEveryButtonCloses() => Play.Run(() =>
    {
        PlayerPrefs.SetInt("curPassLevel", 2);
        Play.Start();
        SQLManager.GetInstance().SaveOverGuiZi(2, 1, 1, 1);
        Play.Click(Home + "/reset");
        Play.Click("Canvas_ui/Root/reData(Clone)/root/quxiao");
        Host.Wait(0.4f);
        Assert.False(Play.Shown("Canvas_ui/Root/reData(Clone)"));
        // Cancel keeps the saved 1; yes below turns it to -1 and deletes curPassLevel.
        Assert.Equal(1, SQLManager.GetInstance().GetOverGuiZi(2, 1, 1));
        Play.Click(Home + "/reset");
        Assert.Equal("Reset all game data?", Play.Text("Canvas_ui/Root/reData(Clone)/root/Text"));
        Play.Click("Canvas_ui/Root/reData(Clone)/root/yes");
        Host.Wait(0.4f);
        Assert.False(Play.Shown("Canvas_ui/Root/reData(Clone)"));
        Assert.Equal(-1, SQLManager.GetInstance().GetOverGuiZi(2, 1, 1));
        Assert.False(PlayerPrefs.HasKey("curPassLevel"));
        Assert.True(Play.Shown(Home));
    });

    [Fact]
    public void IntroTurnsPagesOneToFive() => Play.Run(() =>
    {
        Play.Start();
        Play.Click(Home + "/intro");
        const string js = "Canvas_ui/Root/JSPanel(Clone)/root";
        Assert.Equal("Tap things in the room to look at them closely.", Play.Text(js + "/neirong"));
        // The intro has five pages: "last" is hidden on page 1, four nexts reach page 5, and
        // "next" is hidden there.
        Assert.False(Play.Shown(js + "/last"));
        for (int i = 0; i < 4; i++) Play.Click(js + "/next");
        Assert.Equal("Yes", Play.Text(js + "/neirong"));
        Assert.False(Play.Shown(js + "/next"));
        // Stepping back from page 5 to page 4 shows both arrows again.
        Play.Click(js + "/last");
        Assert.Equal("All progress will be lost.", Play.Text(js + "/neirong"));
        Assert.True(Play.Shown(js + "/next") && Play.Shown(js + "/last"));
        Play.Click(js + "/close");
        Host.Wait(0.4f);
        Assert.False(Play.Shown("Canvas_ui/Root/JSPanel(Clone)"));
    });

    [Fact]
    public void FollowAndRateOpenTheirLinks() => Play.Run(() =>
    {
        Play.Start();
        // Each follow button prints an OpenURL line for its page, and the panel closes afterwards.
        Play.Click(Home + "/follow");
        Play.Click("Canvas_ui/Root/GZPanel(Clone)/root/xlBtn");
        Assert.True(Play.Printed("OpenURL http://weibo.com/rentador22"));
        Host.Wait(0.3f);
        Assert.False(Play.Shown("Canvas_ui/Root/GZPanel(Clone)"));
        Play.Click(Home + "/follow");
        Play.Click("Canvas_ui/Root/GZPanel(Clone)/root/faceBookBtn");
        Assert.True(Play.Printed("OpenURL https://www.facebook.com/rentadorgame/"));
        Host.Wait(0.3f);
        Play.Click(Home + "/follow");
        // The about button opens the about panel.
        Play.Click("Canvas_ui/Root/GZPanel(Clone)/root/aboutBtn");
        Assert.True(Play.Shown("Canvas_ui/Root/aboutPanel(Clone)"));
        Play.Click(Home + "/rate");
        Assert.Equal("Refuse", Play.Text("Canvas_ui/Root/PJPanel(Clone)/bg/jujue/Text"));
        // Refuse closes the rating panel without opening any link; goto opens the store page and
        // closes it too.
        Play.Click("Canvas_ui/Root/PJPanel(Clone)/bg/jujue");
        Assert.False(Play.Shown("Canvas_ui/Root/PJPanel(Clone)"));
        Assert.False(Play.Printed("OpenURL market://details?id=com.rentador.siji"));
        Play.Click(Home + "/rate");
        Play.Click("Canvas_ui/Root/PJPanel(Clone)/bg/goto");
        Assert.True(Play.Printed("OpenURL market://details?id=com.rentador.siji"));
        Assert.False(Play.Shown("Canvas_ui/Root/PJPanel(Clone)"));
        Assert.Empty(Host.Errors);
    });
}
