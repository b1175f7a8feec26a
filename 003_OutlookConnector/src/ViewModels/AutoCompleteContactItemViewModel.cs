/*
 * Holds one autocomplete entry: a contact's name and phone number, plus an optional phone-field
 * name that is localized for display. Each setter also raises change notification for the computed
 * property that depends on it, so bindings to DisplayName and NumberWithNumberName refresh.
 * Equality and hashing use only the full name and the number.
 */
using OutlookConnector.Interop;

namespace OutlookConnector.ViewModels
{
    public class AutoCompleteContactItemViewModel : ViewModelBase
    {
        private string _fullName;
        private string _number;

        /// <summary>
        /// Falls back to FullName until a display name is set; setting it to null brings the
        /// fallback back.
        /// </summary>
        public string DisplayName { get { return _displayName ?? FullName; } set { _displayName = value; NotifyPropertyChanged(() => DisplayName); NotifyPropertyChanged(() => FullName); } }

        public string FullName { get { return _fullName; } set { _fullName = value; NotifyPropertyChanged(() => FullName); NotifyPropertyChanged(() => DisplayName); } }
        public string Number { get { return _number; } set { _number = value; NotifyPropertyChanged(() => Number); NotifyPropertyChanged(() => NumberWithNumberName); } }
        public string NumberWithNumberName
        {
            get
            {
                string numberNameLocalized = !string.IsNullOrEmpty(NumberName) ? ContactController.TranslatePhoneNumberField(NumberName) : string.Empty;
                // If the number is 0301234 and the field name translates to Mobile, this gives
                // "0301234 (Mobile)"; an empty translation leaves just the number.
                return string.IsNullOrEmpty(numberNameLocalized) ? _number : _number + " (" + numberNameLocalized + ")";
            }
        }
        public string NumberName { get { return _numberName; } set { _numberName = value; NotifyPropertyChanged(() => NumberName); NotifyPropertyChanged(() => NumberWithNumberName); } }
        private string _numberName;
        private string _displayName;

        public override string ToString()
        {
            string numberNameLocalized = !string.IsNullOrEmpty(NumberName) ? ContactController.TranslatePhoneNumberField(NumberName) : string.Empty;
            return string.Format("{0} ({1}, {2})", FullName ?? "null", Number ?? "null", numberNameLocalized ?? "null");
        }
        protected bool Equals(AutoCompleteContactItemViewModel other)
        {
            // DisplayName and NumberName are ignored, so entries that differ only in those count
            // as equal.
            return string.Equals(_fullName, other._fullName) && string.Equals(_number, other._number);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact same runtime type, so a subclass instance never equals a base
            // instance.
            if (obj.GetType() != GetType()) return false;
            return Equals((AutoCompleteContactItemViewModel)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes the same two fields Equals compares, with null counting as 0, so equal
                // items hash alike.
                return ((_fullName != null ? _fullName.GetHashCode() : 0) * 397) ^ (_number != null ? _number.GetHashCode() : 0);
            }
        }
    }
}
