/*
 * Keeps the driver's table of calls, keyed by handles it issues itself, and routes TAPI call
 * requests to the line that owns each call. A call is created in one of two ways. Either the
 * caller passes in TAPI's handle, or the manager fires a line event and TAPI returns its handle.
 * Each new call is stored both here and on its line. Request methods resolve the handle through
 * the indexer, which throws TapiException for an unknown handle, and then delegate to the call's
 * line. CloseCall is the only path that removes a call again. The prefix and caller id settings
 * are read from the registry once, in the constructor, and handed to every Call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using NLog;

namespace Cyteren.Tsp.Telephony
{
    internal class CallManager : IDisposable
    {
        private static Logger log = LogManager.GetLogger("CallManager");

        /// <summary>
        /// Error code carried by the TapiException that the indexer throws when a handle is not in
        /// m_Calls.
        /// </summary>
        private const int InvalidCallHandleError = unchecked((int)0x80000018);
            
        /// <summary>
        /// Last driver handle issued; GetNewCallHandle increments it before use, so the first
        /// handle is 1.
        /// </summary>
        private uint m_CallCounter;
        /// <summary>
        /// Caller id type read once at construction, clamped to 0..3, or 0 when unset or
        /// unreadable, and passed to each new Call.
        /// </summary>
        private int m_callerIdType;
        /// <summary>
        /// Prefix settings read once at construction; each is null when absent or unreadable and is
        /// passed unchanged to every Call.
        /// </summary>
        private string m_RemoveNumberPrefix;
        private string m_PrefixReplacement;

        /// <summary>
        /// Calls keyed by their driver handle; AddCall, RemoveCall and the indexer all access it
        /// under lock(this).
        /// </summary>
        private IDictionary<IntPtr, Call> m_Calls;

        /// <summary>
        /// Used when the caller already holds TAPI's handle for the call: only a driver handle is
        /// issued, and no event is sent to TAPI.
        /// </summary>
        public unsafe Call CreateNewCall(string callId, CallOrigin origin, HTAPICALL__* tapiCallHandle, Line line)
        {
            IntPtr handle = GetNewCallHandle();
            return CreateNewCall(handle, callId, origin, tapiCallHandle, line);
        }

        /// <summary>
        /// Creates a call that the UC Client reports: TAPI is told of it by LINE_NEWCALL and hands
        /// back its own handle of the call.
        /// </summary>
        public unsafe Call CreateNewCall(string callId, CallOrigin origin, Line line)
        {
            IntPtr handle = GetNewCallHandle();
            HTAPICALL__* tapiCallHandle = null;
            // TAPI writes its handle into tapiCallHandle during the event; if it writes 0, an
            // error is logged and the call is still created with that null handle.
            GetNewTapiCallHandle(handle, &tapiCallHandle, line);
            return CreateNewCall(handle, callId, origin, tapiCallHandle, line);
        }

        private unsafe Call CreateNewCall(IntPtr callHandle, string callId, CallOrigin origin, HTAPICALL__* tapiCallHandle, Line line)
        {
            // Every call gets the same prefix and caller id settings that the constructor read.
            Call call = new Call(callHandle, tapiCallHandle, origin, callId, line, m_RemoveNumberPrefix, m_PrefixReplacement, m_callerIdType);

            // The call goes into this table first, then onto the line; if Dictionary.Add throws on
            // a duplicate handle, the line never receives the call.
            AddCall(call);
            line.AddCall(call);
            log.Trace("Created new call object. UCI call id: {0}, TAPI call handle: 0x{1:X8}, driver call handle: 0x{2:X8}", callId, (uint)tapiCallHandle, callHandle);
            return call;
        }

        private IntPtr GetNewCallHandle()
        {
            // Example: with m_CallCounter at 0, the first call gets handle 0x00000001 and the
            // counter is left at 1; the next call gets 0x00000002.
            uint count = m_CallCounter + 1;
            m_CallCounter = count;
            IntPtr handle = new IntPtr((int)count);
            return handle;
        }

        private void RemoveCall(Call call)
        {
            lock (this)
            {
                IntPtr handle;
                handle = call.Handle;
                IntPtr intPtrKey = handle;
                // Removing a handle that is not present does nothing, since Dictionary.Remove then
                // just returns false.
                m_Calls.Remove(intPtrKey);
            }
        }

        private void AddCall(Call call)
        {
            lock (this)
            {
                IntPtr handle;
                handle = call.Handle;
                IntPtr intPtrKey = handle;
                // Dictionary.Add throws ArgumentException if the handle is already present.
                m_Calls.Add(intPtrKey, call);
            }
        }

        /// <summary>
        /// Asks TAPI to create its side of the call by firing a line event whose parameters carry
        /// the driver handle; TAPI returns its own handle through hCall.
        /// </summary>
        private static unsafe void GetNewTapiCallHandle(System.IntPtr callHandle, HTAPICALL__** hCall, Line line)
        {
            // Create a new call on TAPI's level
            log.Trace("GetNewTapiCallHandle: TAPI  <---  TSP # LineEvent.NewCall(...)");
            line.FireEvent(0, 500u, (uint)callHandle.ToInt32(), hCall, 0u);
            // Only the first four bytes of the returned handle are tested; a zero handle is logged
            // but not reported to the caller.
            if (*(int*) hCall == 0)
            {
                log.Error("GetNewTapiCallHandle: TAPI didn't return a valid call handle. (Busy?)");
            }
        }

        private static string GetRemoveNumberPrefix()
        {
            string removeNumberPrefix = null;
            RegistryKey reg =
                    Registry.LocalMachine.OpenSubKey(@"Software\CYTEREN\TSP");

            if (reg != null)
            {
                try
                {
                    // A missing value makes GetValue return null, which is returned as is; a
                    // non-string value throws InvalidCastException, which is caught and also
                    // yields null.
                    removeNumberPrefix = (string)reg.GetValue("RemoveNumberPrefix");
                    log.Debug("Configured to remove prefix: {0}", removeNumberPrefix);
                    return removeNumberPrefix;
                }
                catch (Exception ex)
                {
                    log.DebugException("GetRemoveNumberPrefix: Could not read RemoveNumberPrefix from registry.", ex);
                }
            }

            log.Debug("Not configured to remove prefix");
            return null;
        }

        private static string GetPrefixReplacement()
        {
            string replacementNumberPrefix = null;
            RegistryKey reg =
                    Registry.LocalMachine.OpenSubKey(@"Software\CYTEREN\TSP");

            if (reg != null)
            {
                try
                {
                    // Handled like RemoveNumberPrefix: a missing value gives null, and a
                    // non-string value is caught and gives null.
                    replacementNumberPrefix = (string)reg.GetValue("PrefixReplacement");
                    log.Debug("Configured to replace prefix with: {0}", replacementNumberPrefix);
                    return replacementNumberPrefix;
                }
                catch (Exception ex)
                {
                    log.DebugException("GetPrefixReplacement: Could not read PrefixReplacement from registry.", ex);
                }
            }

            log.Debug("Not configured to replace prefix");
            return null;
        }

        private static int GetCallerIdType()
        {
            int callerIdType;
            RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"Software\CYTEREN\TSP");

            if (reg != null)
            {
                try
                {
                    // A missing value gives null and the unboxing cast throws; so does a value
                    // stored as a string or other non-int type; either way the exception is caught
                    // and the method returns 0.
                    callerIdType = (int) reg.GetValue("CallerIdType");

                    // Clamps to 0..3: for example -2 becomes 0, 7 becomes 3 and 2 stays 2.
                    if (callerIdType < 0)
                    {
                        callerIdType = 0;
                    }
                    else
                    {
                        callerIdType = callerIdType > 3 ? 3 : callerIdType;
                    }

                    log.Debug("Configured to use Caller id type: {0}", callerIdType);
                    return callerIdType;
                }
                catch (Exception ex)
                {
                    log.DebugException("GetUseGermanNumberFormat: Could not read CallerIdType from registry.", ex);
                }
            }

            log.Debug("Not configured to use any caller id format");
            return 0;
        }

        /// <summary>
        /// All three registry settings are read once here; this instance does not see later
        /// registry changes.
        /// </summary>
        public CallManager()
        {
            m_Calls = new Dictionary<IntPtr, Call>();

            m_RemoveNumberPrefix = GetRemoveNumberPrefix();
            m_PrefixReplacement = GetPrefixReplacement();
            m_callerIdType = GetCallerIdType();

        }

        /// <summary>
        /// IndexerName gives the indexer the metadata name Calls instead of Item.
        /// </summary>
        [IndexerName("Calls")]
        public Call this[IntPtr handle]
        {
            get
            {
                lock (this)
                {
                    // An unknown or already closed handle throws TapiException with
                    // InvalidCallHandleError, so each request method below fails the same way for
                    // a stale handle.
                    if (!m_Calls.ContainsKey(handle))
                    {
                        throw new TapiException($"Invalid call handle 0x{handle:X8}", InvalidCallHandleError);
                    }

                    return m_Calls[handle];
                }
            }
        }

        public bool CanAnswerCall(IntPtr callHandle)
        {
            Call call = this[callHandle];
            // The answer comes only from the call's line, not from the call's own state.
            bool result = call.TelLine.CanAnswerCalls();
            return result;
        }

        public void AnswerCall(IntPtr callHandle)
        {
            log.Trace("AnswerCall: TAPI  --->  TSP # LineAnswer(callHandle=0x{0:X8})", callHandle);
            Call call = this[callHandle];
            // The call in this case is the incoming call
            call.TelLine.AnswerCall(call);
        }

        public void HoldCall(IntPtr callHandle)
        {
            log.Trace("HoldCall: TAPI  --->  TSP # LineHold(callHandle=0x{0:X8})", callHandle);
            Call call = this[callHandle];
            // The call in this case is the active call
            call.TelLine.HoldCall(call);
        }

        public void ResumeCall(IntPtr callHandle)
        {
            log.Trace("ResumeCall: TAPI  --->  TSP # LineUnHold(callHandle=0x{0:X8})", callHandle);
            Call call = this[callHandle];
            // The call in this case is the call on hold
            call.TelLine.ResumeCall(call);
        }

        public void TransferCall(IntPtr callHandle, IntPtr callOnHoldHandle)
        {
            log.Trace("TransferCall: TAPI  --->  TSP # LineCompleteTransfer(callHandle=0x{0:X8}, callOnHoldHandle=0x{1:X8})", callHandle, callOnHoldHandle);
            Call call = this[callHandle];
            // The call in this case is the call that is on hold
            Call callOnHold = this[callOnHoldHandle];
            // Both handles are resolved before the line is asked, so an invalid second handle
            // throws before any transfer starts.
            call.TelLine.TransferCall(call, callOnHold);
        }

        public void ForwardCall(IntPtr callHandle, string destination)
        {
            log.Trace("ForwardCall: TAPI  --->  TSP # LineBlindTransfer / LineRedirect(callHandle=0x{0:X8}, destination={1})", callHandle, destination);
            Call call = this[callHandle];
            // This one line method serves both blind transfer and redirect requests.
            call.TelLine.ForwardCall(call, destination);
        }

        public int GenerateDigits(IntPtr callHandle, uint endToEndId, string digits)
        {
            log.Trace("GenerateDigits: TAPI  --->  TSP # LineGenerateDigits(callHandle=0x{0:X8}, digits={1})", callHandle, digits);
            Call call = this[callHandle];
            // Returns the line's result code unchanged.
            var result = call.TelLine.GenerateDigits(call, endToEndId, digits);
            return result;
        }

        public void DropCall(IntPtr callHandle)
        {
            log.Trace("DropCall: TAPI  --->  TSP # LineDrop(callHandle=0x{0:X8})", callHandle);
            Call call = this[callHandle];
            // Dropping leaves the call registered; only CloseCall removes it from the table.
            call.TelLine.DropCall(call);
        }

        public void CloseCall(IntPtr callHandle)
        {
            log.Trace("CloseCall: TAPI  --->  TSP # LineCloseCall(callHandle=0x{0:X8})", callHandle);
            Call call = this[callHandle];
            // lock the whole block to ensure we can delete the appropriate call
            lock (call.TelLine)
            {
                log.Trace("CloseCall: Call found, removing from list (id={0}, number={1}, phone={2})", call.Id, call.CalledNumber, call.SrcPhone);
                // The state goes to Idle before the call leaves either table; RemoveCall takes
                // lock(this) while the line's lock is already held.
                call.State = CallState.Idle;
                RemoveCall(call);
                call.TelLine.RemoveCall(call);
            }
        }

        /// <summary>
        /// No resources are released here, and the call table is left as it is.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
