/*
 * Bindable holder for one phone number. Its CallCommand asks the owning MainControlViewModel to
 * place a call to that number.
 */
using System;
using OutlookConnector.Infrastructure;
using OutlookConnector.Infrastructure.Extensions;

namespace OutlookConnector.ViewModels
{
	public class SimplePhoneNumberViewModel : ViewModelBase
	{
		private String _number;

		private RelayCommand _callCommand;

		public MainControlViewModel MainControlViewModel { get; set; }
		public RelayCommand CallCommand
		{
			// Enabled only while _number passes IsNotNullOrWhitespace; MainControlViewModel must
			// be set before it executes.
			get { return _callCommand ?? (_callCommand = new RelayCommand(_ => MainControlViewModel.PlaceCall(null,Number), _ => _number.IsNotNullOrWhitespace())); }
		}
		
		public String Number
		{
			get { return _number; }
			set
			{
				_number = value;
				NotifyPropertyChanged(() => Number);
			}
		}
	}
}
