/*
 * Static helpers shared across the client. Most convert UCI Java enums to .NET enums by ordinal,
 * and two convert back by searching values(); each converter logs any failure and returns a fixed
 * default. Others convert java.util.Date, split jabber ids, wrap URLs in href markup, build and
 * parse a quoted comma list, and query Windows session and OS state through P/Invoke. Three
 * statics are set lazily: the resource manager that LoadResources fills and GetString reads, the
 * cached application path, and the URL start list. Until LoadResources succeeds, GetString and the
 * tooltip methods return the resource key itself.
 */
#region Using directives

using NLog;
using org.jivesoftware.smack.packet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using cln_uci = de.cyteren.integration.uci.java.v30;
using cln_types = de.cyteren.integration.uci.java.v30.types;
using cln_val = de.cyteren.integration.uci.java.v30.values;

#endregion

namespace UccAPI
{
    public class UccUtils
    {
        #region Enums

        /// <summary>
        /// Members are numbered from 0 in declaration order and passed to
        /// WTSQuerySessionInformation as that number, so WTSSessionId is 4; inserting or reordering
        /// members changes what gets queried.
        /// </summary>
        public enum WtsInfoClass
        {
            WTSInitialProgram,
            WTSApplicationName,
            WTSWorkingDirectory,
            WTSOEMId,
            WTSSessionId,
            WTSUserName,
            WTSWinStationName,
            WTSDomainName,
            WTSConnectState,
            WTSClientBuildNumber,
            WTSClientName,
            WTSClientDirectory,
            WTSClientProductId,
            WTSClientHardwareId,
            WTSClientAddress,
            WTSClientDisplay,
            WTSClientProtocolType,
            WTSIdleTime,
            WTSLogonTime,
            WTSIncomingBytes,
            WTSOutgoingBytes,
            WTSIncomingFrames,
            WTSOutgoingFrames,
            WTSClientInfo,
            WTSSessionInfo
        }

        #endregion Enums

        #region Public Methods

        /// <summary>
        /// The system allocates ppBuffer, and the caller must release it with WTSFreeMemory, as
        /// IsRunningLocally does in its finally block.
        /// </summary>
        [DllImport("Wtsapi32.dll")]
        public static extern bool WTSQuerySessionInformation(
          IntPtr hServer,
          [MarshalAs(UnmanagedType.U4)] Int32 sessionId,
          [MarshalAs(UnmanagedType.U4)] WtsInfoClass wtsInfoClass,
          out IntPtr ppBuffer,
          [MarshalAs(UnmanagedType.U4)] out UInt32 pBytesReturned);

        /// <summary>
        /// Passed as the session id to mean the caller's own session; marshalled as U4 it goes out
        /// as 0xFFFFFFFF.
        /// </summary>
        public const int WTS_CURRENT_SESSION = -1;

        /// <summary>
        /// Argument handed to IsOS by IsWindowsServer.
        /// </summary>
        private const int OS_ANYSERVER = 29;

        #endregion Public Methods

        #region Public Properties

        #region GetActiveConsoleSessionID
        /// <summary>
        /// Compared with the current session id in IsRunningLocally; a match means the process runs
        /// in the console session.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern int WTSGetActiveConsoleSessionId();
        #endregion GetActiveConsoleSessionID
        #region FreeMemory
        [DllImport("wtsapi32.dll", ExactSpelling = true, SetLastError = false)]
        public static extern void WTSFreeMemory(IntPtr memory);
        #endregion FreeMemory
        #endregion Public Properties

        #region Internal Methods

        /// <summary>
        /// Imported by export ordinal 437 rather than by name, so the DLL must export that ordinal;
        /// otherwise the first call throws EntryPointNotFoundException, which IsWindowsServer
        /// catches.
        /// </summary>
        [DllImport("shlwapi.dll", SetLastError = true, EntryPoint = "#437")]
        private static extern bool IsOS(int os);

