/*
 * Two holders of unmanaged memory used for interop. Each frees its memory in Dispose or, if never
 * disposed, in its finalizer, and Dispose suppresses finalization so the release happens once.
 * UnicodeStringHandle allocates a UTF-16 copy of a managed string with Marshal.StringToHGlobalUni.
 * It writes that address into the caller's pointer, which stays valid only until the handle is
 * disposed or finalized.
 */
namespace msclr.interop
{
    using std;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Frees the buffer through Module1.FreeBuffer on Dispose or in the finalizer. Disposing calls
    /// GC.SuppressFinalize, so the buffer is freed only once.
    /// </summary>
    internal unsafe class UnmanagedBuffer : context_node_base, IDisposable
    {
        private sbyte* _ptr;

        ~UnmanagedBuffer()
        {
            this.free_buffer();
        }

        private void free_buffer()
        {
            Module1.FreeBuffer(this._ptr);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches free the same pointer, one directly and one through free_buffer.
            if (disposing)
            {
                Module1.FreeBuffer(this._ptr);
            }
            else
            {
                this.free_buffer();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal unsafe class UnicodeStringHandle : context_node_base, IDisposable
    {
        private IntPtr _ip;

        public UnicodeStringHandle(char** _to_object, string _from_object)
        {
            this._ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)this._ip.ToPointer();
        }

        ~UnicodeStringHandle()
        {
            this.free_string();
        }

        private void free_string()
        {
            // IntPtr.Zero is skipped, so releasing a handle that holds no allocation does nothing.
            if (this._ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(this._ip);
            }
        }

        private void free_string_on_finalize()
        {
            this.free_string();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths end in free_string.
            if (disposing)
            {
                this.free_string();
            }
            else
            {
                this.free_string_on_finalize();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
