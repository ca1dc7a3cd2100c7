/*
 * Checks the story marker kept in PlayerPrefs as curJQ and the world counter curWorld. Opening
 * story objects in level 1 advances the marker and swaps the pictured sprite, and at certain
 * marker values it shows a pass panel that moves play to another world or ends the game. Each pass
 * panel keeps its button hidden for several seconds before it can be clicked. PlayerPrefs are
 * seeded before Level1.Enter so that the level starts at the chosen marker.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests
{
    /// <summary>
    /// The story picture, whose sprite name follows the marker.
    /// </summary>
    const string Pic = Level1.W + "showOBJ/jq/pic";

    [Fact]
    public void StoryObjectAdvancesTheMarkerAndItsPicture() => Play.Run(() =>
    {
        Level1.Enter();
        Assert.Equal("1", GameObject.Find(Pic).GetComponent<Image>().sprite.name);
        // Opening object 16 moves curJQ to 2 and the sprite from 1 to 2, and it shows no pass
        // panel yet.
        Level1.Open(16);
        Assert.Equal(2, PlayerPrefs.GetInt("curJQ"));
        Assert.Equal("2", GameObject.Find(Pic).GetComponent<Image>().sprite.name);
        Assert.False(Play.Shown("Canvas_ui/Root/pass1(Clone)"));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void WorldOnesMarkerShowsPass1WhoseButtonGoesBackToLevel1InWorld2() => Play.Run(() =>
    {
        // At marker 5, object 16 shows pass1 and sets curWorld to 2. Its go button is still hidden
        // at 5 s, can be clicked by 6 s, and leads to level 1 with world2 shown.
        PlayerPrefs.SetInt("curJQ", 5);
        Level1.Enter();
        Level1.Open(16);
        string pass = "Canvas_ui/Root/pass1(Clone)/";
        Assert.True(Play.Shown(pass + "bg"));
        Assert.Equal(2, PlayerPrefs.GetInt("curWorld"));
        Host.Wait(5f);
        Assert.False(Play.Shown(pass + "goBtn"));
        Host.Wait(1f);
        Play.Click(pass + "goBtn");
        Host.Wait(0.5f);
        Assert.Equal(1, GameManager.cur_level);
        Assert.True(Play.Shown("Canvas_scene/PanelRoot/world2"));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void WorldThreesMarkerShowsPass3AndOpensAndClosesScene19sHotspots() => Play.Run(() =>
    {
        // In world 3 at marker 14, btn_1 opens scene 19, btn_9 is clicked there, and then btn_2
        // shows pass3 and sets curWorld to 4.
        PlayerPrefs.SetInt("curWorld", 3);
        PlayerPrefs.SetInt("curJQ", 14);
        Level1.Enter();
        string w3 = "Canvas_scene/PanelRoot/world3/mask11/root/bg/";
        Play.Click(w3 + "btn_1");
        Assert.True(Play.Shown("Canvas_scene/PanelRoot/scene19/mask11/root/bg/btn_4"));
        Play.Click("Canvas_scene/PanelRoot/scene19/mask11/root/bg/btn_9");
        Play.Click(w3 + "btn_2");
        Assert.True(Play.Shown("Canvas_ui/Root/pass3(Clone)"));
        Assert.Equal(4, PlayerPrefs.GetInt("curWorld"));
        // The hidden scene 19 is refreshed 0.2 s later from the lists the marker saved.
        Host.Wait(0.3f);
        // Scene 19 stays hidden, so Level1.Active checks each hotspot's active flag rather than
        // its visibility; btn_4, shown earlier, must now be off.
        foreach (string b in new[] { "1", "2", "3", "6", "10" })
            Assert.True(Level1.Active("scene19", "mask11/root/bg/btn_" + b));
        Assert.False(Level1.Active("scene19", "mask11/root/bg/btn_4"));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void GameOverShowsPass4WhoseMaskGoesHome() => Play.Run(() =>
    {
        Level1.Enter();
        // Object 17 ends the game: pass4 shows and ISOVERGAME becomes 1. The mask can be clicked
        // between 6 s and 7 s, and it leads home with cur_level at 122.
        Level1.Open(17);
        string pass = "Canvas_ui/Root/pass4(Clone)/";
        Assert.True(Play.Shown(pass + "bg"));
        Assert.Equal(1, PlayerPrefs.GetInt("ISOVERGAME"));
        Host.Wait(6f);
        Assert.False(Play.Shown(pass + "mask"));
        Host.Wait(1f);
        Play.Click(pass + "mask");
        Host.Wait(0.2f);
        Assert.Equal(122, GameManager.cur_level);
        Assert.True(Play.Shown("Canvas_scene/homePanel(Clone)"));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void WithNoAdObjectPass4sMaskStillGoesHome() => Play.Run(() =>
    {
        Level1.Enter();
        Level1.Open(17);
        // With the ad object destroyed, the mask must still lead home.
        Object.Destroy(ad_script.instance.gameObject);
        Host.Wait(7f);
        Play.Click("Canvas_ui/Root/pass4(Clone)/mask");
        Host.Wait(0.2f);
        Assert.True(Play.Shown("Canvas_scene/homePanel(Clone)"));
    });
}
