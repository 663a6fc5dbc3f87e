/*
 * Tests for the project file store, a SQLite file that is read and written through the
 * EVDAFENDataMgr singleton. A new file is made from the template and must round-trip each part it
 * saves. An old or partly upgraded file must be raised to version 2/1 and keep its rows. A file of
 * a newer major version, or one with another extension, still loads as true but leaves the lists
 * null. TestFiles.Sql inspects the file through its own connection.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DALTAFEN;
using Xunit;

public class ProjectFileStoreTests
{
    /// <summary>
    /// Code, name, character and unit are fixed here; only the family type id, the index and the
    /// formula vary, and those are what the asserts compare.
    /// </summary>
    static SettingBill Bill(string familyTypeId, string index, string formula)
    {
        return new SettingBill { FamilyTypeID = familyTypeId, Index = index, Code = "010101001", Name = "平整场地",
                                 Character = "1.土壤类别", Unit = "m2", Formula = formula };
    }

    [Fact]
    public void NewFileIsMadeFromTheTemplateAndKeepsEveryPart()
    {
        string path = Path.Combine(TestFiles.NewFolder(), "Hall.evdafen");
        var store = EVDAFENDataMgr.Instance;
        // The path does not exist yet, and the load still returns true because the file is made.
        Assert.True(store.LoadEVDAFENData(path));

        store.ProjectGUID = "guid-1";
        store.SelectedElementTypeID = "1001";
        store.SelectedBillLibraryName = "陕西2009清单库";
        store.ProductType = "Bentley";
        store.ExternalBills.Add(new ExternalBill { Code = "EX01", Name = "外部一", Character = "c1", Unit = "m" });
        store.ExternalBills.Add(new ExternalBill { Code = "EX02", Name = "外部二", Character = "c2", Unit = "t" });
        store.SettingBills.Add("ModelA", new List<SettingBill> { Bill("1001", "1", "Area"), Bill("1002", "2", "Area*2") });
        store.SettingBills.Add("ModelB", new List<SettingBill> { Bill("2001", "3", "Length"), Bill("2001", "4", "1"), Bill("2002", "5", "2") });
        store.PartRuleNodes.Add(new PartRuleNode { LibName = "lib", Part = "柱", NodeId = "n-7", Keyword = "KZ" });
        store.ModelPartInfos.Add(new ModelPartInfo { RvtCategoryName = "Columns", RvtFamilyName = "Rect", RvtElementTypeName = "400x400", MappedPart = "柱" });
        // Each part has its own save call, and all five are made so that the reload can check
        // every part.
        store.SaveProjectInfo();
        store.SaveExternalBill();
        store.SaveSettingBill();
        store.SavePartRuleNode();
        store.SaveModelPartInfo();

        Assert.True(store.LoadEVDAFENData(path));
        Assert.Equal(new[] { "guid-1", "1001", "陕西2009清单库", "Bentley" },
                     new[] { store.ProjectGUID, store.SelectedElementTypeID, store.SelectedBillLibraryName, store.ProductType });
        Assert.Equal(new[] { "EX01:外部一:c1:m", "EX02:外部二:c2:t" },
                     store.ExternalBills.Select(b => b.Code + ":" + b.Name + ":" + b.Character + ":" + b.Unit));
        // The model keys are sorted before comparing, because dictionary order is not part of the
        // expectation.
        Assert.Equal(new[] { "ModelA", "ModelB" }, store.SettingBills.Keys.OrderBy(k => k));
        Assert.Equal(new[] { "1001/1/Area", "1002/2/Area*2" },
                     store.SettingBills["ModelA"].Select(b => b.FamilyTypeID + "/" + b.Index + "/" + b.Formula));
        // Within a model the saved order is kept: 3, 4 and 5 for ModelB.
        Assert.Equal(new[] { "3", "4", "5" }, store.SettingBills["ModelB"].Select(b => b.Index));
        PartRuleNode node = store.PartRuleNodes.Single();
        Assert.Equal("lib/柱/n-7/KZ", node.LibName + "/" + node.Part + "/" + node.NodeId + "/" + node.Keyword);
        ModelPartInfo info = store.ModelPartInfos.Single();
        Assert.Equal("Columns/Rect/400x400/柱", info.RvtCategoryName + "/" + info.RvtFamilyName + "/" + info.RvtElementTypeName + "/" + info.MappedPart);
        // Rows carry a running number across all models, and so do the external bills.
        Assert.Equal(new[] { "1", "2", "3", "4", "5" }, TestFiles.Sql(path, "SELECT ID FROM Bill_Recorded ORDER BY ID"));
        Assert.Equal(new[] { "1", "2" }, TestFiles.Sql(path, "SELECT ID FROM Bill_External ORDER BY ID"));
    }

    [Fact]
    public void OldFileIsUpgradedAndKeepsItsPartMapping()
    {
        string path = Path.Combine(TestFiles.NewFolder(), "Old.evdafen");
        // The old schema has no version table, no SelBillLibName, ProductType or ModelName
        // columns, and no part mapping table. Index is quoted because it is an SQL keyword.
        TestFiles.Sql(path, "CREATE TABLE ProjectInfo(RvtProjectGuid VARCHAR, SelEleTypeGuid VARCHAR);"
                          + "CREATE TABLE Bill_External(ID INTEGER, Code VARCHAR, Name VARCHAR, Trait VARCHAR, Unit VARCHAR);"
                          + "CREATE TABLE Bill_Recorded(ID INTEGER, FamilyTypeID VARCHAR, \"Index\" INTEGER, Code VARCHAR,"
                          + " Name VARCHAR, Trait VARCHAR, Unit VARCHAR, Formula VARCHAR);"
                          + "INSERT INTO Bill_External VALUES (1, 'EX01', '外部一', 'c1', 'm');"
                          + "INSERT INTO Bill_Recorded VALUES (1, '1001', 3, '010101001', '平整场地', 't', 'm2', 'Area');");
        var store = EVDAFENDataMgr.Instance;

        Assert.True(store.LoadEVDAFENData(path));
        // After the load the version table holds major version 2 and minor version 1.
        Assert.Equal(new[] { "2/1" }, TestFiles.Sql(path, "SELECT MVersion || '/' || SVersion FROM DALTAFEN_Version"));
        Assert.Equal("EX01", store.ExternalBills.Single().Code);
        // The old rows have no model name: they are grouped under "Revit".
        Assert.Equal("1001/3/Area", store.SettingBills["Revit"].Select(b => b.FamilyTypeID + "/" + b.Index + "/" + b.Formula).Single());
        // Saving part info into the upgraded file and reading it back shows that the upgrade left
        // a usable part mapping table.
        store.ModelPartInfos.Add(new ModelPartInfo { RvtCategoryName = "Walls", RvtFamilyName = "Basic", RvtElementTypeName = "240", MappedPart = "墙" });
        store.SaveModelPartInfo();

        Assert.True(store.LoadEVDAFENData(path));
        Assert.Equal("墙", store.ModelPartInfos.Single().MappedPart);
    }

    [Fact]
    public void PartlyUpgradedFileIsUpgradedAgainAndKeepsItsBills()
    {
        // The columns are there already, only the version table is missing.
        string path = Path.Combine(TestFiles.NewFolder(), "Part.evdafen");
        // ProjectInfo and Bill_Recorded already have the newer columns here, so the upgrade must
        // cope with columns that exist. The row then keeps its own model name, ModelA.
        TestFiles.Sql(path, "CREATE TABLE ProjectInfo(RvtProjectGuid VARCHAR, SelEleTypeGuid VARCHAR, SelBillLibName VARCHAR, ProductType VARCHAR);"
                          + "CREATE TABLE Bill_Recorded(ID INTEGER, FamilyTypeID VARCHAR, \"Index\" INTEGER, Code VARCHAR,"
                          + " Name VARCHAR, Trait VARCHAR, Unit VARCHAR, Formula VARCHAR, ModelName VARCHAR);"
                          + "INSERT INTO Bill_Recorded VALUES (1, '1001', 3, '010101001', '平整场地', 't', 'm2', 'Area', 'ModelA');");
        var store = EVDAFENDataMgr.Instance;

        Assert.True(store.LoadEVDAFENData(path));
        Assert.Equal(new[] { "2/1" }, TestFiles.Sql(path, "SELECT MVersion || '/' || SVersion FROM DALTAFEN_Version"));
        Assert.Equal("1001/3/Area", store.SettingBills["ModelA"].Select(b => b.FamilyTypeID + "/" + b.Index + "/" + b.Formula).Single());
    }

    [Fact]
    public void NewerFileAndOtherExtensionAreRefused()
    {
        string dir = TestFiles.NewFolder();
        string newer = Path.Combine(dir, "New.evdafen");
        // Major version 3 is above the version the store expects.
        TestFiles.Sql(newer, "CREATE TABLE DALTAFEN_Version(MVersion VARCHAR, SVersion VARCHAR); INSERT INTO DALTAFEN_Version VALUES ('3', '0');");
        var store = EVDAFENDataMgr.Instance;

        // Both files load with true, yet no list is filled, so a caller must check the lists for
        // null rather than trust the return value.
        foreach (string path in new[] { newer, Path.Combine(dir, "Hall.lbwt") })
        {
            Assert.True(store.LoadEVDAFENData(path));
            Assert.Null(store.ExternalBills);
            Assert.Null(store.SettingBills);
            Assert.Null(store.ModelPartInfos);
        }
    }
}
