// Stand-in for the user accounts of the UC ("UCP") server, read from a plain XML file:
//
//   <accounts>
//     <account login="4711" password="secret">
//       <phone id="4711-desk" />
//       <phone id="4711-soft" />
//     </account>
//   </accounts>
//
// A login is accepted when its password matches; the phones are the phone ids of the account,
// the first one is its primary phone until a client sets another.
using System.Collections.Generic;
using System.Xml;

namespace UcpServer
{
    public class Account
    {
        public string Login;
        public string Password;
        public readonly List<string> PhoneIds = new List<string>();
        public string PrimaryPhoneId;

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
                accounts[account.Login] = account;
            }
            return accounts;
        }
    }
}
