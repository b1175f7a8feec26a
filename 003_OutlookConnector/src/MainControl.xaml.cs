/*
 * Builds the add-in's WPF control. The constructor wires up logging for unhandled exceptions,
 * creates the Outlook contact, email and Exchange helpers from the shared AddinModule state, and
 * hands them to a MainControlViewModel that becomes the DataContext. On Loaded the control asks
 * the view model to listen for explorer selection changes; if that fails, a ten-second timer
 * retries it on the UI thread. Loaded also hooks the window procedure. The call history list and
 * the search box forward user input to the view model, and Unloaded stops the timer and cleans up
 * the view model.
 */
using System;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using AddinExpress.MSO;
using NLog;
using OutlookConnector.Infrastructure;
using OutlookConnector.Infrastructure.Config;
using OutlookConnector.Interop;
using OutlookConnector.ViewModels;
using Application = System.Windows.Forms.Application;
using Exception = System.Exception;

namespace OutlookConnector
{
    /// <summary>
    ///     Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly Settings settings;
        /// <summary>
        /// Retries explorer event registration every 10 s. It is a System.Timers.Timer, so Elapsed
        /// runs on a thread-pool thread, not on the UI thread.
        /// </summary>
        private System.Timers.Timer m_registerExplorerEventsTimer;
        /// <summary>
        /// Subscription to the results of the latest search term. It is replaced on each text
        /// change, so only one search feeds the list at a time.
        /// </summary>
        private IDisposable m_searchSubscription;

        /// <summary>
        /// Null until the constructor sets DataContext to a MainControlViewModel, so code that uses
        /// it must not run before that point.
        /// </summary>
        private OutlookConnector.ViewModels.MainControlViewModel ViewModel
        {
            get { return DataContext as MainControlViewModel; }
        }

        public MainControl()
        {
            // The interval is 10000 ms. The timer is created before any handler that could start
            // or stop it.
            m_registerExplorerEventsTimer = new System.Timers.Timer(10000);

            Logger.Trace("MainControl constructor");
            // Runs before InitializeComponent so the error and lifetime handlers are attached
            // before the component tree and the controllers are built.
            InitializeExceptionLogging();

            Logger.Trace("MainControl constructor: Initialize component");
            InitializeComponent();

            m_registerExplorerEventsTimer.Elapsed += m_registerExplorerEventsTimer_Elapsed;

            Logger.Trace("MainControl constructor: Get settings");
            settings = AddinModule.CurrentInstance.Settings;

            EwsSettings ewsSettings = AddinModule.CurrentInstance.EwsSettings;
            // Only the presence of an encrypted password is logged, as *** or an empty string;
            // this line does not write the password itself.
            Logger.Trace("EWS settings: URL: {0}, user: {1}, encrypted pw: {2}, version: {3}", ewsSettings.Url, ewsSettings.User, string.IsNullOrEmpty(ewsSettings.EncryptedPassword) ? "" : "***", ewsSettings.ExchangeVersion.ToString());

            // Subscribed before the Loaded lambda further down, so UserControl_Loaded runs first
            // when the control loads.
            Loaded += UserControl_Loaded;

            Logger.Trace("MainControl constructor: Create objects");
            var contactSearcher = new ContactSearcher(AddinModule.CurrentInstance.OutlookApp, AddinModule.m_phoneNumberCache);
            var contactController = new ContactController(AddinModule.CurrentInstance.OutlookApp);
            var emailController = new EmailController(AddinModule.CurrentInstance.OutlookApp);

            var exchangeController = new Infrastructure.ExchangeController();
            try
            {
                Logger.Trace("MainControl constructor: Initialize exchange controller");
                string password = ewsSettings.Password;
                // A plain password in the settings takes precedence. The encrypted one is
                // decrypted only when no plain password is set.
                if (string.IsNullOrEmpty(password) && !string.IsNullOrEmpty(ewsSettings.EncryptedPassword))
                {
                    Logger.Trace("Decrypt password");
                    password = PasswordEncryption.decrypt(ewsSettings.EncryptedPassword);
                }
                exchangeController.Initialize(ewsSettings.User, password, ewsSettings.Url, ewsSettings.ExchangeVersion);
            }
            catch
            {
            }

            // Gives the searcher the module-wide MAPI folder cache, the same cache that is passed
            // to the view model below.
            contactSearcher.MapiFolderCache = AddinModule.m_mapiFolderCache;

            Logger.Trace("MainControl constructor: assign view model");
            DataContext = new MainControlViewModel(contactSearcher, AddinModule.m_mapiFolderCache, AddinModule.m_phoneNumberCache, AddinModule.m_callController, contactController, emailController, exchangeController, Dispatcher);
            // Stores this view model on the add-in module instance. The ViewModel getter works
            // here because DataContext was set on the previous line.
            AddinModule.CurrentInstance.MainControlViewModel = ViewModel;

            AddinModule.m_callController.ClientSettingsChanged += m_callController_ClientSettingsChanged;

            Unloaded += (sender, args) =>
                {
                    Logger.Trace("MainControl unloading");
                    // Stopping the timer here keeps a pending retry from calling into a view model
                    // that has just been cleaned up.
                    m_registerExplorerEventsTimer.Stop();
                    ViewModel.Cleanup();
                };

            Loaded += (sender, args) =>
                {
                    Logger.Trace("MainControl loaded");
                    // When registration reports false, the timer takes over and retries every 10 s
                    // until an attempt returns true.
                    if (!ViewModel.ListenForExplorerSelectionChangeEvents())
                    {
                        Logger.Trace("Start timer for delayed event registration");
                        m_registerExplorerEventsTimer.Start();
                    }

                    // An HwndSource exists only once the control sits in a window, which is why
                    // the hook is added on Loaded and skipped when FromVisual returns none.
                    var source = PresentationSource.FromVisual(this) as HwndSource;
                    if (source != null)
                    {
                        Logger.Trace("MainControl loaded: AddHook");
                        source.AddHook(MyWndProc);
                    }
                };

            Logger.Trace("MainControl constructor: Done");
        }

