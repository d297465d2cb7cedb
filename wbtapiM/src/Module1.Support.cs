/*
 * Gathers small unmanaged helpers that the rest of Module1 calls through raw pointers: iterator
 * and allocator shims for sProvider.sAccount storage, string, BSTR, VARIANT and handle wrappers,
 * checked unsigned arithmetic, OLE date sign mapping, and lookups that forward to egb and egc.
 * Most wrappers treat the first 8 bytes of a struct as the one pointer or handle they read and
 * write. The second half drives module load and unload. InitializeLanguageSupport counts the app
 * domain in appDomainCount and keeps a failure message in a GC handle. Cleanup, DomainUnload and
 * NativeExitCallback undo that work. A reference-counted lock object sits behind the exit tables
 * set up by _initatexit_m and _initatexit_app_domain.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal unsafe partial class Module1
{
  /// <summary>
  /// Returns the allocator pointer it was given, with nothing copied or allocated.
  /// </summary>
  internal static unsafe std.ku* CopyAllocator(std.ku* b)
  {
    return b;
  }

  /// <summary>
  /// Copies the pointer-sized value at b into c and returns c, so the result can be passed on
  /// directly.
  /// </summary>
  internal static unsafe std.oh* CopyIterator(
    std.ks* b,
    std.oh* c)
  {
    *(long*) c = *(long*) b;
    return c;
  }

  internal static unsafe void DestroyAccountRange(std.ks* b, sProvider.sAccount* c, sProvider.sAccount* f)
  {
  }

  /// <summary>
  /// Writes a zero pointer into the first 8 bytes and returns b. InitNullOe, InitNullOg and
  /// InitSafeAllocaHead do the same for their own types.
  /// </summary>
  internal static unsafe ATL.oc* InitNullOc(ATL.oc* b)
  {
    *(long*) b = 0L;
    return b;
  }

  internal static unsafe ATL.oe* InitNullOe(ATL.oe* b)
  {
    *(long*) b = 0L;
    return b;
  }

  internal static unsafe ATL.og* InitNullOg(ATL.og* b)
  {
    *(long*) b = 0L;
    return b;
  }

  /// <summary>
  /// Forwards to edc with start 0 and count ulong.MaxValue. AssignString passes identical
  /// arguments, so the two behave alike.
  /// </summary>
  internal static unsafe std.jl* CopyAssignString(std.jl* b, std.jl* _Right)
  {
    return Module1.edc(b, _Right, 0UL, ulong.MaxValue);
  }

  internal static unsafe ulong MaxSizeKs(std.ks* b) => 153722867280912930;

  /// <summary>
  /// Stores only _Parg as the iterator's pointer and does not read _Pvector. InitConstIterator
  /// follows the same pattern, and IteratorsEqual and IteratorsNotEqual compare just these stored
  /// pointers.
  /// </summary>
  internal static unsafe std.oh* InitVectorIterator(std.oh* b, sProvider.sAccount* _Parg, std._Container_base0* _Pvector)
  {
    *(long*) b = (long) _Parg;
    return b;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IteratorsNotEqual(std.nx* b, std.nx* _Right)
  {
    return *(long*) b != *(long*) _Right;
  }

  internal static unsafe std.jl* AssignString(std.jl* b, std.jl* _Right)
  {
    return Module1.edc(b, _Right, 0UL, ulong.MaxValue);
  }

  internal static unsafe ulong MaxSizeKy(std.ky* b) => 153722867280912930;

  internal static unsafe std.nx* InitConstIterator(std.nx* b, sProvider.sAccount* _Parg, std._Container_base0* _Pvector)
  {
    *(long*) b = (long) _Parg;
    return b;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IteratorsEqual(std.nx* b, std.nx* _Right)
  {
    return *(long*) b == *(long*) _Right;
  }

  internal static unsafe ulong MaxStringSize(std.jl* b) => 18446744073709551614;

  internal static unsafe void CopyConstIterator(std.nx* b, std.nx* c)
  {
  }

  internal static unsafe ulong MaxSizeKu(std.ku* b) => ulong.MaxValue;

  internal static unsafe sProvider.sAccount* AddressOfAccount(sProvider.sAccount* _Val) => _Val;

  /// <summary>
  /// Copy-constructs *_Src into _Pdest through ecd, and a null destination counts as done with
  /// nothing built. If ecd throws, constructed is still false, so the finally block passes the
  /// destination to Module1.delete before the exception leaves. ConstructAccountAt,
  /// AllocatorConstruct, AllocatorConstructAt, ConstructInPlace, ConstructCopy and
  /// AllocatorConstructCopy repeat this shape.
  /// </summary>
  internal static unsafe void ConstructAccount(std.ky* _Alval, sProvider.sAccount* _Pdest, sProvider.sAccount* _Src)
  {
    sProvider.sAccount* ptr1 = _Pdest;
    bool constructed = false;
    try
    {
      if (_Pdest == null)
      {
        constructed = true;
      }
      else
      {
        Module1.ecd(_Pdest, _Src);
        constructed = true;
      }
    }
    finally
    {
      if (!constructed)
        Module1.delete((void*) ptr1, (void*) _Pdest);
    }
  }

  internal static unsafe void ConstructAccountAt(std.ky* _Alval, sProvider.sAccount* _Pdest, sProvider.sAccount* _Src)
  {
    sProvider.sAccount* ptr2;
    void* ptr3 = (void*) (ptr2 = _Pdest);
    bool constructed = false;
    try
    {
      if (_Pdest == null)
      {
        constructed = true;
      }
      else
      {
        Module1.ecd(_Pdest, _Src);
        constructed = true;
      }
    }
    finally
    {
      if (!constructed)
        Module1.delete((void*) ptr2, ptr3);
    }
  }

  /// <summary>
  /// The tag argument only selects which eem overload runs. The result is whatever eem returns.
  /// </summary>
  internal static unsafe sProvider.sAccount* CopyAccounts(sProvider.sAccount* _First, sProvider.sAccount* _Last, sProvider.sAccount* _Dest)
  {
    return Module1.eem(_First, _Last, _Dest, new std._Nonscalar_ptr_iterator_tag());
  }

  internal static unsafe void AllocatorConstruct(std.ky* b, sProvider.sAccount* _Ptr, sProvider.sAccount* _Val)
  {
    sProvider.sAccount* ptr2;
    void* ptr3 = (void*) (ptr2 = _Ptr);
    bool constructed = false;
    try
    {
      if (_Ptr == null)
      {
        constructed = true;
      }
      else
      {
        Module1.ecd(_Ptr, _Val);
        constructed = true;
      }
    }
    finally
    {
      if (!constructed)
        Module1.delete((void*) ptr2, ptr3);
    }
  }

  internal static unsafe sProvider.sAccount* MoveAccount(sProvider.sAccount* _Arg) => _Arg;

  internal static unsafe void AllocatorConstructAt(std.ky* b, sProvider.sAccount* _Ptr, sProvider.sAccount* _Val)
  {
    sProvider.sAccount* ptr2 = _Ptr;
    bool constructed = false;
    try
    {
      if (_Ptr == null)
      {
        constructed = true;
      }
      else
      {
        Module1.ecd(_Ptr, _Val);
        constructed = true;
      }
    }
    finally
    {
      if (!constructed)
        Module1.delete((void*) ptr2, (void*) _Ptr);
    }
  }

  internal static unsafe sProvider.sAccount* ForwardAccount(sProvider.sAccount* _Arg) => _Arg;

  /// <summary>
  /// Forwards to eez with the allocator, a zero long argument and the same tag used by
  /// CopyAccounts.
  /// </summary>
  internal static unsafe sProvider.sAccount* UninitializedCopyAccounts(sProvider.sAccount* _First, sProvider.sAccount* _Last, sProvider.sAccount* _Dest, std.ky* _Al)
  {
    return Module1.eez(_First, _Last, _Dest, _Al, 0L, new std._Nonscalar_ptr_iterator_tag());
  }

  internal static unsafe void ConstructInPlace(sProvider.sAccount* _Ptr, sProvider.sAccount* _Val)
  {
    sProvider.sAccount* ptr2;
    void* ptr3 = (void*) (ptr2 = _Ptr);
    bool constructed = false;
    try
    {
      if (_Ptr == null)
      {
        constructed = true;
      }
      else
      {
        Module1.ecd(_Ptr, _Val);
        constructed = true;
      }
    }
    finally
    {
      if (!constructed)
        Module1.delete((void*) ptr2, ptr3);
    }
  }

  internal static unsafe sProvider.sAccount* ForwardAccountRef(sProvider.sAccount* _Arg) => _Arg;

  /// <summary>
  /// Ignores b and always returns a null sAccount pointer.
  /// </summary>
  internal static unsafe sProvider.sAccount* GetNullAccount(sProvider.sAccount* b) => (sProvider.sAccount*) 0;

  internal static unsafe void ConstructCopy(std.ky* _Alval, sProvider.sAccount* _Pdest, sProvider.sAccount* _Src)
  {
    sProvider.sAccount* ptr1 = _Pdest;
    bool constructed = false;
    try
    {
      if (_Pdest == null)
      {
        constructed = true;
      }
      else
      {
        Module1.ecd(_Pdest, _Src);
        constructed = true;
      }
    }
    finally
    {
      if (!constructed)
        Module1.delete((void*) ptr1, (void*) _Pdest);
    }
  }

  internal static unsafe void AllocatorConstructCopy(std.ky* b, sProvider.sAccount* _Ptr, sProvider.sAccount* _Val)
  {
    sProvider.sAccount* ptr2 = _Ptr;
    bool constructed = false;
    try
    {
      if (_Ptr == null)
      {
        constructed = true;
      }
      else
      {
        Module1.ecd(_Ptr, _Val);
        constructed = true;
      }
    }
    finally
    {
      if (!constructed)
        Module1.delete((void*) ptr2, (void*) _Ptr);
    }
  }

  internal static unsafe sProvider.sAccount* ForwardAccountValue(sProvider.sAccount* _Arg) => _Arg;

  /// <summary>
  /// Returns the same pointer, with no conversion or copy.
  /// </summary>
  internal static unsafe char* OLE2W(char* lp) => lp;

  internal static unsafe ATL._ATL_SAFE_ALLOCA_IMPL.ok* InitSafeAllocaHead(ATL._ATL_SAFE_ALLOCA_IMPL.ok* b)
  {
    *(long*) b = 0L;
    return b;
  }

  /// <summary>
  /// Unlike OSIF_Free, this hands p to free without a null check.
  /// </summary>
  internal static unsafe void FreeMemory(void* p) => free(p);

  internal static unsafe sbyte* strchr(sbyte* _Str, int _Ch) => Module1.gps(_Str, _Ch);

  internal static unsafe long DispatchMessage(tagMSG* lpMsg)
  {
    return Module1.DispatchMessageW(lpMsg);
  }

  /// <summary>
  /// MsGetBdaByName and MsGetNameByBda share egb and differ only in the last argument: 1 here, 0 in
  /// MsGetNameByBda. In both, name is passed before pBda, and egb's result is narrowed to int.
  /// </summary>
  internal static unsafe int MsGetBdaByName(char* name, byte* pBda)
  {
    return (int) Module1.egb(name, pBda, 1);
  }

  internal static unsafe int MsGetNameByBda(byte* pBda, char* name)
  {
    return (int) Module1.egb(name, pBda, 0);
  }

  /// <summary>
  /// The Reg variants repeat this 1/0 pairing over egc.
  /// </summary>
  internal static unsafe int MsGetBdaByNameReg(char* name, byte* pBda)
  {
    return (int) Module1.egc(name, pBda, 1);
  }

  internal static unsafe int MsGetNameByBdaReg(byte* pBda, char* name)
  {
    return (int) Module1.egc(name, pBda, 0);
  }

  /// <summary>
  /// A null pointer returns at once, so free only ever sees non-null pointers from here.
  /// </summary>
  internal static unsafe void OSIF_Free(void* p)
  {
    if (p == null)
      return;
    free(p);
  }

  /// <summary>
  /// egn runs on every call before cqh is read, and cqh is then returned as a byte pointer.
  /// </summary>
  internal static unsafe sbyte* GetCachedString()
  {
    Module1.egn();
    return (sbyte*) Module1.cqh;
  }

  /// <summary>
  /// Code page 0 is the ANSI code page. A source length of -1 makes the conversion run up to and
  /// include the wide terminator. len is the output buffer size in bytes, and the conversion's
  /// result is not returned.
  /// </summary>
  internal static unsafe void CopyTCHAR(sbyte* psz, char* ptsz, ulong len)
  {
    Module1.WideCharToMultiByte(0U, 0U, ptsz, -1, psz, (int) len, (sbyte*) (void*) 0, (int*) (void*) 0);
  }

  /// <summary>
  /// Same conversion as CopyTCHAR, with the wide text taken from eov applied to the date string.
  /// </summary>
  internal static unsafe void strDateToCharDate(ATL.fh* sDate, sbyte* pszDate, ulong nBufSize)
  {
    Module1.WideCharToMultiByte(0U, 0U, Module1.eov((ATL.fi*) sDate), -1, pszDate, (int) nBufSize, (sbyte*) (void*) 0, (int*) (void*) 0);
  }

  /// <summary>
  /// Passes the full lstrlenW length of pszSrc to egw. A negative HRESULT is handed to dou, and b
  /// is returned once dou returns.
  /// </summary>
  internal static unsafe ATL.CComBSTR* CreateBstr(ATL.CComBSTR* b, char* pszSrc)
  {
    int hr;
    if ((hr = Module1.egw(b, pszSrc, Module1.lstrlenW(pszSrc))) < 0)
      Module1.dou(hr);
    return b;
  }

  /// <summary>
  /// Checks for overflow before adding. With tLeft 4000000000 and tRight 300000000, uint.MaxValue -
  /// tLeft is 294967295, which is smaller than tRight. The error code is then returned and
  /// *ptResult is left unchanged; otherwise the sum is stored and 0 returned.
  /// </summary>
  internal static unsafe int UIntAdd(uint* ptResult, uint tLeft, uint tRight)
  {
    if (uint.MaxValue - tLeft < tRight)
      return -2147024362;
    *ptResult = tLeft + tRight;
    return 0;
  }

  internal static unsafe int UIntMult(uint* piResult, uint iLeft, uint iRight)
  {
    // Multiplying in 64 bits cannot overflow, so the test is exact. 65536 × 65536 = 4294967296
    // exceeds uint.MaxValue and fails, while 65535 × 65537 = 4294967295 just fits.
    ulong product = (ulong) iLeft * (ulong) iRight;
    if (product > (ulong) uint.MaxValue)
      return -2147024362;
    *piResult = (uint) product;
    return 0;
  }

  internal static unsafe int ocslen(char* x) => Module1.lstrlenW(x);

  /// <summary>
  /// Unlike CreateBstr, the HRESULT from egw goes back to the caller instead of to dou.
  /// </summary>
  internal static unsafe int AppendToBstr(ATL.CComBSTR* b, char* lpsz)
  {
    return Module1.egw(b, lpsz, Module1.lstrlenW(lpsz));
  }

  /// <summary>
  /// Moves ownership from src to b. The old string in b is freed with SysFreeString, b takes src's
  /// pointer, and src is zeroed so only b will free it. When both already hold the same pointer
  /// nothing changes, so a string is never freed while b still holds it.
  /// </summary>
  internal static unsafe ATL.CComBSTR* MoveAssignBstr(ATL.CComBSTR* b, ATL.CComBSTR* src)
  {
    ulong ptr = (ulong) *(long*) b;
    if ((long) ptr != *(long*) src)
    {
      Module1.SysFreeString(ptr);
      *(long*) b = *(long*) src;
      *(long*) src = 0L;
    }
    return b;
  }

  internal static unsafe char* wcschr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
  {
    return Module1.gpu(_Str, _Ch);
  }

  /// <summary>
  /// Values greater than the small negative cutoff, including all non-negative dates, pass through
  /// unchanged; only earlier dates are mapped.
  /// </summary>
  internal static double DoubleFromDate(double f)
  {
    if (f > -5.787037037037037E-06)
      return f;
    // OLE dates before day zero store the time of day as a positive fraction below a negative day
    // count. This turns that into a continuous value, e.g. -1.25 (day -1, 6:00) becomes -0.75:
    // the day count -1 is the value rounded up.
    double day = Math.Ceiling(f);
    return day - f + day;
  }

  /// <summary>
  /// Uses Floor where DoubleFromDate uses Ceiling. For example, -2.25 floors to -3, leaving a
  /// remainder of 0.75, which gives -3.75; DoubleFromDate maps -3.75 back to -2.25.
  /// </summary>
  internal static double DateFromDouble(double date)
  {
    if (date > -5.787037037037037E-06)
      return date;
    // Inverse of DoubleFromDate: -0.75 rounds down to -1, the 0.25 remainder is subtracted and
    // gives -1.25 again.
    double day = Math.Floor(date);
    double timeOfDay = date - day;
    return day - timeOfDay;
  }

  /// <summary>
  /// GetTotalDays and GetOleDateValue both read the first 8 bytes of the object as the double it
  /// holds.
  /// </summary>
  internal static unsafe double GetTotalDays(ATL.COleDateTimeSpan* b) => *(double*) b;

  internal static unsafe double GetOleDateValue(ATL.COleDateTime* b) => *(double*) b;

  /// <summary>
  /// Forwards to ehs, with the COleDateTime's own storage as the output double.
  /// </summary>
  internal static unsafe int SetFromSystemTime(ATL.COleDateTime* b, _SYSTEMTIME* systimeSrc)
  {
    return Module1.ehs(systimeSrc, (double*) b);
  }

  /// <summary>
  /// Maps lType 0 to 1 and 1 to 4; every other value yields 0.
  /// </summary>
  internal static uint ConvertTypeFlag(int lType)
  {
    return (uint) (lType == 0 ? 1 : (lType == 1 ? 4 : 0));
  }

  internal static int _AfxInitManaged() => 0;

  /// <summary>
  /// DeleteCriticalSection releases the section's resources, so it must not be entered again
  /// afterwards. This always returns 0.
  /// </summary>
  internal static unsafe int TermCriticalSection(ATL.CComCriticalSection* b)
  {
    Module1.DeleteCriticalSection((_RTL_CRITICAL_SECTION*) b);
    return 0;
  }

  /// <summary>
  /// Returns VariantCopy's HRESULT unchanged, without raising an error.
  /// </summary>
  internal static unsafe int CopyVariant(ATL.CComVariant* b, tagVARIANT* pSrc)
  {
    return Module1.VariantCopy((tagVARIANT*) b, pSrc);
  }

  [SpecialName]
  internal static unsafe ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* b, ATL.CFileTimeSpan* span)
  {
    *(long*) b = *(long*) span;
    return b;
  }

  /// <summary>
  /// Returns b without reading dcSrc.
  /// </summary>
  [SpecialName]
  internal static unsafe CDumpContext* AssignDumpContext(CDumpContext* b, CDumpContext* dcSrc)
  {
    return b;
  }

  /// <summary>
  /// Reads h's value before clearing it. If b and h are the same object, the handle is written back
  /// and kept; otherwise h ends up zero and b holds the handle.
  /// </summary>
  [SpecialName]
  internal static unsafe ATL.CHandle* MoveHandle(ATL.CHandle* b, ATL.CHandle* h)
  {
    void* ptr = (void*) *(long*) h;
    *(long*) h = 0L;
    *(long*) b = (long) ptr;
    return b;
  }

  internal static unsafe void AttachHandle(ATL.CHandle* b, void* h) => *(long*) b = (long) h;

  /// <summary>
  /// Hands the handle to the caller and zeroes the stored value, so the wrapper no longer refers to
  /// it.
  /// </summary>
  internal static unsafe void* DetachHandle(ATL.CHandle* b)
  {
    long handle = *(long*) b;
    *(long*) b = 0L;
    return (void*) handle;
  }

  internal static unsafe ATL.CAtlReleaseManagedClassFactories* InitReleaseFactories(
    ATL.CAtlReleaseManagedClassFactories* b)
  {
    return b;
  }

  /// <summary>
  /// Passes eko's address to _atexit_m as a parameterless static callback.
  /// </summary>
  internal static unsafe void RegisterExitCleanup() => Module1._atexit_m((delegate*<void>) &Module1.eko);

  /// <summary>
  /// Non-negative HRESULTs, success or warning codes, return quietly; negative ones go to
  /// _com_issue_error.
  /// </summary>
  internal static void CheckHResult(int hr)
  {
    if (hr >= 0)
      return;
    Module1._com_issue_error(hr);
  }

  [SpecialName]
  internal static unsafe _variant_t* CopyVariantT(_variant_t* b, _variant_t* varSrc)
  {
    // VariantCopy clears its destination before copying, so VariantInit first turns uninitialised
    // bytes into an empty VARIANT. A failed copy is raised through _com_issue_error.
    Module1.VariantInit((tagVARIANT*) b);
    int hr = Module1.VariantCopy((tagVARIANT*) b, (tagVARIANT*) varSrc);
    if (hr < 0)
      Module1._com_issue_error(hr);
    return b;
  }

  internal static unsafe int GetObject(void* h, int c, void* pv)
  {
    return Module1.GetObjectW(h, c, pv);
  }

  /// <summary>
  /// uint.MaxValue marks that no reason has been recorded. IsProcessAttach and IsProcessDetach test
  /// for the values 1 and 0.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool HasNativeDllMainReason() => Module1.__native_dllmain_reason != uint.MaxValue;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsProcessAttach() => Module1.__native_dllmain_reason == 1U;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsProcessDetach() => Module1.__native_dllmain_reason == 0U;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool HasNativeVcclritReason() => Module1.__native_vcclrit_reason != uint.MaxValue;

  /// <summary>
  /// Returns false only while a DllMain reason of 1 or 0 is recorded and no vcclrit reason is.
  /// Reason 1 with vcclrit reason uint.MaxValue gives false, while reason 2 gives true.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsManagedCodeSafe()
  {
    return Module1.__native_dllmain_reason == uint.MaxValue || Module1.__native_vcclrit_reason != uint.MaxValue || Module1.__native_dllmain_reason != 1U && Module1.__native_dllmain_reason != 0U;
  }

  /// <summary>
  /// Always throws. innerException is the failure being handled, and nestedException is the one
  /// raised while handling it; it is null for throws of non-Exception objects.
  /// </summary>
  internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
  {
    throw new d.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
  }

  internal static void ThrowModuleLoadException(string errorMessage)
  {
    throw new d.ModuleLoadException(errorMessage);
  }

  internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
  {
    throw new d.ModuleLoadException(errorMessage, innerException);
  }

  internal static void RegisterModuleUninitializer(EventHandler handler)
  {
    d.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
  }

  /// <summary>
  /// Ignores cookie, boxes int.MaxValue for GC.KeepAlive, and returns 0.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe int DoNothingCallback(void* cookie)
  {
    GC.KeepAlive((object) int.MaxValue);
    return 0;
  }

  [SecuritySafeCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool NeedsInitialization()
  {
    // True when emc() holds and dhy is not set, or when emd() holds, dib is not set and native
    // startup is still uninitialized. NativeExitCallback clears dhy and dib, so this can report
    // true again after it runs.
    return Module1.emc() && !Module1.dhy || Module1.emd() && !Module1.dib && Module1.__native_startup_state == __enative_startup_state.__uninitialized;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool GetInitializedFlag() => Module1.dia;

  /// <summary>
  /// These setters return flags and progress states to their starting values. Clearing
  /// uninitializeFlag lets DomainUnload do its work once more.
  /// </summary>
  internal static void ResetModuleEntered() => Module1.moduleEntered = 0;

  internal static void ResetUninitializeFlag() => Module1.uninitializeFlag = 0;

  internal static void ResetDllMainFlag() => Module1.dllMainFlag = false;

  internal static void ResetVtablesProgress() => Module1.vtablesProgress = d.Progress.State.Initial;

  internal static void ResetNativeProgress() => Module1.nativeProgress = d.Progress.State.Initial;

  internal static void ResetAppDomainProgress() => Module1.appDomainProgress = d.Progress.State.Initial;

  internal static void ResetDefaultDomainProgress() => Module1.defaultDomainProgress = d.Progress.State.Initial;

  /// <summary>
  /// Stores this step's message in the handle before calling emg. If a failure then reaches
  /// InitializeLanguageSupport's handler, GetGcHandleTarget yields this text as the exception
  /// message.
  /// </summary>
  [SecurityCritical]
  internal static unsafe void InitializeDefaultAppDomain(d.LanguageSupport* b)
  {
    Module1.SetGcHandleTarget((zu*) b, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
    Module1.emg();
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void InitializeUninitializer(d.LanguageSupport* b)
  {
    // Same pattern: the message is set first, then DomainUnload is registered with the
    // uninitializer.
    Module1.SetGcHandleTarget((zu*) b, "The C++ module failed to load during registration for the unload events.\n");
    Module1.RegisterModuleUninitializer(new EventHandler(Module1.DomainUnload));
  }

  [SecurityCritical]
  internal static void RunAppExitCallback() => Module1._app_exit_callback();

  /// <summary>
  /// Runs the exit callback and clears dhy. When dik is set, it also calls _cexit and returns
  /// native startup to uninitialized before clearing dik, then clears dib. These are the values
  /// NeedsInitialization reads.
  /// </summary>
  [SecurityCritical]
  internal static unsafe int NativeExitCallback(void* cookie)
  {
    Module1._exit_callback();
    Module1.dhy = false;
    if (Module1.dik)
    {
      Module1._cexit();
      Module1.__native_startup_state = __enative_startup_state.__uninitialized;
      Module1.dik = false;
    }
    Module1.dib = false;
    return 0;
  }

  [SecurityCritical]
  [PrePrepareMethod]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static void DomainUnload(object source, EventArgs arguments)
  {
    // A moduleEntered of 0 means nothing to undo. Interlocked.Exchange sets uninitializeFlag and
    // returns its old value, so only the first call after a reset passes, even when two threads
    // race.
    if (Module1.moduleEntered == 0 || Interlocked.Exchange(ref Module1.uninitializeFlag, 1) != 0)
      return;
    // The app exit callback runs on each pass, but emx runs only when the count reaches zero. A
    // count of 2 drops to 1 and returns early; the next pass drops 1 to 0 and runs emx.
    int remaining = Interlocked.Decrement(ref Module1.appDomainCount);
    Module1.RunAppExitCallback();
    if (remaining != 0)
      return;
    Module1.emx();
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static unsafe void Cleanup(d.LanguageSupport* b, Exception innerException)
  {
    // Undoes the appDomainCount increment from InitializeLanguageSupport, running emx when the
    // count reaches zero. Any error raised here is wrapped together with the original
    // innerException, so neither failure is lost.
    try
    {
      int remaining = Interlocked.Decrement(ref Module1.appDomainCount);
      Module1.RunAppExitCallback();
      if (remaining != 0)
        return;
      Module1.emx();
    }
    catch (Exception ex)
    {
      Module1.ThrowNestedModuleLoadException(innerException, ex);
    }
    catch
    {
      Module1.ThrowNestedModuleLoadException(innerException, (Exception) null);
    }
  }

  /// <summary>
  /// The handle must be allocated here before SetGcHandleTarget or GetGcHandleTarget use it;
  /// DestructLanguageSupport frees it.
  /// </summary>
  [SecurityCritical]
  internal static unsafe d.LanguageSupport* ConstructLanguageSupport(d.LanguageSupport* b)
  {
    Module1.AllocGcHandle((zu*) b);
    return b;
  }

  [SecurityCritical]
  internal static unsafe void DestructLanguageSupport(d.LanguageSupport* b) => Module1.FreeGcHandle((zu*) b);

  [DebuggerStepThrough]
  [SecurityCritical]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static unsafe void InitializeLanguageSupport(d.LanguageSupport* b)
  {
    // decrementOwed records whether appDomainCount was raised, so the handlers call Cleanup only
    // when there is a count to undo.
    bool decrementOwed = false;
    RuntimeHelpers.PrepareConstrainedRegions();
    try
    {
      Module1.SetGcHandleTarget((zu*) b, "The C++ module failed to load.\n");
      // The increment and the flag sit in the finally block of an empty try under
      // PrepareConstrainedRegions. This way a thread abort cannot land between raising the count
      // and recording that it was raised.
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
      }
      finally
      {
        Interlocked.Increment(ref Module1.appDomainCount);
        decrementOwed = true;
      }
      Module1.emu(b);
    }
    catch (Exception ex)
    {
      if (decrementOwed)
        Module1.Cleanup(b, ex);
      // The message is whatever text the handle last received: the general one set above, unless a
      // later step replaced it.
      Module1.ThrowModuleLoadException(Module1.GetGcHandleTarget((zu*) b), ex);
    }
    catch
    {
      // This untyped handler catches throws of non-Exception objects, which carry no inner
      // exception to pass on.
      if (decrementOwed)
        Module1.Cleanup(b, (Exception) null);
      Module1.ThrowModuleLoadException(Module1.GetGcHandleTarget((zu*) b), (Exception) null);
    }
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe zu* AllocGcHandle(zu* b)
  {
    // Allocates a normal handle with no target yet and stores its IntPtr in the first 8 bytes of
    // b. SetGcHandleTarget, GetGcHandleTarget and FreeGcHandle read it back from there.
    IntPtr handle = (IntPtr) GCHandle.Alloc((object) null);
    *(long*) b = (long) handle.ToPointer();
    return b;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeGcHandle(zu* b)
  {
    // After Free the stored value is zeroed, so the old IntPtr is no longer left in b.
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) b);
    gcHandle.Free();
    *(long*) b = 0L;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe zu* SetGcHandleTarget(zu* b, string t)
  {
    // The string stays reachable through the handle until FreeGcHandle releases it.
    GCHandle gcHandle = (GCHandle) new IntPtr(*(long*) b);
    gcHandle.Target = (object) t;
    return b;
  }

  [SecuritySafeCritical]
  internal static unsafe string GetGcHandleTarget(zu* b)
  {
    return (string) ((GCHandle) new IntPtr(*(long*) b)).Target;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe ValueType GetLockHandle()
  {
    // A zero lockHandle returns null instead of building a GCHandle from it.
    void* ptr = Module1.lockHandle;
    return ptr != null ? (ValueType) GCHandle.FromIntPtr(new IntPtr(ptr)) : (ValueType) null;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void SetLockObject(object value)
  {
    // lockHandle is cleared before StoreLockObject runs.
    Module1.lockHandle = (void*) 0;
    Module1.StoreLockObject(value);
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsLockInitialized()
  {
    return Module1.GetLockObject() != null;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static void AddLockReference()
  {
    // The first reference creates the lock object and starts the count at 0, so after the
    // increment the count is 1. Each later call only adds one.
    if (!Module1.IsLockInitialized())
    {
      Module1.SetLockObject(new object());
      Module1.lockReferenceCount = 0;
    }
    ++Module1.lockReferenceCount;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static void ReleaseLockReference()
  {
    // When the count falls to 0 the lock object is freed, and the next AddLockReference creates a
    // new one.
    --Module1.lockReferenceCount;
    if (Module1.lockReferenceCount != 0)
      return;
    Module1.FreeLockObject();
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static void EnterLock() => Monitor.Enter(Module1.GetLockObject());

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static void ExitLock() => Monitor.Exit(Module1.GetLockObject());

  [DebuggerStepThrough]
  [SecurityCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool TryEnterLock()
  {
    // Without a lock object, TryEnterLock and TryExitLock return false and touch no monitor; with
    // one, they enter or exit it and return true.
    if (!Module1.IsLockInitialized())
      return false;
    Module1.EnterLock();
    return true;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool TryExitLock()
  {
    if (!Module1.IsLockInitialized())
      return false;
    Module1.ExitLock();
    return true;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool InitializeLock()
  {
    // Takes a reference, then reports whether a lock object now exists.
    Module1.AddLockReference();
    return Module1.IsLockInitialized();
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static void UninitializeLock() => Module1.ReleaseLockReference();

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe int _initatexit_m()
  {
    int result = 0;
    if (Module1.InitializeLock())
    {
      // 256 bytes hold 32 entries of 8 bytes each, matching the list size of 32. Begin and end
      // both point at the encoded start, which marks an empty list. The method returns 1 only when
      // the lock initialised, otherwise 0.
      IntPtr buffer = Marshal.AllocHGlobal(256);
      delegate*<void>* table = (delegate*<void>*) Module1.EncodePointer(buffer.ToPointer());
      Module1.__onexitbegin_m = table;
      Module1.__onexitend_m = table;
      Module1.__exit_list_size_m = 32UL;
      result = 1;
    }
    return result;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe int _initatexit_app_domain()
  {
    // Same table setup for the app-domain list, except that 1 is returned even when InitializeLock
    // fails and no table is made.
    if (Module1.InitializeLock())
    {
      IntPtr buffer = Marshal.AllocHGlobal(256);
      delegate*<void>* table = (delegate*<void>*) Module1.EncodePointer(buffer.ToPointer());
      Module1.__onexitbegin_app_domain = table;
      Module1.__onexitend_app_domain = table;
      Module1.__exit_list_size_app_domain = 32UL;
    }
    return 1;
  }

  [DebuggerStepThrough]
  internal static ModuleHandle GetThisModuleHandle() => typeof (d.ThisModule).Module.ModuleHandle;

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
  {
    // Uses the function pointer's value as a metadata token, resolves it within this module, and
    // returns that method's native entry point.
    return (delegate*<void*>) Module1.GetThisModuleHandle().ResolveMethodHandle((int) (IntPtr) methodToken).GetFunctionPointer().ToPointer();
  }
}
