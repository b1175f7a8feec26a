/*
 * Pairs an Exchange Web Services version value with a display label, so a version can be listed
 * and chosen by name. Both properties raise change notifications.
 */
using Microsoft.Exchange.WebServices.Data;

namespace OutlookConnector.ViewModels.Settings
{
	public class ExchangeVersionViewModel : ViewModelBase
	{
		private string _displayName;
		private ExchangeVersion _exchangeVersion;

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

		public ExchangeVersion ExchangeVersion
		{
			get
			{
				return _exchangeVersion;
			}
			set
			{
				_exchangeVersion = value;
				NotifyPropertyChanged(() => ExchangeVersion);
			}
		}
	}
}
