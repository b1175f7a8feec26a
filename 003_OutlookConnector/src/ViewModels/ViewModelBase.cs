/*
 * Base class for view models. It raises PropertyChanged with a property name taken from a lambda
 * expression, and asks WPF through the application dispatcher to re-evaluate command CanExecute
 * states.
 */
namespace OutlookConnector.ViewModels;

using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

public abstract class ViewModelBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The lambda body must be plain member access, such as () =&gt; Name, which yields "Name"; any
    /// other body leaves memberExpression null, and reading its Member then throws.
    /// </summary>
    public void NotifyPropertyChanged<T>(Expression<Func<T>> property)
    {
        if (PropertyChanged != null)
        {
            var memberExpression = property.Body as MemberExpression;
            PropertyChanged(this, new PropertyChangedEventArgs(memberExpression.Member.Name));
        }
    }

    /// <summary>
    /// Can be called from any thread: the re-evaluation is queued with BeginInvoke at Normal
    /// priority and runs later on the UI dispatcher.
    /// </summary>
    public static void RaiseInvalidateRequerySuggested()
    {
        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(CommandManager.InvalidateRequerySuggested));
    }
}
