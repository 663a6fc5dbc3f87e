/*
 * Declares opaque value types that each occupy a fixed number of raw bytes. Every struct holds one
 * private long and uses the StructLayout Size to reserve the rest, so its footprint is set by the
 * number in its name, from 32 to 222 bytes, and not by its fields. No member reads the field, so
 * the structs serve only as blocks of memory of a known size.
 */
#region bind

/// <summary>
/// NativeCppClass marks the struct as a native C++ type. UnsafeValueType marks it as a buffer that
/// can be overrun, so the runtime guards stack frames that hold one.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
internal unsafe struct OpaqueBlock32
{
    /// <summary>
    /// Sequential layout puts this long at offset 0, where it takes the first 8 bytes and gives the
    /// struct a long's alignment. It is private and no member reads or writes it, so its content
    /// changes only when the struct is written as a whole.
    /// </summary>
    private long m_data;
}

/// <summary>
/// Size 33 reserves at least 33 bytes: 8 for m_data and 25 after it that have no field over them.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 33)]
internal unsafe struct OpaqueBlock33
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 35)]
internal unsafe struct OpaqueBlock35
{
    private long m_data;
}

/// <summary>
/// The digits in each struct name repeat its Size value. Keep the two in step when a block is added
/// or resized, so the name stays a correct guide to the layout.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
internal unsafe struct OpaqueBlock36
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 37)]
internal unsafe struct OpaqueBlock37
{
    private long m_data;
}

/// <summary>
/// As a value type, assigning one instance to another copies the whole reserved block, not only the
/// eight bytes of m_data.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 38)]
internal unsafe struct OpaqueBlock38
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 39)]
internal unsafe struct OpaqueBlock39
{
    private long m_data;
}

/// <summary>
/// default(OpaqueBlock40) yields all 40 bytes set to zero, and so does a field of this type in a
/// newly allocated object.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
internal unsafe struct OpaqueBlock40
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 41)]
internal unsafe struct OpaqueBlock41
{
    private long m_data;
}

/// <summary>
/// The unsafe modifier lets the struct's members use pointer types, and internal limits the type to
/// this assembly and its friend assemblies.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 42)]
internal unsafe struct OpaqueBlock42
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 43)]
internal unsafe struct OpaqueBlock43
{
    private long m_data;
}

/// <summary>
/// The total size comes from the Size argument rather than from the fields. Added fields do not
/// grow the struct while they fit within 44 bytes, and fields that exceed that make it larger.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 44)]
internal unsafe struct OpaqueBlock44
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 45)]
internal unsafe struct OpaqueBlock45
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 46)]
internal unsafe struct OpaqueBlock46
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 47)]
internal unsafe struct OpaqueBlock47
{
    private long m_data;
}

/// <summary>
/// In unsafe code, sizeof(OpaqueBlock48) reports the size the runtime uses. That is the value to
/// step by when doing pointer arithmetic over consecutive blocks.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
internal unsafe struct OpaqueBlock48
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 49)]
internal unsafe struct OpaqueBlock49
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 50)]
internal unsafe struct OpaqueBlock50
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 51)]
internal unsafe struct OpaqueBlock51
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 52)]
internal unsafe struct OpaqueBlock52
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 53)]
internal unsafe struct OpaqueBlock53
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 54)]
internal unsafe struct OpaqueBlock54
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 55)]
internal unsafe struct OpaqueBlock55
{
    private long m_data;
}

/// <summary>
/// Each struct is a distinct type. A block of one size cannot be assigned to a variable of another
/// size without a pointer cast.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 57)]
internal unsafe struct OpaqueBlock57
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 58)]
internal unsafe struct OpaqueBlock58
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 59)]
internal unsafe struct OpaqueBlock59
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 60)]
internal unsafe struct OpaqueBlock60
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 61)]
internal unsafe struct OpaqueBlock61
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 62)]
internal unsafe struct OpaqueBlock62
{
    private long m_data;
}

[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 63)]
internal unsafe struct OpaqueBlock63
{
    private long m_data;
}

/// <summary>
/// The larger blocks work the same way: 123 bytes is 8 for m_data plus 115 reserved after it.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 123)]
internal unsafe struct OpaqueBlock123
{
    private long m_data;
}

/// <summary>
/// 148 bytes: 8 for m_data and 140 reserved.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 148)]
internal unsafe struct OpaqueBlock148
{
    private long m_data;
}

/// <summary>
/// 198 bytes: 8 for m_data and 190 reserved.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 198)]
internal unsafe struct OpaqueBlock198
{
    private long m_data;
}

/// <summary>
/// This is the largest block, at 222 bytes. As with the others, Size must stay at least 8 so the
/// long still fits inside the declared size.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 222)]
internal unsafe struct OpaqueBlock222
{
    private long m_data;
}
#endregion
