/*
 * Wraps two delegates as a WPF ICommand: Execute calls the action, and CanExecute calls the
 * predicate or returns true when there is none.
 */
using System;
using System.Windows.Input;

namespace SimplesNET
{
    /// <summary>
    /// ICommand over delegates; without a canExecute delegate the command is always enabled.
    /// </summary>
    public class BaseCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public event EventHandler CanExecuteChanged;

        public BaseCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Adapts parameterless delegates by ignoring the command parameter; a null canExecute
        /// stays null, so CanExecute keeps returning true.
        /// </summary>
        public BaseCommand(Action execute, Func<bool> canExecute = null)
            : this(_ => execute(), canExecute == null ? (Predicate<object>)null : _ => canExecute())
        {
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
