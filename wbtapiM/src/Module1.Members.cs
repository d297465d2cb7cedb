/*
 * Supplies low-level helpers that the rest of Module1 calls for ATL smart pointers and BSTRs, CRT
 * and Win32 error translation, string and memory moves, and allocator plumbing. The smart-pointer
 * helpers treat the first 8 bytes of each wrapper as the held pointer, so Construct must zero that
 * slot before AddressOf hands it to an out-parameter and before MemberAccess, GetPointer or IsNull
 * read it. Native callbacks arrive with a user-data pointer that holds an index into
 * BTWConfig.m_ConfigList and are forwarded to that instance. A window procedure fans notifications
 * out to the registered delegate lists, and a few routines stop the tracing thread and release the
 * logging library.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using wbtapiM;

internal partial class Module1
{
	/// <summary>
	/// Reads the pointer stored in the wrapper's first 8 bytes and reinterprets it; nothing is
	/// copied or checked, so an unconstructed wrapper yields whatever those bytes hold.
	/// </summary>
	internal unsafe static sbyte* GetPointer(ATL.ef* pThis)
	{
		return (sbyte*)*(long*)pThis;
	}

	internal unsafe static char* GetPointer(ATL.eg* pThis)
	{
		return (char*)*(long*)pThis;
	}

	/// <summary>
	/// Zeroing the slot is what makes a later IsNull return true and keeps AddressOf from
	/// overwriting a live pointer with garbage in front of it.
	/// </summary>
	internal unsafe static ATL.eb* Construct(ATL.eb* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	/// <summary>
	/// Returns the wrapper itself as the address of its pointer slot, so a callee writing through
	/// it replaces the held pointer directly without releasing any earlier value.
	/// </summary>
	internal unsafe static IEnumIDList** AddressOf(ATL.eh* pThis)
	{
		return (IEnumIDList**)pThis;
	}

	internal unsafe static ATL.ei* MemberAccess(ATL.eh* pThis)
	{
		return (ATL.ei*)*(long*)pThis;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNull(ATL.eh* pThis)
	{
		return *(long*)pThis == 0L;
	}

	internal unsafe static ATL.ee* Construct(ATL.ee* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static IShellFolder2* GetPointer(ATL.ej* pThis)
	{
		return (IShellFolder2*)*(long*)pThis;
	}

	internal unsafe static IShellFolder2** AddressOf(ATL.ej* pThis)
	{
		return (IShellFolder2**)pThis;
	}

	internal unsafe static ATL.ek* MemberAccess(ATL.ej* pThis)
	{
		return (ATL.ek*)*(long*)pThis;
	}

	internal unsafe static ATL.ed* Construct(ATL.ed* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static IShellFolder* GetPointer(ATL.el* pThis)
	{
		return (IShellFolder*)*(long*)pThis;
	}

	internal unsafe static IShellFolder** AddressOf(ATL.el* pThis)
	{
		return (IShellFolder**)pThis;
	}

	internal unsafe static ATL.em* MemberAccess(ATL.el* pThis)
	{
		return (ATL.em*)*(long*)pThis;
	}

	internal unsafe static char* GetPointer(ATL.en* pThis)
	{
		return (char*)*(long*)pThis;
	}

	internal unsafe static ATL.eh* Construct(ATL.eh* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static ATL.ej* Construct(ATL.ej* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static ATL.el* Construct(ATL.el* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	/// <summary>
	/// Writes newValue into the slot that dnr returns for key, storing the 32-bit value through an
	/// int cast.
	/// </summary>
	internal unsafe static void SetAt(eo* pThis, uint* key, uint newValue)
	{
		*(int*)dnr(pThis, key) = (int)newValue;
	}

	/// <summary>
	/// Frees only a buffer that differs from the caller's fixed stack buffer, so a conversion that
	/// fitted in the fixed buffer is never passed to free.
	/// </summary>
	internal unsafe static void FreeConversionBuffer(sbyte* pBuff, sbyte* pszFixedBuffer, int nFixedBufferLength)
	{
		if (pBuff != pszFixedBuffer)
		{
			free(pBuff);
		}
	}

	internal unsafe static void FreeConversionBuffer(char* pBuff, char* pszFixedBuffer, int nFixedBufferLength)
	{
		if (pBuff != pszFixedBuffer)
		{
			free(pBuff);
		}
	}

	/// <summary>
	/// Returns 1 when the two 32-bit values are equal and 0 otherwise; it is an equality test, not
	/// an ordering, and a null argument throws an invalid-argument exception instead.
	/// </summary>
	internal unsafe static int CompareElements(uint* pElement1, uint* pElement2)
	{
		if (pElement1 == null || pElement2 == null)
		{
			AfxThrowInvalidArgException();
		}
		return (*(int*)pElement1 == *(int*)pElement2) ? 1 : 0;
	}

	/// <summary>
	/// Only the key is copied into the first 4 bytes of the association; other members are left as
	/// the memory already held them.
	/// </summary>
	internal unsafe static eo.CAssoc* Construct(eo.CAssoc* pThis, uint* key)
	{
		*(int*)pThis = *(int*)key;
		return pThis;
	}

	internal unsafe static eo.CPair* Construct(eo.CPair* pThis, uint* keyval)
	{
		*(int*)pThis = *(int*)keyval;
		return pThis;
	}

	internal unsafe static void Dump(CObject* pThis, CDumpContext* dc)
	{
	}

	internal unsafe static void AssertValid(CObject* pThis)
	{
	}

	internal unsafe static void delete(void* pointer, void* place)
	{
	}

	/// <summary>
	/// Placement form: no memory is allocated and the supplied address is returned as is, which is
	/// why the matching delete overload above does nothing.
	/// </summary>
	internal unsafe static void* @new(ulong __unnamed000, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Raises an archive exception with cause 3 when eoc reports fewer bytes than nCount, so
	/// callers never see a short read.
	/// </summary>
	internal unsafe static void EnsureRead(CArchive* pThis, void* lpBuf, uint nCount)
	{
		if (eoc(pThis, lpBuf, nCount) != nCount)
		{
			AfxThrowArchiveException(3, null);
		}
	}

	internal unsafe static void Destruct(CObject* pThis)
	{
	}

	internal unsafe static CObject* Construct(CObject* pThis)
	{
		return pThis;
	}

	/// <summary>
	/// Maps a CRT error code to an exception: 22 and 34 and any unlisted value raise an
	/// invalid-argument exception, 12 raises a memory exception, and only 0 and 80 return normally,
	/// with the code passed back unchanged.
	/// </summary>
	internal static int AfxCrtErrorCheck(int error)
	{
		switch (error)
		{
		default:
			AfxThrowInvalidArgException();
			break;
		case 22:
		case 34:
			AfxThrowInvalidArgException();
			break;
		case 0:
		case 80:
			break;
		case 12:
			AfxThrowMemoryException();
			break;
		}
		return error;
	}

	/// <summary>
	/// Uses the same error mapping as AfxCrtErrorCheck on the result of memcpy_s, so a destination
	/// smaller than _N throws rather than returning an error code.
	/// </summary>
	internal unsafe static void CheckedMemcpy(void* _S1, ulong _S1max, void* _S2, ulong _N)
	{
		switch (memcpy_s(_S1, _S1max, _S2, _N))
		{
		default:
			AfxThrowInvalidArgException();
			break;
		case 22:
		case 34:
			AfxThrowInvalidArgException();
			break;
		case 0:
		case 80:
			break;
		case 12:
			AfxThrowMemoryException();
			break;
		}
	}

	/// <summary>
	/// Positive Win32 codes keep their low 16 bits and gain the 0x80070000 failure prefix; for
	/// example 5 becomes 0x80070005, while 0 and values with the top bit set are returned
	/// unchanged.
	/// </summary>
	internal static int HRESULT_FROM_WIN32(uint x)
	{
		return (int)(((int)x > 0) ? (x & 0xFFFFu | 2147942400u) : x);
	}

	/// <summary>
	/// Converts the thread's last Win32 error with the same formula as HRESULT_FROM_WIN32 and
	/// throws it; for error 14 the result equals the value ThrowHResult treats as out of memory.
	/// </summary>
	internal static void ThrowLastError()
	{
		uint error = GetLastError();
		ThrowHResult((int)(((int)error > 0) ? (error & 0xFFFFu | 0x80070000u) : error));
	}

	internal unsafe static void SetAt(CMapStringToPtr* pThis, char* key, void* newValue)
	{
		*(long*)eoh(pThis, key) = (long)newValue;
	}

	internal unsafe static void FreeMemory(void* p)
	{
		delete(p);
	}

	internal unsafe static void* AllocateMemory(ulong nSize)
	{
		return @new(nSize);
	}

	/// <summary>
	/// Returns a new BSTR holding a byte-for-byte copy of the held string, including any embedded
	/// nulls, or null when the wrapper is empty; the caller owns the copy.
	/// </summary>
	internal unsafe static char* Copy(ATL.CComBSTR* pThis)
	{
		ulong bstr = (ulong)*(long*)pThis;
		if (bstr == 0)
		{
			return null;
		}
		if (bstr != 0)
		{
			return SysAllocStringByteLen((sbyte*)*(long*)pThis, SysStringByteLen((char*)bstr));
		}
		return SysAllocStringByteLen(null, 0u);
	}

	/// <summary>
	/// Hands ownership of the BSTR to the caller and empties the wrapper, so the later Destruct
	/// frees nothing.
	/// </summary>
	internal unsafe static char* Detach(ATL.CComBSTR* pThis)
	{
		char* result = (char*)*(long*)pThis;
		*(long*)pThis = 0L;
		return result;
	}

	internal unsafe static char* GetPointer(ATL.CComBSTR* pThis)
	{
		return (char*)*(long*)pThis;
	}

	/// <summary>
	/// Returns the same pointer with no conversion, so the result aliases the input buffer and
	/// lives only as long as it does.
	/// </summary>
	internal unsafe static char* OLE2T(char* lp)
	{
		return lp;
	}

	internal unsafe static uint Length(ATL.CComBSTR* pThis)
	{
		return SysStringLen((char*)*(long*)pThis);
	}

	internal static uint GetConversionCodePage()
	{
		return 3u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNull(ATL.CComBSTR* pThis)
	{
		return *(long*)pThis == 0L;
	}

	/// <summary>
	/// The value -2147024882 equals 0x8007000E, which gets a memory exception; any other HRESULT,
	/// including success codes, becomes an OLE exception.
	/// </summary>
	internal static void ThrowHResult(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	/// <summary>
	/// Frees the held BSTR without clearing the slot, so the wrapper must not be used again
	/// afterwards.
	/// </summary>
	internal unsafe static void Destruct(ATL.CComBSTR* pThis)
	{
		SysFreeString((char*)*(long*)pThis);
	}

	internal unsafe static ATL.CComBSTR* Construct(ATL.CComBSTR* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static sbyte* strrchr(sbyte* _Str, int _Ch)
	{
		return gpm(_Str, _Ch);
	}

	internal unsafe static sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
	{
		return gpn(_Str, _SubStr);
	}

	internal unsafe static int Clear(ATL.CComVariant* pThis)
	{
		return VariantClear((tagVARIANT*)pThis);
	}

	internal unsafe static void Destruct(ATL.CComVariant* pThis)
	{
		VariantClear((tagVARIANT*)pThis);
	}

	/// <summary>
	/// Initialising the VARIANT before use lets the later VariantClear in Clear or Destruct run on
	/// an empty value.
	/// </summary>
	internal unsafe static ATL.CComVariant* Construct(ATL.CComVariant* pThis)
	{
		VariantInit((tagVARIANT*)pThis);
		return pThis;
	}

	/// <summary>
	/// Returns the first 32 bits of the GUID when dpm reports a nonzero result for it, and 0
	/// otherwise.
	/// </summary>
	internal unsafe static uint GetGuidPrefix(_GUID* guid)
	{
		if (dpm(guid) != 0)
		{
			return *(uint*)guid;
		}
		return 0u;
	}

	/// <summary>
	/// Passing -1 as the source length makes WideCharToMultiByte read up to and including the
	/// terminating null, so the output is null-terminated when it fits in maxUtf8Len bytes.
	/// </summary>
	internal unsafe static void NativeToUtf8(char* pNativeIn, int nativeCodePage, sbyte* pUtf8Out, int utf8CodePage, int maxUtf8Len)
	{
		WideCharToMultiByte((uint)utf8CodePage, 0u, pNativeIn, -1, pUtf8Out, maxUtf8Len, null, null);
	}

	internal unsafe static void Utf8ToNative(byte* pUtf8In, int utf8CodePage, char* pNativeOut, int nativeCodePage, int maxNativeLen)
	{
		dpw((sbyte*)pUtf8In, utf8CodePage, pNativeOut, nativeCodePage, maxNativeLen);
	}

	internal unsafe static void NativeToUtf8(char* pNativeIn, int nativeCodePage, byte* pUtf8Out, int utf8CodePage, int maxUtf8Len)
	{
		WideCharToMultiByte((uint)utf8CodePage, 0u, pNativeIn, -1, (sbyte*)pUtf8Out, maxUtf8Len, null, null);
	}

	/// <summary>
	/// Converts one ASCII hex digit to 0 to 15, accepting upper and lower case; any other character
	/// returns 255 because -1 is cast to a byte, for example 'B' (66) gives 66 - 55 = 11.
	/// </summary>
	internal static byte HexDigitValue(sbyte n)
	{
		// The unsigned comparison covers both bounds at once: characters below '0' wrap to a large
		// value and fail the test.
		if ((uint)(n - 48) <= 9u)
		{
			n -= 48;
		}
		else if ((uint)(n - 65) <= 5u)
		{
			n -= 55;
		}
		else if ((uint)(n - 97) <= 5u)
		{
			n -= 87;
		}
		else
		{
			n = -1;
		}
		return (byte)n;
	}

	internal unsafe static char* wcsstr(char* _Str, char* _SubStr)
	{
		return gpo(_Str, _SubStr);
	}

	internal unsafe static uint GetEnvironmentVariable(char* lpName, char* lpBuffer, uint nSize)
	{
		return GetEnvironmentVariableW(lpName, lpBuffer, nSize);
	}

	internal unsafe static void Destruct(CBTServiceCfgIterator* pThis)
	{
		esw((CBTCfgIterator*)pThis);
	}

	internal unsafe static void Destruct(CBTInstalledPimCfgIterator* pThis)
	{
		esw((CBTCfgIterator*)pThis);
	}

	[SpecialName]
	internal unsafe static std._Exception_ptr* CopyConstruct(std._Exception_ptr* pThis, std._Exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(pThis, _Rhs);
		return pThis;
	}

	/// <summary>
	/// _Count is in characters, so the byte count is doubled for 2-byte chars; memmove lets the
	/// source and destination overlap.
	/// </summary>
	internal unsafe static char* MoveChars(char* _First1, char* _First2, ulong _Count)
	{
		return (char*)memmove(_First1, _First2, _Count * 2);
	}

	internal unsafe static void AssignChar(char* _Left, char* _Right)
	{
		*(ushort*)_Left = *(ushort*)_Right;
	}

	internal unsafe static void AssignChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Copies the container's first pointer-sized field into the iterator; a null parent leaves the
	/// iterator unchanged.
	/// </summary>
	internal unsafe static void Adopt(std._Iterator_base12* pThis, std._Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(long*)pThis = *(long*)_Parent;
		}
	}

	[SpecialName]
	internal unsafe static std.jk* CopyConstruct(std.jk* pThis, std.jk* other)
	{
		return pThis;
	}

	internal unsafe static void Destruct(std.runtime_error* pThis)
	{
		esv((std.exception*)pThis);
	}

	/// <summary>
	/// Both locales end up holding the same implementation pointer, and eox is called with it after
	/// the copy.
	/// </summary>
	[SpecialName]
	internal unsafe static std.locale* CopyConstruct(std.locale* pThis, std.locale* _Right)
	{
		long impl = *(long*)_Right;
		*(long*)pThis = impl;
		eox(impl);
		return pThis;
	}

	internal unsafe static void Destruct(std.system_error* pThis)
	{
		esv((std.exception*)pThis);
	}

	internal unsafe static void Destruct(std.ios_base.failure* pThis)
	{
		esv((std.exception*)pThis);
	}

	/// <summary>
	/// The object's own storage is used as the critical section, so each Leave must match an
	/// earlier Enter on the same thread.
	/// </summary>
	internal unsafe static void Leave(cCriticalSection* pThis)
	{
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)pThis);
	}

	internal unsafe static void Enter(cCriticalSection* pThis)
	{
		EnterCriticalSection((_RTL_CRITICAL_SECTION*)pThis);
	}

	/// <summary>
	/// pUserData is a list index packed into a pointer, not an address; the index is not
	/// range-checked here, so it must still name a BTWConfig in m_ConfigList when the callback
	/// fires.
	/// </summary>
	internal unsafe static void OnLapStateChange(void* pUserData, byte* bda, byte* DevClass, byte* DevName, _GUID* guid, short sComPort, int lError)
	{
		uint index = (uint)(nint)pUserData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).LapStateChangeCallback(bda, DevClass, DevName, guid, sComPort, lError);
	}

	internal unsafe static void OnMapStateChange(void* pUserData, byte* bda, byte* DevClass, byte* DevName, int lHandle, int lStatus)
	{
		uint index = (uint)(nint)pUserData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).MAPStateChangeCallback(bda, DevClass, DevName, lHandle, lStatus);
	}

	internal unsafe static void OnMapMsgNotify(void* pUserData, int lHandle, int lStatus, int lValue1, int lValue2, char* lpSender)
	{
		uint index = (uint)(nint)pUserData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).MAPMsgNotifyCallback(lHandle, lStatus, lValue1, lValue2, new string(lpSender));
	}

	internal unsafe static void OnMapReadMsgComplete(void* pUserData, int lHandle, int lIndx, char* lpSender, char* lpMsg, char* lpTime, char* lpName, int lStatus)
	{
		uint index = (uint)(nint)pUserData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).MAPReadMsgCompleteCallback(lHandle, lIndx, new string(lpSender), new string(lpMsg), new string(lpTime), new string(lpName), lStatus);
	}

	/// <summary>
	/// The backup and restore callbacks carry the index in their trailing context argument rather
	/// than the first one, and hDevice is not passed on.
	/// </summary>
	internal unsafe static void OnBackupRestoreStatus(void* hDevice, uint dwobjectType, uint nCurrent, uint nTotal, void* pContext)
	{
		uint index = (uint)(nint)pContext;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).BackupRestoreStatusChange(dwobjectType, nCurrent, nTotal);
	}

	internal unsafe static void OnBackupRestoreObject(void* hDevice, uint dwobjectType, uint nAction, char* szName, void* pContext)
	{
		uint index = (uint)(nint)pContext;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).BackupRestoreObjectCallback(dwobjectType, nAction, szName);
	}

	internal unsafe static void OnObject(tOSIF_STOREID store_id, tagvObject* pObject, tOSIF_ERROR status, void* pUserData)
	{
		uint index = (uint)(nint)pUserData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).OnObjectCallback(store_id, pObject, status);
	}

	internal unsafe static void OnSyncSynchronize(void* pUserData, byte* bdAddr, int lError)
	{
		uint index = (uint)(nint)pUserData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).OnSyncSynchronizeCallback(bdAddr, lError);
	}

	internal unsafe static void OnSyncProgress(void* pUserData, byte* bda, int lDataType, int lCurrent, int lTotal, int lError)
	{
		uint index = (uint)(nint)pUserData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).OnSyncProgressCallback(bda, lDataType, lCurrent, lTotal, lError);
	}

	internal unsafe static void OnSyncAbort(void* pUserData, int lError)
	{
		uint index = (uint)(nint)pUserData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).OnSyncAbortCallback(lError);
	}

	internal unsafe static void OnSyncObject(void* pUserData, byte* bda, int lDataType, int lAction, char* pszName)
	{
		uint index = (uint)(nint)pUserData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).OnSyncObjectCallback(lDataType, lAction, pszName);
	}

	internal unsafe static void OnHspStateChange(void* userData, byte* bda, byte* dev_class, byte* bd_name, int lHandle, int lStatus)
	{
		uint index = (uint)(nint)userData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).HSPStateChangeCallback(bda, dev_class, bd_name, lHandle, lStatus);
	}

	internal unsafe static void OnLocalServiceStateChanged(void* userData, tBT_SERVICE_INFO* pInfo)
	{
		uint index = (uint)(nint)userData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).LocalServiceStateChangedCallback(pInfo);
	}

	internal unsafe static void OnVdpStatusChange(void* pUserData, int Status, byte* bd_addr)
	{
		uint index = (uint)(nint)pUserData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).VDPStatusChangeCallback(Status, bd_addr);
	}

	internal unsafe static void OnBusResponse(void* pUserData, byte* bda, int response)
	{
		uint index = (uint)(nint)pUserData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).BUSResponseCallback(bda, (uint)response);
	}

	internal unsafe static void OnActiveSyncState(void* pUserData, byte* bd_addr, int state)
	{
		uint index = (uint)(nint)pUserData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).ActiveSyncStateCallback(bd_addr, state);
	}

	internal unsafe static void OnVrResetConfig(void* pUserData)
	{
		uint index = (uint)(nint)pUserData;
		((BTWConfig)BTWConfig.m_ConfigList[(int)index]).VRResetConfigCallback();
	}

	/// <summary>
	/// Thread entry point that uses the same index-in-pointer scheme and returns the instance's
	/// exit code as the thread result.
	/// </summary>
	internal unsafe static uint DialupNotificationThreadProc(void* lpThreadParam)
	{
		uint index = (uint)(nint)lpThreadParam;
		return ((BTWConfig)BTWConfig.m_ConfigList[(int)index]).DialupNotificationThreadProcInternal();
	}

	/// <summary>
	/// Receives no user data, so it always goes to the instance selected by
	/// BTWConfig.m_dwCurrentInstance at the time it fires.
	/// </summary>
	internal static void OnFtpSendComplete()
	{
		((BTWConfig)BTWConfig.m_ConfigList[(int)BTWConfig.m_dwCurrentInstance]).FTPSendCompleteCallback();
	}

	internal static void OnRefresh()
	{
		((BTWConfig)BTWConfig.m_ConfigList[(int)BTWConfig.m_dwCurrentInstance]).RefreshCallback();
	}

	internal unsafe static void Destruct(CBtwDevClsids* pThis)
	{
		dyw((CBtwAddrGuidMap*)pThis);
	}

	/// <summary>
	/// Returns 1 for every notification without looking at its arguments.
	/// </summary>
	internal unsafe static int OnConnectionChange(ulong is_connected, byte* bda, byte* dc, byte* bdn)
	{
		return 1;
	}

	internal unsafe static int OnDeviceDiscovered(ulong is_new, byte* bda, byte* dc, byte* bdn)
	{
		return 1;
	}

	internal unsafe static void OutputDebugStringAnsi(sbyte* lpOutputString)
	{
		OutputDebugStringA(lpOutputString);
	}

	/// <summary>
	/// Handles three notification messages and passes every other message to DefWindowProcW;
	/// handled messages return 1.
	/// </summary>
	internal unsafe static long NotificationWindowProc(HWND__* hWnd, uint message, ulong wParam, long lParam)
	{
		// The ayi message refreshes only the gadget callbacks and leaves the settings callbacks
		// alone.
		if (message == ayi)
		{
			for (int i = 0; i < BTWConfig.gadgetCallbacks.Count; i++)
			{
				((_onDeviceUpdate)BTWConfig.gadgetCallbacks[i]).Invoke();
			}
		}
		else
		{
			if (message != ayg && message != aye)
			{
				return DefWindowProcW(hWnd, message, wParam, lParam);
			}
			int i;
			for (i = 0; i < BTWConfig.gadgetCallbacks.Count; i++)
			{
				((_onDeviceUpdate)BTWConfig.gadgetCallbacks[i]).Invoke();
			}
			// enable is false for ayg and true for aye, so each settings callback is told whether
			// the adapter side should be shown as enabled.
			i = ((message != ayg) ? 1 : 0);
			bool enable = (byte)((i != 0) ? 1u : 0u) != 0;
			for (i = 0; i < BTWConfig.settingsCallbacks.Count; i++)
			{
				((_onAdapterUpdate)BTWConfig.settingsCallbacks[i]).Invoke(enable);
			}
		}
		return 1L;
	}

	/// <summary>
	/// Bit 0 of flags decides whether the memory is freed after eqh runs; with flags 0 the object
	/// is only destroyed in place, and pThis is returned either way.
	/// </summary>
	internal unsafe static void* DeletingDestruct(CWBtAPI* pThis, uint flags)
	{
		eqh(pThis);
		if ((flags & 1) != 0)
		{
			delete(pThis);
		}
		return pThis;
	}

	internal unsafe static void* DeletingDestruct(CBtwHidApp* pThis, uint flags)
	{
		eib(pThis);
		if ((flags & 1) != 0)
		{
			delete(pThis);
		}
		return pThis;
	}

	internal unsafe static void Destruct(std.ks* pThis)
	{
		dvu(pThis);
	}

	/// <summary>
	/// Elements are 120 bytes apart, so position 2 lies 240 bytes past the base pointer held in the
	/// vector's first field; no bounds check is made.
	/// </summary>
	internal unsafe static sProvider.sAccount* ElementAt(std.ks* pThis, ulong _Pos)
	{
		return (sProvider.sAccount*)((long)(_Pos * 120) + *(long*)pThis);
	}

	internal unsafe static void Destruct(std.ld* pThis)
	{
	}

	[SpecialName]
	internal unsafe static std.ku* CopyConstruct(std.ku* pThis, std.ku* other)
	{
		return pThis;
	}

	internal unsafe static std.le* Construct(std.le* pThis, std.kw* _Al)
	{
		return pThis;
	}

	internal unsafe static void Destruct(std.le* pThis)
	{
	}

	[SpecialName]
	internal unsafe static std.kw* CopyConstruct(std.kw* pThis, std.kw* other)
	{
		return pThis;
	}

	internal unsafe static void Destruct(std.lh* pThis)
	{
	}

	internal unsafe static std.ky* Construct(std.ky* pThis)
	{
		return pThis;
	}

	[SpecialName]
	internal unsafe static std.ky* CopyConstruct(std.ky* pThis, std.ky* other)
	{
		return pThis;
	}

	internal unsafe static void Destroy(std.kt* pThis, char** first, char** last)
	{
	}

	internal unsafe static void Destruct(std.li* pThis)
	{
	}

	internal unsafe static std.la* Construct(std.la* pThis)
	{
		return pThis;
	}

	[SpecialName]
	internal unsafe static std.la* CopyConstruct(std.la* pThis, std.la* other)
	{
		return pThis;
	}

	internal unsafe static void Deallocate(std.ku* pThis, sbyte* _Ptr, ulong __unnamed001)
	{
		delete(_Ptr);
	}

	internal unsafe static void Deallocate(std.kw* pThis, char* _Ptr, ulong __unnamed001)
	{
		delete(_Ptr);
	}

	internal unsafe static void Deallocate(std.ky* pThis, sProvider.sAccount* _Ptr, ulong __unnamed001)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// 2305843009213693951 is 2^61 - 1, the unsigned 64-bit maximum divided by 8, which matches
	/// elements that are 8-byte pointers.
	/// </summary>
	internal unsafe static ulong MaxSize(std.kt* pThis)
	{
		return 2305843009213693951uL;
	}

	internal unsafe static void DestroyRange(std.kt* pThis, char** _First, char** _Last)
	{
	}

	internal unsafe static void Deallocate(std.la* pThis, char** _Ptr, ulong __unnamed001)
	{
		delete(_Ptr);
	}

	internal unsafe static ulong MaxSize(std.jw* pThis)
	{
		return 9223372036854775806uL;
	}

	internal unsafe static ulong MaxSize(std.la* pThis)
	{
		return 2305843009213693951uL;
	}

	internal unsafe static ulong MaxSize(std.kw* pThis)
	{
		return 9223372036854775807uL;
	}

	internal unsafe static char** Forward(char** _Val)
	{
		return _Val;
	}

	internal unsafe static char** Move(char** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the source pointer into the destination slot only when the slot is non-null; the
	/// finally block calls the placement delete if the copy does not complete, and that overload
	/// does nothing.
	/// </summary>
	internal unsafe static void ConstructValue(std.la* _Alval, char** _Pdest, char** _Src)
	{
		char** ptr = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				*(long*)_Pdest = *(long*)_Src;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(ptr, _Pdest);
			}
		}
	}

	internal unsafe static void DestroyRange(char** _First, char** _Last, std.la* _Al)
	{
	}

	internal unsafe static void Construct(std.la* pThis, char** _Ptr, char** _Val)
	{
		char** ptr = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)_Val;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag PtrCategory(sProvider.sAccount* first, sProvider.sAccount* last)
	{
		std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static std._Scalar_ptr_iterator_tag PtrCategory(char** first, char** last)
	{
		std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static void DestroyRange(char** _First, char** _Last, std.la* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
	{
	}

	internal unsafe static void DestroyValue(std.ky* _Alval, sProvider.sAccount* _Pdest)
	{
		dxv(_Pdest);
	}

	/// <summary>
	/// Ignores its argument and always returns null.
	/// </summary>
	internal unsafe static char** NullPointer(char** value)
	{
		return null;
	}

	internal unsafe static void Destroy(std.ky* pThis, sProvider.sAccount* _Ptr)
	{
		dxv(_Ptr);
	}

	internal unsafe static void Destroy(sProvider.sAccount* _Ptr)
	{
		dxv(_Ptr);
	}

	/// <summary>
	/// Same pattern as the other deleting destructors: dxv always runs, and the memory is freed
	/// only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DeletingDestruct(sProvider.sAccount* pThis, uint flags)
	{
		dxv(pThis);
		if ((flags & 1) != 0)
		{
			delete(pThis);
		}
		return pThis;
	}

	internal unsafe static int GetClassName(HWND__* hWnd, char* lpClassName, int nMaxCount)
	{
		return GetClassNameW(hWnd, lpClassName, nMaxCount);
	}

	internal unsafe static char** AddressOf(ATL.CComBSTR* pThis)
	{
		return (char**)pThis;
	}

	internal unsafe static void* AllocateBytes(ulong sz)
	{
		return @new(sz);
	}

	/// <summary>
	/// Calls dyf on the held data pointer and clears the slot, so a second Destruct or Free on the
	/// same object does nothing.
	/// </summary>
	internal unsafe static void Destruct(_bstr_t* pThis)
	{
		ulong bstr = (ulong)*(long*)pThis;
		if (bstr != 0)
		{
			dyf(bstr);
			*(long*)pThis = 0L;
		}
	}

	internal unsafe static void Free(_bstr_t* pThis)
	{
		ulong bstr = (ulong)*(long*)pThis;
		if (bstr != 0)
		{
			dyf(bstr);
			*(long*)pThis = 0L;
		}
	}

	internal unsafe static char** AddressOf(_bstr_t.Data_t* pThis)
	{
		return (char**)pThis;
	}

	internal unsafe static int GuidsEqual(_GUID* guidOne, _GUID* guidOther)
	{
		return IsEqualGUID(guidOne, guidOther);
	}

	internal unsafe static int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
	{
		return CreateDirectoryW(lpPathName, lpSecurityAttributes);
	}

	internal unsafe static char* wmemmove(char* _S1, char* _S2, ulong _N)
	{
		return (char*)memmove(_S1, _S2, _N * 2);
	}

	/// <summary>
	/// Signals the stop event blu, waits at most 3000 ms for the blt handle, then closes and clears
	/// blt; a handle still running after the timeout is closed anyway.
	/// </summary>
	internal unsafe static void StopMonitoringWppTracingRegKey()
	{
		if (blu != null && blt != null)
		{
			SetEvent(blu);
			WaitForSingleObject(blt, 3000u);
			CloseHandle(blt);
			// Clearing blt makes any later call skip the whole block, while blu stays set.
			blt = null;
		}
	}

	internal unsafe static void StopWppTracing()
	{
		if (blu != null && blt != null)
		{
			SetEvent(blu);
			WaitForSingleObject(blt, 3000u);
			CloseHandle(blt);
			blt = null;
		}
	}

	internal unsafe static CWppLogMsg* Construct(CWppLogMsg* pThis)
	{
		return pThis;
	}

	/// <summary>
	/// Unloads the library held in blv and clears both blv and blw, so a function pointer taken
	/// from the library cannot be used after it is freed.
	/// </summary>
	internal unsafe static void Destruct(CWppLogMsg* pThis)
	{
		if (blv != (void*)0)
		{
			FreeLibrary(blv);
			blv = null;
			blw = null;
		}
	}

	/// <summary>
	/// Arranges for ReleaseWppLogLibrary to run at exit; because it checks blv first, it is
	/// harmless if Destruct already released the library.
	/// </summary>
	internal unsafe static void RegisterWppLogCleanup()
	{
		_atexit_m(&ReleaseWppLogLibrary);
	}

	internal unsafe static void ReleaseWppLogLibrary()
	{
		if (blv != (void*)0)
		{
			FreeLibrary(blv);
			blv = null;
			blw = null;
		}
	}

	/// <summary>
	/// Splits the code into a 6-bit field from bits 2 to 7 and a group from bits 8 to 12 minus one,
	/// then picks a message id; anything unmatched returns 13080.
	/// </summary>
	internal static uint MapControlCodeToMessageId(uint cod)
	{
		uint field = cod >> 2 & 0x3F;
		// A group of zero wraps to a large unsigned value, fails every case and falls through to
		// 13080; for example 0x108 gives field 2 and group 0, which returns 20575.
		uint group = (cod >> 8 & 0x1F) - 1;
		if (group > 4)
		{
			switch (group)
			{
			case 5u:
				if (field != 8 && field != 32)
				{
					break;
				}
				return 13080u;
			}
		}
		else
		{
			switch (group)
			{
			case 4u:
			{
				// In group 4 only bits 4 and 5 of the field matter: 16 gives 20623, 32 gives
				// 20629, and 0 or 48 give 20635.
				return (field & 0x30) switch
				{
					16u => 20623u, 
					32u => 20629u, 
					_ => 20635u, 
				};
			}
			case 0u:
				switch (field)
				{
				default:
					// Fields 4 and 5 share 13080 with fields 1 and 3, while field 0 and fields
					// above 5 reach the same value through the fall-through return.
					if (field > 3 && field <= 5)
					{
						return 13080u;
					}
					break;
				case 1u:
					return 13080u;
				case 2u:
					return 20575u;
				case 3u:
					return 13080u;
				}
				break;
			case 1u:
				// Field 0 and fields above 4 fall through to the default 13080.
				if (field > 0)
				{
					if (field <= 3)
					{
						return 13080u;
					}
					if (field == 4)
					{
						return 20570u;
					}
				}
				break;
			case 2u:
				return 20571u;
			case 3u:
				return 13080u;
			}
		}
		return 13080u;
	}

	/// <summary>
	/// The destination is treated as a 520-character buffer; wcscpy_s returns a nonzero code
	/// instead of overflowing when the source is longer.
	/// </summary>
	internal unsafe static int CopyPath(a.mj* _Dest, char* _Source)
	{
		return wcscpy_s((char*)_Dest, 520uL, _Source);
	}

	internal unsafe static int AppendPath(a.mj* _Dest, char* _Source)
	{
		return wcscat_s((char*)_Dest, 520uL, _Source);
	}

	/// <summary>
	/// The name buffer holds 281 characters including the terminator, so the combined length must
	/// stay below that or wcscat_s fails.
	/// </summary>
	internal unsafe static int AppendName(a.no* _Dest, char* _Source)
	{
		return wcscat_s((char*)_Dest, 281uL, _Source);
	}

	internal unsafe static long GetTimeSpan(ATL.CTimeSpan* pThis)
	{
		return *(long*)pThis;
	}

	internal unsafe static ATL.CTimeSpan* Construct(ATL.CTimeSpan* pThis, long time)
	{
		*(long*)pThis = time;
		return pThis;
	}

	internal unsafe static ATL.CTime* Construct(ATL.CTime* pThis, long time)
	{
		*(long*)pThis = time;
		return pThis;
	}

	/// <summary>
	/// Stores the current time from _time64 as a 64-bit count of seconds.
	/// </summary>
	internal unsafe static ATL.CTime* ConstructCurrentTime(ATL.CTime* pThis)
	{
		*(long*)pThis = _time64(null);
		return pThis;
	}

	internal unsafe static ATL.CTimeSpan* Construct(ATL.CTimeSpan* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static ATL.CTime* Construct(ATL.CTime* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static sbyte* MoveChars(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		return (sbyte*)memmove(_First1, _First2, _Count);
	}

	internal unsafe static void Adopt(std._Iterator_base0* pThis, void* parent)
	{
	}

	/// <summary>
	/// Only the first byte is zeroed; the rest of the object is left as the memory held it.
	/// </summary>
	internal unsafe static cProviderSettingsXML* Construct(cProviderSettingsXML* pThis)
	{
		*(sbyte*)pThis = 0;
		return pThis;
	}

	internal unsafe static void TraceFunc(sbyte* str)
	{
		BtwTrace(str);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool findNumNetInList(char* bstrList, char* bstrProviderID)
	{
		// Parses the provider ID as a base-10 number and defers to the numeric overload; text that
		// is not a number parses as 0.
		return findNumNetInList(bstrList, wcstol(bstrProviderID, null, 10));
	}

	internal unsafe static ATL.ny* Construct(ATL.ny* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static IXMLDOMNamedNodeMap** AddressOf(ATL.oc* pThis)
	{
		return (IXMLDOMNamedNodeMap**)pThis;
	}

	internal unsafe static ATL.od* MemberAccess(ATL.oc* pThis)
	{
		return (ATL.od*)*(long*)pThis;
	}

	internal unsafe static ATL.nz* Construct(ATL.nz* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static IXMLDOMNode* GetPointer(ATL.oe* pThis)
	{
		return (IXMLDOMNode*)*(long*)pThis;
	}

	internal unsafe static IXMLDOMNode** AddressOf(ATL.oe* pThis)
	{
		return (IXMLDOMNode**)pThis;
	}

	internal unsafe static ATL.of* MemberAccess(ATL.oe* pThis)
	{
		return (ATL.of*)*(long*)pThis;
	}

	internal unsafe static ATL.oa* Construct(ATL.oa* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static IXMLDOMDocument* GetPointer(ATL.og* pThis)
	{
		return (IXMLDOMDocument*)*(long*)pThis;
	}

	internal unsafe static IXMLDOMDocument** AddressOf(ATL.og* pThis)
	{
		return (IXMLDOMDocument**)pThis;
	}

	internal unsafe static std.ld* Construct(std.ld* pThis, std.ku* _Al)
	{
		return pThis;
	}
}
