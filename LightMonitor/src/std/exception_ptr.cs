/*
 * Managed layout of the native 8-byte std::exception_ptr. Copying and destruction go through raw
 * pointers to Module1 helpers, so instances are handled only in place.
 */
namespace std {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// TYPE std::exception_ptr
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct exception_ptr
	{
        [SpecialName]
        public static unsafe void CopyFrom( exception_ptr* _this, exception_ptr* _Right )
		{
			Module1.__ExceptionPtrCopy(_this, _Right);
		}

        [SpecialName]
        public static unsafe void Destroy( exception_ptr* _this )
		{
			Module1.__ExceptionPtrDestroy(_this);
		}
    }
}
