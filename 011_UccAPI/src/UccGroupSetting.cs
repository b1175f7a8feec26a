/*
 * Copies a UCI group setting into a .NET object: its id, logon id, name, logged-on flag and
 * non-empty phone numbers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using de.cyteren.integration.uci.java.v30.types;

namespace UccAPI
{
    [DataContract( Name = "UccGroupSetting" )]
    public class UccGroupSetting
    {
        /// <summary>
        /// Any failure is swallowed and leaves the remaining properties at their defaults. In
        /// particular, PhoneNumbers stays null if reading fails before it is assigned.
        /// </summary>
        internal UccGroupSetting( GroupSetting groupSetting )
        {
            try
            {
                GroupId     = groupSetting.getId();
                LogonId     = groupSetting.getLogonId();
                Name        = groupSetting.getName();
                IsLoggedOn  = groupSetting.isLoggedOn();
                var phoneNumbers = new List<string>();

                var phoneNumberStrings = groupSetting.getPhoneNumbers();
                if( null != phoneNumberStrings )
                {
                    for( int i = 0; i < phoneNumberStrings.size(); ++i )
                    {
                        // The as cast yields null for entries that are not strings, so those
                        // entries are dropped along with empty ones.
                        var number = phoneNumberStrings.get(i) as String;
                        if( false == string.IsNullOrEmpty( number ) )
                        {
                            phoneNumbers.Add( number );
                        }
                    }
                }
                PhoneNumbers = phoneNumbers;
            }
            catch( Exception )
            {
            }
        }

        public String GroupId { get; set; }

        public String LogonId { get; set; }

        public String Name { get; set; }

        public Boolean IsLoggedOn { get; set; }

        public List<String> PhoneNumbers { get; set; }
    }
}
