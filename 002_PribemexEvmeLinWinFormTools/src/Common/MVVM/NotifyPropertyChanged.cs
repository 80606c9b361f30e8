/*
 * Base class that raises PropertyChanged for subclasses only when a handler is attached, so
 * raising with no subscribers does nothing.
 */
using System.ComponentModel;

namespace Pribemex.EvmeLin.WinFormTools.Common.MVVM
{
    /// <summary>
    /// 通知数据绑定
    /// </summary>
    [TypeDescriptionProvider(typeof(ChangedEventProvider))]
    public abstract class NotifyPropertyChanged :INotifyPropertyChanged
	{
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
		{
            //判断是否绑定
            if (IsBinding)
            {
                // The catch rethrows unchanged, so handler exceptions reach the caller of
                // OnPropertyChanged.
                try
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
                catch (System.Exception)
                {
                    throw;
                }

            }
        }
        public bool IsBinding => (null != PropertyChanged);
    }
}
