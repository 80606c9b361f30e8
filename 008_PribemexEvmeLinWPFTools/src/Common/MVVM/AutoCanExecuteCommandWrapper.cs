/*
 * Wraps an existing ICommand, passing CanExecute and Execute straight to it while tying its change
 * notification to WPF's CommandManager.
 */
using System;
using System.Windows.Input;
namespace Pribemex.EvmeLin.WPFTools.Common.MVVM
{
    public class AutoCanExecuteCommandWrapper : ICommand
    {

        /// <summary>
        /// Gets/sets the command this instance should wrap
        /// </summary>
        public ICommand WrapperCommand
        {
            get;
            private set;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers go to CommandManager.RequerySuggested, which WPF raises on input and focus
            // changes and which keeps handlers only by weak reference. The wrapped command's own
            // CanExecuteChanged is never subscribed.
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        public AutoCanExecuteCommandWrapper(ICommand wrapperCommand)
        {
            // Rejecting null here keeps both pass-through methods from failing later.
            if (wrapperCommand == null)
            {
                throw new ArgumentNullException("wrapperCommand");
            }

            // set the wrapper command
            this.WrapperCommand = wrapperCommand;
        }

        public bool CanExecute(object parameter)
        {
            // simply passthrough
            return this.WrapperCommand.CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            // simply passthru
            this.WrapperCommand.Execute(parameter);
        }
    }

}
