/*
 * Exception that carries a TAPI result code alongside its message. It defines constants for the
 * result codes this driver reports, and it keeps the code through binary serialization.
 * Constructors without an error code leave ErrorCode at 0, which equals Result.Success.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Cyteren.Tsp.Telephony
{
    [Serializable]
    public class TapiException : Exception
    {
        #region Properties
        /// <summary>
        /// Set only by constructors and by deserialization; no setter exists.
        /// </summary>
        private int m_ErrorCode;

        public int ErrorCode => m_ErrorCode;

        #endregion

        /// <summary>
        /// The result codes of TAPI requests: 0 or TAPI's LINEERR_ value.
        /// </summary>
        public static class Result
        {
            /// <summary>
            /// Success is 0; each error constant below has the high bit set, so the unchecked casts
            /// store it as a negative int.
            /// </summary>
            public const int Success = 0;
            /// <summary>LINEERR_INUSE</summary>
            public const int LineBusy = unchecked((int)0x8000000F);
            /// <summary>LINEERR_INVALADDRESS</summary>
            public const int InvalidAddress = unchecked((int)0x80000010);
            /// <summary>LINEERR_INVALLINEHANDLE</summary>
            public const int InvalidLineHandle = unchecked((int)0x8000002B);
            /// <summary>LINEERR_OPERATIONFAILED</summary>
            public const int OperationUnknown = unchecked((int)0x80000048);
            /// <summary>LINEERR_OPERATIONUNAVAIL</summary>
            public const int OperationUnavailable = unchecked((int)0x80000049);
            /// <summary>LINEERR_TARGETNOTFOUND</summary>
            public const int NumberNotFound = unchecked((int)0x8000004E);
        }

        public TapiException(string message, int errorCode, Exception innerException)
            : base(message, innerException)
        {
            m_ErrorCode = errorCode;
        }

        public TapiException(string message, int errorCode)
            : base(message)
        {
            m_ErrorCode = errorCode;
        }

        public TapiException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public TapiException(string message)
            : base(message)
        {
        }

        public TapiException()
        {
        }

        /// <summary>
        /// Restores the code under the key ErrorCode, which must match the name written in
        /// GetObjectData; a stream without that key makes GetInt32 throw SerializationException.
        /// </summary>
        protected TapiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null) throw new ArgumentNullException(nameof(info));
            this.m_ErrorCode = info.GetInt32("ErrorCode");
        }

        /// <summary>
        /// The link demand limits direct callers to code granted the serialization formatter
        /// permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException(nameof(info));
            // Base data is written first, then ErrorCode under the key that the deserialization
            // constructor reads.
            base.GetObjectData(info, context);
            info.AddValue("ErrorCode", this.m_ErrorCode);
        }
    }
}
