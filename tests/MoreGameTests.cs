/*
 * Serves a More Games list and its images from a local HTTP listener and checks the panel built
 * from them. GameManager.MoreGameURL is pointed at the listener after Play.Start and before the
 * more button is clicked, and five frames then let the download and the panel build finish. Each
 * config line holds an address, an id and a number separated by '|'.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class MoreGameTests
{
    const string Panel = "Canvas_ui/Root/moreGamePanel(Clone)";
    /// <summary>
    /// Bytes of a small PNG image, returned for every request that is not for config.txt.
    /// </summary>
    static readonly byte[] Png = System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAD0lEQVR4nGP4z8AARQwMADvkBf7CBKNMAAAAAElFTkSuQmCC");

    /// <summary>
    /// Line endings are mixed (\r\n and \n) and one line is malformed; of the three valid lines the
    /// second is left out, so the panel should hold 2 items, ids 1 and 3.
    /// </summary>
    const string Config = "http://a.example/|1|100\r\nhttp://self.example/|2|624\nbad line\nhttp://c.example/|3|101\n";

    static string Serve(string config)
    {
        // Port 0 lets the system pick a free port; the probe is stopped so that HttpListener can
        // bind the same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string url = "http://127.0.0.1:" + port + "/";
        var http = new HttpListener();
        http.Prefixes.Add(url);
        http.Start();
        // A background thread answers requests one at a time until GetContext throws once the
        // listener stops.
        new Thread(() =>
        {
            while (http.IsListening)
            {
                HttpListenerContext c;
                try { c = http.GetContext(); } catch { return; }
                string path = c.Request.Url.AbsolutePath;
                byte[] body = path.EndsWith("config.txt")
                    ? Encoding.UTF8.GetBytes(config)
                    : Png;
                c.Response.OutputStream.Write(body, 0, body.Length);
                c.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return url;
    }

    [Fact]
    public void MoreGamesListsTheDownloadedGamesAndOpensTheirAddresses() => Play.Run(() =>
    {
        Play.Start();
        GameManager.MoreGameURL = Serve(Config);
        Play.Click("Canvas_scene/homePanel(Clone)/more");
        Host.Frame(5);
        string content = Panel + "/root/Scroll View/Viewport/Content";
        Assert.Equal("Play", Play.Text(content + "/item(Clone)/1/goto/Text"));
        Assert.Equal(2, GameObject.Find(content).transform.childCount);
        Assert.Equal(1240f, ((RectTransform)GameObject.Find(content).transform).sizeDelta.x);
        Assert.Equal("3", GameObject.Find(content).transform.GetChild(1).GetChild(0).name);
        Play.Click(content + "/item(Clone)/1");
        Play.Click(content + "/item(Clone)/1/goto");
        // The click on the item and the click on its goto button each open the first line's
        // address, giving 2 OpenURL lines.
        Assert.Equal(2, Host.Lines.FindAll(l => l == "OpenURL http://a.example/").Count);
        Play.Click(Panel + "/root/close");
        Host.Wait(0.4f);
        Assert.False(Play.Shown(Panel));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void AListOfOnlyThisGameShowsAnEmptyPanel() => Play.Run(() =>
    {
        Play.Start();
        // A list holding only the line that is left out builds a shown panel with no items.
        GameManager.MoreGameURL = Serve("http://self.example/|2|624\n");
        Play.Click("Canvas_scene/homePanel(Clone)/more");
        Host.Frame(5);
        Assert.True(Play.Shown(Panel));
        Assert.Equal(0, GameObject.Find(Panel + "/root/Scroll View/Viewport/Content").transform.childCount);
    });

    [Fact]
    public void AFailedDownloadAnswersNoGames() => Play.Run(() =>
    {
        Play.Start();
        // MoreGameURL is left unset here, so the download fails; the panel stays hidden,
        // isHaveInfo stays false, and no error is logged.
        Play.Click("Canvas_scene/homePanel(Clone)/more");
        Host.Frame(5);
        Assert.False(Play.Shown(Panel));
        Assert.False(MoreGameManager.GetInstance().isHaveInfo);
        Assert.Empty(Host.Errors);
    });
}
