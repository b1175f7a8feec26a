/*
 * Converts a UCI contact record, such as the one returned for a function key, into a serializable
 * data contract. The constructor copies the text fields, turns each UCI image into a .NET Image
 * through UccBitmapCache, and builds a display name from the first and last names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using UCT = de.cyteren.integration.uci.java.v30.types;

namespace UccAPI
{
    [DataContract( Name = "UccContactInfo" )]
    public class UccContactInfo
    {
        /// <summary>
        /// Expects a non-null contactInfo. Images that throw during conversion or convert to null
        /// are skipped, so Images holds only usable bitmaps and is empty, not null, when the record
        /// has none.
        /// </summary>
        public UccContactInfo( UCT.ContactInfo contactInfo )
        {
            m_logger.Trace( "" );

            ContactInfoId = contactInfo.getContactInfoId();
            Email         = contactInfo.getEmail();
            FirstName     = contactInfo.getFirstName();
            LastName      = contactInfo.getLastName();

            Images = new List<Image>();

            java.util.List images = contactInfo.getImages();
            if( null != images )
            {
                for( int i = 0; i < images.size(); ++i )
                {
                    try
                    {
                        Image image = UccBitmapCache.GetCachedBitmapFromUciImage( (UCT.Image)images.get(i) );
                        if( null != image )
                        {
                            Images.Add( image );
                        }
                    }
                    catch( Exception ex )
                    {
                        m_logger.ErrorException( "Conversion of images failed" , ex );
                    }
                }
            }
            JabberId        = contactInfo.getJabberId();
            MobilePhone     = contactInfo.getMobilePhoneNumber();
            Phone           = contactInfo.getPhoneNumber();
            Phone2          = contactInfo.getPhoneNumber2();
            Region          = contactInfo.getRegion();
            // First and last names are joined with a space, and a null part concatenates as empty
            // text. For example, FirstName "A" with LastName null gives "A ", with a trailing
            // space.
            Name            = FirstName + " " + LastName;
            Source          = contactInfo.getSource();
            SipId           = contactInfo.getSipId();
        }

        [DataMember]
        public String ContactInfoId { get; set; }

        [DataMember]
        public List<Image> Images { get; set; }

        [DataMember]
        public String Email { get; set; }

        [DataMember]
        public String FirstName { get; set; }

        [DataMember]
        public String JabberId { get; set; }

        [DataMember]
        public String LastName { get; set; }

        [DataMember]
        public String MobilePhone { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String Phone { get; set; }

        [DataMember]
        public String Phone2 { get; set; }

        [DataMember]
        public String Region { get; set; }

        [DataMember]
        public String Source { get; set; }

        [DataMember]
        public String SipId { get; set; }

        private static NLog.Logger m_logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
