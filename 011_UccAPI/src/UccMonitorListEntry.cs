/*
 * Converts a UCI monitor list entry, describing one monitored call, into a serializable record
 * with caller, called and callback numbers, start and end times, and duration.
 */
using System;
using System.Runtime.Serialization;
using UCT = de.cyteren.integration.uci.java.v30.types;

namespace UccAPI
{
    [DataContract( Name = "UccMonitorListEntry" )]
    public class UccMonitorListEntry
    {
        /// <summary>
        /// All fields are read inside one try whose errors are ignored, so a failure leaves every
        /// later property at its default.
        /// </summary>
        internal UccMonitorListEntry( UCT.MonitorListEntry entry)
        {
            try
            {
                Id              = entry.getId();
                CdrId           = entry.getCdrId();
                CallerNumber    = entry.getCallercallerid();
                CalledNumber    = entry.getCalledcallerid();
                CallbackNumber  = entry.getCallbacknumber();
                // PhoneNumber repeats CallbackNumber, just as Timestamp below repeats StartTime.
                PhoneNumber     = CallbackNumber;
                GroupName       = string.Empty;
                // Shows both parties; for example, caller "100" and called "200" give "100 / 200".
                Name            = entry.getCallercallerid() + " / " + entry.getCalledcallerid();
                StartTime       = UccUtils.ConvertTimestamp( entry.getMonitortimestart() );
                EndTime         = UccUtils.ConvertTimestamp( entry.getMonitortimeend() );
                Timestamp       = StartTime;
                // With an integer duration, dividing and then multiplying by 1000 drops the
                // remainder, so 65432 becomes 65000. The result is then read as milliseconds.
                Duration        = TimeSpan.FromMilliseconds( entry.getDuration() / 1000 * 1000 );
            }
            catch( Exception ) 
            {

            }
        }

        [DataMember]
        public String Id { get; set; }

        [DataMember]
        public String CdrId { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String GroupName { get; set; }

        [DataMember]
        public String PhoneNumber { get; set; }

        [DataMember]
        public String CallerNumber { get; set; }

        [DataMember]
        public String CalledNumber { get; set; }

        [DataMember]
        public String CallbackNumber { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        public TimeSpan Duration { get; set; }
    }
}
