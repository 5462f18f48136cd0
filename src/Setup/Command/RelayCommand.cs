/*
 * Wraps a parameterless action as a WPF ICommand. Execute runs the action, and CanExecute asks the
 * optional predicate, answering true when none was given. CanExecuteChanged hands its handlers to
 * CommandManager.RequerySuggested, so bound controls re-query whenever WPF suggests it.
 */
namespace Setup.Command
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// A command that calls an action, and answers CanExecute with an optional predicate.
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Construction

        public RelayCommand(Action execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            // A null action is refused here because Execute calls it without a check.
            if (execute == null)
                throw new ArgumentNullException("execute");

            this.execute = execute;
            this.canExecute = canExecute;
        }

        #endregion // Construction

        #region ICommand Members

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // Both methods ignore the command parameter.
            return this.canExecute == null || this.canExecute();
        }

        public void Execute(object parameter)
        {
            this.execute();
        }

        #endregion // ICommand Members

        #region Fields

        private readonly Action execute;
        private readonly Func<bool> canExecute;

        #endregion // Fields
    }
}
