/*
 * Carries one voicemail entry across the WCF boundary as a data contract. The internal constructor
 * builds it from a Java VoicemailListEntry and a map from group id to group name. It copies the
 * fields, maps the folder by ordinal, and converts the start time and the duration. Any exception
 * in the constructor is swallowed, so the object is still created with the properties set so far
 * and the rest left at their defaults.
 */
namespace UccAPI
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using cln_types = de.cyteren.integration.uci.java.v30.types;

    #endregion

    /// <summary>
    /// The contract name is given explicitly, so renaming the class does not change the wire name;
    /// every property below is a DataMember and is serialized.
    /// </summary>
    [DataContract(Name = "UccVoicemailListEntry")]
    public class UccVoicemailListEntry
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string CdrId { get; set; }

        [DataMember]
        public string GroupId { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public UccVoicemailFolder VoicemailFolder { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string CallerNumber { get; set; }

        [DataMember]
        public string CalledNumber { get; set; }

        [DataMember]
        public string CallDescription { get; set; }

        [DataMember]
        public string MailboxId { get; set; }

        [DataMember]
        public string MailboxName { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        public TimeSpan Duration { get; set; }

        [DataMember]
        public bool IsGroupCall { get; set; }

        /// <summary>
        /// DataContractSerializer does not run constructors, so a deserialized instance gets its
        /// values only from the serialized members, not from this code.
        /// </summary>
        internal UccVoicemailListEntry(cln_types.VoicemailListEntry entry, Dictionary<string, string> groupNameDictionary)
        {
            try
            {
                Id = entry.getId();
                CdrId = entry.getCdrId();
                GroupId = entry.getGroupId();
                // GroupName starts empty so that entries without a group id carry an empty name
                // rather than null.
                GroupName = string.Empty;
                IsGroupCall = entry.isGroupCall();
                if (!string.IsNullOrEmpty(GroupId))
                {
                    string groupname = string.Empty;
                    // TryGetValue sets its out value to null when the id is missing, so an unknown
                    // group id leaves GroupName null. A null dictionary throws here; the outer
                    // catch swallows it and leaves the mailbox, folder, numbers and times unset.
                    groupNameDictionary.TryGetValue(GroupId, out groupname);
                    GroupName = groupname;
                }
                MailboxId = entry.getMailboxId();
                MailboxName = entry.getMailboxName();
                // An inner try keeps a failed folder mapping from aborting the remaining
                // assignments; on failure the folder falls back to VoicemailInbox.
                try
                {
                    VoicemailFolder = (UccVoicemailFolder)((java.lang.Enum)entry.getFolder()).ordinal();
                }
                catch (System.Exception)
                {
                    VoicemailFolder = UccVoicemailFolder.VoicemailInbox;
                }
                CallDescription = entry.getCallDescription();
                CallerNumber = entry.getCallerNumber();
                CalledNumber = entry.getCalledNumber();
                // Name mirrors CallDescription, and PhoneNumber repeats the caller number.
                Name = CallDescription;
                PhoneNumber = entry.getCallerNumber();
                // A null start time gives DateTime.MinValue through ConvertTimestamp, and
                // Timestamp copies that value.
                StartTime = UccUtils.ConvertTimestamp(entry.getStartTime());
                Timestamp = StartTime;
                // getDuration is read as seconds, so 90 gives a TimeSpan of 00:01:30.
                Duration = TimeSpan.FromSeconds(entry.getDuration());
            }
            catch (Exception)
            {
            }
        }
    }

}
