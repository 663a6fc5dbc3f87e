// Does the host's part, and no more: the CAD program that loads the plug-in is not here, so this
// hands the plug-in a drawing path, a model name and the drawing's element type ids.
using System;
using SelreNo;

public static class Program
{
    /// <summary>
    /// Main expects the drawing path first, the model name second and element type ids after them.
    /// It exits with 2 on bad usage, with 1 when the drawing yields no project file or its recorded
    /// bills cannot be loaded, and with 0 otherwise.
    /// </summary>
    public static int Main(string[] args)
    {
        // Fewer than two arguments means there is no drawing path or no model name, so it stops
        // before either manager is created.
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: Example.exe <drawing path> <model name> [element type id ...]");
            return 2;
        }

        // The library manager is fetched and loaded first, so the bill count printed for each
        // library comes from the loaded data.
        CLBBillLibMgr libMgr = CLBBillLibMgr.GetInstancePtr();
        libMgr.InitQDK();
        foreach (string strLibName in libMgr.GetInBillLibNameList())
        {
            Console.WriteLine("library {0}: {1} bills", strLibName, libMgr.GetInternalBillData(strLibName).Count);
        }

        CMSCEBillSettingMgr settingMgr = CMSCEBillSettingMgr.GetInstancePtr();
        if (!settingMgr.SetDgnDocument(args[0], args[1]))
        {
            Console.Error.WriteLine("no project file can be derived from " + args[0]);
            return 1;
        }
        // Each extra id gets an empty entry before LoadRecordedBillData runs, which is the order
        // the tests also use. A repeated id simply replaces its own empty entry.
        for (int i = 2; i < args.Length; i++)
        {
            settingMgr.GetElementTypeIDCustomBillData()[args[i]] = new SElementTypeBillData();
        }
        if (!settingMgr.LoadRecordedBillData())
        {
            Console.Error.WriteLine("the recorded bills of " + args[0] + " cannot be loaded");
            return 1;
        }

        Console.WriteLine("drawing: " + settingMgr.GetProjectFileTile());
        Console.WriteLine("selected element type: " + settingMgr.GetSelectedElementTypeID());
        Console.WriteLine("selected library: " + settingMgr.GetSelectedQDKName());
        foreach (var eleType in settingMgr.GetElementTypeIDCustomBillData())
        {
            Console.WriteLine("element type " + eleType.Key);
            foreach (var codeBills in eleType.Value.m_CateTypeIDToBillData)
            {
                foreach (SCustomBillData bill in codeBills.Value)
                {
                    // Each line shows the bill code key, then the bill's name, unit and formula.
                    Console.WriteLine("  {0}  {1}  {2}  {3}", codeBills.Key, bill.strName, bill.strUnit, bill.strFormula);
                }
            }
        }
        return 0;
    }
}
