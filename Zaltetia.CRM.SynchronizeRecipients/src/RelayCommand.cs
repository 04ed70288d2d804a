using System;
using System.Windows.Input;

namespace Zaltetia.CRM.SynchronizeRecipients
{
    /// <summary>
    /// A command that runs an action; it can execute only while IsEnabled is set, which starts
    /// false. Setting IsEnabled raises CanExecuteChanged.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private bool _isEnabled;

        public RelayCommand(Action execute)
        {
            _execute = execute;
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _isEnabled;
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }
}
