/*
 * Builds serializable .NET copies of the Java UCI types for faxes, fax list entries, contacts,
 * call infos and user state. Each internal constructor reads the Java getters once and converts
 * enums and timestamps through UccUtils, keeping no reference to the Java object. UccFax is the
 * only model refreshed afterwards, through Update; the others are rebuilt from fresh Java data
 * when needed. The events above carry these objects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.messages;
using java.lang;
using String = System.String;
using NLog;
using System.Diagnostics;
using System.ComponentModel;

using de.cyteren.integration.uci.java.v30;

namespace UccAPI
{
    [DataContract(Name = "UccFax")]
    public class UccFax
    {
        /// <summary>
        /// A static logger shared by all UccFax instances, used only for Trace output when a fax is
        /// created or updated.
        /// </summary>
        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Takes every field from the Java Fax once. The state and timestamp go through UccUtils
        /// conversions, and the other values are copied directly.
        /// </summary>
        internal UccFax(de.cyteren.integration.uci.java.v30.types.Fax fax)
        {
            Id = fax.getId();
            State = UccUtils.ConvertFaxState(fax.getState());
            SentPages = fax.getSentPages();
            TotalPages = fax.getTotalPages();
            CalledNumber = fax.getCalledNumber();
            Timestamp = UccUtils.ConvertTimestamp(fax.getTimestamp());
            m_logger.Trace("Fax {0}, pages: {1} / {2}, number: {3}, state: {4}", Id, SentPages, TotalPages, CalledNumber, State);
        }

        /// <summary>
        /// Refreshes only State, SentPages and TotalPages; Id, CalledNumber and Timestamp keep
        /// their values from construction. For example, a fax at 3 of 10 pages moves to 10 of 10
        /// with a new state, and its timestamp stays unchanged.
        /// </summary>
        internal void Update(de.cyteren.integration.uci.java.v30.types.Fax fax)
        {
            State = UccUtils.ConvertFaxState(fax.getState());
            SentPages = fax.getSentPages();
            TotalPages = fax.getTotalPages();
            m_logger.Trace("Fax {0}, pages: {1} / {2}, number: {3}, state: {4}", Id, SentPages, TotalPages, CalledNumber, State);
        }

        [DataMember]
        public String Id { get; set; }

        [DataMember]
        public String CalledNumber { get; set; }

        [DataMember]
        public int SentPages { get; set; }

        [DataMember]
        public UccFaxState State { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        public int TotalPages { get; set; }
    }

    [DataContract(Name = "UccFaxListEntry")]
    public class UccFaxListEntry
    {
        internal UccFaxListEntry(de.cyteren.integration.uci.java.v30.types.FaxListEntry entry, Dictionary<String, String> groupNameDictionary)
        {
            // Any exception aborts the rest of the mapping: properties already set keep their
            // values, the rest stay at defaults (null strings, DateTime.MinValue, false), and the
            // constructor itself never throws.
            try
            {
                Id = entry.getId();
                GroupId = entry.getGroupId();
                GroupName = String.Empty;
                IsGroupFax = entry.isGroupFax();
                if (!string.IsNullOrEmpty(GroupId))
                {
                    string name = String.Empty;
                    // If GroupId is not a key in the dictionary, TryGetValue sets name to null, so
                    // GroupName becomes null instead of the empty string set above.
                    groupNameDictionary.TryGetValue(GroupId, out name);
                    GroupName = name;
                }

                try
                {
                    // Maps by Java ordinal, so UccFaxFolder must list its members in the same
                    // order as the Java folder enum; for example, ordinal 2 becomes the third
                    // UccFaxFolder member.
                    FaxFolder = (UccFaxFolder)((java.lang.Enum)entry.getFolder()).ordinal();
                }
                catch (System.Exception)
                {
                    // If reading or casting the folder fails, the entry is placed in FaxNew
                    // instead of aborting the whole entry.
                    FaxFolder = UccFaxFolder.FaxNew;
                }

                CallDescription = entry.getCallDescription();
                CalledNumber = entry.getCalledNumber();
                CallerNumber = entry.getCallerNumber();

                Name = CallDescription;

                // PhoneNumber always holds the remote party: the caller for incoming faxes and the
                // called number for outgoing ones.
                if (entry.isIncomingFax())
                {
                    IsIncomingFax = true;
                    PhoneNumber = CallerNumber;
                }
                else
                {
                    IsIncomingFax = false;
                    PhoneNumber = CalledNumber;
                }

                ReceptionTime = UccUtils.ConvertTimestamp(entry.getReceptionTime());

                // Timestamp duplicates ReceptionTime, so both properties hold the same converted
                // value.
                Timestamp = ReceptionTime;
                IsPartialFax = entry.isPartial();
                
            }
            catch (System.Exception)
            {
            }
        }

        [DataMember]
        public String Id { get; set; }

        [DataMember]
        public String GroupId { get; set; }

        [DataMember]
        public String GroupName { get; set; }

        [DataMember]
        public UccFaxFolder FaxFolder { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String PhoneNumber { get; set; }

        [DataMember]
        public String CallerNumber { get; set; }

        [DataMember]
        public String CalledNumber { get; set; }

        [DataMember]
        public String CallDescription { get; set; }

        [DataMember]
        public DateTime ReceptionTime { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        public bool IsPartialFax { get; set; }

        [DataMember]
        public bool IsIncomingFax { get; set; }

        [DataMember]
        public bool IsGroupFax { get; set; }
    }

    [DataContract(Name = "UccContactInfo")]
    public class UccContactInfo
    {
        /// <summary>
        /// Copies every contact field from the Java ContactInfo, with one exception: Phone is
        /// cleared when it duplicates the internal number.
        /// </summary>
        internal UccContactInfo (de.cyteren.integration.uci.java.v30.types.ContactInfo contactInfo)
        {
            City = contactInfo.getCity();
            Company = contactInfo.getCompany();
            Country = contactInfo.getCountry();
            Email = contactInfo.getEmail();
            FamilyName = contactInfo.getFamilyName();
            Fax = contactInfo.getFax();
            FirstName = contactInfo.getFirstName();
            HomePhone = contactInfo.getHomePhone();
            InternalPhone = contactInfo.getInternalPhone();
            JabberId = contactInfo.getJabberId();
            JobTitle = contactInfo.getJobTitle();
            MobilePhone = contactInfo.getMobilePhone();
            Phone = contactInfo.getPhone();
            // The comparison is by string value. For example, Phone "1234" with InternalPhone
            // "1234" leaves Phone empty, and when both are null Phone also becomes empty.
            if (Phone == InternalPhone)
            {
                Phone = String.Empty;
            }
            Phone2 = contactInfo.getPhone2();
            ZipCode = contactInfo.getPostCode();
            Street = contactInfo.getStreet();
        }

        [DataMember]
        public String City { get; set; }

        [DataMember]
        public String Company { get; set; }

        [DataMember]
        public String Country { get; set; }

        [DataMember]
        public String Email { get; set; }

        [DataMember]
        public String FamilyName { get; set; }

        [DataMember]
        public String Fax { get; set; }

        [DataMember]
        public String FirstName { get; set; }

        [DataMember]
        public String HomePhone { get; set; }

        [DataMember]
        public String InternalPhone { get; set; }

        [DataMember]
        public String JabberId { get; set; }

        [DataMember]
        public String JobTitle { get; set; }

        [DataMember]
        public String MobilePhone { get; set; }

        [DataMember]
        public String Phone { get; set; }

        [DataMember]
        public String Phone2 { get; set; }

        [DataMember]
        public String ZipCode { get; set; }

        [DataMember]
        public String Street { get; set; }
    }

    [DataContract(Name = "UccCallInfo")]
    public class UccCallInfo
    {
        /// <summary>
        /// Java supplies only an elapsed duration, so StartTime is derived by counting back from
        /// the local clock at construction.
        /// </summary>
        internal UccCallInfo(de.cyteren.integration.uci.java.v30.types.CallInfo callInfo)
        {
            DateTime now = DateTime.Now;

            Description = callInfo.getDescription();
            Duration = callInfo.getDuration();
            Number = callInfo.getNumber();
            State = UccUtils.ConvertCallInfoState(callInfo.getState());
            // TimeSpan(0, 0, Duration) means hours, minutes and seconds, so Duration is read as
            // seconds. For example, a Duration of 90 puts StartTime 1.5 minutes before now.
            StartTime = now.Subtract(new TimeSpan(0, 0, Duration));
        }

        /// <summary>
        /// The only public constructor. It creates an empty call info with the given state, zero
        /// duration and StartTime equal to now.
        /// </summary>
        public UccCallInfo(UccCallInfoState state)
        {
            DateTime now = DateTime.Now;

            Description = String.Empty;
            Duration = 0;
            Number = String.Empty;
            State = state;
            StartTime = now.Subtract(new TimeSpan(0, 0, Duration));
        }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public int Duration { get; set; }

        [DataMember]
        public String Number { get; set; }

        [DataMember]
        public UccCallInfoState State { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }
    }

    [DataContract(Name = "UccUserState")]
    public class UccUserState
    {
        internal UccUserState(de.cyteren.integration.uci.java.v30.types.UserState userState)
        {
            AvatarHash = userState.getAvatarHash();
            ChatPresence = UccUtils.ConvertPresence(userState.getChatPresence());
            ChatPresenceMessage = userState.getChatPresenceMessage();
            DoNotDisturb = userState.isDoNotDisturbSetting();
            TelephonyState = UccUtils.ConvertTelephonyState(userState.getTelephonyState());
            RedirectAlways = userState.isRedirectAlwaysActive();
        }

        /// <summary>
        /// Placeholder for when no Java UserState is available: Unavailable presence and telephony
        /// state, empty strings and both flags off.
        /// </summary>
        internal UccUserState()
        {
            AvatarHash = String.Empty;
            ChatPresence = UccXmppPresenceState.Unavailable;
            ChatPresenceMessage = String.Empty;
            DoNotDisturb = false;
            TelephonyState = UccTelephonyUserState.Unavailable;
            RedirectAlways = false;
        }

        [DataMember]
        public String AvatarHash { get; set; }

        [DataMember]
        public UccXmppPresenceState ChatPresence { get; set; }

        [DataMember]
        public String ChatPresenceMessage { get; set; }

        [DataMember]
        public bool DoNotDisturb { get; set; }

        [DataMember]
        public UccTelephonyUserState TelephonyState { get; set; }

        [DataMember]
        public bool RedirectAlways { get; set; }
    }
}
