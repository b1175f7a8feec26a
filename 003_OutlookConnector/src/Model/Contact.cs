/*
 * Holds one contact found in Outlook: name, company, MAPI store and entry ids, a picture path and
 * a list of labelled phone numbers. It can print itself and reorder its numbers so business ones
 * come first.
 */
using System.Collections.Generic;
using System.Linq;
using OutlookConnector.Model.Interfaces;

namespace OutlookConnector.Model
{
    public class Contact : IHaveMapiIds
    {
        public string FullName { get; set; }
        public string CompanyName { get; set; }
        public string NumberName { get; set; }

        public string MapiEntryId { get; set; }
        public string MapiStoreId { get; set; }

        public bool IsPublic { get; set; }

        /// <summary>
        /// Pairs of Outlook phone property name and number. The key is what SortNumbers ranks on,
        /// and duplicate keys are allowed.
        /// </summary>
        public List<KeyValuePair<string, string>> Numbers { get; set; }

        public string PicturePath { get; set; }

        public Contact()
        {
            // Starts empty so ToString and SortNumbers can enumerate it without a null check.
            Numbers = new List<KeyValuePair<string, string>>();
        }

        public override string ToString()
        {
            // A null FullName concatenates as empty and leaves just the newline. Each number
            // follows on its own line, indented by three spaces.
            string text = FullName + "\n";
            foreach (var pair in Numbers)
            {
                text += string.Format("   {0}: {1}\n", pair.Key, pair.Value);
            }
            return text;
        }

        /// <summary>
        ///     Reorder list of phone numbers such that Business numbers are on top.
        /// </summary>
        public void SortNumbers()
        {
            // OrderBy is stable and builds a new list, so numbers of equal rank keep their order
            // and Numbers is replaced rather than sorted in place. Example: Home, Pager, Business
            // becomes Business (1), Home (4), Pager (50).
            Numbers =
                Numbers.OrderBy(
                    x =>
                        {
                            switch (x.Key)
                            {
                                case "BusinessTelephoneNumber":
                                    return 1;
                                case "Business2TelephoneNumber":
                                    return 2;
                                case "MobileTelephoneNumber":
                                    return 3;
                                case "HomeTelephoneNumber":
                                    return 4;
                                case "Home2TelephoneNumber":
                                    return 5;
                                case "AssistantTelephoneNumber":
                                    // All remaining known phone properties share rank 50, placing
                                    // them after the five main ones.
                                    return 50;
                                case "CallbackTelephoneNumber":
                                    return 50;
                                case "CarTelephoneNumber":
                                    return 50;
                                case "CompanyMainTelephoneNumber":
                                    return 50;
                                case "OtherTelephoneNumber":
                                    return 50;
                                case "PrimaryTelephoneNumber":
                                    return 50;
                                case "RadioTelephoneNumber":
                                    return 50;
                                case "TTYTDDTelephoneNumber":
                                    return 50;
                                case "PagerNumber":
                                    return 50;
                            }
                            // Keys not listed above go last with rank 100, keeping their relative
                            // order.
                            return 100;
                        }).ToList();
        }
    }
}
