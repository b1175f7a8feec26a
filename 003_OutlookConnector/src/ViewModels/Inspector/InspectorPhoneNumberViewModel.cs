/*
 * Represents one phone number in an inspector's number list, with a command that places a call
 * through the add-in's main control view model. The call passes the parent InspectorViewModel's
 * Name as the contact name, so ParentViewModel must be set before the command runs.
 */
namespace OutlookConnector.ViewModels.Inspector
{
	using Infrastructure;
	using Infrastructure.Extensions;
	using Interop;

	public class InspectorPhoneNumberViewModel : ViewModelBase
	{
		private string _numberName;
		private string _number;
		private RelayCommand _callCommand;

		public InspectorViewModel ParentViewModel { get; set; }

		public RelayCommand CallCommand
		{
			get
			{
				// No command is returned while the main control view model does not exist yet.
				// Once it exists, the command is created once and cached.
				if (AddinModule.CurrentInstance.MainControlViewModel == null)
				{
					return null;
				}

				return _callCommand ?? (_callCommand = new RelayCommand(
					obj =>
						AddinModule.CurrentInstance.MainControlViewModel
							.PlaceCall(ParentViewModel.Name, Number)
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
				NotifyPropertyChanged(() => NumberNameTranslated);
				// NumberNameTranslated and HasNumberName both derive from NumberName, so their
				// changes are raised here as well.
				NotifyPropertyChanged(() => HasNumberName);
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

		public bool HasNumberName
		{
			get
			{
				return NumberNameTranslated.IsNotNullOrWhitespace();
			}
		}
	}
}
