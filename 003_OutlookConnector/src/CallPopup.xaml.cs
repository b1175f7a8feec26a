/*
 * Places call notification windows in a stack of slots at the bottom right of the work area. The
 * slot list is static: the first popup that loads builds it from its own actual size, and every
 * popup shares it. Each loading popup takes the first free slot under a shared lock and frees it
 * again when it closes. If no slot is free, the popup closes itself without being shown. Closing
 * happens in two steps: the first close request is cancelled and starts a hide animation, and the
 * animation's completion handler closes the window for real.
 */
namespace OutlookConnector; 

using NLog;
using OutlookConnector.Helper;
using OutlookConnector.Interop;
using OutlookConnector.Model;
using Interop;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Screen = System.Windows.Forms.Screen;

/// <summary>
/// Interaction logic for CallPopup.xaml
/// </summary>
public partial class CallPopup : Window
{
    #region Member

    /// <summary>
    /// Guards the shared slot list and its IsInUse flags for all popup instances.
    /// </summary>
    private static readonly object Locker = new object();
    private static Logger m_logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Stays false until the hide animation has finished or the popup was rejected;
    /// CallPopupOnClosing lets a close pass only when it is true.
    /// </summary>
    private  bool _hasCloseStoryBoardCompleted;

    // Position of the popups in pixel
    private static List<PopupPosition> _popupPositions;

    // Margin between popups in pixel
    private const double MarginBetweenPopups = 10;

    #endregion

    #region Constructor

    public CallPopup()
    {
        InitializeComponent();
        m_logger.Info("");
    }

    #endregion

    #region Event Handler

    /// <summary>
    /// Runs on Loaded, when ActualHeight and ActualWidth are known; InitPopupPositions relies on
    /// them.
    /// </summary>
    private void CallPopupOnLoaded(object sender, RoutedEventArgs e)
    {
        // Prevent race condition while getting free position and marking it as 'InUse'
        lock (Locker)
        {
            m_logger.Info("");

            if (_popupPositions == null)
            {
                InitPopupPositions();
            }
            // Get first available position
            var firstAvailablePosition = _popupPositions.FirstOrDefault(x => !x.IsInUse);

            // No free position left, close this pop up do not show it
            if (firstAvailablePosition == null)
            {
                m_logger.Info("No free position for pop up, do not show pop up");
                // Setting the flag first lets this Close pass straight through CallPopupOnClosing,
                // so no hide animation plays for a window that was never placed.
                _hasCloseStoryBoardCompleted = true;
                Close();
                return;
            }

            firstAvailablePosition.IsInUse = true;

            this.Top = firstAvailablePosition.Top;
            this.Left = firstAvailablePosition.Left;
            m_logger.Info("Show on position top: {0}, left: {1}", firstAvailablePosition.Top, firstAvailablePosition.Left);

            // The handler captures this popup's own slot and frees it under the same lock when the
            // window closes.
            Closed += (o, args) =>
                {
                    // Prevent race condition while getting free position and marking it as 'InUse'
                    lock (Locker)
                    {
                        m_logger.Info("Free position top: {0}, left: {1}", firstAvailablePosition.Top, firstAvailablePosition.Left);
                        firstAvailablePosition.IsInUse = false;
                    }
                };

        }
    }

    /// <summary>
    /// Builds slots from the bottom up. For a work area bottom of 1040, a popup height of 100 and a
    /// margin of 10, the tops are 930, 820, 710 and so on, and it stops before a top would be
    /// negative. Left is the work area's right edge minus the width minus 10. The slots come from
    /// SystemParameters.WorkArea; the chosen screen and the virtual screen are only logged. If an
    /// exception occurs, the list stays partial or empty, and popups then find no free slot.
    /// </summary>
    private void InitPopupPositions()
    {
        m_logger.Info("");
        try
        {
            _popupPositions = new List<PopupPosition>();
            var index = 0;

            foreach (var screen in Screen.AllScreens)
            {
                m_logger.Info("Available screen: {0}. Is primary: {1}, bottom: {2}, left: {3}, right: {4}, top: {5}", screen.DeviceName, screen.Primary, screen.WorkingArea.Bottom, screen.WorkingArea.Left, screen.WorkingArea.Right, screen.WorkingArea.Top);

            }

            var chosenScreen = Screen.PrimaryScreen;

            if (chosenScreen != null)
            {
                m_logger.Info("Use 'Primary' screen {0} for pop ups", chosenScreen.DeviceName);
            }
            else
            {
                // Falls back to the screen that holds this window's handle when there is no
                // primary screen.
                chosenScreen = Screen.FromHandle(new WindowInteropHelper(this).Handle);

                if (chosenScreen != null)
                {
                    m_logger.Info("Use 'Outlook' screen {0} for pop ups", chosenScreen.DeviceName);
                }
            }

            var workArea = SystemParameters.WorkArea;
            var workAreaFromInformation = SystemInformation.VirtualScreen;

            m_logger.Info("Chosen screen: {0}. Is primary: {1}, left: {2}, top: {3}, right: {4}, bottom: {5}",
                chosenScreen.DeviceName,
                chosenScreen.Primary,
                chosenScreen.WorkingArea.Left,
                chosenScreen.WorkingArea.Top,
                chosenScreen.WorkingArea.Right,
                chosenScreen.WorkingArea.Bottom);

            m_logger.Info("Pop up height: {0}, width: {1}, margin: {2}", this.ActualHeight, this.ActualWidth, MarginBetweenPopups);

            m_logger.Info("WorkArea from system parameters: left: {0}, top: {1}, right: {2}, bottom: {3}", workArea.Left, workArea.Top, workArea.Right, workArea.Bottom);
            m_logger.Info("Virtual screen from system information: left: {0}, top: {1}, right: {2}, bottom: {3}", workAreaFromInformation.Left, workAreaFromInformation.Top, workAreaFromInformation.Right, workAreaFromInformation.Bottom);

            // Each pass lowers Top by ActualHeight plus 10, so the loop always reaches the
            // negative Top that ends it.
            while (true)
            {
                var position = new PopupPosition
                {
                    IsInUse = false,
                    Top = workArea.Bottom - this.ActualHeight - MarginBetweenPopups - (index * (this.ActualHeight + MarginBetweenPopups)),
                    Left = workArea.Right - this.ActualWidth - MarginBetweenPopups
                };

                if (position.Top < 0)
                {
                    return;
                }
                m_logger.Info("Position {0} top: {1}, left: {2}", index, position.Top, position.Left);

                _popupPositions.Add(position);

                index++;
            }
        }
        catch (Exception e)
        {
            m_logger.ErrorException("", e);
        }
    }

    /// <summary>
    /// The first close request is cancelled and plays the hide animation instead; the animation's
    /// completion handler closes the window again.
    /// </summary>
    private void CallPopupOnClosing(object sender, CancelEventArgs e)
    {
        if (!_hasCloseStoryBoardCompleted)
        {
            ((Storyboard)this.FindResource("HidePopupAnimation")).Begin();
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Marks the animation as done, so this second Close passes through CallPopupOnClosing.
    /// </summary>
    private void HidePopupAnimationOnCompleted(object sender, EventArgs e)
    {
        _hasCloseStoryBoardCompleted = true;
        Close();

    }
    #endregion

    #region Nested Classes

    /// <summary>
    /// One screen slot: its top-left corner in pixels and whether a popup currently holds it.
    /// </summary>
    private class PopupPosition
    {
        #region Properties

        public double Top { get; set; }

        public double Left { get; set; }

        public bool IsInUse { get; set; }

        #endregion
    }
    #endregion
}
