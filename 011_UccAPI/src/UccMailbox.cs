/*
 * Serializable pair of mailbox id and display name, with no behaviour.
 */
namespace UccAPI
{
    using System.Runtime.Serialization;

    using UCI = global::de.cyteren.integration.uci.java.v30.messages.requests;
    using UCT = global::de.cyteren.integration.uci.java.v30.types;
    
    [DataContract(Name = "UccMailbox")]
    public struct UccMailbox
    {
        [DataMember]
        public string MailboxId;

        [DataMember]
        public string MailboxName;

        /// <summary>
        /// Being a struct, default(UccMailbox) also exists, with both fields null.
        /// </summary>
        internal UccMailbox(string mailboxId, string mailboxName)
        {
            this.MailboxId           = mailboxId;
            this.MailboxName         = mailboxName;
        }
    }
}
