/*
 * Checks the store, shop and donate panels. Each buy button starts a purchase for its own product
 * id, and in the default unpaid mode the purchase prints "not paid", which must also close the
 * waiting panel. PurchaseManager.PaidForTests(true) switches to paid answers, so the success
 * callbacks run instead. Each close is followed by a 0.4 s wait before the panel is checked as
 * gone.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
    /// <summary>
    /// Hierarchy path of the store panel; button and label paths are appended to it.
    /// </summary>
    const string Store = "Canvas_ui/Root/storePanel(Clone)";

    [Fact]
    public void StoreButtonsBuyAndAnUnpaidAnswerClosesTheWaitingPanel() => Play.Run(() =>
    {
        Level2.Enter();
        Play.Click("Canvas_ui/Root/uiPanel/mask/root/Button_Gold");
        Assert.Equal("All hints for every level", Play.Text(Store + "/root/detil1"));
        Assert.Equal("All hints for this level", Play.Text(Store + "/root/detil_curLevel"));
        Assert.Equal("Remove ads", Play.Text(Store + "/root/detil2"));
        // In level 2 the current-level button asks for siji_help2.
        Play.Click(Store + "/root/curLevel_btn");
        Play.Click(Store + "/root/close");
        Assert.True(Play.Printed("store: siji_help2 not paid"));
        // The waiting panel is already gone when the unpaid answer has been printed.
        Assert.False(Play.Shown("Canvas_ui/Root/waiting(Clone)"));
        Host.Wait(0.4f);
        Assert.False(Play.Shown(Store));
        // Mapping checked below: all_tipBuy asks for siji_allhelp, delead_btn for siji_ads and
        // ReStore_btn for restore. Each pass reopens the store from the gold button first.
        string[] buttons = { "all_tipBuy", "delead_btn", "ReStore_btn" };
        foreach (string b in buttons)
        {
            Play.Click("Canvas_ui/Root/uiPanel/mask/root/Button_Gold");
            Play.Click(Store + "/root/" + b);
            Assert.False(Play.Shown("Canvas_ui/Root/waiting(Clone)"));
            Host.Wait(0.4f);
        }
        Assert.True(Play.Printed("store: siji_allhelp not paid"));
        Assert.True(Play.Printed("store: siji_ads not paid"));
        Assert.True(Play.Printed("store: restore not paid"));
        // An unpaid ads purchase must not run the ad removal.
        Assert.False(Play.Printed("ad: ads removed"));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void PaidPurchasesCallTheirSuccessCallbacks() => Play.Run(() =>
    {
        // In paid mode the help panel appears one frame after buyHelp, and the waiting panel does
        // not remain.
        PurchaseManager.PaidForTests(true);
        PlayerPrefs.SetInt("goldCount", 5);
        Level2.Enter();
        GameManager.GetInstance().buyHelp();
        Host.Frame();
        Assert.True(Play.Shown("Canvas_ui/Root/helpPanel(Clone)"));
        Assert.False(Play.Shown("Canvas_ui/Root/waiting(Clone)"));
        // The paid success path prints the removal line, and a paid restore stores ads as 1 in
        // PlayerPrefs.
        GameManager.BuyAD();
        Assert.True(Play.Printed("ad: ads removed"));
        GameManager.GetInstance().showStore();
        Play.Click(Store + "/root/ReStore_btn");
        Assert.Equal(1, PlayerPrefs.GetInt("ads"));
        Assert.False(Play.Shown("Canvas_ui/Root/waiting(Clone)"));
    });

    [Fact]
    public void ShopAndDonateButtonsBuyTheirProducts() => Play.Run(() =>
    {
        PlayerPrefs.SetInt("isDas", 1);
        Play.Start();
        Play.Click("Canvas_scene/homePanel(Clone)/shop");
        const string shop = "Canvas_ui/Root/shopPanel(Clone)/root";
        Assert.Equal("Gold coins for hints", Play.Text(shop + "/detil1"));
        Play.Click(shop + "/gold_btn");
        Play.Click(shop + "/meigui999");
        // Buying from the shop leaves the shop open; only close hides it.
        Assert.True(Play.Printed("store: siji_gold not paid") && Play.Printed("store: siji_meigui999 not paid"));
        Assert.True(Play.Shown(shop));
        Play.Click(shop + "/close");
        Host.Wait(0.4f);
        Assert.False(Play.Shown(shop));
        Play.Click("Canvas_scene/homePanel(Clone)/donate");
        const string ds = "Canvas_ui/Root/DSPanel(Clone)/root";
        Assert.Equal("Thank you for your support!", Play.Text(ds + "/2/js"));
        // The donate panel shows its page 2 text, and page 1 is hidden.
        Assert.False(Play.Shown(ds + "/1"));
        Play.Click(ds + "/allBtn/ds2_btn");
        Assert.True(Play.Printed("store: siji_ds2 not paid"));
        Play.Click(ds + "/close");
        Host.Wait(0.4f);
        Assert.False(Play.Shown(ds));
        Assert.Empty(Host.Errors);
    });
}
