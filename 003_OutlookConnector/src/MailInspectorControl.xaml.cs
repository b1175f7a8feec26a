/*
 * Hosts a user control that, once loaded, switches the rendering of its hosting window to software
 * only.
 */
namespace OutlookConnector;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using OutlookConnector.Infrastructure;
using System.Windows.Interop;

/// <summary>
/// Interaction logic for MailInspectorControl.xaml
/// </summary>
public partial class MailInspectorControl : UserControl
{
    public MailInspectorControl()
    {
        this.InitializeComponent();

        Loaded += UserControl1_Loaded;
    }

    #region Event handlers

    private void UserControl1_Loaded(object sender, RoutedEventArgs e)
    {
        // RenderMode is set on the HWND's composition target, so it affects the whole window
        // hosting this control, not just the control.
        var source = PresentationSource.FromVisual((Visual)this) as HwndSource;
        HwndTarget hwndTarget = source.CompositionTarget;
        hwndTarget.RenderMode = RenderMode.SoftwareOnly;
    }
    #endregion
}
