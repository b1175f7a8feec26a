/*
 * Wraps one image file of a skin category. The PNG or GIF is loaded from disk on first request and
 * cached. For PNGs, XMP metadata embedded in the file can mark the image as a strip of equal-width
 * frames. GetSpriteInfo reads the raw bytes, uses the byte-search helpers to cut out the XMP
 * packet, and parses it as XML. It takes the first two dc:subject list entries as frame count and
 * frame duration. The sprite result is cached in fields, so the metadata is parsed at most once
 * per element.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using NLog;

namespace UccAPI
{
	class UccSkinElement
	{
        private static NLog.Logger         m_logger = LogManager.GetCurrentClassLogger();

        private string                     m_filePath;
		private string                     m_elementName;

		UccSkinElementType                 m_elementType;

        /// <summary>
        /// Shared cache for GetPng and GetGif. It stays null until a load succeeds, so a failed
        /// load is tried again on the next call.
        /// </summary>
        private Bitmap                     m_bitmap;

        /// <summary>
        /// Guards the one-time XMP parse. The frame fields below keep their defaults (1 frame,
        /// width 0, duration 0) until a parse succeeds.
        /// </summary>
        private bool                       m_checkedForSprite = false;
        private bool                       m_isSprite = false;
        private int                        m_frameCount = 1;
        private int                        m_frameWidth = 0;
        private int                        m_frameDuration = 0;


        internal UccSkinElement( UccSkinElementType elementType, string elementName, string filePath )
		{
            m_elementName = elementName;
            m_filePath = filePath;
			m_elementType = elementType;

            m_bitmap = null;
		}
       
        internal string Name
		{
			get { return m_elementName; }
		}
		
		/// <summary>
		/// Returns null for any element that is not a PNG, even when the file exists, so a GIF
		/// requested through this method yields nothing.
		/// </summary>
		internal Bitmap GetPng()
		{
			if (m_elementType != UccSkinElementType.UccSkinElementPng)
			{
				return null;
			}
			
			if (m_bitmap != null)
			{
				return m_bitmap;
			}
			
			try
			{
                m_bitmap = (Bitmap)Bitmap.FromFile(m_filePath);
			}
			catch(Exception ex)
			{
                m_logger.ErrorException("Could not load png from file", ex);
			}
			
			return m_bitmap;
		}
		
		/// <summary>
		/// Counterpart of GetPng for GIF elements. Both share m_bitmap, and the type check keeps
		/// one element from serving the other format.
		/// </summary>
		internal Bitmap GetGif()
		{
			if (m_elementType != UccSkinElementType.UcSkinElementGif)
			{
				return null;
			}
			
			if (m_bitmap != null)
			{
				return m_bitmap;
			}
			
			try
			{
                m_bitmap = (Bitmap)Bitmap.FromFile(m_filePath);
			}
			catch(Exception ex)
			{
                m_logger.ErrorException("Could not load gif from file", ex);
            }
			
			return m_bitmap;
		}

        /// <summary>
        /// The outputs are filled from the cached fields first, so a cached or failed check still
        /// returns defined values. They are overwritten with parsed values only on success.
        /// </summary>
        internal bool GetSpriteInfo( ref int frameCount, ref int frameWidth, ref int frameDuration )
        {
            frameCount = m_frameCount;
            frameWidth = m_frameWidth;
            frameDuration = m_frameDuration;
            
            if ( m_checkedForSprite )
            {
                return m_isSprite;
            }

            // The flag is set before parsing. A file without usable metadata, or one whose parse
            // throws, is then reported as not a sprite on every later call without being read
            // again.
            m_checkedForSprite = true;
            m_isSprite = false;

            // Only PNG elements are inspected, so GIF and ICO elements never count as sprites.
            if ( m_elementType == UccSkinElementType.UccSkinElementPng )
            {
                Bitmap bmp = GetPng();

                if ( bmp != null )
                {
                    // get xmp metadata
                    try
                    {
                        // read raw image information
                        byte[] rawImage = File.ReadAllBytes( m_filePath );

                        if ( rawImage != null )
                        {
                            string startTag = "<x:xmpmeta";
                            string endTag = "</x:xmpmeta>";

                            int startPos = 0;
                            // Both searches scan from the start of the file. If the closing tag
                            // occurs before the opening one, endPos lands before startPos, and the
                            // check below rejects the section.
                            if ( !Search( rawImage, Encoding.UTF8.GetBytes( startTag ), ref startPos ) )
                            {
                                return m_isSprite;
                            }

                            int endPos = 0;
                            if ( !Search( rawImage, Encoding.UTF8.GetBytes( endTag ), ref endPos ) )
                            {
                                // end tag is missing 
                                return m_isSprite;
                            }
                            // Moves endPos past the 12-byte closing tag so the copied section
                            // includes it. For example, a start at 100 and a closing tag found at
                            // 400 give 412 and a 312-byte section.
                            endPos = endPos + endTag.Length;

                            // converted string must be ok, if not exit
                            if ( endPos <= startPos )
                            {
                                return m_isSprite;
                            }

                            // The section ends at the closing tag, so no NUL characters follow it.
                            byte[] sectionData = new byte[endPos - startPos];
                            Buffer.BlockCopy( rawImage, startPos, sectionData, 0, endPos - startPos );

                            string sectionString = Encoding.UTF8.GetString( sectionData );

                            XmlDocument xmpDocument = new XmlDocument();
                            // With no resolver, external references such as a DTD inside the
                            // packet are not fetched during parsing.
                            xmpDocument.XmlResolver = null;
                            xmpDocument.LoadXml( sectionString );

                            // search for node dc:subject
                            XmlNodeList nodes = xmpDocument.GetElementsByTagName( "dc:subject" );
                            if ( nodes == null )
                            {
                                return m_isSprite;
                            }

                            List<string> values = new List<string>();
                            // Collects the rdf:li children of each dc:subject node's first child,
                            // which in XMP is the list container. For example, a Bag holding "8"
                            // and "100" yields two values.
                            foreach ( XmlNode node in nodes )
                            {
                                XmlNode subNode = node.FirstChild;
                                if ( subNode != null )
                                {
                                    foreach ( XmlNode childNode in subNode.ChildNodes )
                                    {
                                        if ( childNode.Name == "rdf:li" )
                                        {
                                            values.Add( childNode.InnerText );
                                        }
                                    }
                                }
                            }

                            // The first value is the frame count and the second the frame
                            // duration. Fewer than two entries means the image is not a sprite.
                            if ( values.Count < 2 )
                            {
                                return m_isSprite;
                            }

                            // read frame count
                            if ( !Int32.TryParse( values[0], out m_frameCount ) )
                            {
                                return m_isSprite;
                            }

                            // read frame duration
                            if ( !Int32.TryParse( values[1], out m_frameDuration ) )
                            {
                                return m_isSprite;
                            }

                            // A zero frame count would divide by zero in the width calculation
                            // below.
                            if ( m_frameCount == 0 )
                            {
                                return m_isSprite;
                            }

                            // Uses integer division. A 480-pixel strip with 8 frames gives
                            // 60-pixel frames. A 100-pixel strip with 3 frames gives 33 and logs a
                            // warning, because one pixel is left over.
                            m_frameWidth = bmp.Width/m_frameCount;
                            if ( bmp.Width % m_frameCount != 0 )
                            {
                                m_logger.Warn( "Sprite width is not correct. File: {0}, frame count: {1}, frame width: {2}, frame duration: {3}, image width: {4}", m_filePath, m_frameCount, m_frameWidth, m_frameDuration, bmp.Width );
                            }

                            m_isSprite = true;

                            frameCount = m_frameCount;
                            frameWidth = m_frameWidth;
                            frameDuration = m_frameDuration;
                        }
                    }
                    catch ( Exception ex )
                    {
                        m_logger.ErrorException( "GetSpriteInfo", ex );
                    }
                }
            }

            return m_isSprite;
        }

        /// <summary>
        /// Scans linearly for the first occurrence of candidate. pos stays -1 unless a match is
        /// found, and null, empty or oversized inputs return false at once.
        /// </summary>
        private bool Search( byte[] self, byte[] candidate, ref int pos )
        {
            pos = -1;
            if ( IsEmptyLocate( self, candidate ) )
                return false;

            for ( int i = 0; i < self.Length; i++ )
            {
                if ( IsMatch( self, i, candidate ) )
                {
                    pos = i;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Stops early when the candidate would run past the end. For example, array length 10,
        /// candidate length 3 and position 8 leave only 2 bytes.
        /// </summary>
        private bool IsMatch( byte[] array, int position, byte[] candidate )
        {
            if ( candidate.Length > ( array.Length - position ) )
                return false;

            for ( int i = 0; i < candidate.Length; i++ )
            {
                if ( array[position + i] != candidate[i] )
                    return false;
            }
            return true;
        }

        private bool IsEmptyLocate( byte[] array, byte[] candidate )
        {
            return ( array == null || candidate == null
            || array.Length == 0 || candidate.Length == 0
            || candidate.Length > array.Length );
        }

        /// <summary>
        /// Copies the string's UTF-16 code units raw, two bytes per char, with no text encoding
        /// applied. For example, "ab" gives 4 bytes.
        /// </summary>
        private byte[] GetBytes( string str )
        {
            byte[] bytes = new byte[str.Length * sizeof( char )];
            Buffer.BlockCopy( str.ToCharArray(), 0, bytes, 0, bytes.Length );
            return bytes;
        }

        /// <summary>
        /// Reverses GetBytes by reading byte pairs back as chars. It expects an even byte count.
        /// </summary>
        private string GetString( byte[] bytes )
        {
            char[] chars = new char[bytes.Length / sizeof( char )];
            Buffer.BlockCopy( bytes, 0, chars, 0, bytes.Length );
            return new string( chars );
        }
    }
}
