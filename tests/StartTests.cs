/*
 * Checks start-up: the home menu with its gold count, creation of the save database, and a timed
 * update prompt and offline notice. The prompt and notice depend on the UI culture, a saved
 * isInChina flag and the GAME_OFFLINE environment variable. Each delay is asserted on both sides
 * of its threshold with Host.Wait, so changing a delay means changing both asserts of its pair.
 * Host.QuitRequested records whether a button asked the application to quit.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsTheHomeMenuWithTheGold() => Play.Run(() =>
    {
        Play.Start();
        Assert.True(Play.Shown("Canvas_scene/homePanel(Clone)"));
        Assert.Equal("X3", Play.Text("Canvas_scene/homePanel(Clone)/gold"));
        Assert.False(Play.Shown("Canvas_scene/homePanel(Clone)/store"));
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "infoBD624.db")));
        // Without a zh-CN culture nothing appears even after 121 s, and isInChina is stored as 0.
        Host.Wait(121);
        Assert.False(Play.Shown("Canvas_ui/Root/gotoChina(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("isInChina", -1));
        Assert.False(Play.Shown("Canvas_ui/Root/NoNetPanel(Clone)"));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void AChineseFirstRunShowsTheUpdatePromptAfter120Seconds() => Play.Run(() =>
    {
        // On a first run with zh-CN the prompt is absent at 118 s and present at 120 s, and
        // isInChina becomes 1.
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        Play.Start();
        Host.Wait(118);
        Assert.False(Play.Shown("Canvas_ui/Root/gotoChina(Clone)"));
        Host.Wait(2);
        Assert.True(Play.Shown("Canvas_ui/Root/gotoChina(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("isInChina"));
        // ok only prints an OpenURL line and keeps the game running, while no requests quit.
        Play.Click("Canvas_ui/Root/gotoChina(Clone)/root/ok");
        Assert.True(Play.Printed("OpenURL "));
        Assert.False(Host.QuitRequested);
        Play.Click("Canvas_ui/Root/gotoChina(Clone)/root/no");
        Assert.True(Host.QuitRequested);
    });

    [Fact]
    public void AfterARunInChinaThePromptComesAfter10Seconds() => Play.Run(() =>
    {
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        // With isInChina already 1 the delay drops to 10 s: the prompt is hidden at 8 s and shown
        // at 10 s.
        PlayerPrefs.SetInt("isInChina", 1);
        Play.Start();
        Host.Wait(8);
        Assert.False(Play.Shown("Canvas_ui/Root/gotoChina(Clone)"));
        Host.Wait(2);
        Assert.True(Play.Shown("Canvas_ui/Root/gotoChina(Clone)"));
    });

    [Fact]
    public void OfflineTheNoNetNoticeShowsAndItsButtonQuits() => Play.Run(() =>
    {
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        // When GAME_OFFLINE is set, the notice does not appear at once but appears after about 2
        // s.
        System.Environment.SetEnvironmentVariable("GAME_OFFLINE", "1");
        Play.Start();
        Assert.False(Play.Shown("Canvas_ui/Root/NoNetPanel(Clone)"));
        Host.Wait(2.1f);
        Assert.Equal("没有网络", Play.Text("Canvas_ui/Root/NoNetPanel(Clone)/root/taitl"));
        // The other notice message must not be printed.
        Assert.DoesNotContain(Host.Lines, l => l.Contains("没有该国家提示"));
        Host.Wait(10);
        // Ten more seconds still leave exactly one notice in the shown hierarchy, so it is never
        // shown a second time on top of the first.
        Assert.Single(Host.Show().Split('\n'), l => l == "Canvas_ui/Root/NoNetPanel(Clone)");
        Assert.False(Host.QuitRequested);
        Play.Click("Canvas_ui/Root/NoNetPanel(Clone)/root/leaveGame");
        Assert.True(Host.QuitRequested);
    });
}
