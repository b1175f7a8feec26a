/*
 * Saves and restores an ApplicationSettingsBase as an XML file of UccPropValue records, stored in
 * the current user's roaming folder for a project. Saving writes each property's name, type name,
 * serialized text and default flag. Loading reads the records back and applies only those not
 * marked as using defaults, converting the text for bool, string, int, Point and Size properties.
 * Every public method returns a bool and logs failures instead of throwing, and ImportSettings
 * reads from any given path.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using NLog;
using UccNlog;

namespace UccSettingsUtils
{
    public static class UccSettingsLoader
    {
        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A null or empty file name becomes user.config. The directory is created only when
        /// createDirectory is true, which happens when saving. A failed creation is only logged,
        /// and the path is still returned.
        /// </summary>
        private static String GetSettingsFileFullPath(string projectName, string filename, bool createDirectory)
        {
            if (String.IsNullOrEmpty(filename))
            {
                filename = "user.config";
            }

            // Dateisystem-Pfad auslesen -> verschieden für den Admin-Benutzer und den User-Benutzer
            string dirSettings = GetSettingsDirectory(projectName);
            // The directory comes from NLogConfigurator's roaming path, so it uses forward
            // slashes, for example <Roaming>/<company>/<project>/user.config.
            String fullname = Path.Combine(dirSettings, filename);

            if (createDirectory && !Directory.Exists(dirSettings))
            {
                try
                {
                    Directory.CreateDirectory(dirSettings);
                }
                catch (Exception exception)
                {
                    m_logger.ErrorException("Could not create directory: " + fullname, exception);
                }
            }
            return fullname;
        }

        public static System.String GetSettingsDirectory(string projectName)
        {
            System.String directory = NLogConfigurator.GetApplicationRoamingAppDataBase(projectName);
            return directory;
        }

        /// <summary>
        /// Only checks for the file and never creates the directory.
        /// </summary>
        public static bool ExistsSettingsFile(string projectName, string filename)
        {
            String fullname = GetSettingsFileFullPath(projectName, filename, false);
            return File.Exists(fullname);
        }

        public static bool SaveSettings(ApplicationSettingsBase settings, string projectName, string filename)
        {
            return (SaveSettingsToXmlFile(settings, GetSettingsFileFullPath(projectName, filename, true)));
        }

        /// <summary>
        /// The directory is not created here; a missing file makes LoadSettingsFromXmlFile return
        /// false.
        /// </summary>
        public static bool LoadSettings(ApplicationSettingsBase settings, string projectName, string filename)
        {
            return (LoadSettingsFromXmlFile(settings, GetSettingsFileFullPath(projectName, filename, false)));
        }

        public static bool ImportSettings(ApplicationSettingsBase settings, string fullPath)
        {
            return (LoadSettingsFromXmlFile(settings, fullPath));
        }

        /// <summary>
        /// Returns false when the path is empty, when PropertyValues is null, or when collecting
        /// the values throws. Once the values are collected it returns true, and a failed file
        /// write is only logged.
        /// </summary>
        private static bool SaveSettingsToXmlFile(ApplicationSettingsBase settings, string fullPath)
        {
            try
            {
                m_logger.Info("{0}", fullPath);
                if (!String.IsNullOrEmpty(fullPath) && settings.PropertyValues != null)
                {
                    UccPropCollection collection = new UccPropCollection();
                    collection.Props = new List<UccPropValue>();
                    // Each record stores the type's full name as Type.ToString gives it, such as
                    // System.Int32, and the default flag as bool.ToString text, True or False.
                    foreach (SettingsPropertyValue value in settings.PropertyValues)
                    {
                        UccPropValue prop = new UccPropValue();
                        prop.PropertyName = value.Name;
                        prop.PropertyType = value.Property.PropertyType.ToString();
                        // SerializedValue is null for a value with no serialized form, and that
                        // is stored as no value.
                        prop.PropertyValue = value.SerializedValue != null ? value.SerializedValue.ToString() : null;
                        // Loading skips records whose flag parses as true, so only values changed
                        // from their defaults are restored.
                        prop.IsUsingDefault = value.UsingDefaultValue.ToString();
                        collection.Props.Add(prop);
                    }

                    try
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(UccPropCollection));
                        // The file is overwritten rather than appended, and written as UTF-8.
                        using (TextWriter tr = new StreamWriter(fullPath, false, System.Text.Encoding.UTF8))
                        {
                            ser.Serialize(tr, collection);
                        }
                    }
                    catch (Exception exception)
                    {
                        m_logger.ErrorException("Could not writing settings to XML file: " + fullPath, exception);
                    }
                    return true;
                }
            }
            catch (Exception exc)
            {
                m_logger.ErrorException("", exc);
            }
            return false;
        }

        /// <summary>
        /// Returns false when the path is empty, the file is missing, or deserialization produced
        /// no collection or no Props. Returns true once the records have been walked, even if some
        /// of them could not be applied.
        /// </summary>
        private static bool LoadSettingsFromXmlFile(ApplicationSettingsBase settings, string fullPath)
        {
            try
            {
                m_logger.Info("{0}", fullPath);
                if (!String.IsNullOrEmpty(fullPath) && File.Exists(fullPath))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(UccPropCollection));
                    UccPropCollection collection = null;
                    try
                    {
                        using (TextReader tr = new StreamReader(fullPath, System.Text.Encoding.UTF8))
                        {
                            collection = (UccPropCollection)ser.Deserialize(tr);
                        }
                    }
                    catch (Exception exception)
                    {
                        m_logger.ErrorException("Could not read settings XML file: " + fullPath, exception);
                    }

                    if (collection != null && collection.Props != null)
                    {
                        foreach (UccPropValue prop in collection.Props)
                        {
                            // Records without a name cannot be matched to a setting and are
                            // skipped.
                            if (String.IsNullOrEmpty(prop.PropertyName))
                            {
                                continue;
                            }

                            bool isDefault = false;
                            // A flag that does not parse stays false, so that record is applied.
                            bool.TryParse(prop.IsUsingDefault, out isDefault);
                            if (isDefault)
                            {
                                // Only consider custom properties
                                continue;
                            }

                            object setting = null;
                            // The type text must equal what Type.ToString wrote when saving; the
                            // comparison is exact and case-sensitive.
                            if (prop.PropertyType == "System.Boolean")
                            {
                                bool retVal = false;
                                // Text that is not a boolean becomes false.
                                bool.TryParse(prop.PropertyValue, out retVal);
                                setting = retVal;
                            }
                            else if (prop.PropertyType == "System.String")
                            {
                                // A missing value leaves setting null, so the string property is
                                // not updated below.
                                setting = prop.PropertyValue;
                            }
                            else if (prop.PropertyType == "System.Drawing.Point")
                            {
                                // For example, "10, 20" splits into two parts and gives x 10 and y
                                // 20, because int.TryParse accepts leading spaces. Any other
                                // number of parts skips the record.
                                String[] thePoints = prop.PropertyValue.Split(',');
                                if (thePoints != null && thePoints.Length == 2)
                                {
                                    // Get the x and y coordinates
                                    int x = 0;
                                    int y = 0;
                                    // A part that does not parse becomes 0.
                                    int.TryParse(thePoints[0], out x);
                                    int.TryParse(thePoints[1], out y);
                                    System.Drawing.Point thePoint = new System.Drawing.Point(x, y);
                                    setting = thePoint;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else if (prop.PropertyType == "System.Int32")
                            {
                                int val = 0;
                                // Text that does not parse becomes 0.
                                int.TryParse(prop.PropertyValue, out val);
                                setting = val;
                            }
                            else if (prop.PropertyType == "System.Drawing.Size")
                            {
                                // Convert to a Size and set the setting
                                String[] sizeParts = prop.PropertyValue.Split(',');
                                // As with Point, exactly two comma-separated parts are needed; for
                                // example, "640, 480" gives width 640 and height 480.
                                if (sizeParts != null && sizeParts.Length == 2)
                                {
                                    int width = 0;
                                    int height = 0;
                                    int.TryParse(sizeParts[0], out width);
                                    int.TryParse(sizeParts[1], out height);
                                    System.Drawing.Size theSize =
                                        new System.Drawing.Size(width, height);
                                    setting = theSize;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                // The setting stays null, so the record is only logged and not
                                // applied.
                                m_logger.Error("Unsupported serialized type {0} for property {1}", prop.PropertyType, prop.PropertyName);
                            }

                            if (setting != null)
                            {
                                // Update the setting
                                try
                                {
                                    // The indexer throws for a name the settings class does not
                                    // define or for a value of the wrong type. The exception is
                                    // caught for this record alone, so later records still load.
                                    settings[prop.PropertyName] = setting;
                                }
                                catch (Exception exc)
                                {
                                    m_logger.ErrorException("Updating property: " + prop.PropertyName, exc);
                                }
                            }
                        }
                        return true;
                    }
                }
            }
            catch (Exception exc)
            {
                m_logger.ErrorException("", exc);
            }
            return false;
        }
    }

    /// <summary>
    /// Stores all user property values
    /// </summary>
    public class UccPropCollection
    {
        /// <summary>
        /// Without a wrapper element, each list entry is written as a repeated Props element
        /// directly under the root.
        /// </summary>
        [XmlElement]
        public List<UccPropValue> Props { get; set; }
    }

    /// <summary>
    /// The structure for a setting 
    /// </summary>
    public class UccPropValue
    {
        /// <summary>
        /// All four fields are stored as string attributes, and the loader converts them back to
        /// typed values.
        /// </summary>
        [XmlAttribute("PropertyName")]
        public String PropertyName { get; set; }
        [XmlAttribute("PropertyType")]
        public String PropertyType { get; set; }
        [XmlAttribute("PropertyValue")]
        public String PropertyValue { get; set; }
        [XmlAttribute("IsUsingDefault")]
        public String IsUsingDefault { get; set; }
    }
}