        /// <summary>
        /// Creates the resource manager only once; while the field is set, later calls return at
        /// once.
        /// </summary>
        public static void LoadResources()
        {
            
            if (m_resourceManager != null)
            {
                return;
            }

            // If construction throws, the error is logged and the field stays null, so a later
            // call tries again and GetString keeps returning keys in the meantime.
            try
            {
                m_logger.Trace("");
                // Resources are looked up under the base name UccAPI.UccStrings in this class's
                // own assembly and its satellites for the current UI culture.
                m_resourceManager = new ResourceManager(
                    "UccAPI.UccStrings",
                    typeof(UccUtils).Assembly);
            }
            catch (System.Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Casts the Java enum's ordinal straight to the .NET enum, so both must declare their
        /// members in the same order. A null argument throws inside the try and yields Unavailable
        /// after logging. An ordinal with no .NET member is not caught, because C# enum casts do
        /// not check range, and comes back as an unnamed value such as (UccXmppPresenceState)9.
        /// </summary>
        internal static UccXmppPresenceState ConvertPresence(cln_val.ChatPresence chatPresence)
        {
            UccXmppPresenceState presenceState = UccXmppPresenceState.Unavailable;
            try
            {
                presenceState = (UccXmppPresenceState)((java.lang.Enum)chatPresence).ordinal();
            }
            catch (System.Exception ex)
            {
                m_logger.ErrorException("ConvertPresence", ex);
            }
            return presenceState;
        }
        /// <summary>
        /// Reverse mapping: every reachable state becomes type available with a matching mode, so
        /// ExtendedAway gives xa and DoNotDisturb gives dnd, while Unavailable and any unlisted
        /// value give unavailable with mode away. Both ref parameters are overwritten on every
        /// path.
        /// </summary>
        internal static void ConvertPresence(UccXmppPresenceState presenceState, ref Presence.Type presenceType, ref Presence.Mode presenceMode)
        {
            presenceType = Presence.Type.unavailable;
            presenceMode = Presence.Mode.away;
            switch (presenceState)
            {
                case UccXmppPresenceState.Available:
                    presenceType = Presence.Type.available;
                    presenceMode = Presence.Mode.available;
                    break;
                case UccXmppPresenceState.FreeForChat:
                    presenceType = Presence.Type.available;
                    presenceMode = Presence.Mode.chat;
                    break;
                case UccXmppPresenceState.Away:
                    presenceType = Presence.Type.available;
                    presenceMode = Presence.Mode.away;
                    break;
                case UccXmppPresenceState.ExtendedAway:
                    presenceType = Presence.Type.available;
                    presenceMode = Presence.Mode.xa;
                    break;
                case UccXmppPresenceState.DoNotDisturb:
                    presenceType = Presence.Type.available;
                    presenceMode = Presence.Mode.dnd;
                    break;
                case UccXmppPresenceState.Unavailable:
                default:
                    presenceType = Presence.Type.unavailable;
                    presenceMode = Presence.Mode.away;
                    break;
            }
        }

        /// <summary>
        /// Same ordinal cast as ConvertPresence; a failure, such as a null callState, yields
        /// CallStateNone.
        /// </summary>
        internal static UccCallState ConvertCallState(cln_val.CallState callState)
        {
            UccCallState uccState = UccCallState.CallStateNone;
            try
            {
                uccState = (UccCallState)((java.lang.Enum)callState).ordinal();
            }
            catch (System.Exception ex)
            {
                m_logger.ErrorException("ConvertCallState", ex);
            }
            return uccState;
        }
        /// <summary>
        /// Ordinal cast; a failure yields NONE.
        /// </summary>
        internal static UccForwardType ConvertForwardType(cln_val.ForwardType forwardType)
        {
            UccForwardType uccForwardType = UccForwardType.NONE;
            try
            {
                uccForwardType = (UccForwardType)((java.lang.Enum)forwardType).ordinal();
            }
            catch (System.Exception ex)
            {
                m_logger.ErrorException("ConvertForwardType", ex);
            }
            return uccForwardType;
        }
        /// <summary>
        /// Ordinal cast; a failure yields FaxFailed, so a null state reads as a failed fax.
        /// </summary>
        internal static UccFaxState ConvertFaxState(cln_val.FaxState faxState)
        {
            UccFaxState uccFaxState = UccFaxState.FaxFailed;
            try
            {
                uccFaxState = (UccFaxState)((java.lang.Enum)faxState).ordinal();
            }
            catch (System.Exception ex)
            {
                m_logger.ErrorException("ConvertFaxState", ex);
            }
            return uccFaxState;
        }
        /// <summary>
        /// Ordinal cast; a failure yields TypeSeparator.
        /// </summary>
        internal static UccFunctionKeyType ConvertFunctionKeyType(cln_val.FunctionKeyType keyType)
        {
            UccFunctionKeyType uccKeyType = UccFunctionKeyType.TypeSeparator;
            try
            {
                uccKeyType = (UccFunctionKeyType)((java.lang.Enum)keyType).ordinal();
            }
            catch (System.Exception ex)
            {
                m_logger.ErrorException("ConvertFunctionKeyType", ex);
            }
            return uccKeyType;
        }
        /// <summary>
        /// Unlike its siblings, it checks for null first and returns Unavailable without logging;
        /// other failures are logged and also give Unavailable.
        /// </summary>
        internal static UccTelephonyUserState ConvertTelephonyState(cln_val.TelephonyState telState)
        {
            UccTelephonyUserState uccTelState = UccTelephonyUserState.Unavailable;
            if (telState == null)
            {
                return uccTelState;
            }
            try
            {
                uccTelState = (UccTelephonyUserState)((java.lang.Enum)telState).ordinal();
            }
            catch (System.Exception ex)
            {
                m_logger.ErrorException("ConvertTelephonyState", ex);
            }
            return uccTelState;
        }
        /// <summary>
        /// Ordinal cast; a failure yields Active.
        /// </summary>
        internal static UccCallInfoState ConvertCallInfoState(cln_val.CallInfoState callInfoState)
        {
            UccCallInfoState uccCallInfoState = UccCallInfoState.Active;
            try
            {
                uccCallInfoState = (UccCallInfoState)((java.lang.Enum)callInfoState).ordinal();
            }
            catch (System.Exception ex)
            {
                m_logger.ErrorException("ConvertCallInfoState", ex);
            }

            return uccCallInfoState;
        }

        /// <summary>
        /// Ordinal cast; a failure yields FunctionKeyStateInvalid.
        /// </summary>
        internal static UccFunctionKeyState ConvertFunctionKeyState(cln_val.FunctionKeyState funcState)
        {
            UccFunctionKeyState uccFunctionKeyState = UccFunctionKeyState.FunctionKeyStateInvalid;

            try
            {
                uccFunctionKeyState = (UccFunctionKeyState)((java.lang.Enum)funcState).ordinal();
            }
            catch (System.Exception ex)
            {
                m_logger.ErrorException("ConvertFunctionKeyState", ex);
            }

            return uccFunctionKeyState;
        }
        /// <summary>
        /// Java-to-.NET direction by ordinal; a failure yields Always. The overload below goes the
        /// other way.
        /// </summary>
        internal static UccRedirectSettingType ConvertRedirectSettingType(cln_val.RedirectSettingType tp)
        {
            UccRedirectSettingType result = UccRedirectSettingType.Always;
            try
            {
                result = (UccRedirectSettingType)((java.lang.Enum)tp).ordinal();
            }
            catch (System.Exception ex)
            {
                m_logger.ErrorException("ConvertRedirectSettingType", ex);
            }
            return result;
        }
        /// <summary>
        /// Searches values() for the constant whose ordinal equals the .NET value, so (int)uccTp of
        /// 2 picks the third Java constant. An out-of-range value matches nothing and returns
        /// ALWAYS without logging.
        /// </summary>
        internal static cln_val.RedirectSettingType ConvertRedirectSettingType(UccRedirectSettingType uccTp)
        {
            cln_val.RedirectSettingType result = cln_val.RedirectSettingType.ALWAYS;
            try
            {
                cln_val.RedirectSettingType[] all = cln_val.RedirectSettingType.values();

                List<cln_val.RedirectSettingType> allList = all.ToList();

                foreach (cln_val.RedirectSettingType tp in allList)
                {
                    if (((java.lang.Enum)tp).ordinal() == ((int)uccTp))
                    {
                        result = tp;
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                m_logger.ErrorException("ConvertRedirectSettingType", ex);
            }
            return result;
        }

        /// <summary>
        /// Java-to-.NET ordinal cast; a failure yields CalledNumber.
        /// </summary>
        internal static UccRedirectSettingsProperties ConvertRedirectSettingProperties(cln_val.RedirectSettingProperties uciProp)
        {
            UccRedirectSettingsProperties prop = UccRedirectSettingsProperties.CalledNumber;
            try
            {
                prop = (UccRedirectSettingsProperties)((java.lang.Enum)uciProp).ordinal();
            }
            catch (System.Exception ex)
            {
                m_logger.ErrorException("ConvertRedirectSettingProperties", ex);
            }
            return prop;
        }

        /// <summary>
        /// Same search as the RedirectSettingType overload: it returns the Java constant with
        /// ordinal (int)uccProp, or calledNumber if none matches.
        /// </summary>
        internal static cln_val.RedirectSettingProperties ConvertRedirectSettingProperties(UccRedirectSettingsProperties uccProp)
        {
            cln_val.RedirectSettingProperties prop = cln_val.RedirectSettingProperties.calledNumber;
            try
            {
                cln_val.RedirectSettingProperties[] all = cln_val.RedirectSettingProperties.values();

                List<cln_val.RedirectSettingProperties> allList = all.ToList();

                foreach (cln_val.RedirectSettingProperties tp in allList)
                {
                    if (((java.lang.Enum)tp).ordinal() == ((int)uccProp))
                    {
                        prop = tp;
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                m_logger.ErrorException("ConvertRedirectSettingProperties", ex);
            }
            return prop;
        }
        /// <summary>
        /// Casting an int to an enum never checks range, so every pjReason comes back as that same
        /// number, with or without a named member; CallReasonUnknown is only the starting value.
        /// </summary>
        internal static UccCallReason ConvertPjSipCallReason(int pjReason)
        {
            UccCallReason uccCallReason = UccCallReason.CallReasonUnknown;
            try
            {
                uccCallReason = (UccCallReason)pjReason;
            }
            catch
            {
                uccCallReason = UccCallReason.CallReasonUnknown;
            }
            return uccCallReason;
        }

        /// <summary>
        /// java.util.Date getters count years from 1900 and months from 0, hence the +1900 and +1.
        /// They report local time, milliseconds are dropped, and the result has Unspecified kind. A
        /// null date gives default(DateTime), which is DateTime.MinValue.
        /// </summary>
        internal static DateTime ConvertTimestamp(java.util.Date timestamp)
        {
            if (timestamp == null)
            {
                return new DateTime();
            }
            return new DateTime(timestamp.getYear() + 1900, timestamp.getMonth() + 1, timestamp.getDate(),
                timestamp.getHours(), timestamp.getMinutes(), timestamp.getSeconds());
        }
        /// <summary>
        /// Inverse of the overload above: the Java constructor reads the fields as local time, and
        /// sub-second precision is lost.
        /// </summary>
        internal static java.util.Date ConvertTimestamp(DateTime timestamp)
        {
            return new java.util.Date(timestamp.Year - 1900, timestamp.Month - 1, timestamp.Day,
                timestamp.Hour, timestamp.Minute, timestamp.Second);
        }

        /// <summary>
        /// Cuts at the first '/', so "user@host/res" becomes "user@host"; an id without '/' is
        /// returned unchanged, and a null id throws.
        /// </summary>
        internal static string RemoveResourceFromJabberId(string jabberId)
        {
            int slasPos = jabberId.IndexOf('/');
            if (slasPos == -1)
            {
                return jabberId;
            }
            return jabberId.Substring(0, slasPos);
        }

        /// <summary>
        /// Returns everything after the first '/', so "a@h/x/y" gives "x/y"; an id without '/'
        /// gives an empty string.
        /// </summary>
        internal static string GetResourceFromJabberId(string jabberId)
        {
            int slasPos = jabberId.IndexOf('/');
            if (slasPos == -1)
            {
                return "";
            }
            return jabberId.Substring(slasPos + 1);
        }

        /// <summary>
        /// Returns the text before the first '@', so "user@host/res" gives "user"; an id without
        /// '@' gives an empty string even when it has a '/'.
        /// </summary>
        public static string GetUserIdFromJabberId(string jabberId)
        {
            int atPos = jabberId.IndexOf('@');
            if (atPos == -1)
            {
                return "";
            }
            return jabberId.Substring(0, atPos);
        }

        /// <summary>
        /// True for any '/' in the id, including one at the very end, whose resource part is then
        /// empty.
        /// </summary>
        internal static bool JabberIdContainsResource(string jabberId)
        {
            int slasPos = jabberId.IndexOf('/');
            return (slasPos != -1);
        }

        /// <summary>
        /// Cache for ApplicationPath; null or empty means the path has not been computed yet.
        /// </summary>
        private static string m_appPath;

        /// <summary>
        /// Returns the path to the folder containing the startup code.
        /// </summary>
        /// <returns> </returns>
        public static string ApplicationPath()
        {
            // Cache the result in a member variable
            if (!string.IsNullOrEmpty(m_appPath))
            {
                return m_appPath;
            }

            // http://social.msdn.microsoft.com/Forums/en-NZ/winforms/thread/9c0ec03c-13e6-4f70-adda-44c226f4cc41
            AssemblyName an = Assembly.GetExecutingAssembly().GetName();
            // GetExecutingAssembly is the assembly containing UccUtils, so the result is that
            // assembly's folder, taken from its CodeBase URI.
            string codebase = an.CodeBase;
            if (codebase.StartsWith("file:///"))
            {
                codebase = codebase.Substring("file:///".Length);
            }
            int pos2 = codebase.LastIndexOf('/');
            if (pos2 != -1)
            {
                // Keeps the trailing '/', giving "C:/dir/", and leaves the forward slashes as they
                // are.
                codebase = codebase.Substring(0, pos2 + 1);
            }
            m_appPath = codebase;
            return m_appPath;
        }

        /// <summary>
        /// Logger for the catch blocks in this class.
        /// </summary>
        private static NLog.Logger m_logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Filled on first use by the hyperlink encoder below.
        /// </summary>
        private static List<string> m_urlStartStrings = null;
        /// <summary>
        /// Characters that may continue a URL once a start string has matched. Only lowercase
        /// letters are listed because they are compared against the lowercased text; whitespace,
        /// double quotes and angle brackets end a URL.
        /// </summary>
        private static string m_urlChars = "!#$%&'()*+,/:;=?@[]-_.~0123456789abcdefghijklmnopqrstuvwxyz";

        /// <summary>
        /// Checks a string if it contains urls and replaces them with the href tags that need to be applied so that the DevExpress RichTextBox will display them correctly.
        /// Format is: normal_text<href=url_here>url_here</href>normal_text
        /// The method returns true if the string contains urls. False is returned if no url was found.
        /// </summary>
        /// <param name="original"></param>
        /// <param name="encodedString"></param>
        /// <returns></returns>
        public static bool EncodeHyperLinksForDevExpress(string original, ref string encodedString)
        {
            bool found = false;
            bool containsUrl = false;
            int myPos = 0;
            if (m_urlStartStrings == null)
            {
                m_urlStartStrings = new List<string>();
                m_urlStartStrings.Add("https://");
                m_urlStartStrings.Add("http://");
                m_urlStartStrings.Add("www.");
            }
            // Matching runs on a lowercased copy while text is cut from original at the same
            // indices, so the output keeps the original casing.
            string lowerOriginal = original.ToLower();
            bool containsStarter = false;
            foreach (string st in m_urlStartStrings)
            {
                if (lowerOriginal.Contains(st))
                {
                    containsStarter = true;
                    break;
                }
            }
            // Fast path: if no start string appears anywhere, the text is returned unchanged with
            // false. Past this point the first loop pass always finds a URL, so the method returns
            // true.
            if (!containsStarter)
            {
                encodedString = original;
                return false;
            }
            encodedString = string.Empty;
            while (true)
            {
                found = false;
                int firstUrlBegin = -1;
                foreach (string st in m_urlStartStrings)
                {
                    int urlBegin = lowerOriginal.IndexOf(st, myPos);
                    if (urlBegin != -1)
                    {
                        if (firstUrlBegin == -1)
                        {
                            firstUrlBegin = urlBegin;
                        }
                        else
                        {
                            if (urlBegin < firstUrlBegin)
                            {
                                firstUrlBegin = urlBegin;
                            }
                        }
                    }
                }
                // No further URL: the remaining plain text is appended and the loop ends.
                if (firstUrlBegin == -1)
                {
                    encodedString += original.Substring(myPos);
                    break;
                }
                found = true;
                containsUrl = true;
                int urlEnd = firstUrlBegin;

                // Advances over characters in m_urlChars; reaching the end of the text sets urlEnd
                // to -1, meaning the URL runs to the end.
                do
                {
                    urlEnd++;
                    if (urlEnd == lowerOriginal.Length)
                    {
                        urlEnd = -1;
                        break;
                    }
                }
                while (m_urlChars.Contains(lowerOriginal[urlEnd]));
                int urlLength = 0;

                if (urlEnd == -1)
                {
                    urlLength = original.Length - firstUrlBegin;
                }
                else
                {
                    urlLength = urlEnd - firstUrlBegin;
                }

                // myPos is where the previous URL stopped, so normalText is the plain text between
                // two URLs.
                string normalText = original.Substring(myPos, firstUrlBegin - myPos);
                string urlText = original.Substring(firstUrlBegin, urlLength);
                if (urlText.LastIndexOfAny(new char[] { '.', ',', ':', '?' }) == urlText.Length - 1)
                {
                    urlText = urlText.Substring(0, urlText.Length - 1);
                    if (urlEnd == -1)
                    {
                        urlEnd = original.Length - 1;
                    }
                    else
                    {
                        urlEnd--;
                    }
                }
                // The URL text is inserted both as the href target and as the visible text.
                encodedString += normalText + "<href=" + urlText + ">" + urlText + "</href>";
                if (urlEnd == -1)
                {
                    break;
                }
                // The next search starts where this URL ended.
                myPos = urlEnd;
            }
            return containsUrl;
        }

        /// <summary>
        /// Maps a function-key state to a localized tooltip through GetString. Inactive uses the
        /// Available text and Flashy uses the Ringing text, while any other state, such as
        /// FunctionKeyStateInvalid, gives an empty string.
        /// </summary>
        public static string GetTelephonyStateTooltip(UccFunctionKeyState state)
        {
            switch (state)
            {
                case UccFunctionKeyState.FunctionKeyStateActive:
                    return GetString("TooltipBlfPhoneActive");

                case UccFunctionKeyState.FunctionKeyStateInactive:
                    return GetString("TooltipBlfPhoneAvailable");

                case UccFunctionKeyState.FunctionKeyStateQueuePause:
                    return GetString("TooltipBlfPhoneQueuePause");

                case UccFunctionKeyState.FunctionKeyStateFlashy:
                    return GetString("TooltipBlfPhoneRinging");

                case UccFunctionKeyState.FunctionKeyStateUnavailable:
                    return GetString("TooltipBlfPhoneUnavailable");

                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Uses the same resource keys as the function-key overload, so a key state and a user
        /// state with the same meaning show the same tooltip.
        /// </summary>
        public static string GetTelephonyStateTooltip(UccTelephonyUserState state)
        {
            switch (state)
            {
                case UccTelephonyUserState.Active:
                    return GetString("TooltipBlfPhoneActive");

                case UccTelephonyUserState.Available:
                    return GetString("TooltipBlfPhoneAvailable");

                case UccTelephonyUserState.QueuePause:
                    return GetString("TooltipBlfPhoneQueuePause");

                case UccTelephonyUserState.Ringing:
                    return GetString("TooltipBlfPhoneRinging");

                case UccTelephonyUserState.Unavailable:
                    return GetString("TooltipBlfPhoneUnavailable");

                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// FreeForChat shares the Available text and ExtendedAway shares the Away text; Unavailable
        /// and unlisted states give an empty string.
        /// </summary>
        public static string GetXmppStateTooltip(UccXmppPresenceState state)
        {
            switch (state)
            {
                case UccXmppPresenceState.Available:
                case UccXmppPresenceState.FreeForChat:
                    return GetString("TooltipBlfChatStatusAvailable");

                case UccXmppPresenceState.DoNotDisturb:
                    return GetString("TooltipBlfChatStatusDoNotDisturb");

                case UccXmppPresenceState.Away:
                case UccXmppPresenceState.ExtendedAway:
                    return GetString("TooltipBlfChatStatusAway");

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the user name the current thread runs as, without a domain prefix.
        /// </summary>
        public static string GetWindowsUsername()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// Checks if the given pattern with may contain wildcards matches the given text 
        /// source: http://stackoverflow.com/questions/7927836/regex-in-c-sharp-with-wildcard 
        /// </summary>
        /// <param name="pattern">A pattern. ? matches every character, * matches the rest of the string</param>
        /// <param name="text">The text to check the pattern for</param>
        /// <param name="caseSensitive">A Boolean that indicates whether the check should be case-sensitive</param>
        /// <returns></returns>
        public static bool IsLike(string pattern, string text, bool caseSensitive = false)
        {
            // The rest of the pattern is matched literally, and against the whole text: "ab" does
            // not match "xaby".
            pattern = Regex.Escape(pattern);
            // Regex.Escape turned ? and * into \? and \*, so these two replaces restore them as
            // wildcards: "a?c" becomes ^a.c$, which matches "abc" but not "abbc". The lazy .*?
            // must still reach the $ anchor, so * matches any run, even in mid-pattern: "a*c"
            // matches "abbc". The '.' does not match a newline.
            pattern = pattern.Replace("\\?", ".");
            pattern = pattern.Replace("\\*", ".*?");
            return new Regex("^" + pattern + "$", caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase).IsMatch(text);
        }
        /// <summary>
        /// filters forbidden characters from chatPresenceMessgage and returns the result
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static string CleanChatPresenceStateMessae(string message)
        {
            // The class removes double quote, percent, backtick, apostrophe, angle brackets and
            // semicolon. The * also lets it match empty runs, which replace to nothing, so
            // "a<b>;c" becomes "abc". A null message throws.
            var myRegex = new Regex("[\"%`'\\<\\>;]*");
            return myRegex.Replace(message, "");
        }

        /// <summary>
        /// Any failure in IsRunningLocally counts as local, so this reports false when the session
        /// query fails.
        /// </summary>
        public static bool IsRunningInRdpSession()
        {
            return !IsRunningLocally();
        }

        // See: http://stackoverflow.com/questions/1495387/how-do-you-find-out-if-your-c-sharp-application-is-running-under-rdp-or-locally
        /// <summary>
        /// Decide if the current session is local or RDP, using terminal services sesion info.
        /// </summary>
        /// <returns>True if the app runs in the active console session, False otherwise.</returns>
        public static bool IsRunningLocally()
        {
            IntPtr pSid = IntPtr.Zero;
            uint bytes;
            int sessionId;
            try
            {
                // Asks for the current session's id, which comes back in a system-allocated buffer
                // holding a 32-bit number that the next line reads.
                WTSQuerySessionInformation(
                  IntPtr.Zero,
                  WTS_CURRENT_SESSION,
                  WtsInfoClass.WTSSessionId,
                  out pSid,
                  out bytes);
                sessionId = Marshal.ReadInt32(pSid);
            }
            catch
            {// assume we are local
                // If the query or the read throws, the session is taken to be local.
                return true;
            }
            finally
            {
                // Runs on every path, including the return in the catch, so the buffer from
                // WTSQuerySessionInformation is always released.
                WTSFreeMemory(pSid);
                pSid = System.IntPtr.Zero;
            }
            // The console session is the one attached to the physical keyboard and screen; a
            // remote desktop session has a different id, so the comparison fails there.
            int myTsSid = WTSGetActiveConsoleSessionId();
            if (myTsSid == sessionId)
                return true;
            else
                return false;
        }

        /// <summary>
        /// http://msdn.microsoft.com/en-ca/library/windows/desktop/cc768059.aspx
        /// Thus, its return value is non-zero for all versions of Windows Server
        /// except Windows 2000, and is zero for workstations and desktop
        /// versions.
        /// However, in Windows Server 2003 R2, this shell variable indicates
        /// that Windows Server is running in Web Server mode, returning
        /// non-zero for that mode and also under the usual circumstances
        /// that apply to all versions of Windows Server - 'Anything other
        /// than Windows 2000'.
        /// In Windows Storage Server 2003 and in Windows Server 2003 R2,
        /// it returns non-zero; however, in Windows Storage Server 2008
        /// and in Windows Server 2008 R2, it returns 0 ( strange, but true ).
        /// In Windows Home Server, it returns 0.
        /// Be aware that for all versions of Windows server, the return
        /// value includes hexadecimal ".....01" -
        /// so be sure to mask this value before comparisons.
        /// </summary>
        /// <returns></returns>
        public static bool IsWindowsServer()
        {
            try
            {
                // The default bool marshalling treats any nonzero BOOL as true, so extra low bits
                // in the native result do not change this value.
                return IsOS(OS_ANYSERVER);
            }
            catch (System.Exception ex)
            {
                // A failure, such as the ordinal export being absent, is logged with an empty
                // message and reported as not a server.
                m_logger.ErrorException("", ex);
            }
            return false;
        }

        /// <summary>
        /// Private constructor: every member is static, so the class is never instantiated.
        /// </summary>
        private UccUtils()
        {
        }
        #endregion Internal Methods
        #region Private Methods

        /// <summary>
        /// Stays null until LoadResources succeeds; GetString checks it on every call.
        /// </summary>
        private static ResourceManager m_resourceManager = null;
        #endregion Private Methods

        /// <summary>
        /// Falls back to the key itself when resources are not loaded, or when the key has no text
        /// or empty text. So GetString("TooltipBlfPhoneActive") before LoadResources returns
        /// "TooltipBlfPhoneActive". Lookups use the current UI culture.
        /// </summary>
        public static string GetString(string id)
        {
            if (m_resourceManager == null)
            {
                return id;
            }
            string text = m_resourceManager.GetString(id);
            if (string.IsNullOrEmpty(text))
            {
                return id;
            }
            return text;
        }


        public static string EscapeString(string str)
        {
            // '&' is replaced first so the ampersands of the entities added after it are not
            // escaped again: "a<b&c" becomes "a&lt;b&amp;c". Apostrophes are left as they are, and
            // a null string throws.
            string str2 = str.Replace("&", "&amp;");
            str2 = str2.Replace("\"", "&quot;");
            str2 = str2.Replace(">", "&gt;");
            return str2.Replace("<", "&lt;");
        }

        /// <summary>
        /// Wraps the text in double quotes without escaping any inside it; StringListToString
        /// escapes first, so none remain.
        /// </summary>
        public static string Quote(string str)
        {
            string text = "\"" + str + "\"";
            return text;
        }

        public static string UnEscapeString(string str)
        {
            // Inverse of EscapeString for its four entities only; other entities such as &apos;
            // pass through unchanged.
            string str2 = str.Replace("&quot;", "\"");
            str2 = str2.Replace("&gt;", ">");
            str2 = str2.Replace("&lt;", "<");
            // '&amp;' has to be replaced last so that "&amp;lt;" becomes "&lt;" and not "<".
            return str2.Replace("&amp;", "&");
        }

        /// <summary>
        /// Removes one pair of quotes only when the string both starts and ends with a quote and is
        /// at least two characters long: a quoted x gives x, while a lone quote character or null
        /// comes back unchanged.
        /// </summary>
        public static string UnQuote(string str)
        {
            string text = str;
            if (!string.IsNullOrEmpty(str))
            {
                int length = str.Length;
                if (length >= 2 && str[0] == '"' && str[length - 1] == '"')
                {
                    text = str.Substring(1, length - 2);
                }
            }
            return text;
        }

        /// <summary>
        /// Escapes and quotes each item and joins them with bare commas, so the items a and b"c
        /// give "a","b&amp;quot;c". Each quoted item is at least two characters long, so the
        /// emptiness check still adds a comma after an empty item. An empty list gives an empty
        /// string.
        /// </summary>
        public static string StringListToString(List<string> lst)
        {
            string str = string.Empty;
            foreach (string current in lst)
            {
                string str2 = UccUtils.EscapeString(current);
                string str3 = UccUtils.Quote(str2);
                if (!string.IsNullOrEmpty(str))
                {
                    str += ",";
                }
                str += str3;
            }
            return str;
        }

        /// <summary>
        /// Parses the format StringListToString writes. Each item must start with a quote and ends
        /// at the next quote, which works because escaping turned inner quotes into &amp;quot;.
        /// Parsing stops and keeps the items read so far at a missing closing quote, or at any
        /// non-quote character where an item should start, such as a space after a comma.
        /// </summary>
        public static List<string> StringToStringList(string str)
        {
            List<string> list = new List<string>();
            int i = 0;
            while (!string.IsNullOrEmpty(str) && i < str.Length && str[i] == '"')
            {
                int num = str.IndexOf('"', i + 1);
                if (num == -1)
                {
                    break;
                }
                // Takes the item with both its quotes; UnQuote strips them before the entities are
                // decoded.
                string str2 = str.Substring(i, num - i + 1);
                string str3 = UccUtils.UnQuote(str2);
                string item = UccUtils.UnEscapeString(str3);
                list.Add(item);
                i = num + 1;
                if (i >= str.Length)
                {
                    break;
                }
                // Exactly one comma is skipped between items; any other character ends the loop at
                // the while test.
                if (str[i] == ',')
                {
                    i++;
                }
            }
            return list;
        }
    }
}
