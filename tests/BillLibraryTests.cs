/*
 * Tests for the bill library manager singleton. InitQDK must load both .qdk libraries that sit
 * next to the assembly, and bills must be reachable by index through the manager and through each
 * library. Chapters must lead back to the root, and external bills are looked up in a separate
 * map. A missing or unparsable library file is dropped from the name list while the other library
 * stays. The constructor releases the singleton so each test starts with a fresh manager.
 */
using System.Collections.Generic;
using System.IO;
using SelreNo;
using Xunit;

public class BillLibraryTests
{
    public BillLibraryTests()
    {
        CLBBillLibMgr.ReleaseInstance();
    }

    [Fact]
    public void InitQDKLoadsBothLibrariesWithTheirChapters()
    {
        CLBBillLibMgr libMgr = CLBBillLibMgr.GetInstancePtr();
        Assert.True(libMgr.InitQDK());
        // Assert.Equal compares the two sequences element by element, so the order of the names is
        // part of what is checked.
        Assert.Equal(new[] { CLBBillLibMgr.QG13BIllLIB, CLBBillLibMgr.SX09BILLLIB }, libMgr.GetInBillLibNameList());

        SLBBillData bill = null;
        Assert.True(libMgr.GetInBillDataByIndex("010402001", CLBBillLibMgr.SX09BILLLIB, ref bill));
        Assert.Equal("矩形柱", bill.m_strName);
        Assert.True(libMgr.GetInBillDataByIndex("010101001", CLBBillLibMgr.QG13BIllLIB, ref bill));
        Assert.Equal("平整场地/m2", bill.m_strName + "/" + bill.m_strUnit);
        Assert.Equal("土壤类别", bill.m_vItem[0].m_strName);
        SLBBillData byIndex = null;
        Assert.True(libMgr.GetBillLibData(CLBBillLibMgr.QG13BIllLIB).GetBillByIndex("010101001", ref byIndex));
        // Same, not Equal: the library and the manager must hand back one and the same bill object
        // from the shared index map.
        Assert.Same(bill, byIndex);

        // The bill's chapter is found again from the root by its id, and its ancestors by depth.
        CLBBillDirectory chapter = bill.m_pParent;
        Assert.Equal("010101", chapter.GetChapterInfo().strOrderID);
        Assert.Same(chapter, libMgr.GetBillDirectory(CLBBillLibMgr.QG13BIllLIB).GetChapterById(chapter.GetChapterDirId()));
        // Depth 2 means the root is at depth 0, the appendix chapter at 1 and the bill's chapter
        // at 2. That is why GetChapterName(1) gives the appendix and GetChapterName(0) gives the
        // root, which carries the library's name.
        Assert.Equal(2, chapter.GetChapterDirDepth());
        Assert.Equal("附录A 土石方工程", chapter.GetChapterName(1).strChapterName);
        Assert.Equal(CLBBillLibMgr.QG13BIllLIB, chapter.GetChapterName(0).strChapterName);

        // A bill index from one library is not found in the other, and an unknown library name
        // returns false instead of throwing.
        Assert.False(libMgr.GetInBillDataByIndex("010402001", CLBBillLibMgr.QG13BIllLIB, ref bill));
        Assert.False(libMgr.GetInBillDataByIndex("010101001", "no such library", ref bill));
    }

    [Fact]
    public void ExternalBillsAreFoundByIndex()
    {
        CLBBillLibMgr libMgr = CLBBillLibMgr.GetInstancePtr();
        libMgr.InitQDK();
        var external = new Dictionary<string, SLBBillData>();
        external.Add("EX01", new SLBBillData { m_strIndex = "EX01", m_strName = "外部", m_strUnit = "m" });
        libMgr.SetExternalBillData(external);

        SLBBillData bill = null;
        Assert.True(libMgr.GetExBillDataByIndex("EX01", ref bill));
        Assert.Equal("外部", bill.m_strName);
        Assert.False(libMgr.GetExBillDataByIndex("010101001", ref bill));
    }

    [Theory]
    [InlineData(CLBBillLibMgr.QG13BIllLIB, null, CLBBillLibMgr.SX09BILLLIB)]
    [InlineData(CLBBillLibMgr.SX09BILLLIB, "not a library", CLBBillLibMgr.QG13BIllLIB)]
    public void MissingOrUnreadableLibraryIsLeftOut(string broken, string content, string kept)
    {
        // The file is renamed rather than deleted so finally can put it back. With null content
        // the file stays missing; any other content leaves an unparsable file in its place.
        string path = Path.Combine(Path.GetDirectoryName(typeof(CLBBillLibMgr).Assembly.Location), broken + ".qdk");
        File.Move(path, path + ".bak");
        try
        {
            if (content != null)
            {
                File.WriteAllText(path, content);
            }
            CLBBillLibMgr.GetInstancePtr().InitQDK();
            Assert.Equal(new[] { kept }, CLBBillLibMgr.GetInstancePtr().GetInBillLibNameList());
        }
        finally
        {
            File.Delete(path);
            File.Move(path + ".bak", path);
            // Releasing the manager stops the reduced library list from carrying over into the
            // next test.
            CLBBillLibMgr.ReleaseInstance();
        }
    }
}
