// Stand-ins for the opaque native types of the bill library reader that CLBBillLibrary points to.
// Nothing reads through these pointers; they only mark the native blocks the class holds.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LibraryVisitor
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct ICommonVisitor
    {
        private long m_data;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[UnsafeValueType]
internal struct IMemModule
{
    private long m_data;
}
