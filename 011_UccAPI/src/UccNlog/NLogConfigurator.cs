/*
 * Sets up NLog for the process with a single daily-archived file target that receives everything
 * from Trace upward. It also maps an integer scale from 0 to 5 onto NLog's global threshold and
 * back. Configure does nothing when a configuration already exists, so the first call wins, and
 * SetLogLevel does nothing before one exists. The path helpers build company and project folder
 * paths under common, roaming or local application data, or the temp folder, using forward slashes
 * and no trailing slash.
 */
using System;
using NLog;
using NLog.Config;
using NLog.Targets;
using IOPath = System.IO.Path;
using NLog.Layouts;
using System.Reflection;
using System.IO;

namespace UccNlog
{
    public static class NLogConfigurator
    {
        public static void Configure(string projectName, bool logToUsersTemp, int maxCountArchiveFiles)
        {
            // Later calls, even with different arguments, leave the first configuration in place.
            if (LogManager.Configuration != null)
            {
                // already configured. Just exit
                return;
            }
            // new configuration object
            LoggingConfiguration config = new LoggingConfiguration();
            // The target and rule are added to a new configuration object that is assigned only
            // once it is complete.
            ConfigureFileLogging(config, projectName, logToUsersTemp, maxCountArchiveFiles);

            // make configuration valid
            LogManager.Configuration = config;
        }

        /// <summary>
        /// Maps 0 to Fatal, 1 to Error, 2 to Warn, 3 to Info, 4 to Debug and 5 to Trace. Any other
        /// value, negative ones included, falls to Trace. The global threshold filters every logger
        /// regardless of the rule's own minimum level.
        /// </summary>
        public static void SetLogLevel(int logLevel)
        {
            if (LogManager.Configuration == null)
                return;
            // Every branch of the switch overwrites this value.
            LogLevel newLevel = LogLevel.Debug;
            switch (logLevel)
            {
                case 0:
                    newLevel = LogLevel.Fatal;
                    break;
                case 1:
                    newLevel = LogLevel.Error;
                    break;
                case 2:
                    newLevel = LogLevel.Warn;
                    break;
                case 3:
                    newLevel = LogLevel.Info;
                    break;
                case 4:
                    newLevel = LogLevel.Debug;
                    break;
                case 5:
                default:
                    newLevel = LogLevel.Trace;
                    break;
            }

            LogManager.GlobalThreshold = newLevel;
        }

        /// <summary>
        /// This is the inverse of SetLogLevel, keyed on NLog ordinals, where Trace is 0 and each
        /// level above it is one higher. For example, SetLogLevel(2) sets Warn, whose ordinal 3
        /// maps back to 2. Fatal and Off both return 0.
        /// </summary>
        internal static int GetLogLevel()
        {
            // anzahl der log-level ist 6 (0 bis 5)
            // bindungsueberpruefung hinken leider nach (entspricht: NLog.LogLevel.Ordinal)
            if (LogManager.GlobalThreshold.Ordinal == 0)
                return 5;// Trace;
            if (LogManager.GlobalThreshold.Ordinal == 1)
                return 4;// Debug;
            if (LogManager.GlobalThreshold.Ordinal == 2)
                return 3;// Info;
            if (LogManager.GlobalThreshold.Ordinal == 3)
                return 2;// Warn;
            if (LogManager.GlobalThreshold.Ordinal == 4)
                return 1;// Error;
            return 0;
        }

        /// <summary>
        /// The archive files that the file target keeps; 0 before Configure.
        /// </summary>
        internal static int GetMaxCountArchiveFiles()
        {
            // The lookup uses the name the target was registered under in ConfigureFileLogging,
            // not its Name property.
            FileTarget fileTarget = LogManager.Configuration == null ? null
                : LogManager.Configuration.FindTargetByName<FileTarget>("tracelogfile");
            return fileTarget == null ? 0 : fileTarget.MaxArchiveFiles;
        }

