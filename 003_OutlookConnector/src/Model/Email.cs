/*
 * Holds the body and direction of one Outlook mail and extracts phone numbers from the body text.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using OutlookConnector.Helper;
using OutlookConnector.Infrastructure.Extensions;

namespace OutlookConnector.Model
{
    public class Email
    {
        public string Body { get; set; }
        public bool IsIncoming { get; set; }

        public List<string> GetPhoneNumbersFromBody()
        {
            var length = 0;
            var found = new HashSet<string>();
            var result = new List<string>();

            // EmailParser fills result; found and length are working state passed to it.
            EmailParser.GetPhoneNumbers(Body, 10, ref length, found, result);

            return result;
        }

        public static Email FromMailItem(MailItem item)
        {
            if (item == null)
            {
                return null;
            }

            var email = new Email
            {
                Body = item.Body,
                IsIncoming = !item.ReceivedByName.IsNullOrEmpty()
            };

            return email;
        }
    }
}
