/*
 * Groups the image elements and the text formats of one skin category in two dictionaries keyed by
 * lowercased name. AddElement and AddFormat lowercase the key and keep the first entry for any
 * name. GetElement and GetFormat lowercase the request, so lookups ignore case.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UccAPI
{
    class UccSkinCategory
    {
        private string                         m_categoryName;

        private Dictionary<string, UccSkinElement> m_skinElements;
        private Dictionary<string, UccSkinFormat>  m_skinFormats;

        internal UccSkinCategory( string categoryName )
        {
            m_categoryName = categoryName;
            m_skinElements = new Dictionary<string, UccSkinElement>();
            m_skinFormats = new Dictionary<string, UccSkinFormat>();
        }

        /// <summary>
        /// Duplicates are detected after lowercasing, so "close.PNG" added after "Close.png" is
        /// dropped without notice.
        /// </summary>
        internal void AddElement( UccSkinElement element )
        {
            string elementName = element.Name.ToLower();
            if ( m_skinElements.ContainsKey( elementName ) )
            {
                return;
            }

            m_skinElements.Add( elementName, element );
        }

        internal void AddFormat( UccSkinFormat format )
        {
            string formatName = format.Name.ToLower();
            if ( m_skinFormats.ContainsKey( formatName ) )
            {
                return;
            }

            m_skinFormats.Add( formatName, format );
        }

        internal string Name
        {
            get { return m_categoryName; }
        }

        /// <summary>
        /// Returns a fresh copy, so formats can be added to the category while a caller iterates
        /// the result.
        /// </summary>
        internal List<UccSkinFormat> Formats
        {
            get { return m_skinFormats.Values.ToList(); }
        }

        /// <summary>
        /// Returns null for an unknown name. A null name throws when it is lowercased.
        /// </summary>
        internal UccSkinElement GetElement( string elementName )
        {
            UccSkinElement skinElement = null;
            m_skinElements.TryGetValue( elementName.ToLower(), out skinElement );
            return skinElement;
        }

        internal UccSkinFormat GetFormat( string formatName )
        {
            UccSkinFormat skinFormat = null;
            m_skinFormats.TryGetValue( formatName.ToLower(), out skinFormat );
            return skinFormat;
        }
    }
}