        private static void ConfigureFileLogging(LoggingConfiguration config, string projectName, bool logToUsersTemp, int maxCountArchiveFiles)
        {
            string logPath = GetLoggingBase(projectName, logToUsersTemp);

            string logFileName;
            // An empty project name gives trace.log, while GetLoggingBase substitutes the assembly
            // name for the folder. A project named Client gives Client.log.
            if (string.IsNullOrEmpty(projectName))
            {
                logFileName = ("trace.log");
            }
            else
            {
                logFileName = (projectName + ".log");
            }

            // The file is rolled daily into the bak subfolder with date-based numbering, and
            // MaxArchiveFiles caps how many archives are kept.
            FileTarget fileTarget = new FileTarget()
            {
                Name = ("applicationTraceLogFileTarget"),
                FileName = (logPath + "/" + logFileName),
                Layout = ("${longdate} | ${threadid:padding=3} | ${level:uppercase=true:fixedLength=True:padding=5:padCharacter= } | ${callsite:className=true:fileName=false:includeSourcePath=false:methodName=true:fixedLength=true:padding=-50:padCharacter= } | ${message} ${onexception: | EXCEPTION\\:${newline}${newline}${newline}${exception:format=tostring:maxInnerExceptionLevel=20}${newline}${newline}}"),
                ArchiveEvery = (FileArchivePeriod.Day),
                ArchiveFileName = (logPath + "/bak/{#####}.log"),
                ArchiveNumbering = (ArchiveNumberingMode.Date),
                MaxArchiveFiles = (maxCountArchiveFiles)
            };
            config.AddTarget("tracelogfile", fileTarget);

            // Step 4. Define rules
            var loggingRule = new LoggingRule("*", LogLevel.Trace, fileTarget);
            // The rule matches every logger name from Trace upward, so the effective filtering
            // comes from the threshold set by SetLogLevel.
            config.LoggingRules.Add(loggingRule);
        }

        /// <summary>
        /// For example, project Client with logToUsersTemp false gives
        /// &lt;CommonApplicationData&gt;/&lt;company&gt;/Client/logs, with backslashes turned into
        /// forward slashes. With logToUsersTemp true the base is the current user's temp folder.
        /// </summary>
        public static string GetLoggingBase(string projectName, bool logToUsersTemp)
        {
            string companyName = AssemblyCompany;
            if (string.IsNullOrEmpty(projectName))
            {
                projectName = Assembly.GetExecutingAssembly().GetName().Name;
            }
            string baseFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // For the calculation on the node use the profile of the current user
            if (logToUsersTemp == true)
            {
                baseFolder = Path.GetTempPath();
            }
            return Path.Combine(baseFolder, companyName, projectName, "logs").Replace(@"\", @"/").TrimEnd(new[] { '/' });
        }

        /// <summary>
        /// Uses the same company/project pattern as GetLoggingBase, without the logs segment, under
        /// common application data.
        /// </summary>
        public static string GetApplicationCommonAppDataBase(string projectName)
        {
            string companyName = AssemblyCompany;
            if (string.IsNullOrEmpty(projectName))
            {
                projectName = Assembly.GetExecutingAssembly().GetName().Name;
            }
            string baseFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            return Path.Combine(baseFolder, companyName, projectName).Replace(@"\", @"/").TrimEnd(new[] { '/' });
        }

        /// <summary>
        /// Uses the same pattern under the user's roaming application data; UccSettingsLoader keeps
        /// its settings files here.
        /// </summary>
        public static string GetApplicationRoamingAppDataBase(string projectName)
        {
            string companyName = AssemblyCompany;
            if (string.IsNullOrEmpty(projectName))
            {
                projectName = Assembly.GetExecutingAssembly().GetName().Name;
            }
            string baseFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(baseFolder, companyName, projectName).Replace(@"\", @"/").TrimEnd(new[] { '/' });
        }

        /// <summary>
        /// Uses the same pattern under the user's local application data.
        /// </summary>
        public static string GetApplicationLocalAppDataBase(string projectName)
        {
            string companyName = AssemblyCompany;
            if (string.IsNullOrEmpty(projectName))
            {
                projectName = Assembly.GetExecutingAssembly().GetName().Name;
            }
            string baseFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return Path.Combine(baseFolder, companyName, projectName).Replace(@"\", @"/").TrimEnd(new[] { '/' });
        }

        /// <summary>
        /// Reads the first company attribute of the assembly this code is in, not the calling
        /// program's, and falls back to a fixed name when there is none.
        /// </summary>
        public static string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "CYTEREN";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
    }
}
