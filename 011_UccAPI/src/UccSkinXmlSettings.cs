/*
 * Reads a skin's UccSkin.xml with XmlSerializer into XmlSkin, XmlSkinCategory and UccSkinFormat
 * objects, then attaches each format to the matching category of the UccSkin. ApplyFormatDefaults
 * then copies any attribute a format leaves empty from its category's "default" format. That
 * format first inherits from the "default" format of the "default" category. Only after
 * inheritance are the strings converted into colors, font size, unit and style. The string
 * properties carry the XML attributes, and the XmlIgnore fields hold the converted values that
 * callers read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing;
using NLog;


namespace UccAPI
{
    public class UccSkinFormat
    {
        /// <summary>
        /// These fields are excluded from serialization and are filled by CalculateColors from the
        /// matching strings. Style combines Bold and Italic.
        /// </summary>
        [XmlIgnore]
        public Color      BackColor;
        [XmlIgnore]
        public Color      ForeColor;
        [XmlIgnore]
        public Color      HighLightColor;
        [XmlIgnore]
        public Color      DisabledColor;
        [XmlIgnore]
        public Color      BorderColor;
        
        [XmlIgnore]
        public float      FontSize;
        [XmlIgnore]
        public GraphicsUnit FontUnit;
        [XmlIgnore]
        public FontStyle  Style;
        [XmlIgnore]
        public bool       Bold;
        [XmlIgnore]
        public bool       Italic;

        /// <summary>
        /// The name keys the format inside its category and must not be null, because AddFormat
        /// lowercases it.
        /// </summary>
        [XmlAttribute("Name")]
        public string     Name { get; set; }
        
        [XmlAttribute("ForeColor")]
        public string     ForeColorString { get; set; }

        [XmlAttribute("HighlightColor")]
        public string     HighlightColorString { get; set; }

        [XmlAttribute("DisabledColor")]
        public string     DisabledColorString { get; set; }

        [XmlAttribute("BackColor")]
        public string     BackColorString { get; set; }

        [XmlAttribute("BorderColor")]
        public string     BorderColorString { get; set; }

        [XmlAttribute("Font")]
        public string     Font { get; set; }
        
        [XmlAttribute("FontSize")]
        public string     FontSizeString { get; set; }
        
        [XmlAttribute("Bold")]
        public string     BoldString { get; set; }

        [XmlAttribute("Italic")]
        public string     ItalicString { get; set; }

        public UccSkinFormat()
        {
        }
    }

    /// <summary>
    /// Maps one SkinCategory element. Its name is matched case-insensitively against the categories
    /// built from folders.
    /// </summary>
    public class XmlSkinCategory
    {
        [XmlAttribute( "Name" )]
        public string Name { get; set; }

        [XmlElement( "SkinFormat" )]
        public List<UccSkinFormat> SkinFormats { get; set; }
    }

    /// <summary>
    /// Root type for UccSkin.xml: a Skin element holding repeated SkinCategory elements, each
    /// holding repeated SkinFormat elements that carry only attributes.
    /// </summary>
    [XmlRoot( ElementName = "Skin" )]
    public class XmlSkin
    {
        [XmlElement( "SkinCategory" )]
        public List<XmlSkinCategory> SkinCategories { get; set; }
    }

    class UccSkinXmlSettings
    {
        private static NLog.Logger      m_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Coded defaults. The highlight and disabled colors fall back to defaultForeColor, as they
        /// have no defaults of their own.
        /// </summary>
        private static Color            defaultBackColor = Color.Black;
        private static Color            defaultForeColor = Color.White;
        private static Color            defaultBorderColor = Color.White;

        private static GraphicsUnit     defaultGraphicsUnit = GraphicsUnit.Point;
        private static float            defaultFontSize = 12.0f;
        private static string           defaultFont = "Arial";

        /// <summary>
        /// German formatting uses a comma as the decimal separator. CalculateFontSize turns dots
        /// into commas before parsing with this culture, so "10.5" and "10,5" both read as 10.5.
        /// </summary>
        private static CultureInfo      cultureInfo = CultureInfo.CreateSpecificCulture( "de-DE" );

        /// <summary>
        /// Returns false on an empty path, a missing file, or any exception while reading or
        /// attaching formats. In those cases ApplyFormatDefaults does not run, and formats attached
        /// before an exception keep unconverted fields.
        /// </summary>
        internal static bool LoadColorsAndFonts( string panelContentXmlFilePath, UccSkin uccSkin )
        {
            try
            {
                if ( String.IsNullOrEmpty( panelContentXmlFilePath ) )
                {
                    return false;
                }

                if ( !File.Exists( panelContentXmlFilePath ) )
                {
                    m_logger.Error( "File not found: {0}", panelContentXmlFilePath );
                    return false;
                }

                XmlSkin xmlSkin = null;

                m_logger.Trace( "Load colors and fonts from {0}", panelContentXmlFilePath );

                XmlSerializer deserializer = new XmlSerializer( typeof( XmlSkin ) );

                using ( TextReader reader = new StreamReader( panelContentXmlFilePath, System.Text.Encoding.UTF8 ) )
                {
                    xmlSkin = (XmlSkin)deserializer.Deserialize( reader );
                }

                if ( xmlSkin == null )
                {
                    m_logger.Error( "Loading skin settings from {0} failed.", panelContentXmlFilePath );
                    return false;
                }

                // correlate the xml skin categories to the skin categories
                foreach ( var item in xmlSkin.SkinCategories )
                {
                    if ( String.IsNullOrEmpty( item.Name ) )
                    {
                        continue;
                    }

                    string categoryKey = item.Name.ToLower();

                    // Categories named in the XML that have no folder are created here, so their
                    // formats can still be looked up.
                    UccSkinCategory category = uccSkin.GetCategory( categoryKey );

                    if ( category == null )
                    {
                        category = new UccSkinCategory( categoryKey );
                        uccSkin.AddCategory( category );
                    }

                    // Within a category, the first format with a given name is kept, because
                    // AddFormat ignores later duplicates.
                    foreach ( UccSkinFormat format in item.SkinFormats )
                    {
                        category.AddFormat( format );
                    }
                }
            }
            catch ( Exception ex )
            {
                m_logger.ErrorException( "LoadColorsAndFonts", ex );
                return false;
            }

            // Runs only after every format is attached, because inheritance needs each category's
            // default format in place.
            ApplyFormatDefaults( uccSkin );

            return true;
        }

        private static void ApplyFormatDefaults( UccSkin uccSkin )
        {
            try
            {
                // Ensures a skin-wide default format exists even if the XML defines none. An empty
                // one converts to the coded defaults.
                UccSkinCategory defaultCategory = uccSkin.GetCategory( "default" );
                if ( defaultCategory == null )
                {
                    defaultCategory = new UccSkinCategory( "default" );
                    uccSkin.AddCategory( defaultCategory );
                }

                UccSkinFormat defaultFormat = defaultCategory.GetFormat( "default" );
                if ( defaultFormat == null )
                {
                    defaultFormat = new UccSkinFormat();
                    defaultFormat.Name = "default";
                    defaultCategory.AddFormat( defaultFormat );
                }

                // convert default
                CalculateColors( defaultFormat );

                // apply to categories
                foreach ( UccSkinCategory skinCategory in uccSkin.Categories )
                {
                    // The default category's own default format is defaultFormat itself, so its
                    // other formats inherit from the skin default like any category's do.
                    UccSkinFormat categoryFormat = skinCategory.GetFormat( "default" );
                    if ( categoryFormat == null )
                    {
                        categoryFormat = new UccSkinFormat();
                        categoryFormat.Name = "default";
                        skinCategory.AddFormat( categoryFormat );
                    }

                    // Each category default inherits and is converted before the other formats
                    // copy from it. A format's value is therefore resolved from its own attribute,
                    // then the category default, then the skin default.
                    UpdateFormatFromDefault( categoryFormat, defaultFormat );
                    CalculateColors( categoryFormat );

                    // The category default was added above, so Formats includes it. The name check
                    // skips it so it is not filled from itself.
                    foreach ( UccSkinFormat skinFormat in skinCategory.Formats )
                    {
                        if ( skinFormat.Name.ToLower() == "default" )
                        {
                            continue;
                        }

                        UpdateFormatFromDefault( skinFormat, categoryFormat );
                        CalculateColors( skinFormat );
                    }
                }
            }
            catch ( Exception )
            {
            }
        }


        /// <summary>
        /// The default is assigned before parsing, so an empty string or text ColorTranslator
        /// cannot read leaves the default. For example, "#FF0000" gives red, while unreadable text
        /// logs an error and keeps defaultColor.
        /// </summary>
        private static void CalculateColor( string htmlColor, ref Color color, Color defaultColor )
        {
            color = defaultColor;

            try
            {
                if ( !String.IsNullOrEmpty( htmlColor ) )
                {
                    color = ColorTranslator.FromHtml( htmlColor );
                }
            }
            catch ( Exception ex )
            {
                m_logger.ErrorException( "CalculateColor: " + htmlColor, ex );
            }
        }

        /// <summary>
        /// Accepts a number with an optional "pt" or "px" suffix; no suffix means points. "10.5pt"
        /// becomes "10,5" in points and parses as 10.5, and "14px" gives 14 pixels. Text that does
        /// not parse gives the 12.0 default size with whatever unit the suffix chose.
        /// </summary>
        private static void CalculateFontSize( string fontSizeString, ref float fontSize, ref GraphicsUnit fontUnit )
        {
            if ( String.IsNullOrEmpty( fontSizeString ) )
            {
                fontSize = defaultFontSize;
                fontUnit = defaultGraphicsUnit;
                return;
            }

            fontSizeString = fontSizeString.Replace( '.', ',' );

            if ( fontSizeString.EndsWith( "pt" ) )
            {
                fontUnit = GraphicsUnit.Point;
                int endPos = fontSizeString.IndexOf( "pt" );
                fontSizeString = fontSizeString.Substring( 0, endPos );
            }
            else if ( fontSizeString.EndsWith( "px" ) )
            {
                fontUnit = GraphicsUnit.Pixel;
                int endPos = fontSizeString.IndexOf( "px" );
                fontSizeString = fontSizeString.Substring( 0, endPos );
            }
            else
            {
                fontUnit = GraphicsUnit.Point;
            }

            if ( !Single.TryParse( fontSizeString, NumberStyles.Float, cultureInfo, out fontSize ) )
            {
                fontSize = defaultFontSize;
            }
        }

        /// <summary>
        /// Fills only empty attribute strings, so a value set on the format itself always wins. The
        /// converted fields are left alone here and are recomputed by CalculateColors afterwards.
        /// </summary>
        private static void UpdateFormatFromDefault( UccSkinFormat format, UccSkinFormat defaultFormat )
        {
            if ( String.IsNullOrEmpty( format.BackColorString ) )
            {
                format.BackColorString = defaultFormat.BackColorString;
            }

            if ( String.IsNullOrEmpty( format.ForeColorString ) )
            {
                format.ForeColorString = defaultFormat.ForeColorString;
            }

            if ( String.IsNullOrEmpty( format.DisabledColorString ) )
            {
                format.DisabledColorString = defaultFormat.DisabledColorString;
            }

            if ( String.IsNullOrEmpty( format.HighlightColorString ) )
            {
                format.HighlightColorString = defaultFormat.HighlightColorString;
            }

            if ( String.IsNullOrEmpty( format.BorderColorString ) )
            {
                format.BorderColorString = defaultFormat.BorderColorString;
            }

            if ( String.IsNullOrEmpty( format.Font ) )
            {
                format.Font = defaultFormat.Font;
            }

            if ( String.IsNullOrEmpty( format.FontSizeString ) )
            {
                format.FontSizeString = defaultFormat.FontSizeString;
            }

            if ( String.IsNullOrEmpty( format.BoldString ) )
            {
                format.BoldString = defaultFormat.BoldString;
            }

            if ( String.IsNullOrEmpty( format.ItalicString ) )
            {
                format.ItalicString = defaultFormat.ItalicString;
            }
        }

        private static void CalculateColors( UccSkinFormat format )
        {
            CalculateColor( format.BackColorString, ref format.BackColor, defaultBackColor );
            CalculateColor( format.ForeColorString, ref format.ForeColor, defaultForeColor );
            CalculateColor( format.HighlightColorString, ref format.HighLightColor, defaultForeColor );
            CalculateColor( format.DisabledColorString, ref format.DisabledColor, defaultForeColor );
            CalculateColor( format.BorderColorString, ref format.BorderColor, defaultBorderColor );
            CalculateFontSize( format.FontSizeString, ref format.FontSize, ref format.FontUnit );

            // Only the exact lowercase text "true" counts, so "True" or "1" leaves the flag off.
            format.Bold = format.BoldString == "true";
            format.Italic = format.ItalicString == "true";

            // Style is rebuilt from Regular each time, so converting a format again leaves no
            // stale flags.
            format.Style = FontStyle.Regular;

            if ( format.Bold )
            {
                format.Style |= FontStyle.Bold;
            }

            if ( format.Italic )
            {
                format.Style |= FontStyle.Italic;
            }
        }

        /// <summary>
        /// codeded default values are needed under some unusual circumstances, but are normally internally overwritten
        /// </summary>
        /// <param name="format"></param>
        internal static void SetCodedDefaults( UccSkinFormat format )
        {
            // Sets the converted fields and Font directly and leaves the other attribute strings
            // empty. CalculateColors on such a format would produce the same colors, size, unit
            // and style from the coded defaults.
            format.BackColor = defaultBackColor;
            format.ForeColor = defaultForeColor;
            format.BorderColor = defaultBorderColor;
            format.DisabledColor = defaultForeColor;
            format.HighLightColor = defaultForeColor;
            format.Font = defaultFont;
            format.FontSize = defaultFontSize;
            format.FontUnit = defaultGraphicsUnit;
            format.Bold = false;
            format.Italic = false;
            format.Style = FontStyle.Regular;
        }

    }
}
