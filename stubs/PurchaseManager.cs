// Stand-in for the store plug-in. No store exists here: every purchase and restore is answered
// unpaid, by telling the object named GameManager "Failed" as a store plug-in calls back. Only a
// test's own call to PaidForTests switches it to paid; then it calls back the success method of
// that product. It never reports itself ready, so GameManager.storeInitOk stays false.
using UnityEngine;

public class PurchaseManager
{
    static PurchaseManager instance;
    static bool paid;

    public static PurchaseManager GetInstance() { return instance ?? (instance = new PurchaseManager()); }

    /// <summary>For tests only.</summary>
    public static void PaidForTests(bool value) { paid = value; }

    public static string GetProductName(int level) { return "siji_help" + level; }

    public void Buyproduct(string productId)
    {
        Answer(productId, productId == "siji_ads" ? "deleADS" : productId == "siji_unlock" ? "BuylevelUnlock" : "Buyhelp");
    }

    public void Restore() { Answer("restore", "RestoreAds"); }

    public string GetPrice(string productId) { return string.Empty; }

    void Answer(string productId, string success)
    {
        Debug.Log("store: " + productId + (paid ? " paid" : " not paid"));
        GameObject manager = GameObject.Find("GameManager");
        if (manager != null) manager.SendMessage(paid ? success : "Failed");
    }
}
