/*
 * Holds a caller's phone number and name as a serializable data contract. Only code inside this
 * assembly can create one, because the constructor is internal.
 */
using System;

namespace UccAPI
{
    using System.Runtime.Serialization;

    using de.cyteren.integration.uci.java.v30.types;

    [DataContract(Name = "UccRedialInfo")]
    public class UccRedialInfo
    {
        #region Data members

        [DataMember]
        public string PhoneNumber;

        [DataMember]
        public string Name;

        #endregion

        #region Constructors

        internal UccRedialInfo(String phoneNumber, String name)
        {
            PhoneNumber = phoneNumber;
            Name = name;
        }

        #endregion
    }
}
