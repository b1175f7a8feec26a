/*
 * Makes a PasswordBox's Password bindable through two attached properties. Attach subscribes to
 * PasswordChanged, and each user edit copies the box's text into the attached Password property. A
 * change to the attached property writes back into the box. The private IsUpdating flag marks the
 * copy from the box, so the property's change callback does not write the same text back into the
 * box.
 */
namespace OutlookConnector.Infrastructure;

using System.Windows;
using System.Windows.Controls;

public static class PasswordHelper
{
    #region Staics & Constants

    #region Password variable

    /// <summary>
    /// Only use this on a PasswordBox: the change callback casts the sender directly. The default
    /// is an empty string.
    /// </summary>
    public static readonly DependencyProperty PasswordProperty = DependencyProperty.RegisterAttached(
        "Password",
        typeof(string),
        typeof(PasswordHelper),
        new FrameworkPropertyMetadata(string.Empty, OnPasswordPropertyChanged));
    #endregion

    #region Attach variable

    public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached(
        "Attach",
        typeof(bool),
        typeof(PasswordHelper),
        new PropertyMetadata(false, Attach));

    #endregion

    #region Update (private) property

    /// <summary>
    /// True only while PasswordChanged is copying the box's text into the Password property.
    /// </summary>
    private static readonly DependencyProperty IsUpdatingProperty =
        DependencyProperty.RegisterAttached("IsUpdating", typeof (bool), typeof (PasswordHelper));
    #endregion

    #region Methods

    public static void SetAttach(DependencyObject dp, bool value)
    {
        dp.SetValue(AttachProperty, value);
    }

    public static bool GetAttach(DependencyObject dp)
    {
        return (bool)dp.GetValue(AttachProperty);
    }

    public static string GetPassword(DependencyObject dp)
    {
        return (string)dp.GetValue(PasswordProperty);
    }

    public static void SetPassword(DependencyObject dp, string value)
    {
        dp.SetValue(PasswordProperty, value);
    }

    private static bool GetIsUpdating(DependencyObject dp)
    {
        return (bool) dp.GetValue(IsUpdatingProperty);
    }

    private static void SetIsUpdating(DependencyObject dp, bool value)
    {
        dp.SetValue(IsUpdatingProperty, value);
    }

    private static void OnPasswordPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        var passwordBox = (PasswordBox)sender;
        // The handler is removed before Password is assigned, so that assignment does not feed
        // back into PasswordChanged. It is then added again, which leaves exactly one subscription
        // from this path, even if Attach was never set.
        passwordBox.PasswordChanged -= PasswordChanged;

        if (!GetIsUpdating(passwordBox))
        {
            passwordBox.Password = (string)e.NewValue;
        }

        passwordBox.PasswordChanged += PasswordChanged;
    }

    /// <summary>
    /// Elements that are not a PasswordBox are ignored. Turning Attach off removes the handler, and
    /// turning it on adds the handler.
    /// </summary>
    private static void Attach(
        DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        var passwordBox = sender as PasswordBox;

        if (passwordBox == null)
            return;

        if ((bool)e.OldValue)
        {
            passwordBox.PasswordChanged -= PasswordChanged;
        }

        if ((bool)e.NewValue)
        {
            passwordBox.PasswordChanged += PasswordChanged;
        }
    }

    /// <summary>
    /// The flag is set around SetPassword so that OnPasswordPropertyChanged skips writing the value
    /// back into the box.
    /// </summary>
    private static void PasswordChanged(object sender, RoutedEventArgs e)
    {
        var passwordBox = sender as PasswordBox;
        SetIsUpdating(passwordBox, true);
        SetPassword(passwordBox, passwordBox.Password);
        SetIsUpdating(passwordBox, false);
    }
    #endregion
    #endregion
    }
