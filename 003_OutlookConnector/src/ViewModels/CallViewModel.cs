/*
 * Represents one phone call for the UI. The constructor copies a service call record into bindable
 * properties, and each setter raises change notifications, including for values derived from it.
 * Two lazily built commands let the view end the call through the main view model's call
 * controller or open the matching Outlook contact. A one-second timer runs between StartTimer and
 * StopTimer and recomputes the elapsed Time from ConnectedTimestamp on each tick. Opening the
 * contact relies on MapiEntryId and MapiStoreId having been assigned from outside this class.
 */
namespace OutlookConnector.ViewModels
{
    using System;

    using NLog;

    using OutlookConnector.Infrastructure;
    using OutlookConnector.Infrastructure.Extensions;
    using OutlookConnector.UccServiceReference;

    using Timer = System.Timers.Timer;

    public class CallViewModel : ViewModelBase
    {
        #region Static Fields

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Fields

        private string _fullName;

        private string _number;

        private TimeSpan _time;

        private RelayCommand _endCallCommand;

        /// <summary>
        /// Defaults to the moment this object is constructed, so until it is reassigned the
        /// displayed Time counts from creation.
        /// </summary>
        private DateTime _connectedTimestamp = DateTime.Now;

        private RelayCommand _openContactCommand;

        private bool _isActive;

        private bool _isIncoming;

        private UccCallState _state;

        private string _callId;

        private bool _isVisible;

        /// <summary>
        /// Raises Elapsed every 1000 ms once started; as a System.Timers.Timer it raises the event
        /// on a thread-pool thread, so Time change notifications come from off the UI thread.
        /// </summary>
        private Timer _timer = new Timer(1000);

        private string _mapiEntryId;

        private string _mapiStoreId;

        private string _companyName;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Leaves MainControlViewModel null and does not attach the Elapsed handler, so starting
        /// the timer on an instance built here never updates Time.
        /// </summary>
        public CallViewModel()
        {
            IsVisible = true;
        }

        public CallViewModel(UccCall args, MainControlViewModel mainViewModel)
        {
            MainControlViewModel = mainViewModel;

            CallId = args.UciCallId;
            State = args.CallState;
            // IsCaller marks the local side as the one that placed the call, so its negation marks
            // incoming calls.
            IsIncoming = !args.IsCaller;

            Number = args.PeerNumberWithoutPublicAccessPrefix;
            // Must follow the IsIncoming assignment: an incoming call shows the caller's name, an
            // outgoing one shows the called party's name.
            FullName = IsIncoming ? args.CallerName : args.CalledName;
            IsVisible = true;

            _timer.Elapsed += _timer_Elapsed;
        }

        #endregion

        #region Properties

        public MainControlViewModel MainControlViewModel { get; set; }

        /// <summary>
        /// Derived from CompanyName, whose setter also raises the notification for this property.
        /// </summary>
        public bool HasCompanyName
        {
            get
            {
                return CompanyName.IsNotNullOrWhitespace();
            }
        }

        public string CompanyName
        {
            get
            {
                return _companyName;
            }
            set
            {
                _companyName = value;
                NotifyPropertyChanged(() => CompanyName);
                NotifyPropertyChanged(() => HasCompanyName);
            }
        }

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
                NotifyPropertyChanged(() => IsVisible);
            }
        }

        public string CallId
        {
            get
            {
                return _callId;
            }
            set
            {
                _callId = value;
                NotifyPropertyChanged(() => CallId);
            }
        }

        public string CallTypeText
        {
            get
            {
                // IsIncoming's setter notifies this property as well, so the label follows
                // direction changes.
                return IsIncoming ? OutlookConnectorStrings.LabelIncomingCall : OutlookConnectorStrings.LabelOutgoingCall;
            }
        }

        public UccCallState State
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

        public bool IsIncoming
        {
            get
            {
                return _isIncoming;
            }
            set
            {
                _isIncoming = value;
                NotifyPropertyChanged(() => IsIncoming);
                NotifyPropertyChanged(() => CallTypeText);
            }
        }

        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                _isActive = value;
                NotifyPropertyChanged(() => IsActive);
            }
        }

        public string FullName
        {
            get
            {
                return _fullName;
            }
            set
            {
                _fullName = value;
                NotifyPropertyChanged(() => FullName);
            }
        }

        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
                NotifyPropertyChanged(() => Number);
            }
        }

        public TimeSpan Time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
                NotifyPropertyChanged(() => Time);
            }
        }

        public DateTime ConnectedTimestamp
        {
            get
            {
                return _connectedTimestamp;
            }
            set
            {
                _connectedTimestamp = value;
                NotifyPropertyChanged(() => ConnectedTimestamp);
            }
        }

        public string MapiEntryId
        {
            get
            {
                return _mapiEntryId;
            }
            set
            {
                _mapiEntryId = value;
                NotifyPropertyChanged(() => MapiEntryId);
            }
        }

        public string MapiStoreId
        {
            get
            {
                return _mapiStoreId;
            }
            set
            {
                _mapiStoreId = value;
                NotifyPropertyChanged(() => MapiStoreId);
            }
        }

        public RelayCommand EndCallCommand
        {
            get
            {
                // Built once on first access; CallId is read when the command runs, not when it is
                // created, so a later CallId change is honored.
                return _endCallCommand ?? (_endCallCommand = new RelayCommand(_ =>
                    MainControlViewModel.CallController.EndCall(CallId)));
            }
        }

        public RelayCommand OpenContactCommand
        {
            get
            {
                // Can execute only while MapiEntryId has non-whitespace text; MapiStoreId is not
                // checked.
                return _openContactCommand ?? (_openContactCommand = new RelayCommand(
                    o => ShowContact(),
                    o => MapiEntryId.IsNotNullOrWhitespace()));
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Time is measured from ConnectedTimestamp, not from this call, so the first tick already
        /// includes any time passed since that timestamp.
        /// </summary>
        public void StartTimer()
        {
            _timer.Start();
        }

        public void StopTimer()
        {
            _timer.Stop();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Elapsed time is now minus the connection timestamp with the fractional second dropped:
        /// connected at 10:00:00.000 and ticking at 10:01:05.700 gives 1:05.700, shown as 00:01:05.
        /// </summary>
        private void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            DateTime now = DateTime.Now;
            var ts = now - _connectedTimestamp;

            Time = new TimeSpan(ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
        }

        #endregion

        private void ShowContact()
        {
            try
            {
                var nameSpace = AddinModule.CurrentInstance.OutlookApp.Session;

                // retrieve the Outlook ContactItem
                var contactItem = nameSpace.GetItemFromID(MapiEntryId, MapiStoreId) as Microsoft.Office.Interop.Outlook.ContactItem;
                // The as-cast yields null when the ID resolves to an item that is not a contact,
                // and in that case nothing is shown.
                if (contactItem != null)
                {
                    // Passing false opens the contact window non-modally, so Outlook stays usable
                    // while it is open.
                    contactItem.Display(false);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an ID that no longer resolves, is only logged as a warning
                // and not rethrown.
                logger.WarnException("Cannot display contact. The contact may have been deleted.", ex);
            }
        }
    }
}
