/*
 * Turns a call history entry state into a relative icon path for WPF bindings. There are four
 * states with an icon; any other value gives null. The conversion works in one direction only.
 */
namespace OutlookConnector.Converters; 

using System;
using System.Windows;
using System.Windows.Data;
using OutlookConnector.Model.Enums;
using System.Globalization;

public class EnumToImageConverter : IValueConverter
{
    #region Methods

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The "as" conversion gives null both for null and for values of any other type, so
            // those return null.
            OutlookCallHistoryEntryState? state = value as OutlookCallHistoryEntryState?;

            if(!state.HasValue)
            {
                return null;
            }

            switch(state.Value)
            {
                case OutlookCallHistoryEntryState.InboundOk:
                    return "Resources/Icons/Incoming.png";
                case OutlookCallHistoryEntryState.InboundMissed:
                    return "Resources/Icons/Missed_inc.png";
                case OutlookCallHistoryEntryState.OutboundOk:
                    return "Resources/Icons/Outgoing.png";
                case OutlookCallHistoryEntryState.OutboundMissed:
                    return "Resources/Icons/Missed_out.png";

                // States without their own icon produce null, so the bound image shows nothing.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Binding back from an icon is not supported; the converter may only be used in one-way
        /// bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    #endregion
    }
