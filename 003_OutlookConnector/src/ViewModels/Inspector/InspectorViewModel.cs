/*
 * Holds the caption and phone numbers shown for one item in an inspector. Name raises no change
 * notification. InspectorPhoneNumberViewModel passes it as the contact name when it places a call.
 */
using System.Collections.ObjectModel;

namespace OutlookConnector.ViewModels.Inspector
{
	public class InspectorViewModel : ViewModelBase
	{
		private string _caption;
		private ObservableCollection<InspectorPhoneNumberViewModel> _numbers;

		public InspectorViewModel()
		{
			Numbers = new ObservableCollection<InspectorPhoneNumberViewModel>();
		}

		public string Caption
		{
			get
			{ 
				return _caption;
			}
			set
			{ 
				_caption = value; 
				NotifyPropertyChanged(() => Caption);
			}
		}

		public ObservableCollection<InspectorPhoneNumberViewModel> Numbers
		{
			get { return _numbers; }
			set
			{
				_numbers = value;
				NotifyPropertyChanged(() => Numbers);
			}
		}

		public string Name { get; set; }
	}
}
