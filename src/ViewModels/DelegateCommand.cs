using System;
using System.Windows.Input;

namespace LocationUIF.ViewModels
{
    /// <summary>
    /// An ICommand that runs the given action with the command parameter; it can always execute.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        readonly Action<object> execute;

        public event EventHandler CanExecuteChanged;

        public DelegateCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
