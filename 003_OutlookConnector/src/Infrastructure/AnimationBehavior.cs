/*
 * Declares a bool attached property, AnimatedIsVisible, with a default of false and the usual get
 * and set accessors. No change callback is registered, so the property only stores the value for
 * XAML styles or triggers to read.
 */
namespace OutlookConnector.Infrastructure;

using System.Windows;

public class AnimationBehavior
{
    #region Statics & Constants

    public static readonly DependencyProperty AnimatedIsVisibleProperty =
        DependencyProperty.RegisterAttached("AnimatedIsVisible", typeof (bool), typeof (AnimationBehavior),
                                            new PropertyMetadata(false));

    #endregion

    #region Static Methods

    public static void SetAnimatedIsVisible(UIElement element, bool value)
    {
        element.SetValue(AnimatedIsVisibleProperty, value);
    }

    public static bool GetAnimatedIsVisible(UIElement element)
    {
        return (bool) element.GetValue(AnimatedIsVisibleProperty);
    }

    #endregion
}
