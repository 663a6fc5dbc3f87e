/*
 * Runs the example entry point: a drawing path with two element type ids must exit with 0 and
 * create Tower.evdafen, while notes.txt yields no project file and must exit with 1.
 */
using System.IO;
using SelreNo;
using Xunit;

public class ExampleTests
{
    [Fact]
    public void ExampleLoadsADrawingAndFailsOnAPathWithNoDrawing()
    {
        CMSCEBillSettingMgr.ReleaseInstance();
        string dir = TestFiles.NewFolder();
        Assert.Equal(0, Program.Main(new[] { Path.Combine(dir, "Tower.dgn"), "Default", "1001", "1002" }));
        Assert.True(File.Exists(Path.Combine(dir, "Tower.evdafen")));
        Assert.Equal(1, Program.Main(new[] { Path.Combine(dir, "notes.txt"), "Default" }));
    }
}
