/*
 * Wraps an execute delegate and an optional can-execute predicate as a WPF ICommand. CanExecute
 * runs the predicate and compares its result with the last cached one, raising CanExecuteChanged
 * only when the result differs, so the event is fired from inside the query itself.
 */
namespace Pribemex.EvmeLin.WPFTools.Common.MVVM
{
    using System;
    using System.Windows.Input;

    public class DelegateCommand : ICommand
    {
        private Func<object, bool> _canExecute;
        private Action<object> _executeAction;
        /// <summary>
        /// Last predicate result; it starts false, so the first true result raises
        /// CanExecuteChanged.
        /// </summary>
        private bool _canExecuteCache;

        public DelegateCommand(Action<object> executeAction)
            : this(executeAction, null)
        {
        }
        public DelegateCommand(Action<object> executeAction, Func<object, bool> canExecute)
        {
            _executeAction = executeAction;
            _canExecute = canExecute;
        }

        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            if (_canExecute != null)
            {
                bool temp = _canExecute(parameter);

                if (_canExecuteCache != temp)
                {
                    _canExecuteCache = temp;
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }
            }
            else
            {
                // Without a predicate the command is always enabled and the cache is never
                // touched.
                return true;
            }

            return _canExecuteCache;
        }
        public event EventHandler CanExecuteChanged;
        public void Execute(object parameter)
        {
            // There is no CanExecute check here; callers rely on WPF consulting CanExecute first.
            _executeAction(parameter);
        }

        #endregion
    }
}
