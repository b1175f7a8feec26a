// Stand-in for the user accounts of the UC ("UCP") server, read from a plain XML file:
//
//   <accounts sipServers="sip1.example.com,sip2.example.com" httpPort="8085">
//     <account login="4711" password="secret">
//       <phone id="4711-desk" />
//       <phone id="4711-soft" />
//       <softphone sipUserId="4711-soft" realm="example.com" port="5060" />
//     </account>
//   </accounts>
//
// A login is accepted when its password matches; the phones are the phone ids of the account,
// the first one is its primary phone until a client sets another. sipServers (comma-separated,
// optional) are the server's SIP addresses, given to every account. An account with a softphone
// may register a SIP soft phone under that SIP user id, realm and port; one without is refused.
// The mailboxes, group settings, calls, conferences, lists and redirect settings of an account
// start empty; a test fills them through the public fields, clients change them by requests.
// httpPort (optional) is the loopback port on which the server also serves UCI over HTTP
// (HttpTransport.cs); every account holds it.
using System.Collections.Generic;
using System.Xml;
using v30 = de.cyteren.integration.uci.java.v30;

namespace UcpServer
{
    public class Account
    {
        public string Login;
        public string Password;
        public readonly List<string> PhoneIds = new List<string>();
        public string PrimaryPhoneId;
        public int HttpPort;
        public readonly List<string> SipServers = new List<string>();
        /// <summary>
        /// Realm, SIP user id and port of the account's soft phone (no password), or null.
        /// </summary>
        public v30.types.SoftPhoneConfig SoftPhone;
        public readonly List<v30.types.Mailbox> Mailboxes = new List<v30.types.Mailbox>();
        public readonly List<v30.types.GroupSetting> GroupSettings = new List<v30.types.GroupSetting>();
        public readonly Dictionary<string, v30.types.Call> Calls = new Dictionary<string, v30.types.Call>();
        /// <summary>
        /// The calls of each running conference, by room id.
        /// </summary>
        public readonly Dictionary<string, List<v30.types.ConferenceCall>> Conferences = new Dictionary<string, List<v30.types.ConferenceCall>>();
        public readonly List<v30.types.CallListEntry> CallListEntries = new List<v30.types.CallListEntry>();
        public readonly List<v30.types.VoicemailListEntry> VoicemailListEntries = new List<v30.types.VoicemailListEntry>();
        public readonly List<v30.types.MonitorListEntry> MonitorListEntries = new List<v30.types.MonitorListEntry>();
        public readonly List<v30.types.FaxListEntry> FaxListEntries = new List<v30.types.FaxListEntry>();
        public readonly List<v30.types.RedirectSetting> RedirectSettings = new List<v30.types.RedirectSetting>();

        /// <summary>
        /// Reads the accounts file, keyed by login id.
        /// </summary>
        public static Dictionary<string, Account> Load(string path)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            var accounts = new Dictionary<string, Account>();
            foreach (XmlElement element in doc.DocumentElement.SelectNodes("account"))
            {
                var account = new Account { Login = element.GetAttribute("login"), Password = element.GetAttribute("password") };
                foreach (XmlElement phone in element.SelectNodes("phone"))
                {
                    account.PhoneIds.Add(phone.GetAttribute("id"));
                }
                account.PrimaryPhoneId = account.PhoneIds.Count > 0 ? account.PhoneIds[0] : "";
                int.TryParse(doc.DocumentElement.GetAttribute("httpPort"), out account.HttpPort);
                foreach (string server in doc.DocumentElement.GetAttribute("sipServers").Split(','))
                {
                    if (server.Trim().Length > 0)
                    {
                        account.SipServers.Add(server.Trim());
                    }
                }
                var softphone = (XmlElement)element.SelectSingleNode("softphone");
                if (softphone != null)
                {
                    account.SoftPhone = new v30.types.SoftPhoneConfig();
                    account.SoftPhone.setSipUserId(softphone.GetAttribute("sipUserId"));
                    account.SoftPhone.setRealm(softphone.GetAttribute("realm"));
                    account.SoftPhone.setSipPort(int.Parse(softphone.GetAttribute("port")));
                }
                accounts[account.Login] = account;
            }
            return accounts;
        }
    }
}
