/*
 * Holds shared constants: string names for the application, the event log, a running-instance
 * semaphore and client termination and pop-up messages, plus a limit for redial list entries.
 */
using System;

namespace UccAPI
{
    public class UccDefines
    {
        /// <summary>
        /// The private constructor stops instances being made, since every member is a const.
        /// </summary>
        private UccDefines( )
        {
        }

        public const String UCI_APPLICATIONNAME = "CyterenUcClient";
        public const String EVENTLOG_NAME = "CYTEREN";

        public const int MAX_REDIALLISTENTRIES = 30;

        public const String UCCLIENT_RUNNINGINSTANCESEMAPHORE = "BravoZaClientRunning";
        public const String UCCLIENT_TERMINATION_MSG = "TermBravoZaClientReq";
		public const String UCCLIENT_POPUP_MSG = "PopUpBravoZaClientReq";
		public const String UCCLIENT_SHORTNAME_GENERIC = "UccClient";
	}
}
