using System;
using System.Reflection;
using System.IO;

using NLog;

namespace UccNlog
{
    /// <summary>
    /// Every folder helper builds base/company/project with forward slashes and no trailing slash.
    /// </summary>
    public static class NLogConfigurator
    {
		/// <summary>
		/// Configure NLog logging. Can be called multiple times and only the first call is applied. Does NOT do anything if NLog is already configured (not overiden by us).
		/// </summary>
		/// <param name="projectName"></param>
		/// <param name="logToUsersTemp"></param>
		/// <param name="maxCountArchiveFiles"></param>
		public static void Configure(string projectName, bool logToUsersTemp, int maxCountArchiveFiles)
		{
			if (NLog.LogManager.Configuration != null)
				return;												// NLog already configured. Do not interfere with it.

			// An empty configuration - we only add certain targets here
			var config = new NLog.Config.LoggingConfiguration();
			
			// Adds only the file target. Its single rule accepts Trace and above, so the effective
			// filter is the GlobalThreshold set by SetLogLevel.
			ConfigureFileLogging(config, projectName, logToUsersTemp, maxCountArchiveFiles);

            NLog.LogManager.Configuration = config;             // we own NLog.
		}

		/// <summary>
		/// Set log level. Call this after loading settings.
		/// </summary>
		/// <param name="logLevel">0 = fatal, 1 = error, 2 = warn, 3 = info, 4 = debug, 5 or any other value = trace</param>
		public static void SetLogLevel(int logLevel)
		{
			if (NLog.LogManager.Configuration == null)
				return;												// we must have the config available, otherwise someone else configured NLog and we can do nothing

			// Only an initial value; every switch branch overwrites it.
			NLog.LogLevel level = LogLevel.Debug;

			switch (logLevel)
			{
				case 0:
					level = LogLevel.Fatal;
					break;
				case 1:
					level = LogLevel.Error;
					break;
				case 2:
					level = LogLevel.Warn;
					break;
				case 3:
					level = LogLevel.Info;
					break;
				case 4:
					level = LogLevel.Debug;
					break;
				case 5:
					level = LogLevel.Trace;
					break;
				default:
					level = LogLevel.Trace;
					break;
			}

			// GlobalThreshold filters all loggers, overriding the Trace rule of the file target.
			LogManager.GlobalThreshold = level;
		}

