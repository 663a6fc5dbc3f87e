// Stand-in for the native half of the plug-in (the C++/CLI global functions of Module1 and the
// native utility interface). It holds only what the compiled files call: native blocks come from
// Marshal.AllocHGlobal and go back through Marshal.FreeHGlobal, and the utility interface is a
// plain zeroed block of its native size.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    //! The native utility interface of the plug-in, set by CMSCEBillSettingMgr.
    internal static unsafe KnSbInterface* g_pUtilInterface;

    internal static unsafe void* @new(ulong size)
    {
        return (void*)Marshal.AllocHGlobal(new IntPtr((long)size));
    }

    internal static unsafe void delete(void* p, ulong size)
    {
        Marshal.FreeHGlobal(new IntPtr(p));
    }

    internal static unsafe KnSbInterface* ConstructUtilInterface(KnSbInterface* self)
    {
        *self = new KnSbInterface();
        return self;
    }

    internal static unsafe void DestructUtilInterface(KnSbInterface* self)
    {
    }
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct KnSbInterface
{
    private long m_data;
}
