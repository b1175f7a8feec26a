/*
 * Event reporting the result of a TLS certificate check. The caller's raw state bit mask is split
 * into one UccTlsState flag per set bit, and each flag is paired with a message text. Certificate
 * and host descriptions travel as plain strings, and clients receive the event under the
 * server-connection filter bit.
 */
#region Using Directives

using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccTlsStateChangedEvent")]
    public class UccTlsStateChangedEvent : UccEventBase
    {
        #region Constructor

        /// <summary>
        /// Flags and their messages are appended in the same low-to-high bit order.
        /// </summary>
        internal UccTlsStateChangedEvent(String certInfo, String hostInfo, UInt32 tlsState)
        {
            CertificateInfo = certInfo;
            HostInfo = hostInfo;
            TlsState = tlsState;

            TlsStateFlags = new List<UccTlsState>();
            TlsErrorMessages = new List<string>();
            // The bound is 16, but the check at the bottom stops after bit 10 (value 1024), so
            // only bits 0 to 10 are examined. Example: a tlsState of 5 has bits 0 and 2 set, which
            // gives the flags for the values 1 and 4 and two messages.
            for (int i=0; i<16; i++)
            {
                UInt32 curBit = (UInt32)1 << i;
                if ((tlsState & curBit) != 0)
                {
                    try
                    {
                        // A cast to an enum does not check membership, so a bit with no named
                        // member still becomes a flag and falls to the default message.
                        UccTlsState tlsStateConverted = (UccTlsState)curBit;
                        TlsStateFlags.Add(tlsStateConverted);
                        switch (tlsStateConverted)
                        {
                            case UccTlsState.PJ_SSL_CERT_EISSUER_NOT_FOUND:
                                TlsErrorMessages.Add(UccUtils.GetString("PJ_SSL_CERT_EISSUER_NOT_FOUND"));
                                break;
                            case UccTlsState.PJ_SSL_CERT_EUNTRUSTED:
                                TlsErrorMessages.Add(UccUtils.GetString("PJ_SSL_CERT_EUNTRUSTED"));
                                break;
                            case UccTlsState.PJ_SSL_CERT_EVALIDITY_PERIOD:
                                TlsErrorMessages.Add(UccUtils.GetString("PJ_SSL_CERT_EVALIDITY_PERIOD"));
                                break;
                            case UccTlsState.PJ_SSL_CERT_EINVALID_FORMAT:
                                TlsErrorMessages.Add(UccUtils.GetString("PJ_SSL_CERT_EINVALID_FORMAT"));
                                break;
                            case UccTlsState.PJ_SSL_CERT_EINVALID_PURPOSE:
                                TlsErrorMessages.Add(UccUtils.GetString("PJ_SSL_CERT_EINVALID_PURPOSE"));
                                break;
                            case UccTlsState.PJ_SSL_CERT_EISSUER_MISMATCH:
                                TlsErrorMessages.Add(UccUtils.GetString("PJ_SSL_CERT_EISSUER_MISMATCH"));
                                break;
                            case UccTlsState.PJ_SSL_CERT_ECRL_FAILURE:
                                TlsErrorMessages.Add(UccUtils.GetString("PJ_SSL_CERT_ECRL_FAILURE"));
                                break;
                            case UccTlsState.PJ_SSL_CERT_EREVOKED:
                                TlsErrorMessages.Add(UccUtils.GetString("PJ_SSL_CERT_EREVOKED"));
                                break;
                            case UccTlsState.PJ_SSL_CERT_ECHAIN_TOO_LONG:
                                TlsErrorMessages.Add(UccUtils.GetString("PJ_SSL_CERT_ECHAIN_TOO_LONG"));
                                break;
                            case UccTlsState.PJ_SSL_CERT_EIDENTITY_NOT_MATCH:
                                TlsErrorMessages.Add(UccUtils.GetString("PJ_SSL_CERT_EIDENTITY_NOT_MATCH"));
                                break;
                            case UccTlsState.PJ_SSL_CERT_EUNKNOWN:
                            default:
                                TlsErrorMessages.Add(UccUtils.GetString("PJ_SSL_CERT_EUNKNOWN"));
                                break;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                if (curBit == (UInt32)1024)
                {
                    break;
                }
            }
            // When no examined bit is set, the flag list gets ESUCCESS and the message list stays
            // empty. This happens for a tlsState of 0, and also of 2048, because bit 11 is never
            // looked at.
            if (TlsStateFlags.Count == 0)
            {
                TlsStateFlags.Add(UccTlsState.PJ_SSL_CERT_ESUCCESS);
            }
        }

        #endregion // Constructor

        #region Properties

        [DataMember]
        public string CertificateInfo { get; set; }

        [DataMember]
        public string HostInfo { get; set; }

        /// <summary>
        /// The unmodified input mask, including any bits above 1024 that the flag list leaves out.
        /// </summary>
        [DataMember]
        public UInt32 TlsState { get; set; }

        [DataMember]
        public List<UccTlsState> TlsStateFlags { get; set; }

        [DataMember]
        public List<string> TlsErrorMessages { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccTlsStateChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccServerConnectionEvents; } set { } }

        #endregion // Properties
    }
}
