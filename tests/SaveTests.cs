/*
 * Exercises the SQLManager save layer inside a Play.Run session. It checks that values are keyed
 * by level and scene, that a per-level wipe leaves other levels alone, and that rows really land
 * in the SQLite file. FromFile reads that file directly with its own connection, so the assertions
 * see what was written to disk. The inventory test shows that GetInventory filters by the static
 * GameManager.cur_level, so changing that field changes which items are listed.
 */
using System.IO;
using Microsoft.Data.Sqlite;
using SQLiter;
using UnityEngine;
using Xunit;

public class SaveTests
{
    /// <summary>
    /// Returns the value of the OPINFO row with the given name, or null when there is no such row,
    /// because ExecuteScalar then yields null and the as-cast keeps it null.
    /// </summary>
    static string FromFile(string name)
    {
        string file = Path.Combine(Application.persistentDataPath, "infoBD624.db");
        // With Pooling=False, disposing the connection really closes the file, so this read holds
        // no handle between assertions.
        using (var c = new SqliteConnection("Data Source=" + file + ";Pooling=False"))
        {
            c.Open();
            var cmd = c.CreateCommand();
            cmd.CommandText = "SELECT value FROM OPINFO WHERE name=$n";
            cmd.Parameters.AddWithValue("$n", name);
            return cmd.ExecuteScalar() as string;
        }
    }

    [Fact]
    public void ValuesAreKeptPerLevelAndSceneInTheFileAndWipedByLevel() => Play.Run(() =>
    {
        Level2.Enter();
        SQLManager sql = SQLManager.GetInstance();
        // The getters and the file row below show the argument order: level, scene, index, value.
        // Here levels 2 and 3 each store index 3 of scene 1, with different values.
        sql.SaveOverGuiZi(2, 1, 3, 1);
        sql.SaveOverGuiZi(3, 1, 3, 0);
        sql.ChangeOPState("box", 2, 2, true);
        sql.SaveDataByKey("_note", 2, 1, 0, "it's here");
        Assert.Equal(1, sql.GetOverGuiZi(2, 1, 3));
        Assert.Equal(0, sql.GetOverGuiZi(3, 1, 3));
        // A key never saved reads back as -1; this is level 2 index 3 again, but in scene 2.
        Assert.Equal(-1, sql.GetOverGuiZi(2, 2, 3));
        Assert.True(sql.GetOPState("box", 2, 2, false));
        // The last GetOPState argument is returned when no row exists, so scene 1, which has no
        // box row, echoes false and then true.
        Assert.False(sql.GetOPState("box", 2, 1, false));
        Assert.True(sql.GetOPState("box", 2, 1, true));
        // Checks that a value containing an apostrophe comes back unchanged.
        Assert.Equal("it's here", sql.GetDataByKey("_note", 2, 1, 0));
        // Level 1 scene 12 and level 11 scene 2 keep rows of their own.
        sql.SaveOverGuiZi(1, 12, 0, 1);
        // Under the L{level}_{scene}_ naming checked below, these rows become L1_12_OverGuiZi0 and
        // L11_2_OverGuiZi0, so neither overwrites the other.
        sql.SaveOverGuiZi(11, 2, 0, 0);
        Assert.Equal(1, sql.GetOverGuiZi(1, 12, 0));
        // The row name is L{level}_{scene}_OverGuiZi{index}, and its stored value is that name, a
        // pipe, then the value.
        Assert.Equal("L2_1_OverGuiZi3|1", FromFile("L2_1_OverGuiZi3"));
        // Two names may hold the same value.
        SQLiteTT.Instance.AddData("a", 2, 1, "same");
        // Adding b with an equal value must neither replace a nor be rejected.
        SQLiteTT.Instance.AddData("b", 2, 1, "same");
        Assert.Equal("same", SQLiteTT.Instance.GetValue("a"));
        // DeleAllData(2) removes only level 2 rows: the level 3 value survives, and the level 2
        // row is gone from the file itself.
        sql.DeleAllData(2);
        Assert.Equal(-1, sql.GetOverGuiZi(2, 1, 3));
        Assert.False(sql.GetOPState("box", 2, 2, false));
        Assert.Equal(0, sql.GetOverGuiZi(3, 1, 3));
        Assert.Null(FromFile("L2_1_OverGuiZi3"));
        // DeleAll clears every level, so the level 3 value now reads back as the -1 default.
        sql.DeleAll();
        Assert.Equal(-1, sql.GetOverGuiZi(3, 1, 3));
        Assert.Empty(Host.Errors);
    });

    [Fact]
    public void OpenableNamesMoveBetweenTheTwoLists() => Play.Run(() =>
    {
        Play.Start();
        SQLManager sql = SQLManager.GetInstance();
        // The two numbers come in opposite orders: names are added with 1, 2 and read with 2, 1. A
        // list never created reads as -1.
        Assert.Equal("-1", sql.GetAllCanOpenName(2, 1));
        sql.addCanOpenName("3", 1, 2);
        sql.addCanOpenName("13", 1, 2);
        // Adding 3 a second time changes nothing, so names stay unique and keep the order in which
        // they were first added.
        sql.addCanOpenName("3", 1, 2);
        Assert.Equal("3,13", sql.GetAllCanOpenName(2, 1));
        // Marking 3 as not openable moves it out of the openable list and into the other list.
        sql.addDontCanOpenName("3", 1, 2);
        Assert.Equal("13", sql.GetAllCanOpenName(2, 1));
        Assert.Equal("3", sql.GetAllDontCanOpenName(2, 1));
        sql.addCanOpenName("3", 1, 2);
        // Adding 3 back as openable empties the other list, which now reads as an empty string and
        // not as the -1 of a list never created.
        Assert.Equal("", sql.GetAllDontCanOpenName(2, 1));
        sql.deleCanOpenName("13", 1, 2);
        // Deleting a name that is not in the list leaves the list as it was.
        sql.deleCanOpenName("1", 1, 2);
        Assert.Equal("3", sql.GetAllCanOpenName(2, 1));
        Assert.Equal("-1", sql.GetAllCanOpenName(2, 2));
    });

    [Fact]
    public void InventoryItemsCountTheirUsesPerLevel() => Play.Run(() =>
    {
        Level2.Enter();
        SQLManager sql = SQLManager.GetInstance();
        // Traced by the asserts below: the first UseItem on key returns false and keeps it listed,
        // the second returns true and drops it, and a third still returns true.
        sql.AddItem("key", 2, 2);
        sql.AddItem("map");
        Assert.Equal(new[] { "key", "map" }, sql.GetInventory().ToArray());
        Assert.False(sql.UseItem("key"));
        Assert.Equal(2, sql.GetInventory().Count);
        Assert.True(sql.UseItem("key"));
        Assert.Equal(new[] { "map" }, sql.GetInventory().ToArray());
        Assert.True(sql.UseItem("key"));
        // At level 3 the level 2 items are hidden, and using map there does not remove level 2's
        // map, as the single item after switching back shows.
        GameManager.cur_level = 3;
        Assert.Empty(sql.GetInventory());
        Assert.True(sql.UseItem("map"));
        GameManager.cur_level = 2;
        Assert.Single(sql.GetInventory());
        sql.DeleAllData(2);
        Assert.Empty(sql.GetInventory());
    });
}