		/// <summary>
		/// Get current log level (0 = fatal ... 5 = trace)
		/// </summary>
		/// <returns></returns>
		internal static int GetLogLevel()
		{
			// Inverse of SetLogLevel: NLog ordinals run from Trace = 0 to Fatal = 5. For example,
			// Warn (3) returns 2. Fatal and Off both return 0.
			switch (LogManager.GlobalThreshold.Ordinal)
			{
				case 0: // Trace
					return 5;
				case 1: // Debug
					return 4;
				case 2: // Info
					return 3;
				case 3: // Warn
					return 2;
				case 4: // Error
					return 1;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Configure file logging.
		/// </summary>
		private static void ConfigureFileLogging(NLog.Config.LoggingConfiguration config, string projectName, bool logToUsersTemp, int maxCountArchiveFiles)
        {
			String loggingBase = GetLoggingBase(projectName, logToUsersTemp);
			// An empty project name gives "trace.log", while the folder falls back to the assembly
			// name. "UccApiRegistryService" gives "UccApiRegistryService.log".
			String logName; if (String.IsNullOrEmpty(projectName)) logName = "trace.log"; else logName = projectName + ".log";

            // Rolls over daily. In Date mode {#####} is replaced by the archive date, and only the
            // newest maxCountArchiveFiles archives are kept in the bak folder.
            var fileTarget = new NLog.Targets.FileTarget
            {
                Name = "applicationTraceLogFileTarget",
                FileName = loggingBase + @"/" + logName,
                Layout = @"${longdate} | ${threadid:padding=3} | ${level:uppercase=true:fixedLength=True:padding=5:padCharacter= } | ${callsite:className=true:fileName=false:includeSourcePath=false:methodName=true:fixedLength=true:padding=-50:padCharacter= } | ${message} ${onexception: | EXCEPTION\:${newline}${newline}${newline}${exception:format=tostring:maxInnerExceptionLevel=20}${newline}${newline}}",
                ArchiveEvery = NLog.Targets.FileArchivePeriod.Day,
                ArchiveFileName = loggingBase + @"/bak/{#####}.log",
                ArchiveNumbering = NLog.Targets.ArchiveNumberingMode.Date,
                MaxArchiveFiles = maxCountArchiveFiles
            };

			config.AddTarget("tracelogfile", fileTarget);
			// "*" matches every logger name.
			config.LoggingRules.Add(new NLog.Config.LoggingRule("*", LogLevel.Trace, fileTarget));

		}

		/// <summary>
		/// Get the logging base folder.
		/// </summary>
		/// <returns></returns>
		public static String GetLoggingBase(String projectName, bool logToUsersTemp)
		{
			string companyName = AssemblyCompany;

			if (String.IsNullOrEmpty(projectName))
				projectName = Assembly.GetExecutingAssembly().GetName().Name;

			var loggingCommonAppDataBase = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			// The temp path is per user; the service passes false, so its logs go under
			// CommonApplicationData.
			if (logToUsersTemp)
				loggingCommonAppDataBase = Path.GetTempPath();
			// With CommonApplicationData at C:\ProgramData and no company attribute, this gives
			// "C:/ProgramData/CYTEREN/UccApiRegistryService/logs".
			return Path.Combine(loggingCommonAppDataBase, companyName, projectName, "logs").Replace(@"\", @"/").TrimEnd('/'); // To be platform-independent
		}

        /// <summary>
        /// Get the installation data base folder, does not create it.
        /// </summary>
        /// <returns></returns>
        public static String GetApplicationCommonAppDataBase(String projectName)
        {
            string companyName = AssemblyCompany;

            if (String.IsNullOrEmpty(projectName))
                projectName = Assembly.GetExecutingAssembly().GetName().Name;

            var appCommonAppDataBase = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            return Path.Combine(appCommonAppDataBase, companyName, projectName).Replace(@"\", @"/").TrimEnd('/'); // To be platform-independent
        }

        /// <summary>
        /// Get the roaming data base folder for the current user, does not create it.
        /// </summary>
        /// <returns></returns>
        public static String GetApplicationRoamingAppDataBase(String projectName)
        {
            string companyName = AssemblyCompany;

            if (String.IsNullOrEmpty(projectName))
                projectName = Assembly.GetExecutingAssembly().GetName().Name;

            var appCommonAppDataBase = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(appCommonAppDataBase, companyName, projectName).Replace(@"\", @"/").TrimEnd('/'); // To be platform-independent
        }

        /// <summary>
        /// Get the local data base folder for the current user, does not create it.
        /// </summary>
        /// <returns></returns>
        public static String GetApplicationLocalAppDataBase(String projectName)
        {
            string companyName = AssemblyCompany;

            if (String.IsNullOrEmpty(projectName))
                projectName = Assembly.GetExecutingAssembly().GetName().Name;

            var appCommonAppDataBase = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return Path.Combine(appCommonAppDataBase, companyName, projectName).Replace(@"\", @"/").TrimEnd('/'); // To be platform-independent
        }

        /// <summary>
        /// Gets the AssemblyCompanyAttribute of the currently running assembly
        /// </summary>
        public static String AssemblyCompany
        {
            get
            {
                // GetExecutingAssembly is the assembly holding this class, not the calling
                // program, so the company and fallback project name come from this library.
                var attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), inherit: false);
                if (attributes.Length == 0)
                    return "CYTEREN";
                else
                    return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
    }
}
