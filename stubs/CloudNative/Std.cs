// Stand-in for the native cloud library: its native string, std.basic_string, as COpResultManaged reads it.
using System;
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// 24 bytes: the text itself in the first 16 bytes when the capacity is below 16, else a
    /// pointer to it there; the length at offset 16 and the capacity at offset 20.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    public unsafe struct basic_string
    {
        [FieldOffset(0)] public fixed sbyte m_buffer[16];
        [FieldOffset(0)] public sbyte* m_pointer;
        [FieldOffset(16)] public UInt32 m_size;
        [FieldOffset(20)] public UInt32 m_capacity;
    }
}
