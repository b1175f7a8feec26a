/*
 * Keeps one settings window reachable through the static Instance field, which OpenExistingOrNew
 * and the Closed handler both read or write under the same lock. A call while Instance is null
 * builds a window, gives it a SettingsViewModel made from the add-in's current settings and shows
 * it. A call while it is set brings that window back to the front instead. Closing the window
 * clears Instance, so the next call starts over with a fresh window and model. Double-clicks in
 * the field lists are passed on to the view model's commands.
 */
using System;
using System.Windows;
using System.Windows.Input;
using OutlookConnector.Infrastructure;
using OutlookConnector.Interop;
using OutlookConnector.ViewModels;
using OutlookConnector.ViewModels.Settings;

namespace OutlookConnector
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : Window
    {
        /// <summary>
        /// Shows the settings window. If the settings window is already open, it restores and focuses it. Otherwise it opens a new window.
        /// </summary>
        public static void OpenExistingOrNew(CallController callController, ExchangeController exchangeController, PhoneNumberCache phoneNumberCache, MapiFolderCache mapiFolderCache)
        {
            // The null check and the assignment happen under locker, so they cannot interleave
            // with SettingsWindow_OnClosed resetting Instance.
            lock (locker)
            {
                if (Instance == null)
                {
                    Instance = new SettingsWindow();
                    // Every new window gets a model rebuilt from the stored settings, so changes
                    // left in a closed window's model are not carried over.
                    var model = SettingsViewModel.FromSettings(AddinModule.CurrentInstance.Settings,
                        AddinModule.CurrentInstance.EwsSettings, callController, exchangeController, phoneNumberCache,
                        mapiFolderCache);
                    // The view model asks to close through this event; a failure is logged rather
                    // than thrown back into the view model.
                    model.RequestClose += () =>
                    {
                        try
                        {
                            Instance.Close();
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorException("Error closing settings window", ex);
                        }
                    };
                    Instance.KeyDown += (sender, args) =>
                                            {
                                                if (args.Key == Key.Escape)
                                                {
                                                    Instance.Close();
                                                }
                                            };
                    // The model is set before Show so bindings already have their source when the
                    // window first appears.
                    Instance.DataContext = model;
                    Instance.Show();
                }
                else
                {
                    // Activate alone does not undo minimizing, so the window state is restored
                    // explicitly.
                    Instance.Activate();
                    if (Instance.WindowState == WindowState.Minimized)
                    {
                        Instance.WindowState = WindowState.Normal;
                    }
                }
            }
        }

        private static SettingsWindow Instance = null;
        private static readonly object locker = new object();
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public SettingsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing Instance here is what lets OpenExistingOrNew create a new window after this one
        /// closes.
        /// </summary>
        private void SettingsWindow_OnClosed(object sender, EventArgs e)
        {
            lock (locker) { Instance = null; }
        }

        private void AvailableFields_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The cast expects the SettingsViewModel assigned in OpenExistingOrNew.
            var vm = (SettingsViewModel)DataContext;
            vm.ChosePhoneNumberFieldCommand.Execute(null);
        }

        private void ChosenFields_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var vm = (SettingsViewModel)DataContext;
            vm.RemovePhoneNumberFieldCommand.Execute(null);
        }

        private void RefreshCacheClick(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(this, "Aktualisierung gestartet", "Cache Aktualisierung", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
