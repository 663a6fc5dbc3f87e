/*
 * Tests for the bill settings manager. Opening a drawing creates a project file beside it, and
 * recorded settings and external bills must survive a save, a release and a reload. Bill indexes
 * are classed as internal, external or custom. Units map to dimensions, formulas are checked, and
 * the special formula and character tables are read. The constructor releases the settings
 * singleton and loads the libraries again, since several checks look bills up in them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelreNo;
using Xunit;

public class BillSettingMgrTests
{
    public BillSettingMgrTests()
    {
        CMSCEBillSettingMgr.ReleaseInstance();
        CLBBillLibMgr.GetInstancePtr().InitQDK();
    }

    /// <summary>
    /// Element type 1001 is registered after SetDgnDocument and before LoadRecordedBillData, the
    /// same order the example program follows.
    /// </summary>
    static CMSCEBillSettingMgr OpenDrawing(string dgnPath)
    {
        CMSCEBillSettingMgr mgr = CMSCEBillSettingMgr.GetInstancePtr();
        Assert.True(mgr.SetDgnDocument(dgnPath, "Default"));
        mgr.GetElementTypeIDCustomBillData()["1001"] = new SElementTypeBillData();
        Assert.True(mgr.LoadRecordedBillData());
        return mgr;
    }

    [Fact]
    public void SettingsOfADrawingSurviveSaveAndReload()
    {
        string dir = TestFiles.NewFolder();
        string dgnPath = Path.Combine(dir, "Tower.i.dgn");
        CMSCEBillSettingMgr mgr = OpenDrawing(dgnPath);
        // For Tower.i.dgn the project file is Tower.evdafen and the title is Tower. So the name is
        // cut at its first dot, not just at the last extension.
        Assert.True(File.Exists(Path.Combine(dir, "Tower.evdafen")));
        Assert.Equal("Tower", mgr.GetProjectFileTile());

        var bill = new SCustomBillData { nIndex = 2, strName = "平整场地", strCharacter = "三类土", strUnit = "m2", strFormula = "Area" };
        mgr.GetElementTypeIDCustomBillData()["1001"].m_CateTypeIDToBillData.Add("010101001", new List<SCustomBillData> { bill });
        mgr.SetSelectedElementTypeID("1001");
        mgr.SetSelectedQDKName(CLBBillLibMgr.SX09BILLLIB);
        // The external bill goes into the library manager's map, yet it comes back after
        // ClearExternalBillData. Saving and loading the recorded data must therefore carry
        // external bills as well.
        CLBBillLibMgr.GetInstancePtr().GetExternalBillData().Add("EX01", new SLBBillData { m_strIndex = "EX01", m_strName = "外部", m_strUnit = "m" });
        mgr.SaveRecordedBillData();
        // Releasing the settings manager and clearing the external bills leaves the file on disk
        // as the only source for the asserts that follow.
        CMSCEBillSettingMgr.ReleaseInstance();
        CLBBillLibMgr.GetInstancePtr().ClearExternalBillData();

        mgr = OpenDrawing(dgnPath);
        Assert.Equal("1001", mgr.GetSelectedElementTypeID());
        Assert.Equal(CLBBillLibMgr.SX09BILLLIB, mgr.GetSelectedQDKName());
        SCustomBillData loaded = mgr.GetElementTypeIDCustomBillData()["1001"].m_CateTypeIDToBillData["010101001"].Single();
        Assert.Equal("2/平整场地/三类土/m2/Area", loaded.nIndex + "/" + loaded.strName + "/" + loaded.strCharacter + "/" + loaded.strUnit + "/" + loaded.strFormula);
        SLBBillData external = null;
        Assert.True(CLBBillLibMgr.GetInstancePtr().GetExBillDataByIndex("EX01", ref external));
        Assert.Equal("外部/m", external.m_strName + "/" + external.m_strUnit);
    }

    [Fact]
    public void LoadBeforeAnyDrawingFails()
    {
        // No drawing has been set, so there is no project file and loading returns false.
        Assert.False(CMSCEBillSettingMgr.GetInstancePtr().LoadRecordedBillData());
    }

    [Fact]
    public void DrawingPathWithNoFolderIsRefused()
    {
        CMSCEBillSettingMgr mgr = CMSCEBillSettingMgr.GetInstancePtr();
        // A bare file name has no folder part, so no project file path is built and the title
        // stays null.
        Assert.False(mgr.SetDgnDocument("Tower.i.dgn", "Default"));
        Assert.Null(mgr.GetProjectFileTile());
    }

    [Fact]
    public void BillIndexIsInternalExternalOrCustom()
    {
        CMSCEBillSettingMgr mgr = CMSCEBillSettingMgr.GetInstancePtr();
        var external = new Dictionary<string, SLBBillData>();
        external.Add("EX01", new SLBBillData { m_strIndex = "EX01" });
        // The index 010101001 is also placed among the external bills, yet the next assert expects
        // EInternal, so the library is consulted before the external map.
        external.Add("010101001", new SLBBillData { m_strIndex = "010101001" });
        CLBBillLibMgr.GetInstancePtr().SetExternalBillData(external);

        Assert.Equal(EBillType.EInternal, mgr.GetBillTypeByIndex("010101001", CLBBillLibMgr.QG13BIllLIB));
        Assert.Equal(EBillType.EExternal, mgr.GetBillTypeByIndex("EX01", CLBBillLibMgr.QG13BIllLIB));
        Assert.Equal(EBillType.ECustom, mgr.GetBillTypeByIndex("999", CLBBillLibMgr.QG13BIllLIB));
        // With an unknown library name, even EX01 is classed as custom, so the external result
        // depends on the library name resolving.
        Assert.Equal(EBillType.ECustom, mgr.GetBillTypeByIndex("EX01", "no such library"));
    }

    [Fact]
    public void DimensionsOfAUnit()
    {
        CMSCEBillSettingMgr mgr = CMSCEBillSettingMgr.GetInstancePtr();
        Assert.Equal(new[] { "Area", "面积" }, mgr.GetBtlDimension("平方米"));
        Assert.Equal(new[] { "1" }, mgr.GetBtlDimension("件"));
    }

    /// <summary>
    /// The valid case mixes an English and a Chinese variable with sqrt, arcsin and PI. An unclosed
    /// bracket, a division by zero and an empty string must all be rejected.
    /// </summary>
    [Theory]
    [InlineData("sqrt(Length*长度)+arcsin(0.5)*PI", true)]
    [InlineData("Length*(2", false)]
    [InlineData("Area/0", false)]
    [InlineData("", false)]
    public void FormulaCheck(string formula, bool valid)
    {
        Assert.Equal(valid, CMSCEBillSettingMgr.GetInstancePtr().CheckFormulaValid(formula));
    }

    [Fact]
    public void SpecialFormulasAndCharacterCategoriesAreRead()
    {
        CMSCEBillSettingMgr mgr = CMSCEBillSettingMgr.GetInstancePtr();
        // SetDgnDocument is called before the tables are fetched, and its result is not checked
        // because only the tables are under test.
        mgr.SetDgnDocument(Path.Combine(TestFiles.NewFolder(), "Hall.dgn"), "Default");

        SpecBillFormula formula = mgr.GetSpecBillFormula()["现浇构件钢筋"];
        // The special formula must name exactly one bill index, and its formula divides Weight by
        // 1000.
        Assert.Equal("010515001:Weight/1000", formula.BillIndexs.Single() + ":" + formula.Formula);
        BillCharacterCategory category = mgr.GetSpecCharacterCategory()["混凝土构件"].Single();
        Assert.Equal("010502001", category.CompCategories["矩形柱"]);
        // The category maps a component name to a bill index, and it lists the allowed values of
        // one character item.
        Assert.Equal(new[] { "C25", "C30" }, category.CharacterParams.Single().ItemParameters["混凝土强度等级"]);
    }
}
