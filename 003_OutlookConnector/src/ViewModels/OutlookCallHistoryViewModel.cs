/*
 * Turns one call detail record from the call list service into a bindable history entry. The
 * constructor copies number, name, timestamp and duration, then sorts the call into one of four
 * states by direction and outcome. DisplayText and TooltipText are computed on each read, and the
 * setters of their source properties raise their change notifications.
 */
namespace OutlookConnector.ViewModels
{
    using System;

    using OutlookConnector.Infrastructure.Extensions;
    using OutlookConnector.Model.Enums;
    using OutlookConnector.UccServiceReference;

    public class OutlookCallHistoryViewModel : ViewModelBase
    {
        private string _calledNumber;

        private string _contactName;

        private TimeSpan _duration;

        private DateTime _timestamp;

        private OutlookCallHistoryEntryState _state;

        public OutlookCallHistoryViewModel(UccCallListEntry cdr)
        {
            CalledNumber = cdr.PhoneNumber;
            ContactName = cdr.Name;
            Timestamp = cdr.Timestamp;
            Duration = cdr.Duration;
            // Inbound calls count as missed only when the record's call result says so. Outbound
            // calls count as missed when their duration is exactly zero, so a 0.4-second outbound
            // call is OutboundOk.
            if (cdr.Inbound)
            {
                if (cdr.CallResult == UccCdrCallResult.CdrMissed)
                {
                    State = OutlookCallHistoryEntryState.InboundMissed;
                }
                else
                {
                    State = OutlookCallHistoryEntryState.InboundOk;
                }
            }
            else
            {
                if (cdr.Duration.TotalSeconds == 0)
                {
                    State = OutlookCallHistoryEntryState.OutboundMissed;
                }
                else
                {
                    State = OutlookCallHistoryEntryState.OutboundOk;
                }
            }
        }

        public string CalledNumber
        {
            get
            {
                return _calledNumber;
            }
            set
            {
                _calledNumber = value;
                NotifyPropertyChanged(() => CalledNumber);
                NotifyPropertyChanged(() => DisplayText);
            }
        }

        public string ContactName
        {
            get
            {
                return _contactName;
            }
            set
            {
                _contactName = value;
                NotifyPropertyChanged(() => ContactName);
                NotifyPropertyChanged(() => DisplayText);
            }
        }

        public string DisplayText
        {
            get
            {
                // A null, empty or whitespace name falls back to the bare number; otherwise both
                // are joined, e.g. name Support and number 100 give Support: 100.
                return ContactName.IsNullOrWhitespace() ? CalledNumber : String.Format("{0}: {1}", ContactName, CalledNumber);
            }
        }

        public string TooltipText
        {
            get
            {
                // The g formats are culture dependent: a DateTime gives short date and short time,
                // a TimeSpan the short general form, such as 0:01:05 for 65 seconds.
                var ts = Timestamp.ToString("g");
                var d = Duration.ToString("g");
                return string.Format("{0} ({1})", ts, d);
            }
        }

        public TimeSpan Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                _duration = value;
                // Only TooltipText is notified here, not Duration itself; Timestamp's setter does
                // the same.
                NotifyPropertyChanged(() => TooltipText);
            }
        }

        public DateTime Timestamp
        {
            get
            {
                return _timestamp;
            }
            set
            {
                _timestamp = value;
                NotifyPropertyChanged(() => TooltipText);
            }
        }

        public OutlookCallHistoryEntryState State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
                NotifyPropertyChanged(() => State);
            }
        }
    }
}
