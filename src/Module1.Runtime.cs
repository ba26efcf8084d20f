// The native C runtime sets NativeReady and the dllmain reason.
#pragma warning disable CS0649

/// <summary>
/// The rest of the module class: the C runtime's native functions and fields that the startup and
/// string glue names, and the string reader that the data wrappers call.
/// </summary>
internal partial class Module1
{
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static bool tg;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static bool tn;

	/// <summary>
	/// FixedAddressValueType keeps this static at one address for its whole lifetime, so native
	/// code can hold a pointer to it.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static bool NativeReady;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static bool NeedsCExit;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int DomainCount;

	/// <summary>
	/// Typed as a pointer to parameterless void function pointers, so stepping it by one moves one
	/// pointer-sized entry.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_m;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_m;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static uint __exit_list_size_m;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static uint __scrt_native_dllmain_reason;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static __scrt_native_startup_state __scrt_current_native_startup_state;

	/// <summary>
	/// Members take 0, 1 and 2 in declaration order, so a field of this type that was never set
	/// reads as uninitialized.
	/// </summary>
	internal enum __scrt_native_startup_state
	{
		uninitialized,
		initializing,
		initialized
	}

	/// <summary>
	/// Unmanaged with PreserveSig marks a body in native code that is called as is, with no HRESULT
	/// rewriting. The U1 return marshals the bool as one byte rather than the four-byte default.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern bool abx();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern bool aby();

	/// <summary>
	/// SuppressUnmanagedCodeSecurity lets calls skip the runtime's per-call permission stack walk
	/// on frameworks that perform one.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void InitializeDefaultDomain();

	/// <summary>
	/// The LanguageSupport is passed by address, so the caller must keep it alive for the whole
	/// call.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void InitializeModule(CrtImplementationDetails.LanguageSupport* languageSupport);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void CleanupAfterLastDomain();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void StoreLockObject(object value);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern object GetLockObject();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void ReleaseLockObject();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void _app_exit_callback();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void _exit_callback();

	/// <summary>
	/// Offsets and counts are uint, so a caller holding ints must cast them; -1 cast this way
	/// becomes 4294967295.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.bz* ReplaceWideRange(std.bz* text, uint offset, uint count, std.bz* right, uint rightOffset, uint rightCount);

	/// <summary>
	/// built is marshalled as one byte, matching the U1 returns of the functions above.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void TidyWideString(std.bz* text, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool built, uint length);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.bz* AssignWideChars(std.bz* text, char* chars, uint length);

	/// <summary>
	/// The destructor is a managed-convention function pointer taking one void*, and size and count
	/// describe the block at ptr.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __ehvec_dtor(void* ptr, uint size, uint count, delegate*<void*, void> destructor);

	/// <summary>
	/// Reads a string field of the core, which holds a null-terminated UTF-16 copy or null.
	/// </summary>
	internal static unsafe string ToManagedString(char** text)
	{
		// new string(char*) copies characters up to the first null character, so the block must be
		// terminated. For example, a field pointing at Red followed by a null character gives
		// "Red", while a null pointer in the field gives null.
		return (*text == null) ? null : new string(*text);
	}
}
