/*
 * A scope object for interop conversions: objects placed in _clean_up_list are released together
 * when the context is disposed. The buffer and string handles derive from context_node_base.
 */
namespace msclr.interop
{
    using System;
    using System.Runtime.InteropServices;

    internal class context_node_base
    {
        public context_node_base()
        {
        }

        public static bool _Needs_Context = true;
    }

    internal class marshal_context : IDisposable
    {
        internal readonly System.Collections.Generic.LinkedList<object> _clean_up_list =
            new System.Collections.Generic.LinkedList<object>();

        public marshal_context()
        {
        }

        /// <summary>
        /// Walks the list from first to last and disposes each entry that implements IDisposable,
        /// skipping all other objects. An empty list does nothing.
        /// </summary>
        private void dispose_clean_up_list()
        {
            System.Collections.Generic.LinkedList<object>.Enumerator enumerator = this._clean_up_list.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    System.IDisposable disposable = enumerator.Current as System.IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                while (enumerator.MoveNext());
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path releases the list. A false argument does nothing, and the
            // class declares no finalizer.
            if (disposing)
            {
                this.dispose_clean_up_list();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class CleanUpToken
        {
            public CleanUpToken()
            {
            }
        }
    }
}
