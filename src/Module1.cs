internal partial class Module1
{
	/// <summary>
	/// The static fields below carry FixedAddressValueType, so each keeps one fixed address for the
	/// life of the domain and native code can hold pointers to it. StartupProgressA through
	/// StartupProgressD hold CrtImplementationDetails.Progress values, and the Reset methods near
	/// the end of the class set each one back to NotStarted.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static CrtImplementationDetails.Progress StartupProgressA;

	/// <summary>
	/// Once-flag for unload handling. OnAppDomainUnload swaps in 1 with Interlocked.Exchange and
	/// goes on only when the old value was 0, so a second unload notification does nothing.
	/// ResetShutdownStarted sets it back to 0.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int ShutdownStarted;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static CrtImplementationDetails.Progress StartupProgressB;

	/// <summary>
	/// OnAppDomainUnload does its work only while this is non-zero. ResetExitCallbackFlag clears
	/// it.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int ExitCallbackRegistered;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static CrtImplementationDetails.Progress StartupProgressC;

	/// <summary>
	/// Set back to false by ResetNativeStartupDone.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static bool NativeStartupDone;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static CrtImplementationDetails.Progress StartupProgressD;

	/// <summary>
	/// End of the per-domain exit list, stored encoded with EncodePointer like
	/// __onexitbegin_app_domain. _initatexit_app_domain starts both at the same encoded address,
	/// which marks the list as empty.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// GetAppDomainValue turns a non-null value here into a GCHandle through GCHandle.FromIntPtr.
	/// SetAppDomainValue nulls it before StoreLockObject runs.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe void* GcHandleSlot;

	/// <summary>
	/// Nesting count for the managed lock. IncrementLockDepth resets it to 0 when it creates a new
	/// lock object and then adds one, so the first call leaves it at 1. DecrementLockDepth releases
	/// the lock object when the count returns to 0.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int LockDepth;

	/// <summary>
	/// Capacity of the per-domain exit list, counted in slots rather than bytes.
	/// _initatexit_app_domain sets it to 32.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Start of the per-domain exit list, kept encoded. It is only meaningful after a
	/// DecodePointer.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// DecodePointer and EncodePointer are the Kernel32 pair that undo each other. _atexit_helper
	/// decodes the stored list bounds before using them and encodes them again before storing, so
	/// the fields never hold a raw address between calls.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[System.Security.SecurityCritical]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	public static extern unsafe void* DecodePointer(void* _Ptr);

	[System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[System.Security.SecurityCritical]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	public static extern unsafe void* EncodePointer(void* _Ptr);

	/// <summary>
	/// The extern methods declared with MethodImplOptions.Unmanaged and no DllImport have native
	/// bodies, and PreserveSig keeps their signatures exactly as written.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.GuideBars* GetGuideBarsForProject(TCCore.Project* project);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyStdAn(std.an* value);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetGuideBarCount(TCCore.GuideBars* guideBars);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetGuideBarFaceIndex(TCCore.GuideBars* guideBars, TCCore.BarFace face);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.TricotCommonData* GetTricotCommonData(TCCore.GuideBars* guideBars);

	/// <summary>
	/// The two-argument delete takes a block and its byte size. DeleteStdAn, DeleteStdBw,
	/// DeleteStdDv and DeleteProject call it with the size of the object they have just destroyed.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* block, uint size);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.Chainlinks* GetChainlinks(TCCore.Project* project);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.Yarns* GetYarns(TCCore.Project* project);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.TricotBar* GetTricotBar(std.gr* value);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyStdGr(std.gr* value);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.gt* GetStdGsElement(std.gs* list, uint index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint GetStdGsSize(std.gs* list);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyStdGs(std.gs* list);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.gs* ConstructStdGs(std.gs* list);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint GetStdGuSize(std.gu* map);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ClearStdDv(std.dv* value);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.dv* CopyStdDv(std.dv* target, std.dv* source);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyStdDv(std.dv* value);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.dv* AssignStdDv(std.dv* target, std.dv* source);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint GetCourseCount(std.gv* courses);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyStdBw(std.bw* value);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.Chainlink* GetChainlink(std.dv* value);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.Yarn* GetYarn(std.bw* value);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.an* CopyStdAn(std.an* target, std.an* source);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.gr* ConstructStdGr(std.gr* target, std.an* source);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void BuildStringFromStdGs(std.bz* text, std.gs* first, std.gs* second);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.gs* ConstructStdGsFromString(std.gs* target, std.bz* text, int option);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetYarnCount(TCCore.Yarns* yarns);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.dv* GetChainlinkAt(TCCore.Chainlinks* chainlinks, std.dv* result, int index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int AddChainlink(TCCore.Chainlinks* chainlinks, std.dv* chainlink);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetChainlinkCount(TCCore.Chainlinks* chainlinks);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetChainlinksSetting(TCCore.Chainlinks* chainlinks);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetChainlinksSetting(TCCore.Chainlinks* chainlinks, int value);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int* GetStdHoElement(std.ho* vector, uint index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.Course* GetCourse(std.gv* courses, uint index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern double GetDoubleFromInt(int value);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool StdDvEquals(std.dv* left, std.dv* right);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetChainlinksValueAt(TCCore.Chainlinks* chainlinks, int index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RemoveChainlinkAt(TCCore.Chainlinks* chainlinks, int index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ClearChainlinks(TCCore.Chainlinks* chainlinks);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.dv* CopyChainlinkAt(TCCore.Chainlinks* chainlinks, std.dv* result, int index);

	/// <summary>
	/// AllocateAligned treats a null return from this allocator as failure and calls
	/// _invalid_parameter_noinfo_noreturn.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(uint size);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.Environment* GetEnvironment(TCCore.Project* project);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.Bar* GetBar(std.an* value);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool StdAnEquals(std.an* left, std.an* right);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int AddGuideBar(TCCore.GuideBars* guideBars, TCCore.BarFace face, TCCore.BarType type);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RemoveGuideBar(TCCore.GuideBars* guideBars, TCCore.BarFace face, int index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.an* GetGuideBar(TCCore.GuideBars* guideBars, std.an* result, TCCore.BarFace face, int index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ClearGuideBars(TCCore.GuideBars* guideBars);

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxDetectRethrow(void* exceptionPointers);

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* exceptionObject, int rethrow);

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* exceptionPointers, void* type, int adjectives, void* buildObject);

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* exceptionPointers, void* storage);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PushBackStdGs(std.gs* list, std.gt* item);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.gt* ConstructStdGt(std.gt* target, int* first, int* second);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.bz* GetStdGsString(std.bz* result, std.gs* list, int index);

	/// <summary>
	/// Called by AllocateAligned when an allocation returns null, and by FreeAligned when a block
	/// header fails one of its checks.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	/// <summary>
	/// Kernel32's WideCharToMultiByte converts UTF-16 text to the given multibyte code page. The
	/// lengths are counts of wide characters and bytes respectively.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WideCharToMultiByte(uint codePage, uint flags, char* wideText, int wideLength, sbyte* multiByteText, int multiByteLength, sbyte* defaultChar, int* usedDefaultChar);

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

	/// <summary>
	/// AllocateArray and the one-argument DeleteArray back the char buffer helpers
	/// AllocateCharBuffer and FreeCharBuffer.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* AllocateArray(uint size);

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __ExceptionPtrDestroy(void* exceptionPtr);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* block);

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __std_exception_copy(__std_exception_data* source, __std_exception_data* target);

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ThrowLengthError(sbyte* message);

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ThrowOutOfRange(sbyte* message);

	/// <summary>
	/// AllocateAligned calls CxxAbort when the element count times the element size would not fit
	/// in 32 bits, or when padding that size wraps.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void CxxAbort();

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __ExceptionPtrCopy(void* target, void* source);

	/// <summary>
	/// memmove copies correctly even when the ranges overlap. wmemmove, MoveWideCountChars,
	/// MoveByteCount and MoveWideString all go through it, so their callers may shift text within
	/// one buffer.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* destination, void* source, uint count);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteArray(void* block, uint size);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteArray(void* block);

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __std_exception_destroy(__std_exception_data* data);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.Production* GetProduction(TCCore.Project* project);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.Fabric* GetFabric(TCCore.Production* production);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.MachineInfo* GetMachineInfo(TCCore.Production* production);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.PaymentInfo* GetPaymentInfo(TCCore.Production* production);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.Project* SetProjectType(TCCore.Project* project, TCCore.ProjectType type);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseProject(TCCore.Project* project);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.SimulationEnvironment* GetSimulationEnvironment(TCCore.Project* project);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.Simulate.TricotSimulateContext* GetSimulateContext(TCCore.Simulate.TricotSimulator* simulator);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseStdHo(std.ho* vector);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ho* CopyStdHo(std.ho* target, std.ho* source);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.Simulate.TricotSimulateContext* ConstructSimulateContext(TCCore.Simulate.TricotSimulateContext* context, TCCore.Project* project);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.Simulate.TricotSimulator* ConstructSimulator(TCCore.Simulate.TricotSimulator* simulator, TCCore.Simulate.TricotSimulateContext* context);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SimulateProject(TCCore.Simulate.TricotSimulator* simulator, TCCore.Project* project);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroySimulator(TCCore.Simulate.TricotSimulator* simulator);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* GetSimulationBuffer(TCCore.Simulate.TricotSimulator* simulator, TCCore.BarFace face);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetSimulationWidth(TCCore.Simulate.TricotSimulator* simulator, TCCore.BarFace face);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetSimulationHeight(TCCore.Simulate.TricotSimulator* simulator, TCCore.BarFace face);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetSimulationStride(TCCore.Simulate.TricotSimulator* simulator, TCCore.BarFace face);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool StdKxEquals(std.kx* left, std.kx* right);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ky* PostIncrementStdKy(std.ky* iterator, std.ky* result, int unused);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ky* IncrementStdKy(std.ky* iterator);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.TricotThreadInfo* GetThreadInfo(std.ky* iterator);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ky* FindThreadInfo(std.gu* map, std.ky* result, std.kx key);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ky* InsertThreadInfo(std.gu* map, std.ky* result, std.kx key, TCCore.TricotThreadInfo* info);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.TricotThreadInfo* GetThreadInfoAt(std.gu* map, uint index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ky* BeginThreadInfos(std.gu* map, std.ky* result);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ky* EndThreadInfos(std.gu* map, std.ky* result);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.CapacityInfo* GetCapacityInfo(TCCore.TricotBar* bar);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.CalcInfo* GetCalcInfo(TCCore.TricotBar* bar);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TCCore.YarnColor* CopyYarnColor(TCCore.YarnColor* color);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.bw* CopyStdBw(std.bw* target, std.bw* source);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool StdBwEquals(std.bw* left, std.bw* right);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.bw* AddYarn(TCCore.Yarns* yarns, std.bw* yarn);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.bw* GetYarnAt(TCCore.Yarns* yarns, std.bw* result, int index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetYarnValueAt(TCCore.Yarns* yarns, int index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RemoveYarnAt(TCCore.Yarns* yarns, int index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint milliseconds);

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);

	[System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// The three byte-string destroy methods and the three wide ones each cast their argument to
	/// the buffer type. They then hand it to DestroyByteBuffer or DestroyWideBuffer, whose bodies
	/// are empty, so none of the six releases any memory.
	/// </summary>
	internal static unsafe void DestroyByteStringData(std.dd* data)
	{
		DestroyByteBuffer((std.dl._Bxty*)data);
	}

	internal static unsafe void DestroyByteStringValue(std.dh* value)
	{
		DestroyByteBuffer((std.dl._Bxty*)value);
	}

	internal static unsafe void DestroyByteStringHolder(std.dl* holder)
	{
		DestroyByteBuffer((std.dl._Bxty*)holder);
	}

	/// <summary>
	/// Destroys the value with DestroyStdAn. Only when bit 0 of flags is set does it also free the
	/// storage with delete, passing 8 as the size. With flags 0 the object is torn down in place
	/// and the caller still owns the memory. The pointer is returned either way, but after a call
	/// with bit 0 set it no longer points at live memory.
	/// </summary>
	internal static unsafe void* DeleteStdAn(std.an* value, uint flags)
	{
		DestroyStdAn(value);
		if ((flags & 1) != 0)
		{
			delete((void*)value, 8u);
		}
		return (void*)value;
	}

	internal static unsafe void DestroyWideStringData(std.dc* data)
	{
		DestroyWideBuffer((std.dk._Bxty*)data);
	}

	internal static unsafe void DestroyWideStringValue(std.dg* value)
	{
		DestroyWideBuffer((std.dk._Bxty*)value);
	}

	internal static unsafe void DestroyWideStringHolder(std.dk* holder)
	{
		DestroyWideBuffer((std.dk._Bxty*)holder);
	}

	/// <summary>
	/// Same destroy-then-maybe-free pattern as DeleteStdAn, with DestroyStdBw doing the teardown.
	/// </summary>
	internal static unsafe void* DeleteStdBw(std.bw* value, uint flags)
	{
		DestroyStdBw(value);
		if ((flags & 1) != 0)
		{
			delete((void*)value, 8u);
		}
		return (void*)value;
	}

	/// <summary>
	/// Same destroy-then-maybe-free pattern as DeleteStdAn, with DestroyStdDv doing the teardown.
	/// </summary>
	internal static unsafe void* DeleteStdDv(std.dv* value, uint flags)
	{
		DestroyStdDv(value);
		if ((flags & 1) != 0)
		{
			delete((void*)value, 8u);
		}
		return (void*)value;
	}

	/// <summary>
	/// Leaves the list holding exactly size zeros and drops any old contents first. Size 3 gives
	/// [0, 0, 0]. A size of zero or below leaves the list empty, because the loop is guarded by 0
	/// &lt; size.
	/// </summary>
	internal static void MakeListGivenSize(System.Collections.Generic.List<int> list, int size)
	{
		list.Clear();
		if (0 < size)
		{
			int remaining = size;
			do
			{
				list.Add(0);
				remaining--;
			}
			while (remaining != 0);
		}
	}

	/// <summary>
	/// Maps the five core bar types one to one onto the TCClr types. Any other value falls back to
	/// Tricot, so an unknown value is never rejected.
	/// </summary>
	internal static TCClr.Data.TCBarType ConvertEnum(TCCore.BarType type)
	{
		return type switch
		{
			TCCore.BarType.Tricot => TCClr.Data.TCBarType.Tricot,
			TCCore.BarType.Raschel => TCClr.Data.TCBarType.Raschel,
			TCCore.BarType.Pile => TCClr.Data.TCBarType.Pile,
			TCCore.BarType.Jacquard => TCClr.Data.TCBarType.Jacquard,
			TCCore.BarType.Group => TCClr.Data.TCBarType.Group,
			_ => TCClr.Data.TCBarType.Tricot,
		};
	}

	/// <summary>
	/// Reverse of the mapping above, with the same fallback: an unknown TCBarType becomes
	/// TCCore.BarType.Tricot.
	/// </summary>
	internal static TCCore.BarType ConvertEnum(TCClr.Data.TCBarType type)
	{
		return type switch
		{
			TCClr.Data.TCBarType.Tricot => TCCore.BarType.Tricot,
			TCClr.Data.TCBarType.Raschel => TCCore.BarType.Raschel,
			TCClr.Data.TCBarType.Pile => TCCore.BarType.Pile,
			TCClr.Data.TCBarType.Jacquard => TCCore.BarType.Jacquard,
			TCClr.Data.TCBarType.Group => TCCore.BarType.Group,
			_ => TCCore.BarType.Tricot,
		};
	}

	/// <summary>
	/// Front and Pile map directly and Back maps to Back. Every other value becomes Front.
	/// </summary>
	internal static TCClr.Data.TCBarFace ConvertEnum(TCCore.BarFace type)
	{
		return type switch
		{
			TCCore.BarFace.Front => TCClr.Data.TCBarFace.Front,
			TCCore.BarFace.Pile => TCClr.Data.TCBarFace.Pile,
			_ => (type != TCCore.BarFace.Back) ? TCClr.Data.TCBarFace.Front : TCClr.Data.TCBarFace.Back,
		};
	}

	/// <summary>
	/// Reverse of the face mapping above: Front, Pile and Back map directly, and any other value
	/// becomes Front.
	/// </summary>
	internal static TCCore.BarFace ConvertEnum(TCClr.Data.TCBarFace type)
	{
		return type switch
		{
			TCClr.Data.TCBarFace.Front => TCCore.BarFace.Front,
			TCClr.Data.TCBarFace.Pile => TCCore.BarFace.Pile,
			_ => (type != TCClr.Data.TCBarFace.Back) ? TCCore.BarFace.Front : TCCore.BarFace.Back,
		};
	}

	/// <summary>
	/// Euclid's algorithm, which reduces a and b in turn by remainder until one of them reaches
	/// zero. For a=12 and b=18, b becomes 18%12=6 and then a becomes 12%6=0, so the loop ends and 6
	/// is returned. If a starts at 0 the result is b, so (0, 5) gives 5 and (0, 0) gives 0.
	/// </summary>
	internal static int GreatestCommonDivisor(int a, int b)
	{
		while (a != 0)
		{
			b %= a;
			if (b == 0)
			{
				return a;
			}
			a %= b;
		}
		return b;
	}

	/// <summary>
	/// Divides before multiplying to keep the intermediate small. For 4 and 6 the divisor is 2, and
	/// 4/2*6 gives 12. The divisor is zero only when both inputs are zero, and that case returns 0
	/// instead of dividing by zero.
	/// </summary>
	internal static int LeastCommonMultiple(int a, int b)
	{
		int divisor = GreatestCommonDivisor(a, b);
		return divisor switch
		{
			0 => 0, 
			_ => a / divisor * b, 
		};
	}

	/// <summary>
	/// Forwards to the runtime's exception_ptr destroy function. AssignExceptionPtr likewise
	/// forwards to the copy function and returns its target, so assignments can be chained.
	/// </summary>
	internal static unsafe void DestroyExceptionPtr(std.exception_ptr* exceptionPtr)
	{
		__ExceptionPtrDestroy((void*)exceptionPtr);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* exceptionPtr, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy((void*)exceptionPtr, (void*)_Rhs);
		return exceptionPtr;
	}

	/// <summary>
	/// Scans at most _N 16-bit units from _S and returns the address of the first unit equal to _C.
	/// It returns null when nothing matches or _N is 0. Units are compared as unsigned 16-bit
	/// values, and the pointer steps 2 bytes at a time.
	/// </summary>
	internal static unsafe char* wmemchr(char* _S, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _C, uint _N)
	{
		if (0 < _N)
		{
			do
			{
				if (*(ushort*)_S == (ushort)_C)
				{
					return _S;
				}
				_S = (char*)((nint)_S + 2);
				_N--;
			}
			while (0 < _N);
		}
		return null;
	}

	/// <summary>
	/// Compares up to _N units and stops at the first difference. It returns -1 when the unit from
	/// _S1 is smaller and 1 when it is larger, comparing unsigned 16-bit values. For "ab" against
	/// "ac", the second units 0x62 and 0x63 differ, so the result is -1. Equal ranges and _N of 0
	/// both return 0.
	/// </summary>
	internal static unsafe int CompareWideChars(char* _S1, char* _S2, uint _N)
	{
		if (0 < _N)
		{
			do
			{
				if (*(ushort*)_S1 != *(ushort*)_S2)
				{
					int result = -1;
					if (*(ushort*)_S1 >= *(ushort*)_S2)
					{
						result = -result;
					}
					return result;
				}
				_S1 = (char*)((nint)_S1 + 2);
				_S2 = (char*)((nint)_S2 + 2);
				_N--;
			}
			while (0 < _N);
		}
		return 0;
	}

	/// <summary>
	/// _N counts characters, so it is doubled into a byte count for memmove. Overlapping ranges are
	/// allowed.
	/// </summary>
	internal static unsafe char* wmemmove(char* _S1, char* _S2, uint _N)
	{
		return (char*)memmove((void*)_S1, (void*)_S2, _N * 2);
	}

	/// <summary>
	/// Placement form of new: it allocates nothing and returns _Where, so the object is built in
	/// memory the caller already owns. _Size is ignored.
	/// </summary>
	internal static unsafe void* @new(uint _Size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Uses the same ordering rule as CompareWideChars, but returns 0 at once for a zero count.
	/// FindWideString uses it to confirm a full needle match after a first-unit hit.
	/// </summary>
	internal static unsafe int CompareWideCount(char* _First1, char* _First2, uint _Count)
	{
		if (_Count == 0)
		{
			return 0;
		}
		uint remaining = _Count;
		char* right = _First2;
		char* left = _First1;
		if (0 < _Count)
		{
			while (*(ushort*)left == *(ushort*)right)
			{
				left = (char*)((nint)left + 2);
				right = (char*)((nint)right + 2);
				if (--remaining <= 0)
				{
					return 0;
				}
			}
			int result = -1;
			if (*(ushort*)left >= *(ushort*)right)
			{
				result = -result;
			}
			return result;
		}
		return 0;
	}

	/// <summary>
	/// Counts 16-bit units up to the zero terminator, which is not counted. The byte distance is
	/// halved into units: for "ab" plus its terminator, end stops 4 bytes past _First and the
	/// result is 2. An empty string returns 0 without advancing. _First must point at a terminated
	/// string.
	/// </summary>
	internal static unsafe uint GetWideStringLength(char* _First)
	{
		if (*(ushort*)_First == 0)
		{
			return 0u;
		}
		char* end = _First;
		do
		{
			end = (char*)((nint)end + 2);
		}
		while (*(short*)end != 0);
		return (uint)(int)((long)((nint)end - (nint)_First) >> 1);
	}

	/// <summary>
	/// Works like wmemchr, but reads the wanted unit once through _Ch before the scan. It returns
	/// null for a _Count of 0 or when there is no match.
	/// </summary>
	internal static unsafe char* FindWideCharInRange(char* _First, uint _Count, char* _Ch)
	{
		if (_Count != 0)
		{
			uint remaining = _Count;
			char* current = _First;
			ushort wanted = *(ushort*)_Ch;
			do
			{
				if (*(ushort*)current == wanted)
				{
					return current;
				}
				current = (char*)((nint)current + 2);
				remaining--;
			}
			while (remaining != 0);
		}
		return null;
	}

	/// <summary>
	/// Skips memmove when there is nothing to move and returns the destination in both cases.
	/// _Count is in characters and is shifted left by one to give bytes.
	/// </summary>
	internal static unsafe char* MoveWideCountChars(char* _First1, char* _First2, uint _Count)
	{
		if (_Count != 0)
		{
			return (char*)memmove((void*)_First1, (void*)_First2, _Count << 1);
		}
		return _First1;
	}

	internal static unsafe void AssignWideChar(char* _Left, char* _Right)
	{
		*(ushort*)_Left = *(ushort*)_Right;
	}

	/// <summary>
	/// Byte version of MoveWideCountChars. Here _Count is already a byte count.
	/// </summary>
	internal static unsafe sbyte* MoveByteCount(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		if (_Count != 0)
		{
			return (sbyte*)memmove((void*)_First1, (void*)_First2, _Count);
		}
		return _First1;
	}

	internal static unsafe void AssignByte(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	internal static unsafe void AdoptIteratorBase(std._Iterator_base0* iterator, void* parent)
	{
	}

	/// <summary>
	/// Writes 0 to the first int of container and ignores other, so assignment never copies the
	/// other container's first field. Returns container.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe std._Container_base12* AssignContainerBase(std._Container_base12* container, std._Container_base12* other)
	{
		*(int*)container = 0;
		return container;
	}

	/// <summary>
	/// Copies the first int of _Parent into iterator. A null _Parent leaves the iterator untouched.
	/// </summary>
	internal static unsafe void AdoptIteratorParent(std._Iterator_base12* iterator, std._Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(int*)iterator = *(int*)_Parent;
		}
	}

	internal static unsafe void* AllocateAligned(uint _Count, uint _Sz, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Try_aligned_allocation)
	{
		if (_Count == 0)
		{
			return null;
		}
		// Checks for overflow without multiplying: a _Count above uint.MaxValue / _Sz means the
		// product would wrap. With _Sz 2, any _Count above 2147483647 aborts.
		if (uint.MaxValue / _Sz < _Count)
		{
			CxxAbort();
		}
		void* result;
		uint size = _Count * _Sz;
		if (_Try_aligned_allocation && 4096u <= size)
		{
			// Adding 35 and then clearing the low five bits always leaves at least 4 bytes before
			// the result, and the result still lies inside the block. The following test catches
			// size + 35 wrapping past uint.MaxValue.
			uint paddedSize = size + 35;
			if (paddedSize <= size)
			{
				CxxAbort();
			}
			void* block = @new(paddedSize);
			if (block == null)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// uint.MaxValue << 5 is the mask 0xFFFFFFE0. For a block at 0x1000, 0x1023 masks to
			// 0x1020, and the raw address is written as a 32-bit int at 0x101C, four bytes before
			// the result.
			result = (void*)(((uint)block + 35) & uint.MaxValue << 5);
			*(int*)((nint)result - 4) = (int)block;
		}
		else
		{
			result = (void*)@new(size);
			if (result == null)
			{
				_invalid_parameter_noinfo_noreturn();
			}
		}
		return result;
	}

	/// <summary>
	/// Reverses AllocateAligned. _Count and _Sz must be the values used to allocate, because the
	/// same 4096-byte threshold decides whether _Ptr is an offset pointer with the raw address
	/// stored before it. For such blocks it checks that _Ptr is 32-byte aligned, that the stored
	/// address lies below _Ptr, and that the gap is 4 to 35 bytes. Any mismatch goes to
	/// _invalid_parameter_noinfo_noreturn before the raw block is freed.
	/// </summary>
	internal static unsafe void FreeAligned(void* _Ptr, uint _Count, uint _Sz)
	{
		if (_Count > uint.MaxValue / _Sz)
		{
			_invalid_parameter_noinfo_noreturn();
		}
		if (4096u <= _Count * _Sz)
		{
			if (((long)_Ptr & 0x1F) != 0)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// In the AllocateAligned example, _Ptr 0x1020 yields the stored address 0x1000 and an
			// offset of 32, which passes both bound checks.
			uint block = (uint)(*(int*)((nint)_Ptr - 4));
			if (block >= (nuint)(nint)_Ptr)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			uint offset = (uint)(int)((nint)_Ptr - (int)block);
			if (4u > offset)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			if (offset > 35u)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			_Ptr = (void*)block;
		}
		delete(_Ptr);
	}

	/// <summary>
	/// Returns value unchanged and reads nothing from other.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe std.bk* AssignStdBk(std.bk* value, std.bk* other)
	{
		return value;
	}

	/// <summary>
	/// Hands the buffer pointer to the caller and nulls the holder's field. A later FreeCharBuffer
	/// on this holder then passes null to DeleteArray rather than the released memory.
	/// </summary>
	internal static unsafe sbyte* ReleaseCharBuffer(msclr.interop.details.ib* buffer)
	{
		sbyte* result = *(sbyte**)buffer;
		*(sbyte**)buffer = null;
		return result;
	}

	internal static unsafe sbyte* GetCharBuffer(msclr.interop.details.ib* buffer)
	{
		return *(sbyte**)buffer;
	}

	/// <summary>
	/// Frees through DeleteArray, matching the AllocateArray in AllocateCharBuffer. The field is
	/// not cleared afterwards.
	/// </summary>
	internal static unsafe void FreeCharBuffer(msclr.interop.details.ib* buffer)
	{
		DeleteArray(*(void**)buffer);
	}

	/// <summary>
	/// Stores a fresh AllocateArray block of _size bytes in the holder's first field and returns
	/// the holder. A pointer already in the field is replaced, not freed.
	/// </summary>
	internal static unsafe msclr.interop.details.ib* AllocateCharBuffer(msclr.interop.details.ib* buffer, uint _size)
	{
		*(void**)buffer = AllocateArray(_size);
		return buffer;
	}

	/// <summary>
	/// All the wide-string helpers share one layout. The int at offset 16 is the length in
	/// characters, and the int at offset 20 decides where the characters live. Below 8 they sit
	/// inline at the start of the object; at 8 or more, the first int holds a pointer to them. This
	/// overload picks _Right's characters and length that way and hands them to the four-argument
	/// FindWideString.
	/// </summary>
	internal static unsafe uint FindWideString(std.bz* text, std.bz* _Right, uint _Off)
	{
		uint length = (uint)(*(int*)((nint)_Right + 16));
		return FindWideString(text, (8 > *(int*)((nint)_Right + 20)) ? ((char*)_Right) : ((char*)(*(int*)_Right)), _Off, length);
	}

	internal static unsafe uint GetWideStringSize(std.bz* text)
	{
		return (uint)(*(int*)((nint)text + 16));
	}

	/// <summary>
	/// Replaces _N0 characters at _Off, passing offset 0 and count uint.MaxValue as the range of
	/// _Right to ReplaceWideRange.
	/// </summary>
	internal static unsafe std.bz* ReplaceWideString(std.bz* text, uint _Off, uint _N0, std.bz* _Right)
	{
		return ReplaceWideRange(text, _Off, _N0, _Right, 0u, uint.MaxValue);
	}

	/// <summary>
	/// Self-assignment is skipped, because TidyWideString would first empty the string and then
	/// move nothing.
	/// </summary>
	internal static unsafe std.bz* MoveAssignWideString(std.bz* text, std.bz* _Right)
	{
		if ((nint)text != (nint)_Right)
		{
			TidyWideString(text, true, 0u);
			MoveWideString(text, _Right);
		}
		return text;
	}

	internal static unsafe void DestroyWideBuffer(std.dk._Bxty* buffer)
	{
	}

	/// <summary>
	/// Returns other. The wide allocators are interchangeable, since WideAllocatorsEqual always
	/// returns true.
	/// </summary>
	internal static unsafe std.ee* SelectWideAllocator(std.ee* allocator, std.ee* other, std._Nil nil)
	{
		return other;
	}

	/// <summary>
	/// Offset 16 is the length field, and offset 20 (GetWideCapacityField) is the field compared
	/// with 8. The byte-string accessors use the same two offsets.
	/// </summary>
	internal static unsafe uint* GetWideSizeField(std.dc* data)
	{
		return (uint*)((nint)data + 16);
	}

	/// <summary>
	/// The string data, its allocator and its buffer all start at the same address, so these
	/// accessors are plain casts.
	/// </summary>
	internal static unsafe std.ee* GetWideAllocatorFromData(std.dc* data)
	{
		return (std.ee*)data;
	}

	internal static unsafe std.ee* GetWideAllocatorFromDataConst(std.dc* data)
	{
		return (std.ee*)data;
	}

	internal static unsafe void AdoptWideAllocator(std.dc* data, std.ee* _Al)
	{
	}

	internal static unsafe void DestroyByteBuffer(std.dl._Bxty* buffer)
	{
	}

	internal static unsafe std.dn* SelectByteAllocator(std.dn* allocator, std.dn* other, std._Nil nil)
	{
		return other;
	}

	internal static unsafe uint* GetByteSizeField(std.dd* data)
	{
		return (uint*)((nint)data + 16);
	}

	internal static unsafe std.dn* GetByteAllocatorFromData(std.dd* data)
	{
		return (std.dn*)data;
	}

	internal static unsafe std.dn* GetByteAllocatorFromDataConst(std.dd* data)
	{
		return (std.dn*)data;
	}

	/// <summary>
	/// Returns the index of the first occurrence of the _Count characters at _Ptr, starting at or
	/// after _Off, or uint.MaxValue when there is none. An empty needle matches at _Off as long as
	/// _Off is not past the end, so an empty search at the length itself returns the length. Each
	/// attempt first scans for the needle's first unit and only then compares the whole needle with
	/// CompareWideCount.
	/// </summary>
	internal static unsafe uint FindWideString(std.bz* text, char* _Ptr, uint _Off, uint _Count)
	{
		if (_Count == 0 && _Off <= (uint)(*(int*)((nint)text + 16)))
		{
			return _Off;
		}
		uint size = (uint)(*(int*)((nint)text + 16));
		if (_Off < size)
		{
			// remaining becomes the number of start positions that can still hold the whole
			// needle. For text "abcab" (length 5), needle "ab" and _Off 1: 4 characters remain,
			// giving 1 - 2 + 4 = 3 positions, indices 1 to 3. The scan skips 'b' and 'c' and finds
			// 'a' at index 3. The full compare then succeeds, and 3 is returned.
			uint remaining = size - _Off;
			if (_Count <= remaining)
			{
				remaining = 1 - _Count + remaining;
				char* data = ((8 <= *(int*)((nint)text + 20)) ? ((char*)(nint)(*(int*)text)) : ((char*)text));
				char* start = data + _Off;
				while (remaining != 0)
				{
					uint left = remaining;
					char* match = start;
					// If the first unit is not found within the remaining start positions, no
					// later start can match either, so the method returns uint.MaxValue at once.
					while (*(ushort*)match != *(ushort*)_Ptr)
					{
						match++;
						if (--left == 0)
						{
							return uint.MaxValue;
						}
					}
					if (CompareWideCount(match, _Ptr, _Count) == 0)
					{
						return (uint)(match - data);
					}
					// After a failed full compare, the skipped candidates and the one just tested
					// are taken off remaining. The search then resumes one character past the
					// failed match.
					remaining = remaining - 1 - (uint)(match - start);
					start = match + 1;
				}
			}
		}
		return uint.MaxValue;
	}

	internal static unsafe uint GetWideStringLengthField(std.bz* text)
	{
		return (uint)(*(int*)((nint)text + 16));
	}

	/// <summary>
	/// Builds an end iterator one past the last character, at data plus the length.
	/// GetWideStringBegin points at the data itself. Both choose inline or heap storage with the
	/// same test on offset 20.
	/// </summary>
	internal static unsafe std.ha* GetWideStringEnd(std.bz* text, std.ha* iterator)
	{
		char* data = ((8 <= *(int*)((nint)text + 20)) ? ((char*)(nint)(*(int*)text)) : ((char*)text));
		*(char**)iterator = data + *(int*)((nint)text + 16);
		return iterator;
	}

	internal static unsafe std.ha* GetWideStringBegin(std.bz* text, std.ha* iterator)
	{
		*(char**)iterator = ((8 <= *(int*)((nint)text + 20)) ? ((char*)(nint)(*(int*)text)) : ((char*)text));
		return iterator;
	}

	/// <summary>
	/// Measures the zero-terminated _Ptr the same way as GetWideStringLength, then passes the
	/// pointer and length to AssignWideChars. An empty string passes length 0.
	/// </summary>
	internal static unsafe std.bz* AssignWideString(std.bz* text, char* _Ptr)
	{
		uint length;
		if (*(ushort*)_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			char* end = _Ptr;
			do
			{
				end = (char*)((nint)end + 2);
			}
			while (*(short*)end != 0);
			length = (uint)(int)((long)((nint)end - (nint)_Ptr) >> 1);
		}
		return AssignWideChars(text, _Ptr, length);
	}

	/// <summary>
	/// Handles two cases, depending on where _Right keeps its characters. Inline (offset 20 below
	/// 8): the length plus one characters, terminator included, are copied into text's inline area.
	/// Heap: text takes over _Right's pointer, and _Right's pointer field is zeroed so the block
	/// has a single owner. The length and the offset-20 field are copied across afterwards, and
	/// _Right is then passed to TidyWideString. In the heap case, any pointer already in text is
	/// overwritten.
	/// </summary>
	internal static unsafe void MoveWideString(std.bz* text, std.bz* _Right)
	{
		if (*(int*)((nint)_Right + 20) < 8)
		{
			// A length of 3 copies 4 units, which is 8 bytes.
			uint count = (uint)(*(int*)((nint)_Right + 16) + 1);
			if (count != 0)
			{
				memmove((void*)text, (void*)_Right, count << 1);
			}
		}
		else
		{
			if (text != null)
			{
				*(int*)text = *(int*)_Right;
			}
			*(int*)_Right = 0;
		}
		*(int*)((nint)text + 16) = *(int*)((nint)_Right + 16);
		*(int*)((nint)text + 20) = *(int*)((nint)_Right + 20);
		TidyWideString(_Right, false, 0u);
	}

	internal static unsafe std.ee* GetWideAllocatorFromValue(std.dg* value)
	{
		return (std.ee*)value;
	}

	internal static unsafe std.ee* GetWideAllocatorFromValueConst(std.dg* value)
	{
		return (std.ee*)value;
	}

	/// <summary>
	/// An iterator is just a character pointer here, and the string argument is ignored.
	/// </summary>
	internal static unsafe std.ha* ConstructWideIterator(std.ha* iterator, char* _Parg, std._Container_base0* _Pstring)
	{
		*(char**)iterator = _Parg;
		return iterator;
	}

	internal static unsafe std.ei* CopyReboundWideAllocator(std.ei* allocator, std.ei* _Al)
	{
		return allocator;
	}

	/// <summary>
	/// Releases through FreeAligned with element size 2. _Count must match the count given to
	/// AllocateWideChars so that the 4096-byte test agrees on both sides.
	/// </summary>
	internal static unsafe void DeallocateWideChars(std.ee* allocator, char* _Ptr, uint _Count)
	{
		FreeAligned((void*)_Ptr, _Count, 2u);
	}

	internal static unsafe char* GetWideAddress(std.ee* allocator, char* _Val)
	{
		return _Val;
	}

	internal static unsafe uint* GetWideCapacityField(std.dc* data)
	{
		return (uint*)((nint)data + 20);
	}

	internal static unsafe uint* GetWideSizeFieldConst(std.dc* data)
	{
		return (uint*)((nint)data + 16);
	}

	internal static unsafe std.dk._Bxty* GetWideBufferOfData(std.dc* data)
	{
		return (std.dk._Bxty*)data;
	}

	internal static unsafe std.dk* GetWideHolderFromData(std.dc* data)
	{
		return (std.dk*)data;
	}

	internal static unsafe std.dk* GetWideHolderFromDataConst(std.dc* data)
	{
		return (std.dk*)data;
	}

	internal static unsafe std.dn* GetByteAllocatorFromValue(std.dh* value)
	{
		return (std.dn*)value;
	}

	internal static unsafe std.dn* GetByteAllocatorFromValueConst(std.dh* value)
	{
		return (std.dn*)value;
	}

	internal static unsafe std.eh* CopyReboundByteAllocator(std.eh* allocator, std.eh* _Al)
	{
		return allocator;
	}

	internal static unsafe void DeallocateByteChars(std.dn* allocator, sbyte* _Ptr, uint _Count)
	{
		FreeAligned((void*)_Ptr, _Count, 1u);
	}

	internal static unsafe uint* GetByteCapacityField(std.dd* data)
	{
		return (uint*)((nint)data + 20);
	}

	internal static unsafe uint* GetByteSizeFieldConst(std.dd* data)
	{
		return (uint*)((nint)data + 16);
	}

	internal static unsafe std.dl._Bxty* GetByteBufferOfData(std.dd* data)
	{
		return (std.dl._Bxty*)data;
	}

	internal static unsafe std.dl* GetByteHolderFromData(std.dd* data)
	{
		return (std.dl*)data;
	}

	internal static unsafe std.dl* GetByteHolderFromDataConst(std.dd* data)
	{
		return (std.dl*)data;
	}

	/// <summary>
	/// Returns true only when _Ptr points into the current characters, from data up to but not
	/// including data + length. A null pointer gives false, and so does a pointer at the
	/// terminator.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsInsideWideString(std.bz* text, char* _Ptr)
	{
		if (_Ptr != null)
		{
			uint capacity = (uint)(*(int*)((nint)text + 20));
			char* data = ((8 <= capacity) ? ((char*)(nint)(*(int*)text)) : ((char*)text));
			if ((nuint)(nint)_Ptr >= (nuint)(nint)data)
			{
				char* start = ((8 <= capacity) ? ((char*)(nint)(*(int*)text)) : ((char*)text));
				if ((nuint)((nint)start + (nint)(*(int*)((nint)text + 16)) * 2) > (nuint)(nint)_Ptr)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Stores the new length, then writes a zero terminator right after it at data[_Newsize]. The
	/// caller keeps _Newsize within the capacity so that the terminator lands inside the buffer.
	/// </summary>
	internal static unsafe void SetWideStringSize(std.bz* text, uint _Newsize)
	{
		*(int*)((nint)text + 16) = (int)_Newsize;
		char* data = ((8 <= *(int*)((nint)text + 20)) ? ((char*)(nint)(*(int*)text)) : ((char*)text));
		*(short*)((int)(_Newsize * 2) + (nint)data) = 0;
	}

	/// <summary>
	/// Returns the smaller of _Size and the characters left after _Off. For length 10, _Off 7 and
	/// _Size 5, it returns 3. _Off is expected not to exceed the length, because the subtraction is
	/// unsigned.
	/// </summary>
	internal static unsafe uint ClampWideCount(std.bz* text, uint _Off, uint _Size)
	{
		uint size = (uint)(*(int*)((nint)text + 16));
		uint available = size - _Off;
		if (_Size <= available)
		{
			return _Size;
		}
		return available;
	}

	/// <summary>
	/// Byte version of ClampWideCount, reading the same length field at offset 16.
	/// </summary>
	internal static unsafe uint ClampByteCount(std.bl* text, uint _Off, uint _Size)
	{
		uint size = (uint)(*(int*)((nint)text + 16));
		uint available = size - _Off;
		if (_Size <= available)
		{
			return _Size;
		}
		return available;
	}

	internal static unsafe char* ForwardWideChar(char* _Val)
	{
		return _Val;
	}

	internal static unsafe std.dk* GetWideHolderFromValue(std.dg* value)
	{
		return (std.dk*)value;
	}

	internal static unsafe std.dk* GetWideHolderFromValueConst(std.dg* value)
	{
		return (std.dk*)value;
	}

	internal static unsafe std.hl* ConstructWideConstIterator(std.hl* iterator, char* _Parg, std._Container_base0* _Pstring)
	{
		*(char**)iterator = _Parg;
		return iterator;
	}

	internal static unsafe std.dl* GetByteHolderFromValue(std.dh* value)
	{
		return (std.dl*)value;
	}

	internal static unsafe std.dl* GetByteHolderFromValueConst(std.dh* value)
	{
		return (std.dl*)value;
	}

	/// <summary>
	/// One less than the 2147483647 returned by GetWideAllocatorMaxSize. GetByteMaxSize is likewise
	/// one less than uint.MaxValue.
	/// </summary>
	internal static unsafe uint GetWideMaxSize(std.bz* text)
	{
		return 2147483646u;
	}

	internal static unsafe uint GetByteMaxSize(std.bl* text)
	{
		return 4294967294u;
	}

	/// <summary>
	/// Same as DeallocateWideChars, for the rebound allocator. DeallocateReboundByteChars does the
	/// same with element size 1.
	/// </summary>
	internal static unsafe void DeallocateReboundWideChars(std.ei* allocator, char* _Ptr, uint _Count)
	{
		FreeAligned((void*)_Ptr, _Count, 2u);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe std.ei* AssignReboundWideAllocator(std.ei* allocator, std.ei* other)
	{
		return allocator;
	}

	internal static unsafe void DeallocateReboundByteChars(std.eh* allocator, sbyte* _Ptr, uint _Count)
	{
		FreeAligned((void*)_Ptr, _Count, 1u);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe std.eh* AssignReboundByteAllocator(std.eh* allocator, std.eh* other)
	{
		return allocator;
	}

	internal static unsafe uint GetWideAllocatorMaxSize(std.ee* allocator, std._Nil nil)
	{
		return 2147483647u;
	}

	/// <summary>
	/// Wide allocations always request the aligned path. A request of 2048 characters or more (4096
	/// bytes) therefore gets 32-byte alignment and the stored header.
	/// </summary>
	internal static unsafe char* AllocateWideChars(std.ee* allocator, uint _Count)
	{
		return (char*)AllocateAligned(_Count, 2u, _Try_aligned_allocation: true);
	}

	internal static unsafe uint GetByteAllocatorMaxSize(std.dn* allocator, std._Nil nil)
	{
		return uint.MaxValue;
	}

	/// <summary>
	/// For bytes the aligned path starts at 4096 characters, since each element is one byte.
	/// </summary>
	internal static unsafe sbyte* AllocateByteChars(std.dn* allocator, uint _Count)
	{
		return (sbyte*)AllocateAligned(_Count, 1u, _Try_aligned_allocation: true);
	}

	internal static unsafe uint GetReboundWideMaxSizeOf(std.ei* _Al)
	{
		return 2147483647u;
	}

	internal static unsafe uint GetReboundByteMaxSizeOf(std.eh* _Al)
	{
		return uint.MaxValue;
	}

	internal static unsafe char* AllocateReboundWideChars(std.ei* allocator, uint _Count)
	{
		return (char*)AllocateAligned(_Count, 2u, _Try_aligned_allocation: true);
	}

	internal static unsafe sbyte* AllocateReboundByteChars(std.eh* allocator, uint _Count)
	{
		return (sbyte*)AllocateAligned(_Count, 1u, _Try_aligned_allocation: true);
	}

	internal static unsafe uint GetReboundWideMaxSize(std.ei* allocator)
	{
		return 2147483647u;
	}

	internal static unsafe uint GetReboundByteMaxSize(std.eh* allocator)
	{
		return uint.MaxValue;
	}

	/// <summary>
	/// Allocators never differ and WideAllocatorsEqual always returns true, so memory from one wide
	/// allocator may be released through any other.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool WideAllocatorsDiffer(std.ee* _Left, std.ee* _Right)
	{
		return false;
	}

	internal static unsafe std.bz* ForwardWideString(std.bz* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ee* ForwardWideAllocator(std.ee* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.dn* ForwardByteAllocator(std.dn* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ee* ConvertReboundWideAllocator(std.ee* allocator, std.ei* _Right)
	{
		return allocator;
	}

	internal static unsafe void PropagateWideAllocator(std.ee* _Left, std.ee* _Right)
	{
	}

	internal static unsafe std.dn* ConvertReboundByteAllocator(std.dn* allocator, std.eh* _Right)
	{
		return allocator;
	}

	internal static unsafe char** ForwardWidePointer(char** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The Destroy methods for raw pointer slots do nothing, and the matching Construct methods
	/// just copy the pointer value.
	/// </summary>
	internal static unsafe void DestroyWidePointer(std.ee* allocator, char** _Ptr)
	{
	}

	internal static unsafe char* UnfancyWidePointer(char* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Copies the pointer value from source into the slot, skipping a null slot. The byte and
	/// rebound variants below do the same.
	/// </summary>
	internal static unsafe void ConstructWidePointer(std.ee* allocator, char** _Ptr, char** source)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)source;
		}
	}

	internal static unsafe sbyte** ForwardBytePointer(sbyte** _Val)
	{
		return _Val;
	}

	internal static unsafe void DestroyBytePointer(std.dn* allocator, sbyte** _Ptr)
	{
	}

	internal static unsafe sbyte* UnfancyBytePointer(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void ConstructBytePointer(std.dn* allocator, sbyte** _Ptr, sbyte** source)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)source;
		}
	}

	internal static unsafe char* ForwardWideCharPointer(char* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ee* SelectWideAllocatorForCopy(std.ee* allocator)
	{
		return allocator;
	}

	internal static unsafe std.ei* GetReboundWideAllocator(std.ei* allocator)
	{
		return allocator;
	}

	internal static unsafe std.dk._Bxty* GetWideBuffer(std.dk._Bxty* buffer)
	{
		return buffer;
	}

	/// <summary>
	/// Two iterators are equal when they hold the same address.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool WideIteratorsEqual(std.hl* iterator, std.hl* _Right)
	{
		return (*(int*)iterator == *(int*)_Right) ? true : false;
	}

	/// <summary>
	/// The subtraction happens before the shift, so the byte gap is halved into characters.
	/// Addresses 0x2010 and 0x2006 are 10 bytes apart, giving 5. A negative gap stays negative
	/// because the shift is arithmetic.
	/// </summary>
	internal static unsafe int WideConstIteratorDistance(std.hl* iterator, std.hl* _Right)
	{
		return *(int*)iterator - *(int*)_Right >> 1;
	}

	internal static unsafe int WideIteratorDistance(std.ha* iterator, std.hl* _Right)
	{
		return *(int*)iterator - *(int*)_Right >> 1;
	}

	internal static unsafe char* DereferenceWideIterator(std.ha* iterator)
	{
		return *(char**)iterator;
	}

	internal static unsafe std.dl._Bxty* GetByteBuffer(std.dl._Bxty* buffer)
	{
		return buffer;
	}

	/// <summary>
	/// Does nothing, so any two iterators are accepted.
	/// </summary>
	internal static unsafe void CheckCompatibleWideIterators(std.hl* iterator, std.hl* other)
	{
	}

	internal static unsafe char* DereferenceWideConstIterator(std.hl* iterator)
	{
		return *(char**)iterator;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool WideAllocatorsEqual(std.ee* _Left, std.ee* _Right)
	{
		return true;
	}

	internal static unsafe std.ee* MoveWideAllocator(std.ee* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.dn* MoveByteAllocator(std.dn* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ei* ForwardReboundWideAllocator(std.ei* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void PropagateWideAllocator(std.ee* _Left, std.ee* _Right, std.hm tag)
	{
	}

	internal static unsafe std.eh* ForwardReboundByteAllocator(std.eh* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void DestroyReboundWidePointer(std.ei* _Al, char** _Ptr)
	{
	}

	internal static unsafe char** MoveWidePointer(char** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructReboundWidePointer(std.ei* _Al, char** _Ptr, char** source)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)source;
		}
	}

	internal static unsafe void DestroyReboundBytePointer(std.eh* _Al, sbyte** _Ptr)
	{
	}

	internal static unsafe sbyte** MoveBytePointer(sbyte** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructReboundBytePointer(std.eh* _Al, sbyte** _Ptr, sbyte** source)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)source;
		}
	}

	internal static unsafe std.ee* ConvertWideAllocator(std.ee* allocator, std.ee* _Right)
	{
		return allocator;
	}

	internal static unsafe std.ee* CopyWideAllocator(std.ee* allocator, std.ee* _Right)
	{
		return allocator;
	}

	internal static unsafe std.dn* CopyByteAllocator(std.dn* allocator, std.dn* _Right)
	{
		return allocator;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ReboundWideAllocatorsEqual(std.ei* left, std.ei* right)
	{
		return true;
	}

	internal static unsafe void DestroyReboundWideValue(std.ei* allocator, char** _Ptr)
	{
	}

	internal static unsafe void ConstructReboundWideValue(std.ei* allocator, char** _Ptr, char** source)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)source;
		}
	}

	internal static unsafe void DestroyReboundByteValue(std.eh* allocator, sbyte** _Ptr)
	{
	}

	internal static unsafe void ConstructReboundByteValue(std.eh* allocator, sbyte** _Ptr, sbyte** source)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)source;
		}
	}

	/// <summary>
	/// The four project types map one to one, and any other value becomes Tricot. The reverse
	/// mapping below uses the same fallback.
	/// </summary>
	internal static TCClr.Data.TCProjectType ConvertEnum(TCCore.ProjectType type)
	{
		return type switch
		{
			TCCore.ProjectType.Tricot => TCClr.Data.TCProjectType.Tricot,
			TCCore.ProjectType.Raschel => TCClr.Data.TCProjectType.Raschel,
			TCCore.ProjectType.RaschelJacquard => TCClr.Data.TCProjectType.RaschelJacquard,
			TCCore.ProjectType.DoubleRaschel => TCClr.Data.TCProjectType.DoubleRaschel,
			_ => TCClr.Data.TCProjectType.Tricot,
		};
	}

	internal static TCCore.ProjectType ConvertEnum(TCClr.Data.TCProjectType type)
	{
		return type switch
		{
			TCClr.Data.TCProjectType.Tricot => TCCore.ProjectType.Tricot,
			TCClr.Data.TCProjectType.Raschel => TCCore.ProjectType.Raschel,
			TCClr.Data.TCProjectType.RaschelJacquard => TCCore.ProjectType.RaschelJacquard,
			TCClr.Data.TCProjectType.DoubleRaschel => TCCore.ProjectType.DoubleRaschel,
			_ => TCCore.ProjectType.Tricot,
		};
	}

	/// <summary>
	/// Same pattern as DeleteStdAn: ReleaseProject runs first. When bit 0 of flags is set, delete
	/// then frees the object with size 688. The pointer is returned either way.
	/// </summary>
	internal static unsafe void* DeleteProject(TCCore.Project* project, uint flags)
	{
		ReleaseProject(project);
		if ((flags & 1) != 0)
		{
			delete((void*)project, 688u);
		}
		return (void*)project;
	}

	/// <summary>
	/// These conversions are plain casts, so they rely on the two enums sharing numeric values. A
	/// value with no named member passes through unchanged.
	/// </summary>
	internal static TCClr.Data.TCYarnMaterial ConvertEnum(TCCore.YarnMaterial type)
	{
		return (TCClr.Data.TCYarnMaterial)type;
	}

	internal static TCCore.YarnMaterial ConvertEnum(TCClr.Data.TCYarnMaterial type)
	{
		return (TCCore.YarnMaterial)type;
	}

	internal static TCClr.Data.TCYarnType ConvertEnum(TCCore.YarnType type)
	{
		return (TCClr.Data.TCYarnType)type;
	}

	internal static TCCore.YarnType ConvertEnum(TCClr.Data.TCYarnType type)
	{
		return (TCCore.YarnType)type;
	}

	/// <summary>
	/// Wraps both the exception that stopped the load and the one raised while cleaning up after
	/// it, so neither is lost.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
	{
		throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds the handler to ModuleUninitializer. InitializeUninitializer registers OnAppDomainUnload
	/// through this.
	/// </summary>
	internal static void RegisterModuleUninitializer(System.EventHandler handler)
	{
		CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Copies a native _GUID field by field: the 32-bit first field, two 16-bit fields at offsets 4
	/// and 6, then the eight bytes at offsets 8 to 15. This matches the order of System.Guid's
	/// constructor.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe System.Guid ToGuid(_GUID* guid)
	{
		return new System.Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
	}

	/// <summary>
	/// Returns false while __scrt_native_dllmain_reason is 1 or lower, and true above that.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		if (__scrt_native_dllmain_reason <= 1)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Ignores cookie and always returns 0.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe int KeepAliveCookie(void* cookie)
	{
		System.GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Returns true in two cases. The first is when abx() is true while tg is false. The second is
	/// when aby() is true, tn is false and __scrt_current_native_startup_state is still
	/// uninitialized. Otherwise it returns false.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool ShouldRunNativeShutdown()
	{
		if ((!abx() || tg) && (!aby() || tn || __scrt_current_native_startup_state != __scrt_native_startup_state.uninitialized))
		{
			return false;
		}
		return true;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsNativeReady()
	{
		return NativeReady;
	}

	/// <summary>
	/// Each reset helper below puts one static back to its starting value: 0, false or
	/// Progress.NotStarted.
	/// </summary>
	internal static void ResetExitCallbackFlag()
	{
		ExitCallbackRegistered = 0;
	}

	internal static void ResetShutdownStarted()
	{
		ShutdownStarted = 0;
	}

	internal static void ResetNativeStartupDone()
	{
		NativeStartupDone = false;
	}

	internal static void ResetStartupProgressD()
	{
		StartupProgressD = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void ResetStartupProgressC()
	{
		StartupProgressC = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void ResetStartupProgressA()
	{
		StartupProgressA = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void ResetStartupProgressB()
	{
		StartupProgressB = CrtImplementationDetails.Progress.NotStarted;
	}

	/// <summary>
	/// Writes this phase's failure text into the handle before calling InitializeDefaultDomain. If
	/// that call fails, ReadGcHandleMessage reports this text rather than an earlier one.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		WriteGcHandleMessage((lh*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeDefaultDomain();
	}

	/// <summary>
	/// Uses the same message pattern, then registers OnAppDomainUnload as an unload handler.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		WriteGcHandleMessage((lh*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(OnAppDomainUnload);
	}

	[System.Security.SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// This order matters. The exit callback runs first, and _cexit is called only if NeedsCExit is
	/// set; after that the native startup state is reset to uninitialized so a later check sees no
	/// native runtime.
	/// </summary>
	[System.Security.SecurityCritical]
	internal static unsafe int RunExitCallbackCookie(void* cookie)
	{
		_exit_callback();
		tg = false;
		if (NeedsCExit)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			NeedsCExit = false;
		}
		tn = false;
		return 0;
	}

	[System.Security.SecurityCritical]
	[System.Runtime.ConstrainedExecution.PrePrepareMethod]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	internal static void OnAppDomainUnload(object sender, System.EventArgs e)
	{
		// Both conditions must hold: an exit callback is registered, and this call is the first to
		// swap ShutdownStarted from 0 to 1. The exchange is atomic, so two concurrent
		// notifications cannot both run the callbacks.
		if (ExitCallbackRegistered != 0 && System.Threading.Interlocked.Exchange(ref ShutdownStarted, 1) == 0)
		{
			// The shared counter DomainCount is decremented before the callbacks run. Only the caller
			// that brings it to zero runs CleanupAfterLastDomain, so the step after the last domain
			// happens once.
			bool isLast = System.Threading.Interlocked.Decrement(ref DomainCount) == 0;
			RunAppExitCallback();
			if (isLast)
			{
				CleanupAfterLastDomain();
			}
		}
	}

	/// <summary>
	/// Undoes the count taken by InitializeLanguageSupport after a failed load. It decrements
	/// DomainCount, runs the exit callback, and runs CleanupAfterLastDomain when the count reaches
	/// zero. If that cleanup throws, the error is rethrown as a nested load exception that also
	/// carries innerException. A throw that is not a System.Exception passes null as the nested
	/// exception.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[System.Security.SecurityCritical]
	internal static unsafe void ReleaseOnFailure(CrtImplementationDetails.LanguageSupport* languageSupport, System.Exception innerException)
	{
		try
		{
			bool isLast = System.Threading.Interlocked.Decrement(ref DomainCount) == 0;
			RunAppExitCallback();
			if (isLast)
			{
				CleanupAfterLastDomain();
			}
		}
		catch (System.Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Allocates the GC handle that carries failure messages. This must run before any
	/// WriteGcHandleMessage or ReadGcHandleMessage on the same languageSupport, and
	/// ReleaseLanguageSupport frees the handle again.
	/// </summary>
	[System.Security.SecurityCritical]
	internal static unsafe CrtImplementationDetails.LanguageSupport* AcquireLanguageSupport(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		AllocGcHandle((lh*)languageSupport);
		return languageSupport;
	}

	[System.Security.SecurityCritical]
	internal static unsafe void ReleaseLanguageSupport(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		FreeGcHandle((lh*)languageSupport);
	}

	/// <summary>
	/// Loads the module for this domain in three steps: it writes the generic failure message,
	/// raises DomainCount, and then runs InitializeModule. On any exception, the count is undone if
	/// it was taken. A ModuleLoadException is then thrown with whatever message the last phase
	/// wrote.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	internal static unsafe void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		bool counted = false;
		System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			WriteGcHandleMessage((lh*)languageSupport, "The C++ module failed to load.\n");
			// The increment and the flag sit in the finally block of an empty try. A finally block
			// runs without being cut short by a thread abort, so counted is true exactly when the
			// increment happened.
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				System.Threading.Interlocked.Increment(ref DomainCount);
				counted = true;
			}
			InitializeModule(languageSupport);
		}
		catch (System.Exception innerException)
		{
			// Undoes the reference count taken above before rethrowing. Skipping this would leave
			// DomainCount too high, and CleanupAfterLastDomain would never run at unload.
			if (counted)
			{
				ReleaseOnFailure(languageSupport, innerException);
			}
			ThrowModuleLoadException(ReadGcHandleMessage((lh*)languageSupport), innerException);
		}
		catch
		{
			if (counted)
			{
				ReleaseOnFailure(languageSupport, null);
			}
			ThrowModuleLoadException(ReadGcHandleMessage((lh*)languageSupport), null);
		}
	}

	/// <summary>
	/// The first int of slot holds the GCHandle written by AllocGcHandle, and its target is read
	/// back as a string. This must follow AllocGcHandle on the same slot.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe string ReadGcHandleMessage(lh* slot)
	{
		System.IntPtr intPtr = (nint)(*(int*)slot);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(nint)intPtr;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the handle's target with t and returns slot. The handle itself stays the same, so
	/// only the last message written survives.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe lh* WriteGcHandleMessage(lh* slot, string t)
	{
		System.IntPtr intPtr = (nint)(*(int*)slot);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(nint)intPtr;
		gCHandle.Target = t;
		return slot;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot. The slot must not be read again until AllocGcHandle
	/// fills it once more.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(lh* slot)
	{
		System.IntPtr intPtr = (nint)(*(int*)slot);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(nint)intPtr;
		gCHandle.Free();
		*(int*)slot = 0;
	}

	/// <summary>
	/// A new handle with a null target is stored as a raw pointer in the slot's first field.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe lh* AllocGcHandle(lh* slot)
	{
		System.IntPtr handle = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(void**)slot = handle.ToPointer();
		return slot;
	}

	/// <summary>
	/// Forwards to the overload that takes the count as a uint, casting count without a range
	/// check.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	internal static unsafe void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
	{
		__ehvec_dtor(ptr, size, (uint)count, destructor);
	}

	/// <summary>
	/// Returns the handle boxed as a ValueType, or null when no handle is stored. The target object
	/// itself is not unwrapped here.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe System.ValueType GetAppDomainValue()
	{
		if (GcHandleSlot != null)
		{
			System.IntPtr ptr = (nint)GcHandleSlot;
			return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(ptr);
		}
		return null;
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void SetAppDomainValue(object value)
	{
		// Clears the slot before StoreLockObject stores the new value, so a failure inside
		// StoreLockObject leaves no stale handle behind.
		GcHandleSlot = null;
		StoreLockObject(value);
	}

	/// <summary>
	/// Returns true whenever GetLockObject returns a non-null object.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool HasManagedLock()
	{
		if (GetLockObject() == null)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Creates the lock on first use. When no lock exists, a fresh object is stored through
	/// SetAppDomainValue, and the depth restarts at 0 before the increment.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static void IncrementLockDepth()
	{
		if (!HasManagedLock())
		{
			SetAppDomainValue(new object());
			LockDepth = 0;
		}
		LockDepth++;
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static void DecrementLockDepth()
	{
		// At depth 0, ReleaseLockObject is called. Calls must pair with IncrementLockDepth, or the
		// depth goes negative and ReleaseLockObject is never reached.
		LockDepth--;
		if (LockDepth == 0)
		{
			ReleaseLockObject();
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static void EnterManagedLock()
	{
		// Throws if GetLockObject() returns null. Callers go through TryEnterManagedLock, which checks
		// HasManagedLock first.
		System.Threading.Monitor.Enter(GetLockObject());
	}

	/// <summary>
	/// Monitor.Exit throws if the calling thread does not hold the lock, so each exit must follow a
	/// successful enter.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static void ExitManagedLock()
	{
		System.Threading.Monitor.Exit(GetLockObject());
	}

	/// <summary>
	/// Enters the lock only when one exists and reports whether it did. TryExitManagedLock mirrors
	/// this. Because of it, _atexit_helper does nothing and returns -1 when no lock has been set
	/// up.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool TryEnterManagedLock()
	{
		bool result = false;
		if (HasManagedLock())
		{
			EnterManagedLock();
			result = true;
		}
		return result;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool TryExitManagedLock()
	{
		bool result = false;
		if (HasManagedLock())
		{
			ExitManagedLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Increments the depth, creating the lock if needed, and reports whether a lock now exists.
	/// Each call should be paired with ReleaseLockDepth.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool EnsureLockInitialized()
	{
		IncrementLockDepth();
		return HasManagedLock();
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static void ReleaseLockDepth()
	{
		DecrementLockDepth();
	}

	/// <summary>
	/// Appends func to an exit list described by three pointers: its capacity in 4-byte slots, an
	/// encoded end and an encoded begin. Returns 0 on success. It returns -1 when func is null,
	/// when no managed lock exists, or when memory runs out; in those cases the list fields keep
	/// their old values. The whole update runs under the managed lock, which the finally block
	/// releases.
	/// </summary>
	[System.Security.SecurityCritical]
	internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		delegate*<void> result = null;
		if (func == null)
		{
			return -1;
		}
		if (TryEnterManagedLock())
		{
			try
			{
				delegate*<void>* begin = (delegate*<void>*)DecodePointer((void*)*__ponexitbegin_e);
				delegate*<void>* end = (delegate*<void>*)DecodePointer((void*)*__ponexitend_e);
				// The used slot count is usedBytes >> 2. The test (capacity - 1) < used means the
				// list grows once the used count reaches the capacity. With capacity 32, it grows
				// at 32 used slots but not at 31.
				int usedBytes = (int)((nint)end - (nint)begin);
				if ((uint)(*__pexit_list_size - 1) < ((uint)usedBytes >> 2))
				{
					try
					{
						// Growth adds min(current bytes, 2048) bytes and min(current count, 512)
						// slots, which agree at 4 bytes per slot. Capacity 32 grows from 128 to
						// 256 bytes and 64 slots. Capacity 1024 grows from 4096 to 6144 bytes and
						// 1536 slots.
						uint currentBytes = *__pexit_list_size * 4;
						uint extraBytes = ((currentBytes < 2048) ? currentBytes : 2048u);
						System.IntPtr newSize = new System.IntPtr((int)(currentBytes + extraBytes));
						System.IntPtr grown = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(new System.IntPtr((void*)begin), newSize);
						// end is rebuilt from the byte offset because ReAllocHGlobal may move the
						// block.
						end = (delegate*<void>*)((nint)grown.ToPointer() + usedBytes);
						begin = (delegate*<void>*)grown.ToPointer();
						uint currentCount = *__pexit_list_size;
						uint extraCount = ((512u < currentCount) ? 512u : currentCount);
						*__pexit_list_size = currentCount + extraCount;
					}
					catch (System.OutOfMemoryException)
					{
						// If the large growth fails, this retries with room for just 8 more bytes,
						// and the count is raised by the 2 slots they hold.
						System.IntPtr newSize = new System.IntPtr((int)(*__pexit_list_size * 4 + 8));
						System.IntPtr grown = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(new System.IntPtr((void*)begin), newSize);
						end = (delegate*<void>*)((nint)grown.ToPointer() - (nint)begin + (nint)end);
						begin = (delegate*<void>*)grown.ToPointer();
						*__pexit_list_size = *__pexit_list_size + 2;
					}
				}
				*end = func;
				end++;
				// result marks success. The bounds encoded next are what the following call will
				// decode.
				result = func;
				*__ponexitbegin_e = (delegate*<void>*)EncodePointer((void*)begin);
				*__ponexitend_e = (delegate*<void>*)EncodePointer((void*)end);
			}
			catch (System.OutOfMemoryException)
			{
			}
			finally
			{
				// Unlocking in finally means the lock is released even when an exception escapes
				// the update.
				TryExitManagedLock();
			}
		}
		return (result != null) ? 0 : -1;
	}

	/// <summary>
	/// Sets up the _m exit list with room for 32 entries, with begin and end at the same encoded
	/// address to mark it empty. Returns 1 only when the managed lock could be set up, and
	/// otherwise returns 0 with the list untouched. The lock depth raised by EnsureLockInitialized
	/// is kept in both cases.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (EnsureLockInitialized())
		{
			System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(32 * checked((int)(uint)sizeof(delegate*<void>)));
			__onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size_m = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the per-domain list, except that it always returns 1. When the lock is
	/// missing, the list fields are left as they were.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		if (EnsureLockInitialized())
		{
			System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(checked((int)(uint)(32 * sizeof(delegate*<void>))));
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Returns the module handle of the image that contains CrtImplementationDetails.ThisModule.
	/// ResolveMethodFunctionPointer resolves tokens against it.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static System.ModuleHandle GetThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The incoming pointer value holds a metadata method token. It is cast to int and resolved to
	/// a method of this module, and that method's entry address is returned as a callable function
	/// pointer.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal unsafe static delegate*<void*> ResolveMethodFunctionPointer(delegate*<void*> methodToken)
	{
		System.ModuleHandle moduleHandle = GetThisModuleHandle();
		System.RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		System.IntPtr intPtr = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)intPtr.ToPointer();
	}
}
