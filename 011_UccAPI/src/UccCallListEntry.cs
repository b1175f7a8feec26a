/*
 * Turns either a UCI call-list record or a CDR record into one flat, serializable call-list row.
 * Both constructors fill the same properties. The direction decides whether the caller or the
 * called number becomes OwnNumber, a group id is resolved to a name through the supplied
 * dictionary, and start time and duration are converted to .NET types. The CallListEntry path
 * catches all exceptions and keeps whatever was set before the failure; the CdrDataInfo path lets
 * exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using de.cyteren.integration.uci.java.v30.types;
using NLog;
using java.lang;
using System.Runtime.Serialization;

namespace UccAPI
{
    /// <summary>
    /// Only the properties marked DataMember take part in data contract serialization, under the
    /// contract name given here.
    /// </summary>
    [DataContract(Name = "UccCallListEntry")]
    public class UccCallListEntry
    {
        private static Bitmap m_emptyBitmap = new Bitmap(1, 1);

        /// <summary>
        /// Any exception here is swallowed, so a bad record yields a partly filled entry rather
        /// than an error.
        /// </summary>
        internal UccCallListEntry(CallListEntry entry, Dictionary<string, string> groupNameDictionary)
        {
            try
            {
                Id = entry.getId();
                GroupId = entry.getGroupId();
                GroupName = string.Empty;
                IsGroupCall = entry.isGroupCall();
                VoicemailId = entry.getVoicemailId();

                if (!string.IsNullOrEmpty(GroupId))
                {
                    string groupName = string.Empty;
                    // When the id is not in the dictionary, TryGetValue sets the out value to
                    // null, so GroupName becomes null rather than empty.
                    groupNameDictionary.TryGetValue(GroupId, out groupName);
                    GroupName = groupName;
                }
                
                try
                {
                    // The Java enum ordinal is cast straight onto UccCdrCallResult, so both enums
                    // must list their values in the same order. Any failure, such as a null
                    // result, falls back to CdrMissed.
                    CallResult = (UccCdrCallResult)(((java.lang.Enum)entry.getResult()).ordinal());
                }
                catch (System.Exception)
                {
                    CallResult = UccCdrCallResult.CdrMissed;
                }            

                try
                {
                    // This uses the same ordinal mapping as the result; on any failure the
                    // direction falls back to CdrInbound.
                    CallDirection = ((UccCdrCallDirection)(((java.lang.Enum)entry.getDirection()).ordinal()));
                }
                catch (System.Exception)
                {
                    CallDirection = UccCdrCallDirection.CdrInbound;
                }

                CallDescription = entry.getCallDescription();
                
                CalledNumber = entry.getCalledNumber();
                CallerNumber = entry.getCallerNumber();

                Name = CallDescription;

                // The default case covers outbound and any other ordinal, so only inbound swaps
                // own and far numbers. Example: an inbound call from 100 to 200 gives OwnNumber
                // 200 and PhoneNumber 100.
                switch (CallDirection)
                {
                    case UccCdrCallDirection.CdrInbound:
                        {
                            Inbound = true;
                            OwnNumber = CalledNumber;
                            PhoneNumber = CallerNumber;
                            break;
                        }
                    case UccCdrCallDirection.CdrOutbound:
                    default:
                        {
                            Inbound = false;
                            OwnNumber = CallerNumber;
                            PhoneNumber = CalledNumber;
                            break;
                        }
                }

                StartTime = UccUtils.ConvertTimestamp(entry.getStartTime());

                Timestamp = this.StartTime;

                int durationInSec = entry.getDuration();
                if (durationInSec < 0)
                {
                    // Duration is whole seconds from the record, so the negative value becomes a
                    // zero TimeSpan.
                    durationInSec = 0; // nearly always -1 for unknown duration in incoming and missed calls
                }
                Duration = TimeSpan.FromSeconds(durationInSec);
            }
            catch (System.Exception)
            {
                
            }
        }

        /// <summary>
        /// Builds an entry from a CDR record. Group data is filled only for incoming calls whose
        /// called account id is in knownGroupIds; outgoing calls never get a group.
        /// </summary>
        internal UccCallListEntry(CdrDataInfo entry, HashSet<int> knownGroupIds, Dictionary<string, string> groupNameDictionary)
        {
            Id = entry.getId().toString();
            GroupId = string.Empty;
            GroupName = string.Empty;
            IsGroupCall = false;
            VoicemailId = string.Empty;

            CallerNumber = entry.getCallerCallerId();
            CalledNumber = entry.getCalledCallerId();
            CallDescription = string.Empty;

            // In both directions PhoneNumber comes from the callback number rather than from the
            // caller or called id.
            if (entry.isIncoming().booleanValue())
            {
                Inbound = true;
                CallDirection = UccCdrCallDirection.CdrInbound;
                PhoneNumber = entry.getCallbackNumber();
                OwnNumber = entry.getCalledCallerId();

                // The boxed Java Number is unboxed to int; nothing here catches a failed cast or a
                // null value.
                int calledAccountId = ((java.lang.Number)entry.getCalledAccountId()).intValue();
                if (knownGroupIds.Contains(calledAccountId))
                {
                    GroupId = calledAccountId.ToString();
                    IsGroupCall = true;

                    string groupName = string.Empty;
                    groupNameDictionary.TryGetValue(GroupId, out groupName);
                    GroupName = groupName;
                }
            }
            else
            {
                Inbound = false;
                CallDirection = UccCdrCallDirection.CdrOutbound;
                PhoneNumber = entry.getCallbackNumber();
                OwnNumber = entry.getCallerCallerId();
            }

            if (entry.isAnswered().booleanValue())
            {
                CallResult = UccCdrCallResult.CdrAnswered;
            }
            else
            {
                CallResult = UccCdrCallResult.CdrMissed;
            }

            // The start time is a millisecond value that is wrapped in a java.util.Date so
            // UccUtils.ConvertTimestamp can convert it.
            java.util.Date startDate = new java.util.Date(((java.lang.Number)entry.getStartTime()).longValue());
            
            StartTime = UccUtils.ConvertTimestamp(startDate);
            Timestamp = StartTime;

            long connectedTime = ((java.lang.Number)entry.getLinkTime()).longValue();
            long callResultTime = ((java.lang.Number)entry.getCallResultTime()).longValue();

            // A link time of 0 means the call never connected, so the duration is zero regardless
            // of the result time.
            if (connectedTime == 0)
            {
                Duration = TimeSpan.FromSeconds(0);
            }
            else
            {
                // Dividing and then multiplying by 1000 drops the sub-second part. Example: link
                // 1000 and result 66789 give 65789, then 65000 ms, so 65 s.
                long milliSeconds = (callResultTime - connectedTime) / 1000 * 1000;
                Duration = TimeSpan.FromMilliseconds(milliSeconds);
            }
        }

        [DataMember]
        public string Id
        {
            get;
            set;
        }

        [DataMember]
        public string GroupId
        {
            get;
            set;
        }

        [DataMember]
        public string GroupName
        {
            get;
            set;
        }

        [DataMember]
        public string VoicemailId
        {
            get;
            set;
        }

        [DataMember]
        public string Name // For local AB mapping
        {
            get;
            set;
        }

        [DataMember]
        public string PhoneNumber
        {
            get;
            set;
        }

        [DataMember]
        public string OwnNumber
        {
            get;
            set;
        }

        [DataMember]
        public string CallerNumber
        {
            get;
            set;
        }

        [DataMember]
        public string CalledNumber
        {
            get;
            set;
        }

        [DataMember]
        public string CallDescription
        {
            get;
            set;
        }

        [DataMember]
        public DateTime StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// Both constructors set this to the same value as StartTime.
        /// </summary>
        [DataMember]
        public DateTime Timestamp
        {
            get;
            set;
        }

        [DataMember]
        public TimeSpan Duration
        {
            get;
            set;
        }

        [DataMember]
        public bool Inbound
        {
            get;
            set;
        }

        [DataMember]
        public bool IsGroupCall
        {
            get;
            set;
        }

        [DataMember]
        public UccCdrCallDirection CallDirection
        {
            get;
            set;
        }
          
        [DataMember]
        public UccCdrCallResult CallResult
        {
            get;
            set;
        }
    }
}
