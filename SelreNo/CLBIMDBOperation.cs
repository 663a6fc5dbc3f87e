/*
 * Declares an opaque value type marked as a native C++ class; its 48-byte size comes from the
 * layout attribute, not from its one eight-byte field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/////////////////////////////////////////////////////////////////////////////
// 类:CLBIMDBOperation
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
[UnsafeValueType]
internal struct CLBIMDBOperation
{
    private long m_data;
}
