/*
 * Sets up NLog file logging for a project and builds per-company, per-project folder paths.
 * Configure creates one daily-archived file target under GetLoggingBase, but only when NLog has no
 * configuration yet. SetLogLevel and GetLogLevel then move the global threshold on an integer
 * scale where 0 is Fatal and 5 is Trace. Each path helper combines a special folder,
 * AssemblyCompany and the project name, then switches to forward slashes and drops any trailing
 * slash.
 */
using System;
using System.Reflection;

using NLog;
using NLog.Config;
using NLog.Targets;

namespace UccNlog
{
    public static class NLogConfigurator
    {
        public static void Configure(string projectName, bool logToUsersTemp, int maxCountArchiveFiles)
        {
            // A second call, or one made after NLog already has a configuration, changes nothing,
            // and its archive count is then ignored.
            if (LogManager.Configuration != null)
                return;

            LoggingConfiguration config = new LoggingConfiguration();
            ConfigureFileLogging(config, projectName, logToUsersTemp, maxCountArchiveFiles);
            LogManager.Configuration = config;
        }

        /// <summary>
        /// This is a no-op until some configuration exists. Values 0 to 4 map Fatal down to Debug,
        /// and any other value, negative ones included, selects Trace.
        /// </summary>
        public static void SetLogLevel(int logLevel)
        {
            if (LogManager.Configuration == null)
                return;

            LogLevel newLogLevel = LogLevel.Debug;
            switch (logLevel)
            {
                case 0:
                    newLogLevel = LogLevel.Fatal;
                    break;
                case 1:
                    newLogLevel = LogLevel.Error;
                    break;
                case 2:
                    newLogLevel = LogLevel.Warn;
                    break;
                case 3:
                    newLogLevel = LogLevel.Info;
                    break;
                case 4:
                    newLogLevel = LogLevel.Debug;
                    break;
                default:
                    newLogLevel = LogLevel.Trace;
                    break;
            }

            // The global threshold filters before the Trace-level rule added in
            // ConfigureFileLogging, so with only that rule it decides what reaches the file.
            LogManager.GlobalThreshold = newLogLevel;
        }

        internal static int GetLogLevel()
        {
            // This inverts SetLogLevel using NLog ordinals, Trace 0 to Fatal 5. Trace gives 5 and
            // Warn (ordinal 3) gives 2, while Fatal and Off fall to the default 0. So
            // SetLogLevel(GetLogLevel()) keeps any level from Trace to Fatal.
            switch (LogManager.GlobalThreshold.Ordinal)
            {
                case 0:
                    return 5;
                case 1:
                    return 4;
                case 2:
                    return 3;
                case 3:
                    return 2;
                case 4:
                    return 1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Configure the file logging using NLog.
        /// </summary>
        /// <param name="config">The LoggingConfiguration to which to add the file logging</param>
        private static void ConfigureFileLogging(LoggingConfiguration config, string projectName, bool logToUsersTemp, int maxCountArchiveFiles)
        {
            string logBase = GetLoggingBase(projectName, logToUsersTemp);
            string traceLogFileName;
            if (string.IsNullOrEmpty(projectName))
                traceLogFileName = "trace.log";
            else
                traceLogFileName = projectName + ".log";
            // One file is named after the project, or trace.log when there is none. It is archived
            // daily into bak with date-based names, keeping at most maxCountArchiveFiles.
            // Exceptions are written with up to 20 inner exceptions.
            var traceLogFileTarget = new FileTarget()
            {
                Name = "applicationTraceLogFileTarget",
                FileName = logBase + "/" + traceLogFileName,
                Layout = "${longdate} | ${threadid:padding=3} | ${level:uppercase=true:fixedLength=True:padding=5:padCharacter= } | " +
                "${callsite:className=true:fileName=false:includeSourcePath=false:methodName=true:fixedLength=true:padding=-50:padCharacter= } | ${message} ${onexception: | EXCEPTION\\:${newline}${newline}${newline}${exception:format=tostring:maxInnerExceptionLevel=20}${newline}${newline}}",
                ArchiveEvery = FileArchivePeriod.Day,
                ArchiveFileName = logBase + "/bak/{#####}.log",
                ArchiveNumbering = ArchiveNumberingMode.Date,
                MaxArchiveFiles = maxCountArchiveFiles
            };
            config.AddTarget("tracelogfile", traceLogFileTarget);
            // The "*" pattern at Trace sends the output of every logger to this one file.
            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Trace, traceLogFileTarget));
        }

        public static string GetLoggingBase(string projectName, bool logToUsersTemp)
        {
            string strCompany = AssemblyCompany;
            if ( string.IsNullOrEmpty(projectName) )
            {
                // GetExecutingAssembly returns the assembly holding this code, so the fallback
                // name comes from this logging library, not from the calling program.
                projectName = Assembly.GetExecutingAssembly().GetName().Name;
            }
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            if (logToUsersTemp)
            {
                path = System.IO.Path.GetTempPath();
            }
            // For Program's call ("FaxDriverPlugIn", true), this gives
            // "<temp>/<company>/FaxDriverPlugIn/logs". Trimming the trailing slash matters because
            // ConfigureFileLogging appends "/" itself.
            return System.IO.Path.Combine(path, strCompany, projectName, "logs").Replace("\\", "/").TrimEnd(new char[] { '/' } );
        }

        public static string GetApplicationCommonAppDataBase(string projectName)
        {
            string strCompany = AssemblyCompany;
            if (string.IsNullOrEmpty(projectName))
            {
                projectName = Assembly.GetExecutingAssembly().GetName().Name;
            }
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            return System.IO.Path.Combine(path, strCompany, projectName).Replace("\\", "/").TrimEnd(new char[] { '/' } );
        }
        public static string GetApplicationRoamingAppDataBase(string projectName)
        {
            string strCompany = AssemblyCompany;
            if (string.IsNullOrEmpty(projectName))
            {
                projectName = Assembly.GetExecutingAssembly().GetName().Name;
            }
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return System.IO.Path.Combine(path, strCompany, projectName).Replace("\\", "/").TrimEnd(new char[] { '/' } );
        }

        public static string GetApplicationLocalAppDataBase(string projectName)
        {
            string strCompany = AssemblyCompany;
            if (string.IsNullOrEmpty(projectName))
            {
                projectName = Assembly.GetExecutingAssembly().GetName().Name;
            }
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return System.IO.Path.Combine(path, strCompany, projectName).Replace("\\", "/").TrimEnd(new char[] { '/' } );
        }

        /// <summary>
        /// The value is read from this library's own assembly attribute, with a fixed fallback when
        /// the attribute is absent. Each path helper here uses it as the first folder level below
        /// the special folder.
        /// </summary>
        public static string AssemblyCompany
        {
            get
            {
                object[] objArray = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (objArray.Length == 0)
                {
                    return "CYTEREN";
                }
                else
                {
                    return ((AssemblyCompanyAttribute)objArray[0]).Company;
                }
            }
        }

    }    // class
} // namespace
