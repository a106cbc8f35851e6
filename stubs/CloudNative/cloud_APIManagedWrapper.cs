// Stand-in for the native cloud library: the cleanup entry of its managed wrapper.
using System;
using System.Runtime.InteropServices;

public static unsafe class cloud_APIManagedWrapper
{
    /// <summary>
    /// Frees a native object held in unmanaged memory.
    /// </summary>
    public static void ICleanup(void* in_object)
    {
        Marshal.FreeHGlobal((IntPtr)in_object);
    }
}
