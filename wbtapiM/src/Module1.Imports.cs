/*
 * Declares the native entry points that partial class Module1 calls, and a set of static fields
 * pinned at fixed addresses. Nothing here has a managed body. Most declarations are DllImport
 * externs with SetLastError set, reaching Win32 (kernel, user, GDI, registry, SetupAPI, RAS,
 * printing, CryptoAPI, Winsock, Bluetooth), the C runtime, COM and OLE automation, the shell and
 * MFC. The rest are MethodImpl(Unmanaged) externs that name no library. Data moves as raw
 * pointers: callers pass buffers and structures, and native code fills them through out pointers.
 * Handles or memory a call returns must go back through the matching release function declared
 * alongside, such as CloseHandle, RegCloseKey, SysFreeString, ILFree, free or HeapFree.
 * Pointer-sized and size_t values are declared as ulong or long, which are 64-bit widths. UTF-16
 * text travels as char* and ANSI text as sbyte*.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps a static value-type field at one address for its whole lifetime.
	/// A raw pointer taken to any field marked this way, including this one, therefore stays valid
	/// across garbage collections.
	/// </summary>
	[FixedAddressValueType]
	internal static d.Progress.State vtablesProgress;

	/// <summary>
	/// A managed bool occupies one byte. Any access through a pointer must treat it as a single
	/// byte, not as a four-byte Win32 BOOL.
	/// </summary>
	[FixedAddressValueType]
	internal static bool dllMainFlag;

	[FixedAddressValueType]
	internal static d.Progress.State defaultDomainProgress;

	[FixedAddressValueType]
	internal static d.Progress.State nativeProgress;

	/// <summary>
	/// Like every static field here, it holds 0 until code assigns it.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitializeFlag;

	[FixedAddressValueType]
	internal static int moduleEntered;

	[FixedAddressValueType]
	internal static d.Progress.State appDomainProgress;

	/// <summary>
	/// Declared as a 64-bit count. Nothing in the declarations ties its value to the distance
	/// between the begin and end pointers below.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Points at a slot that holds a parameterless, void-returning function pointer. The end field
	/// has the same type, so end minus begin counts slots rather than bytes. For example, begin at
	/// 0x1000 and end at 0x1018 gives 3 slots of 8 bytes each.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	[FixedAddressValueType]
	internal static int lockReferenceCount;

	/// <summary>
	/// An untyped native pointer. The runtime neither tracks nor frees what it refers to, so
	/// whatever stores a value here also owns releasing it.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* lockHandle;

	/// <summary>
	/// Reverses EncodePointer. Given a value that EncodePointer returned in this same process, it
	/// yields the original pointer; decoding a value that was never encoded yields garbage. The
	/// ReliabilityContract states that the call succeeds and does not corrupt state, which lets it
	/// run inside a constrained execution region.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* DecodePointer(void* Ptr);

	/// <summary>
	/// Bound by name to MSVCR100.dll with cdecl. It returns the encoded form of a null pointer, so
	/// an encoded slot can be tested for null by comparing it with this value, without decoding it
	/// first.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encoded_null")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* _encoded_null();

	/// <summary>
	/// Scrambles a pointer with a per-process secret. Only DecodePointer in the same process gets
	/// the original back, so encoded values must never be handed to another process or stored
	/// across runs.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* EncodePointer(void* Ptr);

	/// <summary>
	/// SetLastError = true makes the marshaler save the thread's Win32 error code right after the
	/// call; Marshal.GetLastWin32Error reads it. FreeLibrary drops one reference taken by
	/// LoadLibraryW or LoadLibraryExW, and the module unloads when its count reaches zero. Each
	/// successful load therefore needs exactly one FreeLibrary, and pointers into the module are
	/// dead once it unloads.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FreeLibrary(HINSTANCE__* p0);

	/// <summary>
	/// C# char is a 2-byte UTF-16 unit, so char* here is a wide, null-terminated path. The call
	/// returns null on failure, with the reason in the saved last error.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* LoadLibraryW(char* p0);

	/// <summary>
	/// Carries no DllImport. MethodImplOptions.Unmanaged marks the body as native code, and
	/// PreserveSig keeps the signature exactly as declared, so the uint result comes back raw and
	/// is never turned into an exception. Every declaration below in this form behaves the same
	/// way.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint eny(CBTCfg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTInstallCfg* enz(CBTInstallCfg* p0);

	/// <summary>
	/// Sends a null-terminated ANSI string to an attached debugger. It has no visible effect when
	/// no debugger is listening.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void OutputDebugStringA(sbyte* p0);

	/// <summary>
	/// In one call: connect to the named pipe, write p2 bytes from p1, read at most p4 bytes into
	/// p3, report the count read through p5, then close. p6 is the wait for a free pipe instance,
	/// in milliseconds. If the reply is larger than p4, the call fails with ERROR_MORE_DATA (234)
	/// and the rest of the reply is lost.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CallNamedPipeA(sbyte* p0, void* p1, uint p2, void* p3, uint p4, uint* p5, uint p6);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetCurrentProcessId();

	/// <summary>
	/// Writes the session of the process with id p0 into *p1 and returns 0 on failure. Passing
	/// GetCurrentProcessId() asks for the caller's own session.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ProcessIdToSessionId(uint p0, uint* p1);

	/// <summary>
	/// Returns quotient and remainder together, with truncation toward zero. ldiv(7, 2) gives quot
	/// 3 and rem 1. ldiv(-7, 2) gives quot -3 and rem -1, so the remainder takes the sign of the
	/// dividend. A zero divisor is undefined.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern _ldiv_t ldiv(int p0, int p1);

	/// <summary>
	/// Takes the address of a CPlex pointer, so the call can write a new value into the pointer the
	/// caller holds. The two trailing arguments are 64-bit.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPlex* eoa(CPlex** p0, ulong p1, ulong p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* eob(ulong p0);

	/// <summary>
	/// eoc and eod further down share one shape: an MFC CArchive, an untyped buffer and a 32-bit
	/// count. That count is the only length the native side receives for the buffer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint eoc(CArchive* p0, void* p1, uint p2);

	/// <summary>
	/// Throws an MFC CArchiveException with cause p0 and the wide file name p1. It does not return
	/// normally, so code after a call to it never runs.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AfxThrowArchiveException(int p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void eod(CArchive* p0, void* p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void eoe(CPlex* p0);

	/// <summary>
	/// Allocates p0 elements of p1 bytes each, all zeroed. calloc(4, 8) gives 32 zero bytes. It
	/// returns null on failure, or when p0 * p1 overflows.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* calloc(ulong p0, ulong p1);

	/// <summary>
	/// Resizes a block from calloc or _recalloc to p1 × p2 bytes and zeroes any bytes gained. On
	/// failure it returns null and leaves the old block valid, so the old pointer must not be
	/// overwritten before the result is checked.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _recalloc(void* p0, ulong p1, ulong p2);

	/// <summary>
	/// Releases a block from malloc, calloc, realloc or _recalloc; null is a no-op. Memory from
	/// HeapAlloc, SysAlloc* or the shell allocators must never come here.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void free(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong eof(CArchive* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void eog(CArchive* p0, ulong p1);

	/// <summary>
	/// Throws an MFC invalid-argument exception and does not return.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AfxThrowInvalidArgException();

	/// <summary>
	/// p1 is the destination size and p3 the count, both in bytes. When the count exceeds the size,
	/// for example 20 into 16, the call reports an error through the invalid-parameter handler
	/// instead of writing past the buffer. It returns 0 on success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int memcpy_s(void* p0, ulong p1, void* p2, ulong p3);

	/// <summary>
	/// p0 is the code page (0 for the ANSI page, 65001 for UTF-8). p3 is the source length, where
	/// -1 means null-terminated with the terminator counted. With p5 = 0 it only returns the UTF-16
	/// units needed. For example, "héllo" in UTF-8 is 6 bytes, and with -1 the call returns 6: five
	/// characters plus the terminator. The second call then fills p4.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

	/// <summary>
	/// Returns the ANSI string's length without the terminator, and 0 for null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int lstrlenA(sbyte* p0);

	/// <summary>
	/// Reverse of MultiByteToWideChar, with the same two-call sizing when p5 is 0. p6 (the default
	/// character) and p7 (set to nonzero if it was used) must both be null for UTF-8, or the call
	/// fails.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void** eoh(CMapStringToPtr* p0, char* p1);

	/// <summary>
	/// p1 must be null. With p2 = 0 the call behaves like LoadLibraryW. Every non-null result needs
	/// a matching FreeLibrary.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* LoadLibraryExW(char* p0, void* p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int eoi(CMapStringToPtr* p0, char* p1, void** p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void eoj(CMapStringToPtr* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CMapStringToPtr* eok(CMapStringToPtr* p0, long p1);

	/// <summary>
	/// Skips leading whitespace and parses digits until the first non-digit: "12ab" gives 12 and
	/// "ab" gives 0. It gives no signal that nothing was parsed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wtoi(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTDevCfg* eol(CBTDevCfg* p0, char* p1);

	/// <summary>
	/// Returns the byte length stored in the BSTR's length prefix: 6 for "abc" and 0 for null. It
	/// counts bytes, not UTF-16 units.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SysStringByteLen(char* p0);

	/// <summary>
	/// Copies p1 raw bytes into a new BSTR and adds a terminator. ANSI data stays unconverted, so
	/// the result does not hold UTF-16 text. If p0 is null the contents are left uninitialized.
	/// Free the result with SysFreeString.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

	/// <summary>
	/// Parses an optionally signed decimal prefix: "123abc" gives 123.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int StrToIntW(char* p0);

	/// <summary>
	/// Allocates a BSTR of exactly p1 UTF-16 units, copied from p0 if it is not null, and adds a
	/// terminator. Embedded nulls are kept and counted by SysStringLen.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* SysAllocStringLen(char* p0, uint p1);

	/// <summary>
	/// p1 is the destination capacity in chars including the terminator, so "abc" needs 4. A source
	/// that does not fit is an error, not a truncation.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int wcscpy_s(char* p0, ulong p1, char* p2);

	/// <summary>
	/// Splits absolute item list p0 into the parent folder's interface (written to *p2, with the
	/// interface id p1) and the last item (written to *p3). *p3 points inside p0, so it is never
	/// freed on its own and is valid only while p0 lives. The interface must be released.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SHBindToParent(_ITEMIDLIST* p0, _GUID* p1, void** p2, _ITEMIDLIST** p3);

	/// <summary>
	/// Counts UTF-16 units, excluding the terminator; null gives 0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SysStringLen(char* p0);

	/// <summary>
	/// Copies up to the first null into a new BSTR. A null input gives null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* SysAllocString(char* p0);

	/// <summary>
	/// Throws MFC's out-of-memory exception and does not return.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowMemoryException();

	/// <summary>
	/// Throws an MFC OLE exception carrying HRESULT p0, and does not return.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowOleException(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTGeneralCfg* eom(CBTGeneralCfg* p0);

	/// <summary>
	/// The @ prefix lets the C# keyword new serve as the method name. The argument is a 64-bit
	/// size.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(ulong p0);

	/// <summary>
	/// Frees a BSTR from any SysAlloc* call; null is allowed. The pointer dangles afterward, so
	/// fields holding it should be cleared.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SysFreeString(char* p0);

	/// <summary>
	/// p1 selects the folder by CSIDL number. The item list written to *p2 is owned by the caller
	/// and goes to ILFree.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SHGetSpecialFolderLocation(HWND__* p0, int p1, _ITEMIDLIST** p2);

	/// <summary>
	/// Writes the desktop folder's interface to *p0 with a reference already added; the caller
	/// releases it once.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SHGetDesktopFolder(IShellFolder** p0);

	/// <summary>
	/// Ends every device information set returned by SetupDiGetClassDevsW. Any _SP_DEVINFO_DATA
	/// taken from the set is meaningless afterward.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetupDiDestroyDeviceInfoList(void* p0);

	/// <summary>
	/// Usual two-call pattern. Call with a null p4 and p5 = 0; the call fails with
	/// ERROR_INSUFFICIENT_BUFFER (122) and writes the needed byte count to *p6. Then allocate that
	/// many bytes and call again. *p3 receives the registry type of the data.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetupDiGetDeviceRegistryPropertyW(void* p0, _SP_DEVINFO_DATA* p1, uint p2, uint* p3, byte* p4, uint p5, uint* p6);

	/// <summary>
	/// p3 is the buffer size in ANSI chars including the terminator, and *p4 returns the size
	/// needed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetupDiGetDeviceInstanceIdA(void* p0, _SP_DEVINFO_DATA* p1, sbyte* p2, uint p3, uint* p4);

	/// <summary>
	/// Walks the set by index from 0. p2's cbSize must be set first (32 on 64-bit). The walk ends
	/// when the call returns 0 with last error ERROR_NO_MORE_ITEMS (259).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetupDiEnumDeviceInfo(void* p0, uint p1, _SP_DEVINFO_DATA* p2);

	/// <summary>
	/// Reads the calling thread's Win32 last-error code.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetLastError();

	/// <summary>
	/// Returns INVALID_HANDLE_VALUE (-1), not null, on failure. p3 flags such as DIGCF_PRESENT
	/// (0x2) and DIGCF_DEVICEINTERFACE (0x10) shape what the set contains.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* SetupDiGetClassDevsW(_GUID* p0, char* p1, HWND__* p2, uint p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* gpm(sbyte* p0, int p1);

	/// <summary>
	/// Returns a deep copy of an item list, owned by the caller.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _ITEMIDLIST* ILClone(_ITEMIDLIST* p0);

	/// <summary>
	/// Frees an item list; null is accepted.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ILFree(_ITEMIDLIST* p0);

	/// <summary>
	/// Appends p1 to p0 in a newly allocated list that goes to ILFree. Neither input is consumed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _ITEMIDLIST* ILCombine(_ITEMIDLIST* p0, _ITEMIDLIST* p1);

	/// <summary>
	/// Case-insensitive comparison of at most p2 wide characters. It returns a negative, zero or
	/// positive value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wcsnicmp(char* p0, char* p1, ulong p2);

	/// <summary>
	/// Copies the display string into p2, which holds p3 chars, and frees any string the STRRET had
	/// allocated. The STRRET is therefore spent after this call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int StrRetToBufW(_STRRET* p0, _ITEMIDLIST* p1, char* p2, uint p3);

	/// <summary>
	/// Accepts the braced GUID text form, or a registered ProgID. Unbraced GUID text, as
	/// UuidToStringW produces, fails with CO_E_CLASSSTRING.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CLSIDFromString(char* p0, _GUID* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* gpn(sbyte* p0, sbyte* p1);

	/// <summary>
	/// Frees what the variant holds, such as a BSTR or an interface reference, and sets it to
	/// VT_EMPTY. Running it on memory never set up by VariantInit is undefined.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VariantClear(tagVARIANT* p0);

	/// <summary>
	/// Marks the variant VT_EMPTY without freeing anything. It must come before the first
	/// VariantClear or VariantCopy on fresh memory.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void VariantInit(tagVARIANT* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void eon(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	/// <summary>
	/// Length in UTF-16 units without the terminator; null gives 0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int lstrlenW(char* p0);

	/// <summary>
	/// eoo has three overloads, taking a second argument of ATL.fi*, char* or sbyte*. C# picks one
	/// by the static type of that argument, so a wide and a narrow pointer reach different native
	/// functions.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* eoo(ATL.fh* p0, ATL.fi* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int eop(ATL.fh* p0, char* p1, int p2);

	/// <summary>
	/// p1 is the control code, p2/p3 the input buffer and size, and p4/p5 the output buffer and
	/// size; *p6 receives bytes returned. With a handle opened for overlapped I/O and a non-null
	/// p7, the call may return 0 with ERROR_IO_PENDING (997), and completion then comes through
	/// GetOverlappedResult.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DeviceIoControl(void* p0, uint p1, void* p2, uint p3, void* p4, uint p5, uint* p6, _OVERLAPPED* p7);

	/// <summary>
	/// Returns INVALID_HANDLE_VALUE (-1), not null, on failure. p4 is the creation disposition, for
	/// example OPEN_EXISTING (3).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	/// <summary>
	/// Like the W form below, but names and string data are ANSI. Registry calls return their error
	/// code directly instead of through GetLastError: 0 means success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegQueryValueExA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	/// <summary>
	/// Opens subkey p1 of p0 with rights p3 and writes the handle to *p4. The handle needs
	/// RegCloseKey.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* gpo(char* p0, char* p1);

	/// <summary>
	/// Uppercases in place. p1 is the buffer size in chars including the terminator, and a string
	/// that does not fit that size is an error.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wcsupr_s(char* p0, ulong p1);

	/// <summary>
	/// Two calls again. The first, with a null p2, fails with ERROR_INSUFFICIENT_BUFFER and sets
	/// *p4 to the size needed. After allocating, set the structure's cbSize to the fixed header
	/// size (8 on 64-bit), not to the allocation size, or the call fails with
	/// ERROR_INVALID_USER_BUFFER.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetupDiGetDeviceInterfaceDetailW(void* p0, _SP_DEVICE_INTERFACE_DATA* p1, _SP_DEVICE_INTERFACE_DETAIL_DATA_W* p2, uint p3, uint* p4, _SP_DEVINFO_DATA* p5);

	/// <summary>
	/// Enumerates interfaces of class p2 by index p3, across the whole set when p1 is null. p4's
	/// cbSize must be set, and ERROR_NO_MORE_ITEMS ends the loop.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetupDiEnumDeviceInterfaces(void* p0, _SP_DEVINFO_DATA* p1, _GUID* p2, uint p3, _SP_DEVICE_INTERFACE_DATA* p4);

	/// <summary>
	/// Returns null on failure. p0 is the access mask, p1 controls inheritance and p2 is the
	/// process id.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* OpenProcess(uint p0, int p1, uint p2);

	/// <summary>
	/// Advances the process walk; it returns 0 with ERROR_NO_MORE_FILES (18) at the end.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int Process32NextW(void* p0, tagPROCESSENTRY32W* p1);

	/// <summary>
	/// Case-insensitive comparison of whole wide strings.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wcsicmp(char* p0, char* p1);

	/// <summary>
	/// Starts the walk over a snapshot from CreateToolhelp32Snapshot. p1's dwSize must hold
	/// sizeof(PROCESSENTRY32W) first, or the call fails.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int Process32FirstW(void* p0, tagPROCESSENTRY32W* p1);

	/// <summary>
	/// p0 = TH32CS_SNAPPROCESS (2) captures every process, and p1 is then ignored. Failure returns
	/// INVALID_HANDLE_VALUE. The snapshot is closed with CloseHandle.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CreateToolhelp32Snapshot(uint p0, uint p1);

	/// <summary>
	/// Returns the chars copied, without the terminator, when the value fits. Otherwise it returns
	/// the size needed, with the terminator. For a 4-char value, p2 = 10 gives 4 and p2 = 2 gives
	/// 5; 0 means the variable is missing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetEnvironmentVariableW(char* p0, char* p1, uint p2);

	/// <summary>
	/// Copies at most p2 chars. When the source has p2 or more chars, no terminator is written, so
	/// the caller must add one.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* wcsncpy(char* p0, char* p1, ulong p2);

	/// <summary>
	/// Appends at most p2 chars and always terminates. The destination therefore needs its current
	/// length plus p2 plus 1 char of room.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* wcsncat(char* p0, char* p1, ulong p2);

	/// <summary>
	/// The char argument is marshaled by value as an unsigned 16-bit unit (U2), unlike the char*
	/// first argument.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* gpu(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	/// <summary>
	/// With p3 = 0, it returns the chars needed for the value, including the terminator.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetLocaleInfoW(uint p0, uint p1, char* p2, int p3);

	/// <summary>
	/// eor has three overloads, whose second argument is ATL.fh*, sbyte* or char*. Overload
	/// resolution on the C# argument type decides which native entry is called.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* eor(ATL.fh* p0, ATL.fh* p1);

	/// <summary>
	/// Returns the path length without the terminator. If p1 is too small, it returns the size
	/// needed, including the terminator.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetSystemDirectoryW(char* p0, uint p1);

	/// <summary>
	/// eos has four overloads: a single ATL.fh*, or an ATL.fh* paired with ATL.fh*, char* or
	/// sbyte*. Casting a pointer argument changes which one runs.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* eos(ATL.fh* p0, ATL.fh* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* eor(ATL.fh* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* eos(ATL.fh* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void eot(ATL.fh* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int eou(ATL.fi* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* eor(ATL.fh* p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* eos(ATL.fh* p0, char* p1);

	/// <summary>
	/// The structure's dwOSVersionInfoSize must be set before the call, or the call fails.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetVersionExW(_OSVERSIONINFOW* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void OutputDebugStringW(char* p0);

	/// <summary>
	/// p1 names the fields to test, and p2 is a condition mask built with VerSetConditionMask. A
	/// test that fails returns 0 with ERROR_OLD_WIN_VERSION (1150), which is distinct from a real
	/// error.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VerifyVersionInfoW(_OSVERSIONINFOEXW* p0, uint p1, ulong p2);

	/// <summary>
	/// Adds one rule to a 64-bit mask per call: p1 is a single type bit and p2 a comparison. For
	/// example, VER_MAJORVERSION (2) with VER_GREATER_EQUAL (3) starting from 0, then
	/// VER_MINORVERSION (1) with the same comparison chained on the result, gives the mask
	/// VerifyVersionInfoW expects.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ulong VerSetConditionMask(ulong p0, uint p1, byte p2);

	/// <summary>
	/// A running process reports STILL_ACTIVE (259). A process that really exited with code 259
	/// looks the same, so waiting on the handle first is the reliable test.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetExitCodeProcess(void* p0, uint* p1);

	/// <summary>
	/// Closes kernel handles such as files, events, processes and snapshots. It is not for registry
	/// keys, find handles, GDI objects or socket handles, which have their own release calls.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CloseHandle(void* p0);

	/// <summary>
	/// Returns 0 when signaled, 258 on timeout and 0xFFFFFFFF on failure. A p1 of 0xFFFFFFFF waits
	/// forever. A process handle becomes signaled when the process exits.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint WaitForSingleObject(void* p0, uint p1);

	/// <summary>
	/// p1, the command line, must point to writable memory because the call may modify it. p8's cb
	/// must be set. Both hProcess and hThread in p9 are returned open, and each needs CloseHandle
	/// even if only one is used.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CreateProcessW(char* p0, char* p1, _SECURITY_ATTRIBUTES* p2, _SECURITY_ATTRIBUTES* p3, int p4, uint p5, void* p6, char* p7, _STARTUPINFOW* p8, _PROCESS_INFORMATION* p9);

	/// <summary>
	/// The only valid close for a handle from FindFirstFileW; CloseHandle does not apply.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FindClose(void* p0);

	/// <summary>
	/// Returns INVALID_HANDLE_VALUE when nothing matches. Listing a directory with a wildcard also
	/// yields the "." and ".." entries.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* FindFirstFileW(char* p0, _WIN32_FIND_DATAW* p1);

	/// <summary>
	/// In/out size p5 is in bytes. Calling with a null p4 returns the size needed, and
	/// ERROR_MORE_DATA (234) means the buffer was short. String data may lack a terminator, so room
	/// for one must be added when reading.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	/// <summary>
	/// Wide form of RegOpenKeyExA. It returns an error code directly, and the key written to *p4
	/// must be closed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

	/// <summary>
	/// Closes a key from RegOpenKeyEx*, RegCreateKeyExW or SetupDi*RegKey.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegCloseKey(HKEY__* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* eov(ATL.fi* p0);

	/// <summary>
	/// Like wcsncpy: pads with nulls when the source is shorter, and leaves the result unterminated
	/// when the source is p2 chars or longer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* strncpy(sbyte* p0, sbyte* p1, ulong p2);

	/// <summary>
	/// Searches record p0 for attribute id p1 and returns a pointer of the attribute type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern t_sdp_disc_attr* SDP_FindAttributeInRec(t_sdp_disc_rec* p0, ushort p1);

	/// <summary>
	/// Takes a record pointer as p2 and returns the same type. A previous result can therefore be
	/// passed back in as the starting point.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern t_sdp_disc_rec* SDP_FindServiceUUIDInDb(tSDP_DISCOVERY_DB* p0, tBT_UUID* p1, t_sdp_disc_rec* p2);

	/// <summary>
	/// Takes a database pointer, a 32-bit size, a count and a UUID array, a second count and an
	/// array of 16-bit ids. The result comes back as a single byte.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern byte SDP_InitDiscoveryDb(tSDP_DISCOVERY_DB* p0, uint p1, ushort p2, tBT_UUID* p3, ushort p4, ushort* p5);

	/// <summary>
	/// Closes a lookup handle from WSALookupServiceBeginW.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WSALookupServiceEnd(void* p0);

	/// <summary>
	/// Winsock keeps its own error code, read here, instead of the value read by GetLastError.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int WSAGetLastError();

	/// <summary>
	/// *p2 is the buffer size in bytes, in and out. WSAEFAULT (10014) means the buffer is too small
	/// and *p2 holds the size needed. WSA_E_NO_MORE (10110) ends the lookup.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WSALookupServiceNextW(void* p0, uint p1, uint* p2, _WSAQuerySetW* p3);

	/// <summary>
	/// Starts a lookup described by p0 with control flags p1, and writes the lookup handle to *p2.
	/// The handle must reach WSALookupServiceEnd.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WSALookupServiceBeginW(_WSAQuerySetW* p0, uint p1, void** p2);

	/// <summary>
	/// *p4 is the buffer length in chars, in and out, including the terminator.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WSAAddressToStringW(sockaddr* p0, uint p1, _WSAPROTOCOL_INFOW* p2, char* p3, uint* p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void eow(std._Container_base0* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void eox(std.locale.facet* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong eoy(CBTPIMIFFileList* p0);

	/// <summary>
	/// The return is marshaled as an unsigned 16-bit unit (U2), one UTF-16 char.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U2)]
	internal unsafe static extern char eoz(ATL.fi* p0, int p1);

	/// <summary>
	/// The return is a one-byte native bool (U1), not a four-byte BOOL. Any nonzero byte reads as
	/// true.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool epa(ATL.fi* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* eoo(ATL.fh* p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* eoo(ATL.fh* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int epb(ATL.fh* p0, int p1, int p2);

	/// <summary>
	/// Second eop overload. It takes the middle argument as a single char by value (U2), while the
	/// first takes char*. Passing a char literal selects this one.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int eop(ATL.fh* p0, [MarshalAs(UnmanagedType.U2)] char p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* epc(ATL.fh* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* epd(ATL.fh* p0, ATL.fh* p1, int p2, int p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* epe(ATL.fh* p0, ATL.fh* p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* epf(ATL.fh* p0, ATL.fh* p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void epg(sbyte* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int UnhookWindowsHookEx(HHOOK__* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long CallNextHookEx(HHOOK__* p0, int p1, ulong p2, long p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int memicmp(void* p0, void* p1, ulong p2);

	/// <summary>
	/// The WBtRc-returning imports from here on all take a CWBtAPI pointer first. Their byte*
	/// arguments are raw buffers with no length in the signature, so each caller must supply a
	/// buffer of the size the native side expects.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eph(CWBtAPI* p0, byte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epi(CWBtAPI* p0, byte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epj(CWBtAPI* p0, byte* p1, _GUID* p2, sbyte* p3, int* p4, int* p5);

	/// <summary>
	/// BtwGattRegister writes a void* through its p1, and this call and BtwGattReadCharacteristic
	/// both take a void* first.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void BtwGattDeregister(void* p0);

	/// <summary>
	/// Takes an address, two GUID pointers paired with 32-bit values, two more 32-bit values and an
	/// output value structure, and returns a 32-bit status.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint BtwGattReadCharacteristic(void* p0, _BLUETOOTH_ADDRESS* p1, _GUID* p2, uint p3, _GUID* p4, uint p5, uint p6, BTW_GATT_VALUE* p7);

	/// <summary>
	/// The handle slot p1 is written by the callee.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint BtwGattRegister(_BLUETOOTH_ADDRESS* p0, void** p1);

	/// <summary>
	/// Returns 0 on success and ERROR_NOT_FOUND (1168) when the address is not known to the system.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint BluetoothRemoveDevice(_BLUETOOTH_ADDRESS* p0);

	/// <summary>
	/// Blocks until the user answers, then returns the button id (IDOK is 1), or 0 on failure. p3
	/// combines the button and icon flags.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint BTWAPPS_Alert(byte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern tagString* FindString(tagString* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epk(CWBtAPI* p0, byte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epl(CWBtAPI* p0, byte* p1, _GUID* p2, sbyte* p3, int p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epo(CWBtAPI* p0, int p1, sbyte* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epp(CWBtAPI* p0, int p1, sbyte* p2, char* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epq(CWBtAPI* p0, int p1, int p2, int p3, int p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epr(CWBtAPI* p0, int p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eps(CWBtAPI* p0, int p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc ept(CWBtAPI* p0, int p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epu(CWBtAPI* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epv(CWBtAPI* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epw(CWBtAPI* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epx(CWBtAPI* p0, byte* p1, sbyte* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epy(CWBtAPI* p0, byte* p1, sbyte* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc epz(CWBtAPI* p0, byte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eqa(CWBtAPI* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eqb(CWBtAPI* p0, byte* p1);

	/// <summary>
	/// Returns the chars copied without the terminator. Names longer than p2 - 1 are truncated.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetClassNameW(HWND__* p0, char* p1, int p2);

	/// <summary>
	/// C# bool is one byte, so p2 points to a single byte. Native code must write a byte there, not
	/// a four-byte value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eqd(CWBtAPI* p0, byte* p1, bool* p2, int* p3);

	/// <summary>
	/// Milliseconds since boot in 32 bits, wrapping after about 49.7 days. Elapsed time computed
	/// with unsigned subtraction survives the wrap: start 4294967000 and now 200 gives 496.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetTickCount();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint eqe(CBTDevPerUserCfg* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int eqf(byte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTDevPerUserCfg* eqg(CBTDevPerUserCfg* p0, char* p1);

	/// <summary>
	/// *p2 is the GUID capacity in, and the count found out. A null p3 just queries the count.
	/// ERROR_MORE_DATA (234) means p3 was too small.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint BluetoothEnumerateInstalledServices(void* p0, _BLUETOOTH_DEVICE_INFO* p1, uint* p2, _GUID* p3);

	/// <summary>
	/// Closes a handle from OpenPrinterW.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ClosePrinter(void* p0);

	/// <summary>
	/// Shows the printer's properties dialog for printer handle p1, owned by window p0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PrinterProperties(HWND__* p0, void* p1);

	/// <summary>
	/// Writes a printer handle to *p1; the handle must reach ClosePrinter.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int OpenPrinterW(char* p0, void** p1, _PRINTER_DEFAULTSW* p2);

	/// <summary>
	/// Two-call sizing: p4 is the buffer size, *p5 the bytes needed and *p6 the entries returned. A
	/// first call with p4 = 0 fails with ERROR_INSUFFICIENT_BUFFER and fills *p5.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int EnumPrintersW(uint p0, char* p1, uint p2, byte* p3, uint p4, uint* p5, uint* p6);

	/// <summary>
	/// Walks values by index from 0 until ERROR_NO_MORE_ITEMS (259). *p3 and *p7 are in/out
	/// lengths, chars for the name and bytes for the data. They are overwritten on every call, so
	/// they must be reset before each one.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegEnumValueW(HKEY__* p0, uint p1, char* p2, uint* p3, uint* p4, uint* p5, byte* p6, uint* p7);

	/// <summary>
	/// Returns INVALID_HANDLE_VALUE, not null, on failure; the key goes to RegCloseKey.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HKEY__* SetupDiOpenDeviceInterfaceRegKey(void* p0, _SP_DEVICE_INTERFACE_DATA* p1, uint p2, uint p3);

	/// <summary>
	/// Closes only the find handle. Radio handles from the find are separate and go to CloseHandle.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int BluetoothFindRadioClose(void* p0);

	/// <summary>
	/// The info structure's dwSize must be set; 0 means success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint BluetoothGetRadioInfo(void* p0, _BLUETOOTH_RADIO_INFO* p1);

	/// <summary>
	/// Returns a find handle, or null when no radio is present, and writes the first radio's handle
	/// to *p1. Each radio handle needs CloseHandle, and the find handle needs
	/// BluetoothFindRadioClose.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* BluetoothFindFirstRadio(_BLUETOOTH_FIND_RADIO_PARAMS* p0, void** p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void eqh(CWBtAPI* p0);

	/// <summary>
	/// Ends a registration from RegisterDeviceNotificationW.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int UnregisterDeviceNotification(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eqi(CWBtAPI* p0);

	/// <summary>
	/// Wide form of CreateFileA. Failure is -1, not null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	/// <summary>
	/// Must run on the thread that created the window.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DestroyWindow(HWND__* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eqk(CWBtAPI* p0, byte* p1, int* p2);

	/// <summary>
	/// p0 is a window or service handle, and p2 says which one (0 for a window). The returned
	/// handle must reach UnregisterDeviceNotification.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* RegisterDeviceNotificationW(void* p0, void* p1, uint p2);

	/// <summary>
	/// Returns null on failure. The class named by p1 must be registered first. Passing
	/// HWND_MESSAGE (-3) as p8 creates a window that only receives messages and is never shown.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* CreateWindowExW(uint p0, char* p1, char* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

	/// <summary>
	/// cbSize must be set (80 on 64-bit). It returns the class atom, or 0; registering the same
	/// name twice fails with ERROR_CLASS_ALREADY_EXISTS (1410).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ushort RegisterClassExW(tagWNDCLASSEXW* p0);

	/// <summary>
	/// Cursors loaded this way are shared system resources and are not destroyed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

	/// <summary>
	/// Returns the user's GEOID for class p0 (GEOCLASS_NATION is 16), or -1 when none is set.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int GetUserGeoID(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CNotificationSoundsCfg* eqm(CNotificationSoundsCfg* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTFTPServiceCfg* eqn(CBTFTPServiceCfg* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTDUNAppCfg* eqo(CBTDUNAppCfg* p0, char* p1);

	/// <summary>
	/// The three bool arguments cross as one-byte values (U1), and the uint between them as 32
	/// bits.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eqv(CWBtAPI* p0, [MarshalAs(UnmanagedType.U1)] bool p1, uint p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CWBtAPI* eqw(CWBtAPI* p0);

	/// <summary>
	/// p0 is the requested version, major in the low byte. MAKEWORD(2, 2) is 0x0202, which is 514.
	/// Each successful call needs one WSACleanup.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WSAStartup(ushort p0, WSAData* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void BTWAPPS_Init(HINSTANCE__* p0, int p1);

	/// <summary>
	/// Returns the module state that MFC is currently using.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MODULE_STATE* AfxGetModuleState();

	/// <summary>
	/// The pointer belongs to the process and must not be freed or modified.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetCommandLineW();

	/// <summary>
	/// Initializes MFC for instance p0, with command line p2 and show flag p3; it returns 0 on
	/// failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AfxWinInit(HINSTANCE__* p0, HINSTANCE__* p1, char* p2, int p3);

	/// <summary>
	/// A null p0 gives the executable's own module. The reference count is not raised, so the
	/// result must not be passed to FreeLibrary.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* GetModuleHandleW(char* p0);

	/// <summary>
	/// Returns nonzero even when only some privileges were enabled. The saved last error must then
	/// be checked for ERROR_NOT_ALL_ASSIGNED (1300) to confirm success. The token needs
	/// TOKEN_ADJUST_PRIVILEGES (0x20).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AdjustTokenPrivileges(void* p0, int p1, _TOKEN_PRIVILEGES* p2, uint p3, _TOKEN_PRIVILEGES* p4, uint* p5);

	/// <summary>
	/// Resolves privilege name p1 to a LUID on the local system when p0 is null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int LookupPrivilegeValueW(char* p0, char* p1, _LUID* p2);

	/// <summary>
	/// Returns a pseudo-handle that refers to the caller and needs no CloseHandle.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetCurrentProcess();

	/// <summary>
	/// Writes a token handle to *p2, and that handle needs CloseHandle.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int OpenProcessToken(void* p0, uint p1, void** p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* GetDesktopWindow();

	/// <summary>
	/// A notification fires once. After each signal the call must be made again to keep watching.
	/// An asynchronous registration (p4 nonzero, event p3) lapses if the registering thread exits.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegNotifyChangeKeyValue(HKEY__* p0, int p1, uint p2, void* p3, int p4);

	/// <summary>
	/// Fails on a read-only file, or on one that another process has open without delete sharing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DeleteFileW(char* p0);

	/// <summary>
	/// p1 must hold at least 260 chars. A nonzero p3 creates the folder if it is missing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SHGetSpecialFolderPathW(HWND__* p0, char* p1, int p2, int p3);

	/// <summary>
	/// Returns before the target has finished ending; waiting on the handle confirms the exit.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int TerminateProcess(void* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint eqx(byte* p0, char* p1);

	/// <summary>
	/// Closes the find handle from BluetoothFindFirstDevice.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int BluetoothFindDeviceClose(void* p0);

	/// <summary>
	/// Returns 0 with ERROR_NO_MORE_ITEMS once the devices are exhausted.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int BluetoothFindNextDevice(void* p0, _BLUETOOTH_DEVICE_INFO* p1);

	/// <summary>
	/// Both structures' dwSize must be set. It returns null when no device matches and fills p1
	/// with the first device otherwise.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* BluetoothFindFirstDevice(_BLUETOOTH_DEVICE_SEARCH_PARAMS* p0, _BLUETOOTH_DEVICE_INFO* p1);

	/// <summary>
	/// Default handling for any message a window procedure does not handle itself. WPARAM and
	/// LPARAM appear as ulong and long.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long DefWindowProcW(HWND__* p0, uint p1, ulong p2, long p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eqy(CWBtAPI* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc era(CWBtAPI* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc erb(CWBtAPI* p0, byte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc erc(CWBtAPI* p0, int* p1, ulong* p2);

	/// <summary>
	/// Pairs with each successful CoInitialize, including one that returned S_FALSE.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void CoUninitialize();

	/// <summary>
	/// Raises a native _com_error carrying HRESULT p0 and does not return normally.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _com_issue_error(int p0);

	/// <summary>
	/// Same as above, but also passes an interface and an interface id, from which error info can
	/// be taken.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _com_issue_errorex(int p0, IUnknown* p1, _GUID* p2);

	/// <summary>
	/// Creates class p0, aggregated under p1 when that is not null, in context p2. It writes
	/// interface p3 to *p4 and returns an HRESULT, negative on failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

	/// <summary>
	/// Only null is valid for p0. It returns S_OK (0), S_FALSE (1) when COM is already initialized
	/// on this thread, or RPC_E_CHANGED_MODE when another threading model is in place. The first
	/// two each need a CoUninitialize.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CoInitialize(void* p0);

	/// <summary>
	/// Frees to heap p0 only a block that HeapAlloc took from that same heap.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int HeapFree(void* p0, uint p1, void* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* erd(CBTPIMIFFileList* p0, ulong p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern BTWPIMIFERR BTWPIMIFSaveObjectEx(tDRAG_DS_FORMAT p0, byte* p1, uint p2, CBTPIMIFFileList* p3);

	/// <summary>
	/// Returns the process heap, which must never be destroyed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetProcessHeap();

	/// <summary>
	/// p1 = HEAP_ZERO_MEMORY (8) zeroes the block. It returns null on failure unless
	/// HEAP_GENERATE_EXCEPTIONS is in the flags.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* HeapAlloc(void* p0, uint p1, ulong p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ere(CBTPIMIFFileList* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTPIMIFFileList* erf(CBTPIMIFFileList* p0);

	/// <summary>
	/// Shows the device selection dialog and returns nonzero when the user made a selection.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int BluetoothSelectDevices(_BLUETOOTH_SELECT_DEVICE_PARAMS* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc erg(CWBtAPI* p0, byte* p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc erh(CWBtAPI* p0, byte* p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eri(CWBtAPI* p0, byte* p1, sbyte* p2, ushort p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc erj(CWBtAPI* p0, byte* p1, sbyte* p2, ushort p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc erk(CWBtAPI* p0, byte* p1, _GUID* p2, sbyte* p3, int* p4, int* p5);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc erl(CWBtAPI* p0, byte* p1, _GUID* p2, sbyte* p3, int p4, tBT_CONN_STATS* p5);

	/// <summary>
	/// The caller fills the address in p1 and sets dwSize; a null p0 searches all radios.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint BluetoothGetDeviceInfo(void* p0, _BLUETOOTH_DEVICE_INFO* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int erm(CBTDevCfg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTInstalledPimCfg* ern(CBTInstalledPimCfg* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ero(CBTCfgIterator* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTPimCfg* erp(CBTPimCfg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTSYNCAppCfg* erq(CBTSYNCAppCfg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTSYNCServiceCfg* ers(CBTSYNCServiceCfg* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* ert(CBTInstallCfg* p0);

	/// <summary>
	/// Copies resource string p1 into p2, which holds p3 chars, and returns the chars copied. With
	/// p3 = 0, p2 instead receives a pointer to the read-only resource text.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int LoadStringW(HINSTANCE__* p0, uint p1, char* p2, int p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double _wtof(char* p0);

	/// <summary>
	/// Splits p0 at any of the delimiters in p1, writing nulls into p0. Splitting "a,b" gives "a",
	/// then "b" once p0 is null on the later calls, then null. *p2 carries the position between
	/// calls.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* wcstok_s(char* p0, char* p1, char** p2);

	/// <summary>
	/// Returns the size needed, including the terminator, and leaves unknown variables as written.
	/// "%X%\a" with X set to "C:" expands to "C:\a" and returns 5.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint ExpandEnvironmentStringsW(char* p0, char* p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eru(CWBtAPI* p0);

	/// <summary>
	/// The GUID goes by value as a 16-byte structure, unlike the pointer form most other imports
	/// use.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc erv(CWBtAPI* p0, byte* p1, _GUID p2, sbyte* p3, int p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc esa(CWBtAPI* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc esb(CWBtAPI* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc esc(CWBtAPI* p0);

	/// <summary>
	/// Nonzero means p0 names an existing directory.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PathIsDirectoryW(char* p0);

	/// <summary>
	/// Succeeds only on an empty directory.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RemoveDirectoryW(char* p0);

	/// <summary>
	/// Creates only the last path component. A missing parent gives ERROR_PATH_NOT_FOUND (3), and
	/// an existing target gives ERROR_ALREADY_EXISTS (183).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CreateDirectoryW(char* p0, _SECURITY_ATTRIBUTES* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GetLocalTime(_SYSTEMTIME* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RemoveDirectoryA(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern tOSIF_ERROR FILE_Close(_iobuf* p0, char* p1);

	/// <summary>
	/// Writes the opened stream through p0 and reports a status of type tOSIF_ERROR.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern tOSIF_ERROR FILE_Open(_iobuf** p0, char* p1, char* p2);

	/// <summary>
	/// Frees text from UuidToStringW, then sets *p0 to null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RpcStringFreeW(ushort** p0);

	/// <summary>
	/// A return above 32 means success. The HINSTANCE type is only a carrier for that number.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* ShellExecuteW(HWND__* p0, char* p1, char* p2, char* p3, char* p4, int p5);

	/// <summary>
	/// Writes the GUID as unbraced text to *p1. The text must go to RpcStringFreeW, and needs
	/// braces added before CLSIDFromString will accept it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int UuidToStringW(_GUID* p0, ushort** p1);

	/// <summary>
	/// The one-byte U1 return is C++ bool, and so is the U1 parameter of esf below.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool esd(CBtnCommandStateMgr* p0, CFolderItem* p1, CBtnFolderListing.EDepth p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ese(CBtnCommandStateMgr* p0, CBtnCommandStateMgr.eAPP_STATE p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool esf(CBtnCommandStateMgr* p0, CFolderItem* p1, std.kt* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBtnCommandStateMgr* esg(CFolderItem* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CDeviceFolderMgr* BTWAPPS_AddFolderMgr(byte* p0, char* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MODULE_STATE* AfxGetStaticModuleState();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* esh(CFolderItem* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void esi(CFolderItem* p0, CObArray* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CDeviceFolderMgr* BTWAPPS_FindFolderMgr(byte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFolderItem* esj(byte* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void esk(CObArray* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CObArray* esl(CObArray* p0);

	/// <summary>
	/// Waits on up to 64 handles. A return of 0 + i means handle i was signaled: with three handles
	/// and the second signaled, it returns 1. 0x80 + i means an abandoned mutex, and 258 a timeout.
	/// A nonzero p2 waits for all of them.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint WaitForMultipleObjects(uint p0, void** p1, int p2, uint p3);

	/// <summary>
	/// Closes a stream from _wfopen_s and flushes its buffers.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fclose(_iobuf* p0);

	/// <summary>
	/// Nonzero when the path exists as a file or a directory.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PathFileExistsW(char* p0);

	/// <summary>
	/// Returns 0 on success or an errno value. p2 is the mode string, for example "rb".
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wfopen_s(_iobuf** p0, char* p1, char* p2);

	/// <summary>
	/// p1 is the total capacity of the destination in chars, not the remaining room.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int wcscat_s(char* p0, ulong p1, char* p2);

	/// <summary>
	/// Returns the length without the terminator, and the path ends with a backslash. If p0 is too
	/// small, it returns the size needed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetTempPathW(uint p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc esm(CWBtAPI* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTBIPServiceCfg* esn(CBTBIPServiceCfg* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTOPPServiceCfg* eso(CBTOPPServiceCfg* p0, char* p1);

	/// <summary>
	/// Sleep(0) gives up the rest of the time slice to another ready thread.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// A null p0 returns the bytes needed, without the terminator. A character that cannot be
	/// converted returns ulong.MaxValue. If p2 is reached, no terminator is written.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong wcstombs(sbyte* p0, char* p1, ulong p2);

	/// <summary>
	/// Ends the RAS connection p0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint RasHangUpW(HRASCONN__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int BTWAPPS_AskAboutAutoConfiguration(HWND__* p0, int* p1);

	/// <summary>
	/// p2's dwSize and dwMask must be set; the mask picks the fields to save.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint RasSetCredentialsW(char* p0, char* p1, tagRASCREDENTIALSW* p2, int p3);

	/// <summary>
	/// p2 counts the terminator and the result is always terminated: copying "abcdef" with p2 = 4
	/// gives "abc".
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* lstrcpynW(char* p0, char* p1, int p2);

	/// <summary>
	/// dwSize and dwMask must be set before the call; the mask selects the fields to fetch.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint RasGetCredentialsW(char* p0, char* p1, tagRASCREDENTIALSW* p2);

	/// <summary>
	/// The dwSize of RASDIALDLG must be set. It returns nonzero when a connection was made.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RasDialDlgW(char* p0, char* p1, char* p2, tagRASDIALDLG* p3);

	/// <summary>
	/// Returns null if the focus window belongs to another thread's input queue.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* GetFocus();

	/// <summary>
	/// *p3 is the entry size in bytes, in and out, and the dwSize of the first structure must be
	/// set. ERROR_BUFFER_TOO_SMALL (603) reports the size needed. A null p0 uses the default phone
	/// book.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint RasGetEntryPropertiesW(char* p0, char* p1, tagRASENTRYW* p2, uint* p3, byte* p4, uint* p5);

	/// <summary>
	/// Returns INVALID_HANDLE_VALUE on failure; the key goes to RegCloseKey.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HKEY__* SetupDiOpenDevRegKey(void* p0, _SP_DEVINFO_DATA* p1, uint p2, uint p3, uint p4, uint p5);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int wcsncmp(char* p0, char* p1, ulong p2);

	/// <summary>
	/// Uppercases the wide string in place and returns it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* _wcsupr(char* p0);

	/// <summary>
	/// p3 is the buffer size in chars, and *p4 returns the size needed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetupDiGetDeviceInstanceIdW(void* p0, _SP_DEVINFO_DATA* p1, char* p2, uint p3, uint* p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint RasSetEntryPropertiesW(char* p0, char* p1, tagRASENTRYW* p2, uint p3, byte* p4, uint p5);

	/// <summary>
	/// Copies without any bound, so the destination must hold the whole source.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* lstrcpyW(char* p0, char* p1);

	/// <summary>
	/// Signals event p1 when the change p2 happens on connection p0. p0 = INVALID_HANDLE_VALUE
	/// watches every connection.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint RasConnectionNotificationW(HRASCONN__* p0, void* p1, uint p2);

	/// <summary>
	/// A null p0 acts as malloc. With p1 = 0 the block is freed and null is returned. On failure it
	/// returns null and leaves the old block valid.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* realloc(void* p0, ulong p1);

	/// <summary>
	/// *p1 is the buffer size in bytes, in and out, and *p2 returns the connection count. The first
	/// entry's dwSize must be set. ERROR_BUFFER_TOO_SMALL (603) reports the size needed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint RasEnumConnectionsW(tagRASCONNW* p0, uint* p1, uint* p2);

	/// <summary>
	/// malloc(0) still returns a unique non-null pointer, which must be freed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* malloc(ulong p0);

	/// <summary>
	/// Signals an event; a manual-reset event stays signaled until ResetEvent.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetEvent(void* p0);

	/// <summary>
	/// Queues the message and returns at once. Anything p2 or p3 points to must outlive the
	/// receiver's handling of it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PostMessageW(HWND__* p0, uint p1, ulong p2, long p3);

	/// <summary>
	/// A null p0 or p1 matches any class or any title.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* FindWindowW(char* p0, char* p1);

	/// <summary>
	/// p1 chooses a manual-reset event (nonzero) and p2 the initial state. When the named event
	/// already exists, it is opened and the last error is 183.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2, char* p3);

	/// <summary>
	/// Returns a message id in 0xC000–0xFFFF. The same string yields the same id in every process.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint RegisterWindowMessageA(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void esp(CBtRezUtils* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBtRezUtils* esq(CBtRezUtils* p0, [MarshalAs(UnmanagedType.U1)] bool p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void esr(CWinApp* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CWinApp* ess(CWinApp* p0, char* p1);

	/// <summary>
	/// A thread can re-enter a section it already holds, but must leave it as many times as it
	/// entered.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Only the owning thread may call this.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void est(sbyte* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// esu has two overloads, taking either another std.exception* or an sbyte** as the second
	/// argument.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.exception* esu(std.exception* p0, std.exception* p1);

	/// <summary>
	/// Raises a native C++ exception with object p0 and type record p1, and does not return.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Copies p2 bytes correctly even when the two ranges overlap.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memmove(void* p0, void* p1, ulong p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void esv(std.exception* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.exception* esu(std.exception* p0, sbyte** p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void esw(CBTCfgIterator* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTCfgIterator* esx(CBTCfgIterator* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void esy(CBTAppSrvCfg* p0, HKEY__* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void esz(CBTAppSrvCfg* p0, HKEY__* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTAppSrvCfg* eta(CBTAppSrvCfg* p0, char* p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void etb(CBTAppSrvCfg* p0, CBTAppSrvCfg* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int etc(CBTAppSrvCfg* p0, CBTAppSrvCfg* p1);

	/// <summary>
	/// Walks subkeys by index until ERROR_NO_MORE_ITEMS. *p3 is the name capacity in chars, in and
	/// out, and must be reset before each call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegEnumKeyExW(HKEY__* p0, uint p1, char* p2, uint* p3, uint* p4, char* p5, uint* p6, _FILETIME* p7);

	/// <summary>
	/// p5 is in bytes and includes the terminator for strings: "abc" as REG_SZ is 8.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegSetValueExW(HKEY__* p0, char* p1, uint p2, uint p3, byte* p4, uint p5);

	/// <summary>
	/// Tells the shell that event p0 happened. p1 says how to read p2 and p3.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SHChangeNotify(int p0, uint p1, void* p2, void* p3);

	/// <summary>
	/// Opens subkey p1, reads value p2 and closes the key again. *p5 is in bytes, in and out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SHGetValueW(HKEY__* p0, char* p1, char* p2, uint* p3, void* p4, uint* p5);

	/// <summary>
	/// p2 is a token, usually null, and p3 is reserved and must be 0. The list goes to ILFree.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SHGetFolderLocation(HWND__* p0, int p1, void* p2, uint p3, _ITEMIDLIST** p4);

	/// <summary>
	/// Deletes the key together with all of its subkeys and values.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SHDeleteKeyW(HKEY__* p0, char* p1);

	/// <summary>
	/// *p8 reports 1 when the key was created and 2 when an existing key was opened. The key goes
	/// to RegCloseKey.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegCreateKeyExW(HKEY__* p0, char* p1, uint p2, char* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

	/// <summary>
	/// Creates subkey p1 if needed, writes the value and closes the key.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SHSetValueW(HKEY__* p0, char* p1, char* p2, uint p3, void* p4, uint p5);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CoCreateGuid(_GUID* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc etf(CWBtAPI* p0, int p1);

	/// <summary>
	/// Converts 'a' (97) to 'A' (65); other values come back unchanged.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int toupper(int p0);

	/// <summary>
	/// Kernel time includes idle time. CPU load over an interval is therefore 1 - idle/(kernel +
	/// user) on the deltas: idle 600, kernel 800 and user 200 give 40%.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetSystemTimes(_FILETIME* p0, _FILETIME* p1, _FILETIME* p2);

	/// <summary>
	/// Seconds since 1970 UTC, also stored in *p0 when that is not null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long _time64(long* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* eti(ATL.ob* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int etj(ATL.ob* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool etk(ATL.ob* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.nw* etl(ATL.nw* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void etm(ATL.nw* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.nw* etn(ATL.nw* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.nw* eto(ATL.nw* p0, sbyte* p1);

	/// <summary>
	/// Case-insensitive ANSI comparison returning a negative, zero or positive value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _stricmp(sbyte* p0, sbyte* p1);

	/// <summary>
	/// p2 is the base; 0 detects a "0x" or "0" prefix. wcstol("0x1F", end, 16) gives 31, and for
	/// "12ab" in base 10 *p1 points at 'a'.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int wcstol(char* p0, char** p1, int p2);

	/// <summary>
	/// Fills p0 with names separated by nulls and ends the list with a second null. It returns the
	/// chars copied without the final null, or p1 - 2 when the buffer was too small.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetPrivateProfileSectionNamesA(sbyte* p0, uint p1, sbyte* p2);

	/// <summary>
	/// Returns 0xFFFFFFFF on failure. Bit 0x10 is set for a directory.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetFileAttributesA(sbyte* p0);

	/// <summary>
	/// Reads the current timeouts into p1.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetCommTimeouts(void* p0, _COMMTIMEOUTS* p1);

	/// <summary>
	/// The DCB's DCBlength must be set. Reading first, then changing fields and writing with
	/// SetCommState, keeps the settings not being changed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetCommState(void* p0, _DCB* p1);

	/// <summary>
	/// p1 flags: 1 aborts writes, 2 aborts reads, 4 clears the output buffer and 8 clears the input
	/// buffer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PurgeComm(void* p0, uint p1);

	/// <summary>
	/// ReadIntervalTimeout = 0xFFFFFFFF with both read totals at 0 makes ReadFile return at once
	/// with whatever is buffered.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetCommTimeouts(void* p0, _COMMTIMEOUTS* p1);

	/// <summary>
	/// Applies the DCB. The call fails if the baud rate or byte size is not supported.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetCommState(void* p0, _DCB* p1);

	/// <summary>
	/// p1 is the total size of the destination; overflow is an error, not a truncation.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strcat_s(sbyte* p0, ulong p1, sbyte* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _strnicmp(sbyte* p0, sbyte* p1, ulong p2);

	/// <summary>
	/// Writes p0 in base p2 into p1: 255 in base 16 gives "ff". Base 2 can need 33 chars.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* _itoa(int p0, sbyte* p1, int p2);

	/// <summary>
	/// p2 is the default text and p4 the buffer size. It returns p4 - 1 when the value was
	/// truncated. A relative p5 is looked up in the Windows directory.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetPrivateProfileStringA(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, uint p4, sbyte* p5);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* gps(sbyte* p0, int p1);

	/// <summary>
	/// Returns a pointer into p0 at the first case-insensitive match, or null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* StrStrIA(sbyte* p0, sbyte* p1);

	/// <summary>
	/// Copying "abc" needs p1 of at least 4.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strcpy_s(sbyte* p0, ulong p1, sbyte* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegDeleteValueA(HKEY__* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegSetValueExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, byte* p4, uint p5);

	/// <summary>
	/// ANSI twin of wcstol; *p1 marks where parsing stopped.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strtol(sbyte* p0, sbyte** p1, int p2);

	/// <summary>
	/// Uppercases the ANSI string in place.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* _strupr(sbyte* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegEnumKeyExA(HKEY__* p0, uint p1, sbyte* p2, uint* p3, uint* p4, sbyte* p5, uint* p6, _FILETIME* p7);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strncmp(sbyte* p0, sbyte* p1, ulong p2);

	/// <summary>
	/// Routes the message to its window procedure and returns that procedure's result.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long DispatchMessageW(tagMSG* p0);

	/// <summary>
	/// Turns key messages into character messages; it must run before DispatchMessageW.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int TranslateMessage(tagMSG* p0);

	/// <summary>
	/// p4 = PM_REMOVE (1) takes the message off the queue. It returns nonzero when a message was
	/// found.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PeekMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);

	/// <summary>
	/// Returns p0 when input is waiting. With two handles, a return of 2 means messages need
	/// pumping. It reports only input that arrived since the queue was last checked, so the queue
	/// should be drained before waiting.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsgWaitForMultipleObjects(uint p0, void** p1, int p2, uint p3, uint p4);

	/// <summary>
	/// *p3 receives the bytes written. With a handle opened for overlapped I/O and p4 set, the same
	/// pending rules as ReadFile apply.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	/// <summary>
	/// Clears the port's error state so I/O can resume. It writes the error flags to *p1 and the
	/// queue counts to *p2.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ClearCommError(void* p0, uint* p1, _COMSTAT* p2);

	/// <summary>
	/// With p4 set, a return of 0 with ERROR_IO_PENDING (997) means the read was started, not
	/// failed. The event in the OVERLAPPED structure should be manual-reset.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	/// <summary>
	/// A nonzero p3 blocks until the operation completes, then writes the bytes transferred to *p2.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetOverlappedResult(void* p0, _OVERLAPPED* p1, uint* p2, int p3);

	/// <summary>
	/// Needed on manual-reset events before they are reused.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ResetEvent(void* p0);

	/// <summary>
	/// Fails unless the calling thread owns the mutex.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ReleaseMutex(void* p0);

	/// <summary>
	/// If the named mutex already exists it is opened, ownership p1 is ignored and the last error
	/// is 183.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CreateMutexW(_SECURITY_ATTRIBUTES* p0, int p1, char* p2);

	/// <summary>
	/// p1 holds the MB_ flags and p2 the help context id. It returns the button id.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AfxMessageBox(char* p0, uint p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetupDiGetDeviceRegistryPropertyA(void* p0, _SP_DEVINFO_DATA* p1, uint p2, uint* p3, byte* p4, uint p5, uint* p6);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _memicmp(void* p0, void* p1, ulong p2);

	/// <summary>
	/// Sets the calling thread's last-error code.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void SetLastError(uint p0);

	/// <summary>
	/// *p2 is the address length, in and out.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int getsockname(ulong p0, sockaddr* p1, int* p2);

	/// <summary>
	/// Compares by locale rather than by ordinal value, so the order can differ from wcsncmp.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int lstrcmpW(char* p0, char* p1);

	/// <summary>
	/// Pairs with each successful WSAStartup.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int WSACleanup();

	/// <summary>
	/// Returns 0, or -1 (SOCKET_ERROR) with the reason in WSAGetLastError.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int bind(ulong p0, sockaddr* p1, int p2);

	/// <summary>
	/// Sockets are pointer-sized, hence ulong. Failure returns INVALID_SOCKET, all bits set.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ulong socket(int p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTSPPServiceCfg* etq(CBTSPPServiceCfg* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint etr(CBTSPPServiceCfg* p0, char* p1);

	/// <summary>
	/// Sockets close here, not with CloseHandle.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int closesocket(ulong p0);

	/// <summary>
	/// p3 is the buffer size in chars.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegEnumKeyW(HKEY__* p0, uint p1, char* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint ets(CBTInstalledPimCfg* p0);

	/// <summary>
	/// Writes a new BSTR to *p2; the inputs stay owned by the caller and the result needs
	/// SysFreeString.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VarBstrCat(char* p0, char* p1, char** p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FileToProp(char* p0, tagProp* p1);

	/// <summary>
	/// AppendProp here and NewString below take a pointer to a pointer, so the callee can replace
	/// the caller's list pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern tagProp* AppendProp(tagProp** p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern tagString* NewString(tagString** p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CopyStringValue(tagString* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetStringValue(tagString* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AddPropValue(tagProp* p0, sbyte* p1, ulong p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong CharToQuotedPrintable(sbyte* p0, sbyte* p1, ulong p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AddPropParam(tagProp* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.fh* eos(ATL.fh* p0, sbyte* p1);

	/// <summary>
	/// The 16-bit value goes in and comes back as ushort.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ushort towupper(ushort p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong GetStringValue(sbyte* p0, sbyte* p1, ulong p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong QuotedPrintableToChar(sbyte* p0, sbyte* p1, ulong p2);

	/// <summary>
	/// Nonzero when code page p0 is installed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int IsValidCodePage(uint p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetSystemDefaultLCID();

	/// <summary>
	/// Uses the current time zone bias, not the bias that was in effect at the time stamp's date.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FileTimeToLocalFileTime(_FILETIME* p0, _FILETIME* p1);

	/// <summary>
	/// FILETIME counts 100-nanosecond intervals since 1601.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FileTimeToSystemTime(_FILETIME* p0, _SYSTEMTIME* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SystemTimeToFileTime(_SYSTEMTIME* p0, _FILETIME* p1);

	/// <summary>
	/// The argument must be -1 (EOF) or 0–255. A negative sbyte such as -23 must be cast through
	/// byte first.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int isdigit(int p0);

	/// <summary>
	/// Gives no signal that nothing was parsed: "42x" gives 42.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int atoi(sbyte* p0);

	/// <summary>
	/// Splits OLE date p0 into UDATE fields, with p1 as conversion flags.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VarUdateFromDate(double p0, uint p1, UDATE* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ett(ATL.fh* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* etu(ATL.fi* p0, int p1);

	/// <summary>
	/// Returns 0 when the result, with its terminator, does not fit in p1 chars.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong wcsftime(char* p0, ulong p1, char* p2, tm* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void etv(ATL.fi* p0, int p1);

	/// <summary>
	/// This call and its reverse below take zone p0; a null p0 uses the current zone.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SystemTimeToTzSpecificLocalTime(_TIME_ZONE_INFORMATION* p0, _SYSTEMTIME* p1, _SYSTEMTIME* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int TzSpecificLocalTimeToSystemTime(_TIME_ZONE_INFORMATION* p0, _SYSTEMTIME* p1, _SYSTEMTIME* p2);

	/// <summary>
	/// Returns 1 for standard time, 2 for daylight time, 0 for unknown and 0xFFFFFFFF on failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetTimeZoneInformation(_TIME_ZONE_INFORMATION* p0);

	/// <summary>
	/// OLE dates count days from 30 December 1899, so 1.5 is noon on 31 December 1899.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SystemTimeToVariantTime(_SYSTEMTIME* p0, double* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VariantTimeToSystemTime(double p0, _SYSTEMTIME* p1);

	/// <summary>
	/// Cancels only the I/O that the calling thread started on that handle.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CancelIo(void* p0);

	/// <summary>
	/// A negative result means the key was down when the current message was retrieved. The low bit
	/// shows the toggle state.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern short GetKeyState(int p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc etw(CWBtAPI* p0, byte* p1, int* p2, int p3, tBT_SERVICE_INFO* p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void etx(AFX_MAINTAIN_STATE2* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MAINTAIN_STATE2* ety(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc etz(CWBtAPI* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eua(CWBtAPI* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eub(CWBtAPI* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc euc(CWBtAPI* p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eud(CWBtAPI* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eug(CWBtAPI* p0, byte* p1, _GUID p2, sbyte* p3, int* p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eui(CWBtAPI* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc euj(CWBtAPI* p0, byte* p1, _GUID p2, int p3, char* p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc euk(CWBtAPI* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WBtRc eul(CWBtAPI* p0, byte* p1, int p2);

	/// <summary>
	/// Returns null on success, and the handle itself on failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LocalFree(void* p0);

	/// <summary>
	/// The last call on a section, made while no thread holds it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Clears p0 first, then copies p1 deeply, so p0 must already be initialized.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	/// <summary>
	/// Also destroys every submenu below p0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DestroyMenu(HMENU__* p0);

	/// <summary>
	/// cbSize and fMask must be set. A nonzero p2 makes p1 a position instead of an id.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetMenuItemInfoW(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOW* p3);

	/// <summary>
	/// Returns null when position p1 holds no popup.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HMENU__* GetSubMenu(HMENU__* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HMENU__* LoadMenuW(HINSTANCE__* p0, char* p1);

	/// <summary>
	/// p3 is the structure size in bytes. With SHGFI_ICON the returned icon must be destroyed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong SHGetFileInfoW(char* p0, uint p1, _SHFILEINFOW* p2, uint p3, uint p4);

	/// <summary>
	/// Images loaded with LR_SHARED must not be destroyed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LoadImageW(HINSTANCE__* p0, char* p1, uint p2, int p3, int p4, uint p5);

	/// <summary>
	/// Loaded icons are shared and need no DestroyIcon.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HICON__* LoadIconW(HINSTANCE__* p0, char* p1);

	/// <summary>
	/// Releases DCs from CreateCompatibleDC only; DCs from GetDC go to ReleaseDC.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DeleteDC(HDC__* p0);

	/// <summary>
	/// Only for icons the caller created, not shared ones.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DestroyIcon(HICON__* p0);

	/// <summary>
	/// p8 = DI_NORMAL (3) draws the image with its mask.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DrawIconEx(HDC__* p0, int p1, int p2, HICON__* p3, int p4, int p5, uint p6, HBRUSH__* p7, uint p8);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetRect(tagRECT* p0, int p1, int p2, int p3, int p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ReleaseDC(HWND__* p0, HDC__* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PatBlt(HDC__* p0, int p1, int p2, int p3, int p4, uint p5);

	/// <summary>
	/// Against a memory DC it makes a monochrome bitmap, so a screen DC is normally passed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetObjectW(void* p0, int p1, void* p2);

	/// <summary>
	/// Creates mask and colour bitmaps that the caller must DeleteObject.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetIconInfo(HICON__* p0, _ICONINFO* p1);

	/// <summary>
	/// p1 = -1 with both arrays null returns the total icon count.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint ExtractIconExW(char* p0, int p1, HICON__** p2, HICON__** p3, uint p4);

	/// <summary>
	/// p2 nonzero selects an icon and p3 is the format version, 0x00030000.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HICON__* CreateIconFromResource(byte* p0, uint p1, int p2, uint p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HICON__* CreateIconFromResourceEx(byte* p0, uint p1, int p2, uint p3, int p4, int p5, uint p6);

	/// <summary>
	/// A resource is read in order: FindResourceW, LoadResource, LockResource, SizeofResource.
	/// Nothing is freed afterward.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LockResource(void* p0);

	/// <summary>
	/// The returned block lives as long as the module and is never freed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HRSRC__* FindResourceW(HINSTANCE__* p0, char* p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void euo(CBTIconUtils* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CBTIconUtils* eup(CBTIconUtils* p0);

	/// <summary>
	/// An object still selected into a DC must be swapped out first.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DeleteObject(void* p0);

	/// <summary>
	/// p8 = SRCCOPY (0x00CC0020) copies the pixels unchanged.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);

	/// <summary>
	/// Returns the previous object, which must be selected back before this one is deleted.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* SelectObject(HDC__* p0, void* p1);

	/// <summary>
	/// *p3 receives the pixel memory, which the bitmap owns; it dies with DeleteObject.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HBITMAP__* CreateDIBSection(HDC__* p0, tagBITMAPINFO* p1, uint p2, void** p3, void* p4, uint p5);

	/// <summary>
	/// Starts with a 1×1 monochrome bitmap selected.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HDC__* CreateCompatibleDC(HDC__* p0);

	/// <summary>
	/// GetDC(null) gives the screen DC; each GetDC needs one ReleaseDC.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HDC__* GetDC(HWND__* p0);

	/// <summary>
	/// Returns the complete items written.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong fwrite(void* p0, ulong p1, ulong p2, _iobuf* p3);

	/// <summary>
	/// A nonzero p2 marks the last block, and block ciphers then add padding. *p5 goes in as the
	/// data length and comes out as the encrypted length, within buffer size p6. With a 16-byte
	/// block, 10 bytes become 16 and 16 bytes become 32.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CryptEncrypt(ulong p0, ulong p1, int p2, uint p3, byte* p4, uint* p5, uint p6);

	/// <summary>
	/// Keys and hashes made from the context go first; p1 must be 0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int CryptReleaseContext(ulong p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int CryptDestroyHash(ulong p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int CryptDestroyKey(ulong p0);

	/// <summary>
	/// Removes padding on the last block and writes the plaintext length back to *p5.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CryptDecrypt(ulong p0, ulong p1, int p2, uint p3, byte* p4, uint* p5);

	/// <summary>
	/// The high 16 bits of p3 set the key length in bits: 128 &lt;&lt; 16 is 0x00800000.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CryptDeriveKey(ulong p0, uint p1, ulong p2, uint p3, ulong* p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CryptHashData(ulong p0, byte* p1, uint p2, uint p3);

	/// <summary>
	/// p2 is the hash algorithm and p3 a key, 0 for plain hashes. The hash goes to
	/// CryptDestroyHash.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CryptCreateHash(ulong p0, uint p1, ulong p2, uint p3, ulong* p4);

	/// <summary>
	/// p3 is the provider type and p4 the flags; CRYPT_VERIFYCONTEXT (0xF0000000) needs no key
	/// container.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CryptAcquireContextW(ulong* p0, char* p1, char* p2, uint p3, uint p4);

	/// <summary>
	/// Returns only complete items: reading 10 items of 4 bytes from a 22-byte file gives 5.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong fread(void* p0, ulong p1, ulong p2, _iobuf* p3);

	/// <summary>
	/// Returns int, so positions beyond 2 GB cannot be reported.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ftell(_iobuf* p0);

	/// <summary>
	/// p2 is 0 for the start, 1 for the current position and 2 for the end. fseek(f, 0, 2) followed
	/// by ftell gives the file size.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fseek(_iobuf* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Ends the process with a runtime error code and does not return.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	/// <summary>
	/// Sets the /GS stack-overrun cookie, which has to happen before any function checking that
	/// cookie returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Runs exit-time cleanup without ending the process.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	/// <summary>
	/// Calls the terminate handler and never returns.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
}
