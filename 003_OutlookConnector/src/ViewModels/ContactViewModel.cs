/*
 * Represents one contact with its name and phone numbers for display in a list, and it is visible
 * by default. Each PhoneNumberViewModel in Numbers uses this contact's FullName when it places a
 * call.
 */
using System.Collections.ObjectModel;

namespace OutlookConnector.ViewModels
{
	public class ContactViewModel : ViewModelBase
	{
		private string _fullName;
		private ObservableCollection<PhoneNumberViewModel> _numbers;
		private bool _isVisible;

		public ContactViewModel()
		{
			// Numbers starts as an empty collection so bindings and additions never meet null.
			Numbers = new ObservableCollection<PhoneNumberViewModel>();
			IsVisible = true;
		}

		public bool IsVisible
		{
			get { return _isVisible; }
			set
			{
				_isVisible = value;
				NotifyPropertyChanged(() => IsVisible);
			}
		}

		public MainControlViewModel MainControlViewModel { get; set; }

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

		public ObservableCollection<PhoneNumberViewModel> Numbers
		{
			get
			{
				return _numbers;
			}
			set
			{
				_numbers = value;
				NotifyPropertyChanged(() => Numbers);
			}
		}
	}
}
