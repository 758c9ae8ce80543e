/*
 * Adapts a predicate and an action to ICommand; a null predicate counts as always executable, and
 * Execute calls the action directly with the parameter.
 */
using System;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel
{
    public class RelayCommand 
        : ICommand
    {
        private readonly Predicate<object> _CanExecute;
        private readonly Action<object> _Execute;

        public RelayCommand(Predicate<object> canExecute, Action<object> execute)
        {
            _CanExecute = canExecute;
            _Execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Subscriptions are dropped, so bound controls are never told by this event to
            // re-check CanExecute.
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return _CanExecute == null || _CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _Execute(parameter);
        }
    }
}
