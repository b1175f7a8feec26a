// Stand-in for the user accounts of the UC ("UCP") server, read from a plain XML file:
//
//   <accounts sipServers="sip1.example.com,sip2.example.com" httpPort="8085">
//     <account login="4711" password="secret" name="Alice Smith" jabberId="alice@example.com" email="alice@example.com" files="files/4711">
//       <phone id="4711-desk" />
//       <phone id="4711-soft" />
//       <softphone sipUserId="4711-soft" realm="example.com" port="5060" />
//       <key id="k1" name="Bob" position="1" watches="4712" number="4712-desk" />
//       <key id="k2" name="Hotline" position="2" number="0800123" />
//       <lineConfig countryCode="41" country="CH" areaCode="44" externalPrefix="0" serviceNumbers="1818,0800.*">
//         <block start="200" end="299" />
//         <block prefix="8" start="100" end="999" federation="true" />
//       </lineConfig>
//     </account>
//   </accounts>
//
// A login is accepted when its password matches; the phones are the phone ids of the account,
// the first one is its primary phone until a client sets another. sipServers (comma-separated,
// optional) are the server's SIP addresses, given to every account. An account with a softphone
// may register a SIP soft phone under that SIP user id, realm and port; one without is refused.
// name, jabberId and email (optional) are what a function key search looks through and what a
// key or call shows of the account. Each key is one function key of the account: a key that
// watches an account is a user key whose state follows that account's calls and redirect
// settings; number (optional for a user key: the watched login) is what a press dials, a key
// without watches is a quick-dial key. Calling an account's login or one of its phone ids rings
// that account (on that phone, or on its primary phone); any other number is outside and answers.
// files (optional; relative to the accounts file's folder) is the folder of the account's
// recordings and faxes, which a client downloads through the file transfer services: the file of
// a voicemail list entry is <entry id>.wav there, of a fax list entry <entry id>.pdf, of a monitor
// list entry the name in its file field; a fax sent is stored there.
// The mailboxes, group settings, calls, conferences, lists and redirect settings of an account
// start empty; a test fills them through the public fields, clients change them by requests.
// httpPort (optional) is the loopback port on which the server also serves UCI over HTTP
// (HttpTransport.cs); every account holds it.
// lineConfig (optional) is the account's line configuration, which a client dials with: the
// country code, the country's two-letter code, the area code, the prefix for an outside line, the
// service numbers (comma-separated; digits, or a pattern) and the internal number blocks, each a
// range with an optional one-character prefix, local or (federation="true") of the federation.
// Without it the server has no line configuration for the account.
using System.Collections.Generic;
using System.Xml;
using v30 = de.cyteren.integration.uci.java.v30;

namespace UcpServer
{
    public class Account
    {
        public string Login;
        public string Password;
        public string Name = "";
        public string JabberId = "";
        public string Email = "";
        public readonly List<string> PhoneIds = new List<string>();
        public string PrimaryPhoneId;
        public int HttpPort;
        public readonly List<string> SipServers = new List<string>();
        /// <summary>
        /// The folder of the account's recordings and faxes (see above), or null.
        /// </summary>
        public string FilesFolder;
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
        public readonly List<Key> Keys = new List<Key>();
        /// <summary>
        /// The line configuration (see above), or null.
        /// </summary>
        public v30.types.GlobalLineConfiguration LineConfiguration;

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
                var account = new Account { Login = element.GetAttribute("login"), Password = element.GetAttribute("password"),
                    Name = element.GetAttribute("name"), JabberId = element.GetAttribute("jabberId"), Email = element.GetAttribute("email") };
                foreach (XmlElement phone in element.SelectNodes("phone"))
                {
                    account.PhoneIds.Add(phone.GetAttribute("id"));
                }
                account.PrimaryPhoneId = account.PhoneIds.Count > 0 ? account.PhoneIds[0] : "";
                if (element.HasAttribute("files"))
                {
                    account.FilesFolder = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)), element.GetAttribute("files"));
                }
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
                foreach (XmlElement key in element.SelectNodes("key"))
                {
                    string watches = key.GetAttribute("watches");
                    account.Keys.Add(new Key { Id = key.GetAttribute("id"), Name = key.GetAttribute("name"), Watches = watches,
                        Position = key.HasAttribute("position") ? int.Parse(key.GetAttribute("position")) : account.Keys.Count + 1,
                        Number = key.HasAttribute("number") ? key.GetAttribute("number") : watches });
                }
                var lineConfig = (XmlElement)element.SelectSingleNode("lineConfig");
                if (lineConfig != null)
                {
                    account.LineConfiguration = new v30.types.GlobalLineConfiguration();
                    account.LineConfiguration.setCountryCode(lineConfig.GetAttribute("countryCode"));
                    account.LineConfiguration.setCountry(lineConfig.GetAttribute("country"));
                    account.LineConfiguration.setAreaCode(lineConfig.GetAttribute("areaCode"));
                    account.LineConfiguration.setExternalPrefix(lineConfig.GetAttribute("externalPrefix"));
                    var localBlocks = new java.util.ArrayList();
                    var federationBlocks = new java.util.ArrayList();
                    foreach (XmlElement block in lineConfig.SelectNodes("block"))
                    {
                        var numberBlock = new v30.types.InternalNumberBlock();
                        numberBlock.setPrefix(block.GetAttribute("prefix"));
                        numberBlock.setInternalNumberRangeStart(block.GetAttribute("start"));
                        numberBlock.setInternalNumberRangeEnd(block.GetAttribute("end"));
                        (block.GetAttribute("federation") == "true" ? federationBlocks : localBlocks).add(numberBlock);
                    }
                    account.LineConfiguration.setLocalInternalNumberBlocks(localBlocks);
                    account.LineConfiguration.setFederationInternalNumberBlocks(federationBlocks);
                    account.LineConfiguration.setServiceNumbers(ServiceRequests.ToList(
                        lineConfig.GetAttribute("serviceNumbers").Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)));
                }
                accounts[account.Login] = account;
            }
            return accounts;
        }
    }

    /// <summary>
    /// One function key of an account (see the top of this file). The state last sent for it
    /// lets the server send a key's state only when it changes.
    /// </summary>
    public class Key
    {
        public string Id;
        public string Name;
        public int Position;
        public string Watches;
        public string Number;
        internal string SentState;
    }
}
