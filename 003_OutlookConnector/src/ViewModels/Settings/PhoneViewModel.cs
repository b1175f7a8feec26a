/*
 * Pairs a phone identifier with a display name as bindable properties; each setter stores the
 * value and raises a change notification for that property only.
 */
namespace OutlookConnector.ViewModels.Settings
{
    public class PhoneViewModel : ViewModelBase
    {
        private string _displayName;

        private string _id;

        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
                NotifyPropertyChanged(() => DisplayName);
            }
        }

        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                NotifyPropertyChanged(() => Id);
            }
        }
    }
}