        private void m_callController_ClientSettingsChanged()
        {
            Logger.Info("Client settings changed -> redraw");
            Dispatcher.Invoke(new Action(() =>
            {
            }), null);
        }

        private void m_registerExplorerEventsTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Logger.Trace("");
            // Stopped before the blocking UI-thread call so ticks cannot pile up while an attempt
            // runs; it is restarted below only if the attempt failed.
            m_registerExplorerEventsTimer.Stop();
            // Dispatcher.Invoke runs the registration on the UI thread and waits for its bool
            // result.
            if (Dispatcher.Invoke(() => ViewModel.ListenForExplorerSelectionChangeEvents()))
            {
                return;
            }
            Logger.Trace("Start timer for delayed event registration");
            m_registerExplorerEventsTimer.Start();
        }

        public void MyExceptionHandler(string msg, FirstChanceExceptionEventArgs args)
        {
        }

        private void InitializeExceptionLogging()
        {
            Logger.Trace("InitializeExceptionLogging");

            // Errors that the add-in module raises are logged together with their exception.
            AddinModule.CurrentInstance.OnError +=
                args => Logger.ErrorException("AddinModule.OnError", args.ADXError);

            // Catch exceptions from all threads in the AppDomain.
            AppDomain.CurrentDomain.UnhandledException +=
                (o, args) => Logger.Error("UnhandledException: " + args.ExceptionObject.ToString());

            // The handlers from here on only log lifetime events of the AppDomain, the Windows
            // Forms application and this control's Dispatcher.
            AppDomain.CurrentDomain.DomainUnload += (o, args) => Logger.Info("DomainUnload");
            AppDomain.CurrentDomain.ProcessExit += (o, args) => Logger.Info("ProcessExit");
            Application.ThreadException += (o, args) => Logger.ErrorException("ThreadException", args.Exception);
            Application.ApplicationExit += (o, args) => Logger.Info("ApplicationExit");
            Application.ThreadExit += (o, args) => Logger.Info("ThreadExit");
            Dispatcher.ShutdownFinished += (sender, args) => Logger.Info("ShutdownFinished");
            Dispatcher.ShutdownStarted += (sender, args) => Logger.Info("ShutdownStarted");
            Dispatcher.UnhandledException +=
                (sender, args) => Logger.ErrorException("UnhandledException", args.Exception);
            // Because RequestCatch is set to false, the dispatcher does not catch the exception
            // and does not raise UnhandledException for it, so this filter is where the exception
            // gets logged.
            Dispatcher.UnhandledExceptionFilter += (sender, args) =>
                {
                    args.RequestCatch = false;
                    Logger.ErrorException("UnhandledExceptionFilter", args.Exception);
                };
            Logger.Trace("InitializeExceptionLogging done");
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            bool isDebug = true;
            if (isDebug)
            {
                var source = PresentationSource.FromVisual(this) as HwndSource;
                HwndTarget ct = source.CompositionTarget;
                // SoftwareOnly makes WPF render this window without hardware acceleration.
                ct.RenderMode = RenderMode.SoftwareOnly;
            }
        }

        private void UIElement_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // When a call history item is double clicked, start a call.
            if (e.ClickCount >= 2 && e.ChangedButton == MouseButton.Left)
            {
                // The clicked element's DataContext is the list item's view model. It is null when
                // the item is of another type, and that null is passed on as is.
                var entry = ((FrameworkElement) sender).DataContext as OutlookCallHistoryViewModel;
                ViewModel.CallLogEntryClicked(entry);
            }
        }

        private void SearchBox_OnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // The typed term goes through the view model's search; its results replace the listed ones.
            if (m_searchSubscription != null)
            {
                // Disposing the old subscription stops results for the previous term from being
                // added after the list is cleared.
                m_searchSubscription.Dispose();
            }
            SearchResults.Items.Clear();
            // Results may arrive off the UI thread, so each one is added through BeginInvoke and
            // queued in order on the Dispatcher.
            m_searchSubscription = ViewModel.SearchResultGenerator(SearchBox.Text)
                .Subscribe(item => Dispatcher.BeginInvoke(new Action(() => SearchResults.Items.Add(item))));
        }

        private void UIElement_OnKeyDown(object sender, KeyEventArgs e)
        {
            // When a call history item is selected and the user presses the Enter key, start a call.
            if (e.Key == Key.Return)
            {
                // SelectedItem is null when nothing is selected. Key.Return and Key.Enter name the
                // same key.
                var entry = ((System.Windows.Controls.ListBox) sender).SelectedItem as OutlookCallHistoryViewModel;
                ViewModel.CallLogEntryClicked(entry);
            }
        }

        static IntPtr MyWndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // WM_CHAR with a space character
            if (msg == 0x0102 && wParam.ToInt32() == 0x20)
            {
                // Setting handled keeps HwndSource from passing this space character on to WPF, so
                // controls in the pane do not receive it as text input.
                handled = true;
            }
            // Every other message passes through with handled left false, so this return value
            // only matters for the swallowed space.
            return IntPtr.Zero;
        }
    }
}
