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
        Assert.Empty(Host.Errors);
    });
}
