using std;
using System;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// The native helpers the program calls by name: a pause, closing a meter's COM handle, freeing an
/// unmanaged buffer and the copy and destroy of a std::exception_ptr.
/// </summary>
internal static unsafe class Module1
{
    public static void Sleep(uint milliseconds)
    {
        Thread.Sleep((int)milliseconds);
    }

    public static void CloseHandle(void* handle)
    {
        RTGOM_DAQ.Module1.close_port(handle);
    }

    /// <summary>
    /// Frees a buffer taken with Marshal.AllocHGlobal; a null pointer is left alone.
    /// </summary>
    public static void FreeBuffer(void* buffer)
    {
        if (buffer != null)
        {
            Marshal.FreeHGlobal((IntPtr)buffer);
        }
    }

    public static void __ExceptionPtrCopy(exception_ptr* _this, exception_ptr* _Right)
    {
        *_this = *_Right;
    }

    public static void __ExceptionPtrDestroy(exception_ptr* _this)
    {
        *_this = default(exception_ptr);
    }
}
