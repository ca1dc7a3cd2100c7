/*
 * Picks, inspects, places and combines level 1 items by clicking, and checks the room, the item
 * bar under Level1.Bar, the selection and what SQLManager has saved. Level1.Open opens a window by
 * number and returns its path, and after Level1.Again the tests expect the saved items and spots
 * to come back as they were left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests
{
    [Fact]
    public void PickedItemIsSavedLookedAtAndStillHeldAfterARestart() => Play.Run(() =>
    {
        Level1.Enter();
        Play.Click(Level1.W + "getItemRoot/LookItem1");
        Host.Frame();
        Assert.False(Play.Shown(Level1.W + "getItemRoot/LookItem1"));
        Assert.True(SQLManager.GetInstance().GetGetItemState("LookItem1", 1));
        Assert.Contains("LookItem1", SQLManager.GetInstance().GetInventory().Cast<string>());
        // Host.Lines holds the printed lines, here the pick sound played at volume 1.
        Assert.Contains("play getItem volume 1", Host.Lines);
        string icon = Level1.Bar + "itemRoot/LookItem1";
        // Host.Show() lists the shown objects, among them the new bar icon with its sprite name.
        Assert.Contains("sprite=LookItem1", Host.Show());

        // Select, look through the magnifier, close the close-up.
        Play.Click(icon);
        Assert.True(Play.Shown(icon + "/sele"));
        Play.Click(Level1.Bar + "Button_Magnifier");
        // The close-up is read only after 0.7 s, once it has had time to open.
        Host.Wait(0.7f);
        string show = "Canvas_scene/PanelRoot/itemShow/";
        Assert.Equal("LookItem1", GameObject.Find(show + "image").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Play.Click(show + "return");
        Host.Wait(0.3f);
        Assert.False(Play.Shown("Canvas_scene/PanelRoot/itemShow"));
        Play.Click(Level1.Bar + "Button_Magnifier");
        Host.Wait(0.7f);
        Assert.True(Play.Shown("Canvas_scene/PanelRoot/itemShow"));
        // Opening the close-up a second time must log no errors.
        Assert.Empty(Host.Errors);
        Play.Click(show + "return");
        Host.Wait(0.3f);

        // A second click on the selected icon clears the selection.
        Play.Click(icon);
        Assert.False(Play.Shown(icon + "/sele"));
        Assert.Null(gameSceneManager.instance.GetSelectOBJ());

        Level1.Open(2);
        Play.Click("Canvas_scene/PanelRoot/s1_guizi2/root/zhi1");
        // Before the reload, GAME_RESOURCES lists Play.Level + "/zhi" ahead of Play.Level,
        // separated by a colon.
        System.Environment.SetEnvironmentVariable("GAME_RESOURCES", Play.Level + "/zhi:" + Play.Level);
        Level1.Again();
        Assert.True(Play.Shown(icon));
        // After the reload, both items are back in the order they were picked.
        Assert.Equal(new[] { "LookItem1", "zhi1" }, gameSceneManager.instance.itemList);
        Assert.False(Play.Shown(Level1.W + "getItemRoot/LookItem1"));
        Play.Click(Level1.Bar + "itemRoot/zhi1");
        Play.Click(Level1.Bar + "Button_Magnifier");
        Host.Wait(0.7f);
        Assert.Equal("zhi1", GameObject.Find(show + "image").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Level1.Open(2);
        // zhi1, once picked, stays gone from its cabinet after the reload.
        Assert.False(Play.Shown("Canvas_scene/PanelRoot/s1_guizi2/root/zhi1"));
    });

    [Fact]
    public void ItemPutOnItsSpotIsUsedAndAWrongOneGetsTheTalk() => Play.Run(() =>
    {
        Level1.Enter();
        Play.Click(Level1.W + "getItemRoot/key");
        Play.Click(Level1.W + "getItemRoot/LookItem1");
        // The drop spot is found under the path returned by Level1.Open(2), using its name exactly
        // as it stands.
        string spot = Level1.Open(2) + "spot/放置物品";

        Play.Click(Level1.Bar + "itemRoot/LookItem1");
        Play.Click(spot);
        // A wrong item gets the talk text and stays in the bar.
        Assert.Equal("That does not fit here.", Play.Text("Canvas_scene/PanelRoot/talkPanel(Clone)/info/Text"));
        Assert.True(Play.Shown(Level1.Bar + "itemRoot/LookItem1"));
        // It takes two clicks on the talk panel before it is gone.
        Play.Click("Canvas_scene/PanelRoot/talkPanel(Clone)");
        Play.Click("Canvas_scene/PanelRoot/talkPanel(Clone)");
        Assert.False(Play.Shown("Canvas_scene/PanelRoot/talkPanel(Clone)"));

        Play.Click(Level1.Bar + "itemRoot/key");
        Play.Click(spot);
        // The right item leaves the bar, the inventory and the selection.
        Assert.False(Play.Shown(Level1.Bar + "itemRoot/key"));
        Assert.DoesNotContain("key", SQLManager.GetInstance().GetInventory().Cast<string>());
        Assert.Equal(new[] { "LookItem1" }, gameSceneManager.instance.itemList);
        Assert.Null(gameSceneManager.instance.GetSelectOBJ());
        // GetPutItemState("key", 1, 1) records the placement that the reload below restores.
        Assert.True(SQLManager.GetInstance().GetPutItemState("key", 1, 1));
        // The spot (a put-item op) loads as it was left: a saved 1 shows it.
        Level1.Again();
        Level1.Open(2);
        Assert.True(Play.Shown(spot));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void CombiningTwoItemsLeavesOnlyTheResultInTheBar() => Play.Run(() =>
    {
        Level1.Enter();
        Play.Click(Level1.W + "getItemRoot/key");
        Play.Click(Level1.W + "getItemRoot/LookItem1");
        // composeItem is called directly rather than through clicks; one frame later both parts
        // are gone and only the result is left in the bar.
        gameSceneManager.instance.composeItem("key", "LookItem1", "zhi1");
        Host.Frame();
        Assert.Equal(new[] { "zhi1" }, gameSceneManager.instance.itemList);
        Transform bar = GameObject.Find(Level1.Bar + "itemRoot").transform;
        Assert.Equal(1, bar.childCount);
        Assert.Equal("zhi1", bar.GetChild(0).name);
    });
}
