namespace OutlookConnector.Infrastructure
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;

    /// <summary>
    /// A command that runs its action on a worker task, so a slow action (such as a server check)
    /// doesn't block the window. It can't run again while the last run is going; Task is that run.
    /// </summary>
    public class AsyncDelegateCommand : ICommand
    {
        private readonly Action action;

        public AsyncDelegateCommand(Action action)
        {
            this.action = action;
        }

        public Task Task { get; private set; }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return Task == null || Task.IsCompleted;
        }

        public void Execute(object parameter)
        {
            Task = Task.Factory.StartNew(action);
        }
    }
}
