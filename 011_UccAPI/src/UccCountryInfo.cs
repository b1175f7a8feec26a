using System.Collections.Generic;
using System.Runtime.Serialization;
using NLog;

namespace UccAPI
{
    /// <summary>
    /// This class describes the localization of phone numbers within a country.
    /// </summary>
    [DataContract(Name = "UccCountryInfo")]
    public class UccCountryInfo
    {

        private string m_countryCode;

        private string m_internationalCallPrefix;

        private string m_longDistanceCallPrefix;

        private string m_countryCodeWithPrefix;

        private string m_countryName;

        private string m_countryNameLocalized;

        private string m_languageCode;

        private HashSet<string> m_emergencyNumbers;

        /// <summary>
        /// Instances are only built inside the library; clients receive them through the data
        /// contract and read them via properties that are read-only outside this class.
        /// </summary>
        internal UccCountryInfo(string countryCode, string internationalCallPrefix, string longDistanceCallPrefix, string countryName, string languageCode, HashSet<string> emergenyNumbers)
        {
            m_countryCode = countryCode;
            m_internationalCallPrefix = internationalCallPrefix;
            m_longDistanceCallPrefix = longDistanceCallPrefix;
            // Derived once here, so it stays fixed even if the prefix and code are needed
            // separately later. Example: prefix "00" with code "49" gives "0049".
            m_countryCodeWithPrefix = internationalCallPrefix + countryCode;
            m_countryName = countryName;
            // The localized name is looked up once at construction from the plain country name, so
            // it reflects the language active at that moment.
            m_countryNameLocalized = UccUtils.GetString(countryName);
            m_languageCode = languageCode;
            // The set passed in is stored by reference, so later changes the caller makes to it
            // show through EmergencyNumbers.
            m_emergencyNumbers = emergenyNumbers;
        }

        /// <summary>A string representing the CountryCode</summary>
        [DataMember]
        public string CountryCode
        {
            get { return m_countryCode; }
            private set { m_countryCode = value; }
        }

        /// <summary>A string representing the InternationalCallPrefix</summary>
        [DataMember]
        public string InternationalCallPrefix
        {
            get { return m_internationalCallPrefix; }
            private set { m_internationalCallPrefix = value; }
        }

        /// <summary>A string representing the LongDistanceCallPrefix</summary>
        [DataMember]
        public string LongDistanceCallPrefix
        {
            get { return m_longDistanceCallPrefix; }
            private set { m_longDistanceCallPrefix = value; }
        }

        /// <summary>A string representing InternationalCallPrefix + CountryCode</summary>
        [DataMember]
        public string CountryCodeWithPrefix
        {
            get { return m_countryCodeWithPrefix; }
            private set { m_countryCodeWithPrefix = value; }
        }

        /// <summary>A string representing the name of this country</summary>
        [DataMember]
        public string CountryName
        {
            get { return m_countryName; }
            private set { m_countryName = value; }
        }

        /// <summary>A string representing the localized name of this country</summary>
        [DataMember]
        public string CountryNameLocalized
        {
            get { return m_countryNameLocalized; }
            private set { m_countryNameLocalized = value; }
        }

        /// <summary>A string representing the LanguageCode</summary>
        [DataMember]
        public string LanguageCode
        {
            get { return m_languageCode; }
            private set { m_languageCode = value; }
        }

        /// <summary>A HashSet containing EmergencyNumbers as strings.</summary>
        [DataMember]
        public HashSet<string> EmergencyNumbers
        {
            get { return m_emergencyNumbers; }
            private set { m_emergencyNumbers = value; }
        }

        /// <summary>
        /// Returns the localized name so lists and combo boxes show the country in the user's
        /// language.
        /// </summary>
        public override string ToString()
        {
            return this.CountryNameLocalized;
        }
    }
}
