using UnityEngine;
using Xunit;

public class WindowTests
{
    [Fact]
    public void CabinetWindowPopsInSavesItsCabinetAndReturns() => Play.Run(() =>
    {
        Level1.Enter();
        Play.Click(Level1.W + "btn_2");
        string w = "Canvas_scene/PanelRoot/s1_guizi2/";
        Assert.False(Play.Shown(w + "return"));
        Host.Wait(0.7f);
        Assert.Equal(1f, GameObject.Find(w + "root").transform.localScale.x, 3);
        Assert.True(Play.Shown(w + "return"));
        // The lid follows cab's open state, which the cabinet saved on its start.
        Assert.False(Play.Shown(w + "root/lid"));
        Assert.True(Play.Shown(w + "root/cover"));

        // Closing saves the root state and box; cover follows box's key as it changes.
        // world1's box entry follows the cabinet at once.
        Play.Click(w + "root/cab/close_btn");
        Assert.False(Level1.Active("world1", "mask11/root/bg/openGuiziRoot/box"));
        Assert.False(Play.Shown(w + "root/cab/root"));
        Assert.Equal(0, SQLManager.GetInstance().GetGuiZiState("box", 1, 1));
        Assert.False(SQLManager.GetInstance().GetOPState("cabRoot", 1, 1, true));
        // cab2 saves its root under saveRootInfo alone.
        Play.Click(w + "root/cab2/close_btn");
        Assert.False(SQLManager.GetInstance().GetOPState("cab2Root", 1, 1, true));
        Play.Click(w + "root/cab/open_btn");
        Assert.True(Level1.Active("world1", "mask11/root/bg/openGuiziRoot/box"));
        Assert.False(Play.Shown(w + "root/cover"));
        Play.Click(w + "root/cab/close_btn");
        Assert.True(Play.Shown(w + "root/cover"));

        Play.Click(w + "return");
        Host.Wait(0.7f);
        Assert.False(Play.Shown("Canvas_scene/PanelRoot/s1_guizi2"));

        // A fresh scene: the cabinet comes back closed, its lid shown, the scene's box entry hidden.
        Level1.Again();
        Assert.False(Play.Shown(Level1.W + "openGuiziRoot/box"));
        Level1.Open(2);
        Assert.True(Play.Shown(w + "root/lid"));
        Assert.True(Play.Shown(w + "root/cab/open_btn"));
        Assert.False(Play.Shown(w + "root/cab/root"));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void EventWindowPopsInAndShowsChildrenSavedUnderSceneZero() => Play.Run(() =>
    {
        Level1.Enter();
        Play.Click(Level1.W + "btn_1");
        string room = "Canvas_scene/PanelRoot/room2/mask11/root/bg/", w = "Canvas_scene/PanelRoot/ev/";
        Play.Click(room + "btn_1");
        Assert.False(Play.Shown(w + "return"));
        Host.Wait(0.7f);
        Assert.True(Play.Shown(w + "return"));
        Assert.True(Play.Printed("没有找到需要调用的物体"));
        Assert.False(Play.Shown(w + "root/prize"));
        Play.Click(w + "root/sel/sele2");
        Assert.True(Play.Shown(w + "root/sel/openRoot"));
        Play.Click(w + "return");
        Host.Wait(0.3f);
        Assert.False(Play.Shown("Canvas_scene/PanelRoot/ev"));

        Level1.Again();
        Play.Click(Level1.W + "btn_1");
        Play.Click(room + "btn_1");
        Assert.True(Play.Shown(w + "root/prize"));
        Assert.Empty(Host.Errors);
    });
}
