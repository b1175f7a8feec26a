/*
 * Bridges the native entry points of a telephony service provider to managed objects, and carries
 * the startup, shutdown and locking steps of a mixed native and managed module. Native structures
 * such as the telephony manager hold 32-bit GCHandle values at fixed offsets. The
 * Init/Set/Get/Free root helpers turn those slots into references to an NLog logger, a
 * LineManager, a CallManager or a load-failure message. The Line* methods fill caller-supplied
 * structures at raw byte offsets; a TapiException becomes its own error code and any other
 * exception becomes one fixed code. Load and unload raise and lower a shared counter, and the exit
 * lists grow under a reference-counted Monitor lock.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using NLog;
using Cyteren.Tsp.Telephony;

internal partial class Module1
{
    /// <summary>
    /// DomainUnload sets this to 1 through Interlocked.Exchange, so the unload work runs at most
    /// once even if the event is raised again. ClearUninitialized puts it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int uninitialized;
    [FixedAddressValueType]
    internal static b.Progress.State vtablesState;
    [FixedAddressValueType]
    internal static bool isDefaultDomain;
    [FixedAddressValueType]
    internal static b.Progress.State nativeState;
    /// <summary>
    /// DomainUnload does nothing while this is 0. ClearInitialized resets it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int initialized;
    [FixedAddressValueType]
    internal static b.Progress.State perProcessState;
    [FixedAddressValueType]
    internal static b.Progress.State perAppDomainState;
    /// <summary>
    /// Capacity of the appdomain exit list in 4-byte slots. _initatexit_app_domain sets it to 32,
    /// and _atexit_helper raises it when every slot is used.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// The begin and end pointers of the appdomain exit list are stored only in EncodePointer form.
    /// Any reader must pass them through DecodePointer first, as _atexit_helper does.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Raw GCHandle value for the lock object. GetLockHandle turns it back into a GCHandle when it
    /// is not null.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* lockHandle;
    /// <summary>
    /// The count restarts at 0 when AddLockRef creates a new lock object. The call to RemoveLockRef
    /// that brings it back to 0 triggers the teardown call.
    /// </summary>
    [FixedAddressValueType]
    internal static int lockRefCount;

    /// <summary>
    /// Native wrapper for the <c>DecodePointer</c> call in <c>Kernel32.dll</c>.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    public unsafe static extern void* DecodePointer(void* Ptr);


    /// <summary>
    /// Native wrapper for the <c>EncodePointer</c> call in <c>Kernel32.dll</c>.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    public unsafe static extern void* EncodePointer(void* Ptr);

    /// <summary>
    /// Imported with the thiscall convention, so the first argument travels as the native instance
    /// pointer rather than as an ordinary stack argument.
    /// </summary>
    [DllImport("msvcp100.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe std.locale.id* me(std.locale.id* pThis, uint _Vbid);
    
    [DllImport("msvcp100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void mf();

    [DllImport("msvcp100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void mg(sbyte* p0);

    [DllImport("msvcp100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void mh(sbyte* _S);

    [DllImport("msvcp100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe sbyte* mi(int _Code);

    [DllImport("msvcp100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe sbyte* mj(int _Code);

    /// <summary>
    /// Bound by its decorated C++ entry name rather than a plain export name. The requested size is
    /// a 32-bit unsigned byte count.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "??2@YAPAXI@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* @new(uint _Size);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* pThrow, int _Ignore);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __CxxDetectRethrow(void* pExcept);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* pExcept, void* pExcInfo);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __CxxExceptionFilter(void* ppExcept, void* pType, int _EH_flags, void* pFrameInfo);
    
    /// <summary>
    /// Unlike the other C runtime imports here, this one uses the stdcall convention.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void _CxxThrowException(void* pExcept, _s__ThrowInfo* pType);
    
    [DllImport("msvcp100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void mk(void* _Ptr);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* memmove(void* _Dst, void* _Src, uint _Size);

    [DllImport("msvcrt.dll", EntryPoint = "??3@YAXPAX@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void delete(void* pUdt);

    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint GetTickCount();

    /// <summary>
    /// Lower-cases the wide string in place and returns the same pointer it was given.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "_wcslwr", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* wcslwr(char* _String);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int wcscpy_s(char* _Destination, uint _SizeInWords, char* _Source);

    [DllImport("shlwapi.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int PathAppendW(char* pszPath, char* pszMore);

    [DllImport("shell32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SHGetFolderPathW(HWND__* hwnd, int csidl, void* hToken, uint dwFlags, char* pszPath);

    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MessageBoxA(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType);

    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void OutputDebugStringW(char* lpOutputString);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _amsg_exit(int rterrnum);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void Sleep(uint dwMilliseconds);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _cexit();

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* pExPtrs);

    [DllImport("msvcrt.dll", EntryPoint = "?terminate@@YAXXZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void terminate();
    
    /// <summary>
    /// Placement form: its body is empty, so the memory stays with whoever allocated it.
    /// </summary>
    internal static unsafe void delete(void* ptr, void* place)
    {
    }

    /// <summary>
    /// Two error conditions are equal only when both the int value at offset 0 and the category
    /// pointer at offset 4 match. Categories are compared by address, not by contents.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ErrorConditionEquals(std.error_condition* @this, std.error_condition* _Right)
    {
        int equal;
        if (*(int*)((nint)@this + 4) == *(int*)((nint)_Right + 4) && *(int*)@this == *(int*)_Right)
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }
        return System.Convert.ToBoolean(equal);
    }

    /// <summary>
    /// Writes the error value at offset 0 and the category pointer at offset 4 of the caller's
    /// storage, then returns that same storage. For example, value 5 with category C yields {5, C}.
    /// </summary>
    internal static unsafe std.error_condition* DefaultErrorCondition(std.error_category* pCat, std.error_condition* pReturnValue, int _Errval)
    {
        *(int*)pReturnValue = _Errval;
        *(std.error_category**)((nint)pReturnValue + 4) = pCat;
        return pReturnValue;
    }

    /// <summary>
    /// True only when the code's category pointer at offset 4 is this category and its value at
    /// offset 0 equals _Errval. A code {5, this} matches 5 but not 6; {5, other} matches nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ErrorCategoryEquivalent(std.error_category* @this, std.error_code* _Code, int _Errval)
    {
        int equal;
        if (@this == *(std.error_category**)((nint)_Code + 4) && *(int*)_Code == _Errval)
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }
        return System.Convert.ToBoolean(equal);
    }

    /// <summary>
    /// Zeroes the two ints at offsets 16 and 20 before calling gu, then measures _Ptr up to its
    /// terminating zero byte and hands the pointer and length to gt. _Ptr must be non-null and
    /// zero-terminated.
    /// </summary>
    internal static unsafe std.l* ConstructString(std.l* pThis, sbyte* _Ptr)
    {
        *(int*)((nint)pThis + 16) = 0;
        *(int*)((nint)pThis + 20) = 0;
        gu(pThis, false, 0);
        sbyte* end;
        uint length;
        // The first byte is tested before the loop because the do-while always steps at least
        // once. For "abc" the loop stops at the zero after c, giving end - _Ptr = 3; an empty
        // string gives 0 here.
        if (*_Ptr == 0)
        {
            length = 0;
        }
        else
        {
            end = _Ptr;
            do
            {
                end = end + 1;
            }
            while (*end != 0);
                
            length = (uint)(int)(end - _Ptr);
        }
        gt(pThis, _Ptr, length);
        return pThis;
    }

    internal static unsafe void DestroyString(std.l* pThis)
    {
        // Passes true where ConstructString passed false to the same helper.
        gu(pThis, true, 0);
    }

    internal static string GetProviderName()
    {
        return string.Concat("CYTEREN", " Telephony Service Provider");
    }

    /// <summary>
    /// Only the high 16 bits of the version count. 0x00020000 and 0x0002FFFF pass, while 0x00010004
    /// and 0x00030000 fail.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSupportedTspiVersion(uint version)
    {
        return System.Convert.ToBoolean((short) (version >> 16) == 2);
    }

    /// <summary>
    /// Sets up the logger, the call manager and the line manager of a telephony manager.
    /// </summary>
    internal static unsafe void ConstructTelephonyManager(TelephonyManager* manager)
    {
        // The slots at offsets 0, 4 and 8 must already hold handles from InitLoggerRoot,
        // InitLineManagerRoot and InitCallManagerRoot. These Set calls only change the target of
        // an existing handle; they allocate none.
        SetLogger((az *)manager, LogManager.GetLogger("TelephonyManager"));
        GetLogger((az *)manager).Trace("Init: New TelephonyManager initializing ...");
        GetLogger((az *)manager).Trace("Version {0}", "6.0.2.22\0");
        bb* callManagerRoot = (bb*)((nint)manager + 8);
        // The call manager is stored first because the LineManager constructor takes it, read back
        // from the slot at offset 8 one line later.
        SetCallManager(callManagerRoot, new CallManager());
        SetLineManager((ba *)((nint)manager + 4), new LineManager(GetCallManager(callManagerRoot), en, em));
        GetLogger((az *)manager).Info("Init: CYTEREN TSP started.");
    }

    internal static unsafe void AsyncDummyFunc(TelephonyManager* manager, uint dwRequestID, int lRes)
    {
        // Logs the request ID as eight hex digits (42 prints as 0x0000002A). The ID and result
        // code are then passed on to hs unchanged.
        GetLogger((az *)manager).Trace<uint>("AsyncDummyFunc: Starting async fake dummy procedure (dwRequestID=0x{0:X8}, ...", dwRequestID);
        hs(manager, dwRequestID, lRes);
    }

    /// <summary>
    /// Fills the line device status structure for the given line.
    /// </summary>
    internal static unsafe int LineGetLineDevStatus(TelephonyManager* manager, HDRVLINE__* hdLine, linedevstatus_tag* lpLineDevStatus)
    {
        int result = 0;
        try
        {
            *(int*)((nint)lpLineDevStatus + 4) = 88;
            // Offset 4 is set to 88 just above, before this test, so the caller learns the needed
            // size even when its buffer is too small. The buffer size is the uint at offset 0. A
            // size of 64 returns the error code with only offset 4 written; 88 or more fills the
            // rest.
            if (88u > *(uint*)lpLineDevStatus)
            {
                result = -2147483575;
            }
            else
            {
                *(int*)((nint)lpLineDevStatus + 8) = 88;
                // ht, hu and hv each receive the line handle and a pointer to one uint slot in the
                // structure, at offsets 20, 24 and 28. The other fields written here are fixed
                // values.
                ht(manager, hdLine, (uint *)((nint)lpLineDevStatus + 20));
                *(int*)((nint)lpLineDevStatus + 36) = 0;
                hu(manager, hdLine, (uint *)((nint)lpLineDevStatus + 24));
                hv(manager, hdLine, (uint *)((nint)lpLineDevStatus + 28));
                *(int*)((nint)lpLineDevStatus + 40) = 0;
                *(int*)((nint)lpLineDevStatus + 56) = 5;
                *(int*)((nint)lpLineDevStatus + 68) = 0;
                *(int*)((nint)lpLineDevStatus + 72) = 0;
            }
        }
        catch (TapiException ex)
        {
            // A TapiException carries its own error code, which is returned as is. Any other
            // exception maps to one fixed code, so managed failures reach the native caller as a
            // return value.
            GetLogger((az *)manager).ErrorException("LineGetLineDevStatus: Caught TapiException.", ex);
            result = ex.ErrorCode;
        }
        catch (Exception ex2)
        {
            GetLogger((az *)manager).ErrorException("LineGetLineDevStatus: Caught Exception!", ex2);
            result = -2147483576;
        }
        return result;
    }

    /// <summary>
    /// Fills the address capabilities structure; only address 0 is known.
    /// </summary>
    internal static unsafe int LineGetAddressCaps(TelephonyManager* manager, uint dwDeviceID, uint dwAddressID, uint dwTSPIVersion, uint dwExtVersion, lineaddresscaps_tag* lpAddressCaps)
    {
        int result = 0;
        try
        {
            // Same rule as IsSupportedTspiVersion: the high word must be 2. It is checked before
            // the address ID and the buffer size, so a bad version is reported ahead of a bad
            // address.
            if ((int)(short)(dwTSPIVersion >> 16) != 2)
            {
                result = -2147483636;
            }
            else if (dwAddressID != 0)
            {
                // Only address 0 is accepted. Any other ID returns this code without touching the
                // structure.
                result = -2147483631;
            }
            else
            {
                *(int*)((nint)lpAddressCaps + 4) = 228;
                // The needed size 228 is already at offset 4. A 200-byte buffer gets only that and
                // the error code; a buffer of 228 bytes or more is filled, including the device ID
                // at offset 12.
                if (228u > *(uint*)lpAddressCaps)
                {
                    result = -2147483575;
                }
                else
                {
                    *(int*)((nint)lpAddressCaps + 8) = 228;
                    *(int*)((nint)lpAddressCaps + 12) = (int)dwDeviceID;
                    *(int*)((nint)lpAddressCaps + 32) = 1;
                    *(int*)((nint)lpAddressCaps + 40) = 16;
                    *(int*)((nint)lpAddressCaps + 56) = 104;
                    *(int*)((nint)lpAddressCaps + 60) = 104;
                    *(int*)((nint)lpAddressCaps + 48) = 104;
                    *(int*)((nint)lpAddressCaps + 44) = 104;
                    *(int*)((nint)lpAddressCaps + 64) = 32615;
                    *(int*)((nint)lpAddressCaps + 68) = 32;
                    *(int*)((nint)lpAddressCaps + 72) = 8;
                    *(int*)((nint)lpAddressCaps + 76) = 16;
                    *(int*)((nint)lpAddressCaps + 80) = 429549;
                    *(int*)((nint)lpAddressCaps + 84) = 10;
                    *(int*)((nint)lpAddressCaps + 104) = 32;
                    *(int*)((nint)lpAddressCaps + 108) = 201329284;
                    *(int*)((nint)lpAddressCaps + 176) = 2;
                    *(int*)((nint)lpAddressCaps + 120) = 1;
                }
            }
        }
        catch (TapiException ex)
        {
            GetLogger((az *)manager).ErrorException("LineGetAddressCaps: Caught TapiException.", ex);
            result = ex.ErrorCode;
        }
        catch (Exception ex2)
        {
            GetLogger((az *)manager).ErrorException("LineGetAddressCaps: Caught Exception!", ex2);
            result = -2147483576;
        }
        return result;
    }

    /// <summary>
    /// Fills the address status structure for the given line.
    /// </summary>
    internal static unsafe int LineGetAddressStatus(TelephonyManager* manager, HDRVLINE__* hdLine, uint dwAddressID, lineaddressstatus_tag* lpAddressStatus)
    {
        int result = 0;
        try
        {
            *(int*)((nint)lpAddressStatus + 4) = 64;
            if (64u > *(uint*)lpAddressStatus)
            {
                result = -2147483575;
            }
            else
            {
                *(int*)((nint)lpAddressStatus + 8) = 64;
                ht(manager, hdLine, (uint *)((nint)lpAddressStatus + 16));
                hu(manager, hdLine, (uint *)((nint)lpAddressStatus + 20));
                hv(manager, hdLine, (uint *)((nint)lpAddressStatus + 24));
                *(int*)((nint)lpAddressStatus + 28) = 2;
            }
        }
        catch (TapiException ex)
        {
            GetLogger((az *)manager).ErrorException("LineGetAddressStatus: Caught TapiException.", ex);
            result = ex.ErrorCode;
        }
        catch (Exception ex2)
        {
            GetLogger((az *)manager).ErrorException("LineGetAddressStatus: Caught Exception!", ex2);
            result = -2147483576;
        }
        return result;
    }
    
    /// <summary>
    /// Fills the call status structure, deriving the allowed call features from the call state.
    /// </summary>
    internal static unsafe int LineGetCallStatus(TelephonyManager* manager, HDRVCALL__* hdCall, linecallstatus_tag* lpCallStatus)
    {
        // This method writes 56 to offsets 4 and 8 without comparing against the size at offset 0,
        // so the caller's structure must be at least that large.
        int result = 0;

        try
        {
            *(int*)((nint)lpCallStatus + 4) = 56;
            *(int*)((nint)lpCallStatus + 8) = 56;
            // ip fills the uints at offsets 12 and 16. The switch below chooses the value for
            // offset 24 from whatever ip left at offset 12.
            ip(manager, hdCall, (uint *)((nint)lpCallStatus + 12), (uint *)((nint)lpCallStatus + 16));
            switch (*(uint*)((nint)lpCallStatus + 12))
            {
            case 1:
                *(int*)((nint)lpCallStatus + 24) = 0;
                break;
            // Only this state consults io, which picks between two fixed values that differ by 4.
            case 4:
                *(int*)((nint)lpCallStatus + 24) = io(manager, hdCall) ? 131204 : 131200;
                break;
            case 256:
                *(int*)((nint)lpCallStatus + 24) = 67111592;
                break;
            // These three states share one value. Any state not listed, including 0, falls to the
            // default of 128.
            case 1024u:
            case 4096u:
            case 8192u:
                *(int*)((nint)lpCallStatus + 24) = 201326752;
                break;
            default:
                *(int*)((nint)lpCallStatus + 24) = 128;
                break;
            }
            *(int*)((nint)lpCallStatus + 28) = 0;
            *(int*)((nint)lpCallStatus + 32) = 0;
        }
        catch (TapiException ex)
        {
            GetLogger((az *)manager).ErrorException("LineGetCallStatus: Caught TapiException.", ex);
            result = ex.ErrorCode;
        }
        catch (Exception ex2)
        {
            GetLogger((az *)manager).ErrorException("LineGetCallStatus: Caught Exception!", ex2);
            result = -2147483576;
        }
        return result;
    }

    internal static unsafe int LineSetDefaultMediaDetection(TelephonyManager* manager, HDRVLINE__* hdLine, uint dwMediaModes)
    {
        int result;

        // The XOR test is simply dwMediaModes != 4, so 0 and 4 pass silently while a value such as
        // 0x10 is logged. Both branches return 0, so no mode is refused.
        if (dwMediaModes != 0 && (dwMediaModes ^ 4) != 0)
        {
            GetLogger((az *)manager).Info<uint>("Unexpected media mode requested: 0x{0:X8}, don't care.", dwMediaModes);
            result = 0;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    
    [DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe az* InitLoggerRoot(az* root)
    {
        IntPtr handle;

        // Allocates a normal handle with no target and stores its value as 32 bits in the first
        // int of root. SetLogger later points it at a logger, and exactly one FreeLoggerRoot must
        // follow.
        handle = (IntPtr)GCHandle.Alloc(null);
        *(int*)root = handle.ToInt32();
        return root;
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeLoggerRoot(az* root)
    {
        IntPtr pointer;
        GCHandle handle;

        // Frees the handle and zeroes the slot. A later Get, Set or Free on this root needs a
        // fresh InitLoggerRoot first.
        pointer = new IntPtr(*(int*)root);
        handle = (GCHandle)pointer;
        handle.Free();
        *(int*)root = 0;
    }

    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe az* SetLogger(az* root, Logger logger)
    {
        IntPtr pointer;
        GCHandle handle;

        pointer = new IntPtr(*(int*)root);
        handle = (GCHandle)pointer;
        // Replaces the target of the existing handle rather than allocating a new one. A second
        // call drops the earlier logger from this slot.
        handle.Target = logger;
        return root;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Logger LoggerTarget(az* root)
    {
        IntPtr pointer;
        GCHandle handle;

        // Reads the same slot in the same way as GetLogger, so the two return the same object.
        pointer = new IntPtr(*(int*)root);
        handle = (GCHandle)pointer;
        return (Logger)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Logger GetLogger(az* root)
    {
        IntPtr pointer;
        GCHandle handle;

        pointer = new IntPtr(*(int*)root);
        handle = (GCHandle)pointer;
        // A null target yields null. A target that is not a Logger makes the cast throw
        // InvalidCastException.
        return (Logger)handle.Target;
    }

    [DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ba* InitLineManagerRoot(ba* root)
    {
        IntPtr handle;
        // Same handle pattern as InitLoggerRoot, here for a LineManager. ConstructTelephonyManager
        // uses the slot at offset 4 of the manager.
        handle = (IntPtr)GCHandle.Alloc(null);
        *(int*)root = handle.ToInt32();
        return root;
    }

    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeLineManagerRoot(ba* root)
    {
        IntPtr pointer;
        GCHandle handle;

        pointer = new IntPtr(*(int*)root);
        handle = (GCHandle)pointer;
        handle.Free();
        *(int*)root = 0;
    }

    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ba* SetLineManager(ba* root, LineManager lineManager)
    {
        IntPtr pointer;
        GCHandle handle;

        pointer = new IntPtr(*(int*)root);
        handle = (GCHandle)pointer;
        // Only the target changes; the slot keeps the same handle value.
        handle.Target = lineManager;
        return root;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe LineManager LineManagerTarget(ba* root)
    {
        IntPtr pointer;
        GCHandle handle;

        pointer = new IntPtr(*(int*)root);
        handle = (GCHandle)pointer;
        return (LineManager)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe LineManager GetLineManager(ba* root)
    {
        IntPtr pointer;
        GCHandle handle;

        // Returns the same object as LineManagerTarget for the same root.
        pointer = new IntPtr(*(int*)root);
        handle = (GCHandle)pointer;
        return (LineManager)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe bb* InitCallManagerRoot(bb* root)
    {
        IntPtr handle;

        // Same handle pattern again, for a CallManager. ConstructTelephonyManager uses the slot at
        // offset 8.
        handle = (IntPtr)GCHandle.Alloc(null);
        *(int*)root = handle.ToInt32();
        return root;
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeCallManagerRoot(bb* root)
    {
        IntPtr pointer;
        GCHandle handle;

        pointer = new IntPtr(*(int*)root);
        handle = (GCHandle)pointer;
        handle.Free();
        *(int*)root = 0;
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe bb* SetCallManager(bb* root, CallManager callManager)
    {
        IntPtr pointer;
        GCHandle handle;

        pointer = new IntPtr(*(int*)root);
        handle = (GCHandle)pointer;
        handle.Target = callManager;
        return root;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe CallManager GetCallManager(bb* root)
    {
        IntPtr pointer;
        GCHandle handle;

        pointer = new IntPtr(*(int*)root);
        handle = (GCHandle)pointer;
        // Interchangeable with CallManagerTarget; both read the slot and cast its target.
        return (CallManager)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe CallManager CallManagerTarget(bb* root)
    {
        IntPtr pointer;
        GCHandle handle;

        pointer = new IntPtr(*(int*)root);
        handle = (GCHandle)pointer;
        return (CallManager)handle.Target;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.m* CopyWString(std.m* pThis, std.m* _Right)
    {
        *(int*)((nint)pThis + 16) = 0;
        *(int*)((nint)pThis + 20) = 0;
        // Zeroes offsets 16 and 20 of the new string before ju runs. jt then copies from _Right
        // starting at position 0 with the largest possible count.
        ju(pThis, false, 0);
        jt(pThis, _Right, 0u, uint.MaxValue);
        return pThis;
    }

    internal static unsafe void DestroyWString(std.m* pThis)
    {
        ju(pThis, true, 0);
    }

    internal static unsafe std.n* WStringEnd(std.m* @this, std.n* pReturnValue)
    {
        char* data;
        // If the uint at offset 20 is 8 or more, the characters live at a pointer stored at offset
        // 0; otherwise they sit inline from offset 0. With a count of 5 at offset 16, the end is 5
        // chars (10 bytes) past whichever start applies.
        if (8u <= *(uint*)((nint)@this + 20))
        {
            data = *(char**)@this;
        }
        else
        {
            data = (char*)@this;
        }
        *(char**)pReturnValue = data + *(int*)((nint)@this + 16);
        return pReturnValue;
    }
    
    /// <summary>
    /// Counts 16-bit units up to the zero terminator and forwards the pointer and count to the
    /// three-argument jt. A three-character string gives 3 and an empty one gives 0; the count is
    /// in characters, not bytes.
    /// </summary>
    internal static unsafe std.m* jt(std.m* pThis, char* _Ptr)
    {
        char* end;
        uint length;
        if (*_Ptr == 0)
        {
            length = 0;
        }
        else
        {
            end = _Ptr;
            do
            {
                end = end + 1;
            }
            while (*(short*)end != 0);
            length = (uint)(end - _Ptr);
        }
        return jt(pThis, _Ptr, length);
    }

    /// <summary>
    /// Stores only the character pointer; the container argument is not kept.
    /// </summary>
    internal static unsafe std.k* InitWStringIterator(std.k* pThis, char* _Parg, std._Container_base0* _Pstring)
    {
        *(char**)pThis = _Parg;
        return pThis;
    }

    /// <summary>
    /// Replaces every unit in [_First, _Last) that equals *_Oldval with *_Newval, comparing as
    /// 16-bit values. _Last is exclusive and an empty range changes nothing. Replacing '/' with '_'
    /// in "a/b/c" gives "a_b_c".
    /// </summary>
    internal static unsafe void ReplaceChars(char* _First, char* _Last, char* _Oldval, char* _Newval)
    {
        if (_First != _Last)
        {
            do
            {
                if (*((ushort*)_First) == *((ushort*)_Oldval))
                {
                    *((ushort*)_First) = *((ushort*)_Newval);
                }
                _First = _First + 1;
            }
            while (_First != _Last);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSafeForManagedCode()
    {
        int inDllMain;
            
        // uint.MaxValue means not inside DllMain, which is always safe. Inside it, reasons 0 and 1
        // are unsafe and any other value is safe; reason 2 returns true, reason 1 returns false.
        if (__native_dllmain_reason == uint.MaxValue)
        {
            inDllMain = 0;
        }
        else
        {
            inDllMain = 1;
        }
        int safe;
        if (!System.Convert.ToBoolean(inDllMain))
        {
            return true;
        }
        if (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u)
        {
            safe = 1;
        }
        else
        {
            safe = 0;
        }
        return System.Convert.ToBoolean(safe);
    }

    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        // Keeps both the original failure and the one raised during cleanup, so neither is lost.
        throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new b.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Guid FromGuid(_GUID* guid)
    {
        Guid result;

        // Reads the native 16-byte GUID field by field: a 32-bit value at 0, 16-bit values at 4
        // and 6, then single bytes from 8 to 15. This matches the order the Guid constructor
        // takes, and values are read in native byte order.
        result = new Guid(*(uint*)guid, *((ushort*)((nint)guid + 4)), *((ushort*)((nint)guid + 6)), *((byte*)((nint)guid + 8)), *((byte*)((nint)guid + 9)), *((byte*)((nint)guid + 10)), *((byte*)((nint)guid + 11)), *((byte*)((nint)guid + 12)), *((byte*)((nint)guid + 13)), *((byte*)((nint)guid + 14)), *((byte*)((nint)guid + 15)));
        return result;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe int DoNothing(void* cookie)
    {
        // The cookie is not read, and the result is always 0.
        global::System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [System.Security.SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        int needed;
        // && binds tighter than ||, so this is (ki() and not fj) or (kj() and not fl and the
        // native startup state still uninitialized). Either half alone is enough to require
        // initialization.
        if (ki() && !fj || kj() && !fl && __native_startup_state == __enative_startup_state.__uninitialized)
        {
            needed = 1;
        }
        else
        {
            needed = 0;
        }
        return System.Convert.ToBoolean(needed);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsUninitialization()
    {
        return fk;
    }

    internal static void ClearInitialized()
    {
        initialized = 0;
    }

    internal static void ClearUninitialized()
    {
        uninitialized = 0;
    }

    internal static void ClearIsDefaultDomain()
    {
        isDefaultDomain = false;
    }

    internal static void ClearPerProcessState()
    {
        perProcessState = b.Progress.State.NotStarted;
    }

    internal static void ClearNativeState()
    {
        nativeState = b.Progress.State.NotStarted;
    }

    internal static void ClearPerAppDomainState()
    {
        perAppDomainState = b.Progress.State.NotStarted;
    }

    internal static void ClearVtablesState()
    {
        vtablesState = b.Progress.State.NotStarted;
    }

    [System.Security.SecurityCritical]
    internal static unsafe void InitializeDefaultAppDomain(b.LanguageSupport* __state)
    {
        // The message is set before km runs. If km throws, InitializeLanguageSupport puts this
        // text into its ModuleLoadException.
        SetMessage((be*)__state, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        km();
    }

    /// <summary>
    /// Registers the handler that shuts the module down when the appdomain unloads.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void InitializeUninitializer(b.LanguageSupport* __state)
    {
        SetMessage((be*)__state, "The C++ module failed to load during registration for the unload events.\n");
        // Same pattern: the message names this step in case registration fails. DomainUnload is
        // then called when the appdomain unloads.
        RegisterModuleUninitializer(DomainUnload);
    }

    [System.Security.SecurityCritical]
    internal static void UninitializeAppDomain()
    {
        _app_exit_callback();
    }

    /// <summary>Called when the C runtime is shutting down.</summary>
    [System.Security.SecurityCritical]
    internal static unsafe int UninitializeDefaultDomain(void* cookie)
    {
        // _exit_callback runs first, then fj is cleared. _cexit runs only when fp is set; in that
        // case the native startup state is reset to uninitialized so NeedsInitialization can
        // report true again.
        _exit_callback();
        fj = false;
        if (fp)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            fp = false;
        }
        fl = false;
        return 0;
    }

    /// <summary>
    /// Called when an appdomain we've loaded into is shutting down.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [System.Security.SecurityCritical]
    [PrePrepareMethod]
    internal static void DomainUnload(object source, EventArgs arguments)
    {
        bool lastDomain;
        // Exchange returns the old value, so only the first caller after initialization sees 0 and
        // proceeds. Later unload events do nothing.
        if (initialized != 0 && System.Threading.Interlocked.Exchange(ref uninitialized, 1) == 0)
        {
            // Lowers the counter raised in InitializeLanguageSupport. The caller whose decrement
            // reaches 0 also calls ld, after the appdomain exit callbacks have run.
            lastDomain = System.Threading.Interlocked.Decrement(ref fm) == 0;
            UninitializeAppDomain();
            if (lastDomain)
            {
                ld();
            }
        }
    }

    /// <summary>
    /// Shuts the module down after a failed load.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void Cleanup(b.LanguageSupport* __state, Exception innerException)
    {

        try
        {
            // Undoes the increment made during a failed load. If this step itself throws, the new
            // exception is wrapped together with innerException.
            bool lastDomain = System.Threading.Interlocked.Decrement(ref fm) == 0;
            UninitializeAppDomain();
            if (lastDomain)
            {
                ld();
            }
        }
        catch (System.Exception nestedException)
        {
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
    }

    [System.Security.SecurityCritical]
    internal static unsafe b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* __state)
    {
        InitMessageRoot((be*)__state);
        return __state;
    }

    [System.Security.SecurityCritical]
    internal static unsafe void DestroyLanguageSupport(b.LanguageSupport* __state)
    {
        FreeMessageRoot((be*)__state);
    }

    [System.Security.SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void InitializeLanguageSupport(b.LanguageSupport* __state)
    {

        bool counted = false;
        global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetMessage((be*)__state, "The C++ module failed to load.\n");
            // The increment sits in the finally of an empty try inside a constrained region, so a
            // thread abort cannot split it from setting counted. The flag therefore matches the
            // counter.
            global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref fm);
                counted = true;
            }

            la(__state);
        }
        catch (global::System.Exception ex)
        {
            // Cleanup runs only when the counter was raised, so a failure before the increment
            // does not lower it.
            if (counted)
            {
                Cleanup(__state, ex);
            }
            // GetMessage returns whichever text was set last before the failure, so the exception
            // names the stage that was running.
            ThrowModuleLoadException(GetMessage((be*)__state), ex);
        }
    }

    [DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe be* InitMessageRoot(be* root)
    {
        System.IntPtr handle;

        // Same handle pattern as the other roots, here for the current load-failure message.
        handle = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)root = handle.ToInt32();
        return root;
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeMessageRoot(be* root)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle handle;

        pointer = new System.IntPtr(*(int*)root);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(int*)root = 0;
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe be* SetMessage(be* root, string message)
    {
        IntPtr pointer;
        GCHandle handle;

        pointer = new System.IntPtr(*(int*)root);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = message;
        return root;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe string GetMessage(be* root)
    {
        IntPtr pointer;
        GCHandle handle;
            
        pointer = new System.IntPtr(*(int*)root);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (System.String)handle.Target;
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe global::System.ValueType GetLockHandle()
    {
        IntPtr pointer;

        if (lockHandle != null)
        {
            pointer = new System.IntPtr(lockHandle);
            // Returns the handle boxed as a ValueType, or null when lockHandle is null.
            return (global::System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer);
        }
        return null;
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetLockObject(object value)
    {
        lockHandle = null;
        // The raw handle slot is cleared before lq receives the new object.
        lq(value);
    }

    [DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        int present;
        // The lock counts as present whenever lr() returns a non-null object.
        if (lr() == null)
        {
            present = 0;
        }
        else
        {
            present = 1;
        }
        return System.Convert.ToBoolean(present);
    }

    /// <summary>
    /// Creates the lock object if needed and counts one more user of it.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void AddLockRef()
    {
        // When no lock exists, a new object is created and the count restarted at 0, so the first
        // user ends at 1. The count is changed without interlocked operations.
        if (!IsLockInitialized())
        {
            SetLockObject(new object());
            lockRefCount = 0;
        }
        lockRefCount = lockRefCount + 1;
    }

    /// <summary>
    /// Counts one user less of the lock and tears it down when the count hits 0.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static void RemoveLockRef()
    {
        // Every AddLockRef needs exactly one matching call here. The call that brings the count to
        // 0 invokes ls.
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0)
        {
            ls();
        }
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterLock()
    {
        // Uses Monitor.Enter on the object from lr(), so ExitLock must run on the same thread with
        // the same object still in place.
        System.Threading.Monitor.Enter(lr());
    }

    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitLock()
    {
        System.Threading.Monitor.Exit(lr());
    }

    /// <summary>
    /// Takes the loader lock and returns true if the lock was taken.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool taken = false;
        // Enters only when a lock exists; otherwise it returns false without blocking. Callers
        // call TryExitLock only after a true result.
        if (IsLockInitialized())
        {
            EnterLock();
            taken = true;
        }
        return taken;
    }

    /// <summary>
    /// Releases the loader lock if it exists.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool released = false;
        if (IsLockInitialized())
        {
            ExitLock();
            released = true;
        }
        return released;
    }

    /// <summary>
    /// Acquires the loader lock and returns true if the lock was acquired.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AcquireLock()
    {
        // Adds a reference first, which creates the lock if absent, so this returns true whenever
        // the lock object exists afterwards. Each call must be balanced by ReleaseLock.
        AddLockRef();
        return IsLockInitialized();
    }

    /// <summary>
    /// Releases the loader lock if it was acquired.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ReleaseLock()
    {
        RemoveLockRef();
    }
    
    /// <summary>
    /// Adds an atexit()-style function to the given list while holding the loader lock.
    /// </summary>
    /// <param name="func">function to add</param>
    /// <param name="__pexit_list_size">pointer to current size of list</param>
    /// <param name="__ponexitend_e">pointer to pointer to end of list</param>
    /// <param name="__ponexitbegin_e">pointer to pointer to beginning of list</param>
    /// <returns>0 when the function was added, otherwise -1</returns>
    [System.Security.SecurityCritical]
    internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        // added stays null unless func has been stored, and the return code is chosen from it at
        // the end.
        delegate*<void> added = null;
        if (func == null)
        {
            return -1;
        }
        // Without a lock nothing is stored and the method returns -1.
        if (TryEnterLock())
        {
            try
            {
                // Both list pointers are kept encoded. They are decoded before any arithmetic and
                // re-encoded once the new entry is in place.
                delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
                delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
                int usedBytes = (int)((nint)end - (nint)begin);
                // Slots are 4 bytes, so usedBytes >> 2 is the number of used slots. With size 32
                // and 31 used, 31 < 31 is false and the entry takes the last slot; with 32 used,
                // 31 < 32 and the list grows first.
                if (*__pexit_list_size - 1 < (uint)usedBytes >> 2)
                {
                    try
                    {
                        uint currentBytes = *__pexit_list_size * 4;
                        // The byte size doubles until the growth step reaches 2048 bytes, then
                        // grows by 2048 each time. For example, 128 bytes (32 slots) becomes 256
                        // (64 slots), and 2048 bytes (512 slots) becomes 4096 (1024 slots). The
                        // slot count follows the same rule through min(size, 512).
                        uint growBytes = currentBytes < 2048u ? currentBytes : 2048u;
                        IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(currentBytes + growBytes)));
                        // The reallocation may move the block, so end is rebuilt from the new base
                        // plus the used byte count before begin is replaced.
                        end = (delegate*<void>*)((nint)grown.ToPointer() + usedBytes);
                        begin = (delegate*<void>*)grown.ToPointer();
                        uint size = *__pexit_list_size;
                        *__pexit_list_size = size + (512u < size ? 512u : size);
                    }
                    catch (OutOfMemoryException)
                    {
                        // If the larger growth runs out of memory, the list falls back to growing
                        // by four slots (16 bytes). If that also fails, the outer catch leaves the
                        // list unchanged and the method returns -1.
                        IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(*__pexit_list_size * 4 + 16)));
                        // end keeps its offset from the start of the block, shifted by the
                        // distance the block moved.
                        end = (delegate*<void>*)((nint)grown.ToPointer() - (nint)begin + (nint)end);
                        begin = (delegate*<void>*)grown.ToPointer();
                        *__pexit_list_size = *__pexit_list_size + 4;
                    }
                }
                *end = func;
                end = end + 1;
                // added is set only after the store, so an OutOfMemoryException from either
                // reallocation leaves it null and the list pointers unchanged.
                added = func;
                *__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
                *__ponexitend_e = (delegate*<void>*)EncodePointer(end);
            }
            catch (OutOfMemoryException)
            {
            }
            finally
            {
                // Runs whether the store succeeded or not, so the Monitor taken by TryEnterLock is
                // always released.
                TryExitLock();
            }
        }
        // 0 after a successful store. -1 for a null func, a missing lock, or an out-of-memory
        // failure.
        return added != null ? 0 : -1;
    }
    
    /// <summary>
    /// Initializes the atexit list of the module.
    /// Always called in a synchronized region.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static int _initatexit_m()
    {
        int result;
        result = 0;
        // The lock reference added by AcquireLock stays held after this method returns.
        if (AcquireLock())
        {
            System.IntPtr list;
            // 128 bytes hold 32 four-byte slots, matching the size of 32 set below. Begin and end
            // start equal, which marks the list as empty.
            list = Marshal.AllocHGlobal(128);
            fu = (delegate*<void>*)EncodePointer(list.ToPointer());
            fv = fu;
            ft = 32u;
            // 1 only when a lock exists after AcquireLock; otherwise 0 and the list fields are
            // left as they were.
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Initializes the atexit list of the appdomain.
    /// Always called in a synchronized region.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static int _initatexit_app_domain()
    {
        // Same setup as _initatexit_m, but this method returns 1 even when no lock exists and the
        // list is not created.
        if (AcquireLock())
        {
            System.IntPtr list;
            list = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(list.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }
    
    /// <summary>
    /// Gets the module handle for the managed form of this module.
    /// </summary>
    [DebuggerStepThrough]
    internal static global::System.ModuleHandle GetThisModuleHandle()
    {
        // The module is found through the ThisModule type it contains.
        return typeof(global::b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Goes from the method token for a managed function to the corresponding unmanaged function pointer.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
    {
        System.IntPtr address;
        RuntimeMethodHandle method;
        ModuleHandle module;
        module = GetThisModuleHandle();
        // The pointer value is treated as a metadata method token, narrowed to int and resolved
        // within this module. GetFunctionPointer then gives the entry point that is returned.
        method = module.ResolveMethodHandle((int)(void*)methodToken);
        address = method.GetFunctionPointer();
        return (delegate*<void*>)address.ToPointer();
    }
}
