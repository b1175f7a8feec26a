// The parts of Module1 that the decompiled file calls and does not hold: its TSPI helpers and the
// telephony manager's layout, the std::string helpers and types it touches (the 32-bit layout of
// the C++ runtime's basic_string), and the C++/CLI runtime's start-up state (namespace b).
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Cyteren.Tsp.Telephony;

/// <summary>
/// The native telephony manager: handles (gcroot) of its logger, line manager and call manager,
/// then TAPI's completion procedure (ASYNC_COMPLETION) that TSPI_providerInit gave.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct TelephonyManager
{
    internal az m_Logger;
    internal ba m_LineManager;
    internal bb m_CallManager;
    internal nint m_CompletionProc;
}

/// <summary>gcroot of the logger: a GCHandle stored as 32 bits.</summary>
internal struct az
{
    internal int handle;
}

/// <summary>gcroot of the line manager.</summary>
internal struct ba
{
    internal int handle;
}

/// <summary>gcroot of the call manager.</summary>
internal struct bb
{
    internal int handle;
}

/// <summary>gcroot of the module's load-failure message.</summary>
internal struct be
{
    internal int handle;
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _GUID
{
    internal uint Data1;
    internal ushort Data2;
    internal ushort Data3;
    internal fixed byte Data4[8];
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _EXCEPTION_POINTERS
{
    internal void* ExceptionRecord;
    internal void* ContextRecord;
}

[StructLayout(LayoutKind.Sequential)]
internal struct _s__ThrowInfo
{
    internal uint attributes;
    internal int pmfnUnwind;
    internal int pForwardCompat;
    internal int pCatchableTypeArray;
}

internal enum __enative_startup_state
{
    __uninitialized,
    __initializing,
    __initialized,
}

internal partial class Module1
{
    /// <summary>
    /// TAPI's message for generated digits (tapi.h).
    /// </summary>
    internal const uint LINE_GENERATE = (uint)LINE_MESSAGE.LINE_GENERATE;

    /// <summary>
    /// TAPI's handle of this provider (HPROVIDER) and its LINEEVENT procedure for LINE_CREATE,
    /// which TSPI_providerEnumDevices gives.
    /// </summary>
    internal static nint em;
    internal static nint en;

    /// <summary>
    /// Calls a TAPI event procedure (LINEEVENT).
    /// </summary>
    internal static unsafe void LineEvent(nint eventProc, HTAPILINE__* htLine, HTAPICALL__* htCall, uint msg, nuint param1, nuint param2, nuint param3)
    {
        ((delegate* unmanaged[Stdcall]<HTAPILINE__*, HTAPICALL__*, uint, nuint, nuint, nuint, void>)eventProc)(htLine, htCall, msg, param1, param2, param3);
    }

    /// <summary>
    /// Completes an asynchronous TAPI request through TAPI's completion procedure.
    /// </summary>
    internal static unsafe void hs(TelephonyManager* manager, uint dwRequestID, int lRes)
    {
        ((delegate* unmanaged[Stdcall]<uint, int, void>)manager->m_CompletionProc)(dwRequestID, lRes);
    }

    internal static unsafe void ht(TelephonyManager* manager, HDRVLINE__* hdLine, uint* numActiveCalls)
    {
        *numActiveCalls = GetLineManager((ba*)((nint)manager + 4))[(nint)hdLine].GetNumActiveCalls();
    }

    internal static unsafe void hu(TelephonyManager* manager, HDRVLINE__* hdLine, uint* numOnHoldCalls)
    {
        *numOnHoldCalls = GetLineManager((ba*)((nint)manager + 4))[(nint)hdLine].GetNumCallsOnHold();
    }

    internal static unsafe void hv(TelephonyManager* manager, HDRVLINE__* hdLine, uint* numOnHoldPendCalls)
    {
        *numOnHoldPendCalls = GetLineManager((ba*)((nint)manager + 4))[(nint)hdLine].GetNumCallsOnHoldPending();
    }

    internal static unsafe bool io(TelephonyManager* manager, HDRVCALL__* hdCall)
    {
        return GetCallManager((bb*)((nint)manager + 8)).CanAnswerCall((IntPtr)hdCall);
    }

    internal static unsafe void ip(TelephonyManager* manager, HDRVCALL__* hdCall, uint* callState, uint* callStateMode)
    {
        Call call = GetCallManager((bb*)((nint)manager + 8))[(IntPtr)hdCall];
        *callState = (uint)call.State;
        *callStateMode = call.CallStateMode;
    }

    /// <summary>
    /// basic_string::_Tidy: frees the heap buffer when built, then keeps newSize characters in
    /// the inline buffer.
    /// </summary>
    internal static unsafe void gu(std.l* pThis, bool built, uint newSize)
    {
        if (built && 16u <= pThis->_Myres)
        {
            sbyte* heap = pThis->_Ptr;
            memmove(pThis->_Buf, heap, newSize);
            delete(heap);
        }
        pThis->_Myres = 15;
        pThis->_Mysize = newSize;
        pThis->_Buf[newSize] = 0;
    }

    /// <summary>
    /// basic_string::assign(ptr, count).
    /// </summary>
    internal static unsafe std.l* gt(std.l* pThis, sbyte* _Ptr, uint _Count)
    {
        if (pThis->_Myres < _Count)
        {
            sbyte* heap = (sbyte*)@new(_Count + 1);
            gu(pThis, true, 0);
            pThis->_Ptr = heap;
            pThis->_Myres = _Count;
        }
        sbyte* data = 16u <= pThis->_Myres ? pThis->_Ptr : pThis->_Buf;
        memmove(data, _Ptr, _Count);
        pThis->_Mysize = _Count;
        data[_Count] = 0;
        return pThis;
    }

    /// <summary>
    /// wstring::_Tidy, as gu.
    /// </summary>
    internal static unsafe void ju(std.m* pThis, bool built, uint newSize)
    {
        if (built && 8u <= pThis->_Myres)
        {
            char* heap = pThis->_Ptr;
            memmove(pThis->_Buf, heap, newSize * 2);
            delete(heap);
        }
        pThis->_Myres = 7;
        pThis->_Mysize = newSize;
        pThis->_Buf[newSize] = '\0';
    }

    /// <summary>
    /// wstring::assign(ptr, count).
    /// </summary>
    internal static unsafe std.m* jt(std.m* pThis, char* _Ptr, uint _Count)
    {
        if (pThis->_Myres < _Count)
        {
            char* heap = (char*)@new((_Count + 1) * 2);
            ju(pThis, true, 0);
            pThis->_Ptr = heap;
            pThis->_Myres = _Count;
        }
        char* data = 8u <= pThis->_Myres ? pThis->_Ptr : pThis->_Buf;
        memmove(data, _Ptr, _Count * 2);
        pThis->_Mysize = _Count;
        data[_Count] = '\0';
        return pThis;
    }

    /// <summary>
    /// wstring::assign(right, offset, count): at most the characters of right from offset on.
    /// </summary>
    internal static unsafe std.m* jt(std.m* pThis, std.m* _Right, uint _Roff, uint _Count)
    {
        uint count = Math.Min(_Count, _Right->_Mysize - _Roff);
        char* data = 8u <= _Right->_Myres ? _Right->_Ptr : _Right->_Buf;
        return jt(pThis, data + _Roff, count);
    }

    // The C++/CLI runtime's start-up state: fj the per-process part and fl the native part are
    // initialized, fp the C runtime was started by this module, fk the module needs
    // uninitializing, fm counts the app domains that loaded it; ft, fu and fv are the module's
    // atexit list (size, encoded begin and end).
    internal static bool fj;
    internal static bool fk;
    internal static bool fl;
    internal static int fm;
    internal static bool fp;
    internal static uint ft;
    internal static unsafe delegate*<void>* fu;
    internal static unsafe delegate*<void>* fv;
    internal static uint __native_dllmain_reason = uint.MaxValue;
    internal static __enative_startup_state __native_startup_state;

    /// <summary>
    /// Whether the module has per-process (ki) or native (kj) initializers: this build has none.
    /// </summary>
    internal static bool ki()
    {
        return false;
    }

    internal static bool kj()
    {
        return false;
    }

    /// <summary>
    /// Initializes the native part in the default domain; there are no native initializers.
    /// </summary>
    internal static void km()
    {
        fl = true;
    }

    /// <summary>
    /// Runs the start-up steps of the module in this app domain.
    /// </summary>
    internal static unsafe void la(b.LanguageSupport* __state)
    {
        isDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
        if (isDefaultDomain)
        {
            InitializeDefaultAppDomain(__state);
        }
        InitializeUninitializer(__state);
        initialized = 1;
        fk = true;
    }

    /// <summary>
    /// Process-wide teardown when the last app domain unloads.
    /// </summary>
    internal static unsafe void ld()
    {
        UninitializeDefaultDomain(null);
    }

    internal static unsafe void lq(object value)
    {
        lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    internal static unsafe object lr()
    {
        return lockHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(lockHandle)).Target;
    }

    internal static unsafe void ls()
    {
        if (lockHandle != null)
        {
            GCHandle.FromIntPtr(new IntPtr(lockHandle)).Free();
            lockHandle = null;
        }
    }

    /// <summary>
    /// Runs the module's atexit list, last added first, and frees it.
    /// </summary>
    internal static unsafe void _exit_callback()
    {
        RunExitList(ref fu, ref fv);
    }

    /// <summary>
    /// Runs the app domain's atexit list, last added first, and frees it.
    /// </summary>
    internal static unsafe void _app_exit_callback()
    {
        RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
    }

    private static unsafe void RunExitList(ref delegate*<void>* encodedBegin, ref delegate*<void>* encodedEnd)
    {
        if (encodedBegin == null)
        {
            return;
        }
        delegate*<void>* begin = (delegate*<void>*)DecodePointer(encodedBegin);
        delegate*<void>* end = (delegate*<void>*)DecodePointer(encodedEnd);
        while (--end >= begin)
        {
            (*end)();
        }
        Marshal.FreeHGlobal(new IntPtr(begin));
        encodedBegin = null;
        encodedEnd = null;
    }
}

namespace std
{
    internal struct locale
    {
        internal struct id
        {
            internal uint _Id;
        }
    }

    /// <summary>
    /// basic_string&lt;char&gt;: 16 inline characters or a heap pointer, size, capacity.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal unsafe struct l
    {
        [FieldOffset(0)] internal fixed sbyte _Buf[16];
        [FieldOffset(0)] internal sbyte* _Ptr;
        [FieldOffset(16)] internal uint _Mysize;
        [FieldOffset(20)] internal uint _Myres;
    }

    /// <summary>
    /// basic_string&lt;wchar_t&gt;: 8 inline characters or a heap pointer, size, capacity.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal unsafe struct m
    {
        [FieldOffset(0)] internal fixed char _Buf[8];
        [FieldOffset(0)] internal char* _Ptr;
        [FieldOffset(16)] internal uint _Mysize;
        [FieldOffset(20)] internal uint _Myres;
    }

    /// <summary>An iterator of a wstring.</summary>
    internal unsafe struct k
    {
        internal char* _Ptr;
    }

    /// <summary>An iterator of a wstring.</summary>
    internal unsafe struct n
    {
        internal char* _Ptr;
    }

    internal struct _Container_base0
    {
    }

    internal unsafe struct error_category
    {
        internal void* _Vftable;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal unsafe struct error_code
    {
        internal int _Myval;
        internal error_category* _Mycat;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal unsafe struct error_condition
    {
        internal int _Myval;
        internal error_category* _Mycat;
    }
}

namespace b
{
    internal class Progress
    {
        internal enum State
        {
            NotStarted,
            Started,
            Finished,
        }
    }

    /// <summary>
    /// The start-up state of the module: the gcroot of its load-failure message.
    /// </summary>
    internal struct LanguageSupport
    {
        internal be InitializationMessage;
    }

    /// <summary>Stands for this module in GetThisModuleHandle.</summary>
    internal class ThisModule
    {
    }

    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message)
            : base(message)
        {
        }

        public ModuleLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException { get; }
    }

    /// <summary>
    /// Calls the registered handlers, last first, when the app domain unloads or the process
    /// exits.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        private ModuleUninitializer()
        {
            AppDomain.CurrentDomain.DomainUnload += SingletonDomainUnload;
            AppDomain.CurrentDomain.ProcessExit += SingletonDomainUnload;
        }

        internal void AddHandler(EventHandler handler)
        {
            lock (this)
            {
                Push(handler);
            }
        }

        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            lock (this)
            {
                while (Count > 0)
                {
                    ((EventHandler)Pop())(source, arguments);
                }
            }
        }
    }
}
