/*
 * Holds shared string and integer constants for the client. The private constructor stops code
 * outside the class from creating instances, so members are used only through the class name.
 */
namespace UccAPI
{
/// <summary>
/// Defines class for UccInterface
/// </summary>
    public class UccDefines
    {
        public const string UCI_APPLICATIONNAME = "CyterenUcClient";

        public const string EVENTLOG_NAME = "CYTEREN";

        public const int MAX_REDIALLISTENTRIES = 30;

        public const string UCCLIENT_RUNNINGINSTANCESEMAPHORE = "SfUcClientRunning";
        public const string UCCLIENT_TERMINATION_MSG = "TermSfUcClientReq";
        public const string UCCLIENT_POPUP_MSG = "PopUpSfUcClientReq";


        public const string UCCLIENT_SHORTNAME_GENERIC = "UccClient";

        private UccDefines()
        {
        }
    }
}
