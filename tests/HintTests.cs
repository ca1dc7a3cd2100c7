/*
 * Drives the hint button through the UI and checks gold, the hint cooldown and hint pages, which
 * are all kept in PlayerPrefs. Each test seeds PlayerPrefs before entering the game, clicks by
 * scene path and advances the clock with Host.Wait, so every asserted number of seconds follows
 * from the waits before it.
 */
using UnityEngine;
using Xunit;

public class HintTests
{
    const string Help = "Canvas_ui/Root/uiPanel/mask/root/Button_Help";
    const string Panel = "Canvas_ui/Root/helpPanel(Clone)";
    const string Gold = "Canvas_ui/Root/uiPanel/mask/root/Button_Gold/Text";

    [Fact]
    public void AHintCostsFiveGoldThenCoolsDownFor150Seconds() => Play.Run(() =>
    {
        PlayerPrefs.SetInt("goldCount", 12);
        Level2.Enter();
        Play.Click(Help);
        Assert.True(Play.Shown(Panel));
        // 12 gold minus the 5 a hint costs leaves 7, shown as "X7" on the gold button and saved
        // under goldCount.
        Assert.Equal("X7", Play.Text(Gold));
        Assert.Equal(7, PlayerPrefs.GetInt("goldCount"));
        Play.Click(Panel + "/root/return");
        Host.Wait(0.5f);
        Assert.False(Play.Shown(Panel));
        Host.Wait(100);
        Play.Click(Help);
        Assert.False(Play.Shown(Panel));
        Assert.Equal("Tip", Play.Text("Canvas_ui/Root/messageBox(Clone)/root/message1"));
        // 0.5 s plus 100 s of the 150 s cooldown leaves 49.5 s, so either rounding of the
        // remainder is accepted.
        Assert.Matches("^(49|50) seconds until the next hint$", Play.Text("Canvas_ui/Root/messageBox(Clone)/root/message"));
        Play.Click("Canvas_ui/Root/messageBox(Clone)/root/ok");
        Host.Wait(51);
        Assert.Equal(0, PlayerPrefs.GetInt("CD"));
        Play.Click(Help);
        Assert.True(Play.Shown(Panel));
        // After the cooldown, reopening the hint leaves gold at 7.
        Assert.Equal(7, PlayerPrefs.GetInt("goldCount"));
    });

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void OnlyLevel1sFirstHintIsFreeWithTooLittleGoldTheStoreOpens(int level) => Play.Run((int lv) =>
    {
        // 3 gold, too little for a hint: level 1 opens its free first hint, level 2 the store.
        PlayerPrefs.SetInt("levelUnlock" + lv, 1);
        Play.Start();
        Play.Click("Canvas_scene/homePanel(Clone)/start");
        Play.Click("Canvas_ui/Root/seleLevelPanel(Clone)/Content/" + lv);
        Host.Wait(1);
        Play.Click(Help);
        Assert.Equal(lv == 1, Play.Shown(Panel));
        Assert.Equal(lv == 2, Play.Shown("Canvas_ui/Root/storePanel(Clone)"));
        // Only level 1's free hint starts the cooldown.
        Assert.Equal(lv == 1, PlayerPrefs.GetInt("CD") > 0);
        // goldCount is never set here, so reading back the default 3 shows that neither level
        // spent gold.
        Assert.Equal(3, PlayerPrefs.GetInt("goldCount", 3));
    }, level);

    [Fact]
    public void HintPagesAreBoughtForFiveGoldAndTheLastPageIsKept() => Play.Run(() =>
    {
        PlayerPrefs.SetInt("goldCount", 10);
        PlayerPrefs.SetInt("Tips1_2", 1);
        Level2.Enter();
        Play.Click(Help);
        Assert.Equal("1/20", Play.Text(Panel + "/root/jd/Text"));
        Assert.Equal("Look under the rug.", Play.Text(Panel + "/root/infoText"));
        Assert.False(Play.Shown(Panel + "/root/last"));
        Play.Click(Panel + "/root/next");
        Assert.Equal("2/20", Play.Text(Panel + "/root/jd/Text"));
        Assert.Equal("The key opens the box.", Play.Text(Panel + "/root/infoText"));
        // Opening the panel left gold at 10; moving on to page 2 took 5 of it.
        Assert.Equal("X5", Play.Text(Gold));
        Play.Click(Panel + "/root/last");
        Play.Click(Panel + "/root/next");
        // Going back and forward to a page already paid for leaves gold at 5.
        Assert.Equal(5, PlayerPrefs.GetInt("goldCount"));
        Play.Click(Panel + "/root/next");
        Play.Click(Panel + "/root/next");
        Assert.Equal("3/20", Play.Text(Panel + "/root/jd/Text"));
        // The step to page 3 takes the last 5 gold; the next click, with none left, stays on page
        // 3.
        Assert.Equal(0, PlayerPrefs.GetInt("goldCount"));
        Assert.True(Play.Shown(Panel + "/root/next"));
        Play.Click(Panel + "/root/next");
        Assert.Equal("3/20", Play.Text(Panel + "/root/jd/Text"));
        Assert.True(Play.Shown("Canvas_ui/Root/storePanel(Clone)"));
        Play.Click(Panel + "/root/return");
        Host.Wait(150);
        Play.Click(Help);
        // After the panel is closed and the 150 s cooldown has passed, the hint reopens on page 3,
        // the last page reached.
        Assert.Equal("3/20", Play.Text(Panel + "/root/jd/Text"));
    });

    [Fact]
    public void ASavedCooldownCountsDownAfterARestart() => Play.Run(() =>
    {
        PlayerPrefs.SetInt("CD", 3);
        Play.Start();
        // A saved 3 already reads 1 or 2 once Start returns, and three more seconds of waiting
        // bring it down to 0.
        Assert.InRange(PlayerPrefs.GetInt("CD"), 1, 2);
        Host.Wait(3);
        Assert.Equal(0, PlayerPrefs.GetInt("CD"));
    });
}
