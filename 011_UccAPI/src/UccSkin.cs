/*
 * Represents one skin as a set of categories keyed by name. AddCategory fills the set, and
 * GetCategory lowercases the requested name before looking it up.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UccAPI
{
    class UccSkin
    {
        private string m_skinName;

        private Dictionary<string, UccSkinCategory> m_categories;

        internal UccSkin( string skinName )
        {
            m_skinName = skinName;
            m_categories = new Dictionary<string, UccSkinCategory>();
        }

        /// <summary>
        /// A second category with an existing name is ignored, so the first one added wins. The
        /// loaders here create categories with lowercase names, which GetCategory's lowercased
        /// lookup relies on.
        /// </summary>
        internal void AddCategory( UccSkinCategory category )
        {
            if ( m_categories.ContainsKey( category.Name ) )
            {
                return;
            }

            m_categories.Add( category.Name, category );
        }

        internal string Name
        {
            get { return m_skinName; }
        }

        internal List<UccSkinCategory> Categories
        {
            // Builds a new list on each call, so callers can change the dictionary while iterating
            // the result.
            get { return m_categories.Values.ToList(); }
        }

        internal UccSkinCategory GetCategory( string categoryName )
        {
            UccSkinCategory category = null;
            m_categories.TryGetValue( categoryName.ToLower(), out category );
            return category;
        }
    }
}
