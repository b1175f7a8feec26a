/*
 * Represents one phone number of a contact, with its field name translated for display and a
 * command that places a call. The command calls PlaceCall on MainControlViewModel with
 * ContactViewModel.FullName and this number, so both references must be set before it runs.
 */
namespace OutlookConnector.ViewModels
{
	using Infrastructure;
	using Infrastructure.Extensions;
	using Interop;

	public class PhoneNumberViewModel : ViewModelBase
	{
		private string _numberName;
		private string _number;
		private RelayCommand _callCommand;

		public MainControlViewModel MainControlViewModel { get; set; }
		public ContactViewModel ContactViewModel { get; set; }

		public RelayCommand CallCommand
		{
            get
            {
				// The command is created on first access and then reused. It is disabled while the
				// number is null, empty or whitespace.
				return _callCommand ?? (_callCommand = new RelayCommand(
					obj =>
                        this.MainControlViewModel.PlaceCall(this.ContactViewModel.FullName, Number)
                         ,
					obj => _number.IsNotNullOrWhitespace())
					);
            }
		}

		public string NumberName
		{ 
			get
			{ 
				return _numberName;
			}
			set
			{ 
				_numberName = value;
				NotifyPropertyChanged(() => NumberName);
				// NumberNameTranslated has no backing field, so its change is raised together with
				// NumberName's.
				NotifyPropertyChanged(()=> NumberNameTranslated);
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
		public string NumberNameTranslated
		{
			get
			{
				return ContactController.TranslatePhoneNumberField(NumberName);
			}

		}
	}
}
