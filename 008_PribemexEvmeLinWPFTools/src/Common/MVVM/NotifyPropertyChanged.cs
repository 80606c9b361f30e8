/*
 * Base class for view models that raise PropertyChanged through OnPropertyChanged; derived setters
 * pass the property name, and the event is raised only while some handler, typically a binding, is
 * subscribed.
 */
using System.ComponentModel;

namespace Pribemex.EvmeLin.WPFTools.Common.MVVM
{
    /// <summary>
    /// 属性改变通知器
    /// </summary>
    public abstract class NotifyPropertyChanged :INotifyPropertyChanged
    {        
        #region INotifyPropertyChanged Members

        /// <summary>
        /// NotifyPropertyChanged事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知Command属性值改变
        /// </summary>
        /// <param name="propertyName">属性</param>
        public virtual void OnPropertyChanged(string propertyName)
        {
            // Without subscribers the call does nothing, so it can be made before any binding is
            // attached.
            if (IsBinding)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 标记是否处于绑定状态
        /// </summary>
        public bool IsBinding
        {
            get
            {
                return this.PropertyChanged != null;
            }
        }
        #endregion
    }
}
