/*
 * Copies a Java-side RedirectSetting into a serializable data contract. Its enums are converted by
 * ordinal, and its mailbox list becomes UccMailbox objects. The mailbox list is kept in a private
 * field and copied on every get and set, so callers never hold a reference to the stored list.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using de.cyteren.integration.uci.java.v30.types;

namespace UccAPI
{
    [DataContract(Name = "UccRedirectSetting")]
    public class UccRedirectSetting
    {
        [DataMember]
        public String CalledNumber { get; set; }

        [DataMember]
        public String CalledNumberId { get; set; }

        [DataMember]
        public String Destination { get; set; }

        [DataMember]
        public UccRedirectSettingDestinationType DestinationType { get; set; }

        [DataMember]
        public String GroupId { get; set; }

        [DataMember]
        public String LastDestinationMailbox { get; set; }

        [DataMember]
        public String LastDestinationNumber { get; set; }

        private List<UccMailbox> m_mailboxes;
        [DataMember]
        public List<UccMailbox> Mailboxes
        {
            get
            {
                // Each read returns a new list, so adding to or removing from the result leaves
                // the stored mailboxes unchanged; the UccMailbox objects themselves are shared.
                return new List<UccMailbox>(m_mailboxes); //copy list
            }
            set
            {
                //copy list
                m_mailboxes = value != null ? new List<UccMailbox>(value) : new List<UccMailbox>();
            }
        }

        [DataMember]
        public int Timeout { get; set; }

        [DataMember]
        public UccRedirectSettingType RedirectType { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public bool IsGroupRedirect { get; set; }

        #region Constructors

        internal UccRedirectSetting(RedirectSetting redirSet)
        {
            CalledNumber = redirSet.getCalledNumber();
            CalledNumberId = redirSet.getCalledNumberId();
            Destination = redirSet.getDestination();
            // The C# enum value is chosen by the Java enum's ordinal, so both enums must declare
            // their members in the same order.
            DestinationType = (UccRedirectSettingDestinationType)redirSet.getDestinationType().ordinal(); ;
            GroupId = redirSet.getGroupId();
            LastDestinationMailbox = redirSet.getLastDestinationMailbox();
            LastDestinationNumber = redirSet.getLastDestinationNumber();

            // The list starts empty, so a null Java list yields no mailboxes. Null entries are
            // skipped, so the count can be smaller than mailboxes.size().
            m_mailboxes = new List<UccMailbox>();
            java.util.List mailboxes = redirSet.getMailboxes();
            if (mailboxes != null)
            {
                for (int i = 0; i < mailboxes.size(); ++i)
                {
                    Mailbox m = (Mailbox)mailboxes.get(i);
                    if (m != null)
                    {
                        m_mailboxes.Add(new UccMailbox(m.getId(), m.getName()));
                    }
                }
            }

            Timeout = redirSet.getTimeout();
            RedirectType = (UccRedirectSettingType)redirSet.getType().ordinal(); ;
            IsEnabled = redirSet.isEnabled();
            IsGroupRedirect = redirSet.isGroupRedirect();
        }

        #endregion  
    }
}
