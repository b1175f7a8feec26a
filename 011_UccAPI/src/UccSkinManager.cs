/*
 * Keeps all skins in static state. LoadSkins scans the skins folder under the path
 * UccUtils.ApplicationPath returns and builds one UccSkin per subfolder, one category per nested
 * folder, and one element per PNG, GIF or ICO file. It then reads colors and fonts from each
 * skin's UccSkin.xml. One skin is selected at a time. The lookup methods resolve category and
 * element names against that skin and return null or false when any step misses. LoadSkins must
 * run before SelectedSkin is set, because it creates the dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using NLog;

namespace UccAPI
{
    public class UccSkinManager
    {
        /// <summary>
        /// Stays null until LoadSkins finds a skin. Every lookup method runs against this skin
        /// only.
        /// </summary>
        private static UccSkin                          m_selectedSkin = null;
        private static Dictionary<string, UccSkin>      m_skinsDictionary;
        private static List<string>                     m_skinNames;
        private static Logger                           m_logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Last resort for GetFormat. Its converted fields are filled by SetCodedDefaults at the
        /// start of LoadSkins; before that they hold the default values of their types.
        /// </summary>
        private static UccSkinFormat                    m_fallbackFormat = new UccSkinFormat();

        /// <summary>
        /// Returns the last path segment, e.g. "C:\app\skins\Blue" gives "Blue"; a file path with an
        /// extension gives its folder name.
        /// </summary>
        private static string GetSubdirPart( string fullPath )
        {
            string subdirPart = fullPath;
            string pathWithoutName = fullPath;

            // A path is trimmed to its folder only when it is not an existing directory and has an
            // extension. A directory whose name contains a dot is therefore still taken whole.
            if ( !Directory.Exists( fullPath ) && Path.HasExtension( fullPath ) )
            {
                pathWithoutName = Path.GetDirectoryName( fullPath );
            }

            int separatorPos = pathWithoutName.LastIndexOfAny( "/\\".ToCharArray() );

            // With no separator in the path, the input is returned unchanged.
            if ( separatorPos == -1 )
            {
                return subdirPart;
            }

            subdirPart = pathWithoutName.Substring( separatorPos + 1 );
            return subdirPart;
        }

        /// <summary>
        /// Loads all skins with their images, colors and fonts from the skins directory of the application
        /// </summary>
        public static void LoadSkins()
        {
            // Fills the fallback first, so GetFormat has usable values even if no skin defines any
            // formats.
            UccSkinXmlSettings.SetCodedDefaults( m_fallbackFormat );

            m_skinsDictionary = new Dictionary<string, UccSkin>();
            m_skinNames = new List<string>();

            string appPath = UccUtils.ApplicationPath();

            string skinsPath = Path.Combine( appPath, "skins" );

            foreach ( string skinDir in Directory.EnumerateDirectories( skinsPath ) )
            {
                string skinName = GetSubdirPart( skinDir );
                // Dictionary keys and UccSkin names are lowercase, while AvailableSkins keeps the
                // folder's own spelling. The SelectedSkin setter lowercases its input to match.
                string key = skinName.ToLower();
                UccSkin uccSkin = new UccSkin( key );
                m_skinsDictionary.Add( key, uccSkin );

                // Only the first skin enumerated while nothing is selected becomes the default
                // selection. The enumeration order comes from the file system.
                if ( m_selectedSkin == null )
                {
                    m_selectedSkin = uccSkin;
                }

                m_skinNames.Add( skinName );

                foreach ( string categoryDir in Directory.EnumerateDirectories( skinDir ) )
                {
                    string categoryName = GetSubdirPart( categoryDir );
                    UccSkinCategory uccSkinCategory = new UccSkinCategory( categoryName.ToLower() );
                    uccSkin.AddCategory( uccSkinCategory );

                    foreach ( string filePath in Directory.EnumerateFiles( categoryDir ) )
                    {
                        // Extensions are compared in lowercase, so ".PNG" counts as PNG, and any
                        // other file type is skipped. The element key is the whole lowercased file
                        // name with its extension, so "Close.PNG" is found as "close.png".
                        string fileExtension = Path.GetExtension( filePath ).ToLower();
                        string fileName = Path.GetFileName( filePath );
                        UccSkinElementType elementType = UccSkinElementType.UccSkinElementUnknown;

                        if ( fileExtension == ".png" )
                        {
                            elementType = UccSkinElementType.UccSkinElementPng;
                        }
                        else if ( fileExtension == ".gif" )
                        {
                            elementType = UccSkinElementType.UcSkinElementGif;
                        }
                        else if ( fileExtension == ".ico" )
                        {
                            elementType = UccSkinElementType.UccSkinElementIco;
                        }

                        if ( elementType == UccSkinElementType.UccSkinElementUnknown )
                        {
                            continue;
                        }

                        UccSkinElement skinElement = new UccSkinElement( elementType, fileName.ToLower(), filePath );
                        uccSkinCategory.AddElement( skinElement );
                    }
                }

                // Formats are read after the image scan, so categories named in the XML merge into
                // those already built from folders. A missing file only logs an error and leaves
                // the skin without formats.
                string panelContentXmlFilePath = Path.Combine( skinDir, "UccSkin.xml" );
                UccSkinXmlSettings.LoadColorsAndFonts( panelContentXmlFilePath, uccSkin );
            }
        }

        public static List<string> AvailableSkins
        {
            get { return m_skinNames; }
        }

        public static string SelectedSkin
        {
            get
            {
                if ( m_selectedSkin != null )
                {
                    return m_selectedSkin.Name;
                }

                // Returns an empty string when no skin is selected, for example before LoadSkins
                // or when the skins folder has no subfolders.
                return "";
            }
            set
            {
                UccSkin skin = null;
                // An unknown name leaves the selection unchanged. The match ignores case because
                // the keys are lowercase.
                if ( !m_skinsDictionary.TryGetValue( value.ToLower(), out skin ) )
                {
                    return;
                }

                m_selectedSkin = skin;
            }
        }

        /// <summary>
        /// Walks from the selected skin to the category to the element. A miss at any level, or an
        /// element that is not a PNG, yields null.
        /// </summary>
        public static Bitmap GetPng( string categoryName, string elementName )
        {
            Bitmap skinImage = null;

            if ( m_selectedSkin == null )
            {
                return skinImage;
            }

            UccSkinCategory skinCategory = m_selectedSkin.GetCategory( categoryName );

            if ( skinCategory == null )
            {
                return skinImage;
            }

            UccSkinElement skinElement = skinCategory.GetElement( elementName );

            if ( skinElement == null )
            {
                return skinImage;
            }

            skinImage = skinElement.GetPng();
            return skinImage;
        }

        /// <summary>
        /// Follows the same walk as GetPng, but only for GIF elements.
        /// </summary>
        public static Bitmap GetGif( string categoryName, string elementName )
        {
            Bitmap skinImage = null;

            if ( m_selectedSkin == null )
            {
                return skinImage;
            }

            UccSkinCategory skinCategory = m_selectedSkin.GetCategory( categoryName );

            if ( skinCategory == null )
            {
                return skinImage;
            }

            UccSkinElement skinElement = skinCategory.GetElement( elementName );

            if ( skinElement == null )
            {
                return skinImage;
            }

            skinImage = skinElement.GetGif();
            return skinImage;
        }

        public static bool GetSpriteInfo( string categoryName, string elementName, ref int frameCount, ref int frameWidth, ref int frameDuration )
        {
            // Sets frame count and duration here for the early-return paths, where frameWidth
            // keeps the caller's value. When an element is found, its GetSpriteInfo overwrites all
            // three outputs.
            frameCount = 1;
            frameDuration = 0;

            if ( m_selectedSkin == null )
            {
                return false;
            }

            UccSkinCategory skinCategory = m_selectedSkin.GetCategory( categoryName );

            if ( skinCategory == null )
            {
                return false;
            }

            UccSkinElement skinElement = skinCategory.GetElement( elementName );

            if ( skinElement == null )
            {
                return false;
            }

            return skinElement.GetSpriteInfo( ref frameCount, ref frameWidth, ref frameDuration );
        }


        /// <summary>
        /// Falls back in this order: the named category (or the "default" category when it is
        /// missing), then the named format in it, then that category's "default" format, then
        /// m_fallbackFormat. For example, a missing category "dialog" with element "ok" tries
        /// "default"/"ok", then "default"/"default". The result is never null.
        /// </summary>
        public static UccSkinFormat GetFormat( string categoryName, string elementName )
        {
            UccSkinFormat format = null;

            if ( m_selectedSkin != null )
            {
                UccSkinCategory skinCategory = m_selectedSkin.GetCategory( categoryName );

                if ( skinCategory == null )
                {
                    skinCategory = m_selectedSkin.GetCategory( "default" );
                }

                if ( skinCategory != null )
                {
                    format = skinCategory.GetFormat( elementName );

                    if ( format == null )
                    {
                        format = skinCategory.GetFormat( "default" );
                    }
                }
            }

            if ( format == null )
            {
                format = m_fallbackFormat;
            }

            return format;
        }
    }
}
