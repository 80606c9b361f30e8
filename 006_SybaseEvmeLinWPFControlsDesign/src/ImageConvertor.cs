/*
 * Two value converters used by property editors. ImageConverter passes image names through with
 * leading spaces trimmed. When a name has no '!' after its first character, it first has a
 * pbDesignerTarget report a target directory and makes that the process's current directory.
 * ItemToTextConverter unwraps a PropertyValue whose Value is one of five list item types and
 * returns that item's Item, or an empty string for anything else, in both directions.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Sybase.EvmeLin.UIServices.Interfaces;
using Sybase.EvmeLin.DesignerServices;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class ImageConverter : IValueConverter
    {
        /// <summary>
        /// Queues Initialize on the current thread's dispatcher at Background priority.
        /// pbDesignerTarget.CreateClient therefore runs after the constructor has returned and
        /// higher-priority queued work is done.
        /// </summary>
        public ImageConverter()
        {
            SendOrPostCallback functionDelegate = delegate(object obj)
            {
                Initialize();
            };
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, functionDelegate, null);  
        }

        void Initialize()
        {
            pbDesignerTarget.CreateClient();
        }

        /// <summary>
        /// Returns null for null input, otherwise the value's text with leading spaces removed.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {   
            
            if (value != null)
            {
                string strImage = value.ToString();
                // Invoke at Send priority on the current thread's own dispatcher runs the delegate
                // inline, so strImage is already changed when it is returned below.
                Dispatcher.CurrentDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send,
                                                           new System.Threading.SendOrPostCallback(
                                                                delegate(object state)
                                                            {
                                                                // LastIndexOf is -1 when there is no '!' and 0 when
                                                                // the only one is the first character. Both cases
                                                                // take the directory step, e.g. "logo.bmp", while
                                                                // "Save!" (index 4) skips it.
                                                                if (strImage.LastIndexOf('!') <= 0)
                                                                {
                                                                    pbDesignerTarget.CreateClient();
                                                                    IPBDesignerTarget objTarget = new pbDesignerTarget();
                                                                    // Sets StartServerSignal and then blocks the calling
                                                                    // thread until ServerDoneSignal is set; only then is
                                                                    // GetTargetDirectory read.
                                                                    objTarget.StartServerSignal.Set();
                                                                    objTarget.ServerDoneSignal.WaitOne();
                                                                    string strTargetDirectory = objTarget.GetTargetDirectory();
                                                                    if (strTargetDirectory != null)
                                                                    {
                                                                        // Changing the process-wide current directory makes
                                                                        // relative file names resolve against the target
                                                                        // directory; a null result leaves it as it was.
                                                                        System.IO.Directory.SetCurrentDirectory(strTargetDirectory);
                                                                    }
                                                                }
                                                                strImage = strImage.TrimStart(' ');
                                                            }), null);
                return strImage;
            }
            return null;
        }

        /// <summary>
        /// Runs Convert on the incoming value, so the reverse direction applies the same trimming
        /// and directory step.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }

   // added for BTR toolbar
    public class ItemToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Types are tested in order and the first match returns its Item. A value that is not
            // a PropertyValue, or holds none of these types, yields an empty string rather than
            // null.
            if (value is Microsoft.Windows.Design.PropertyEditing.PropertyValue)
            {
                Microsoft.Windows.Design.PropertyEditing.PropertyValue objProperty = value as Microsoft.Windows.Design.PropertyEditing.PropertyValue;
                if (objProperty.Value is DropDownPictureListBoxItem)
                {
                    DropDownPictureListBoxItem objPropValue = objProperty.Value as DropDownPictureListBoxItem;
                    return objPropValue.Item;
                }
                else if (objProperty.Value is DropDownListBoxItem)
                {
                    DropDownListBoxItem objPropValue = objProperty.Value as DropDownListBoxItem;
                    return objPropValue.Item;
                }
                else if (objProperty.Value is ListBoxItem)
                {
                    ListBoxItem objPropValue = objProperty.Value as ListBoxItem;
                    return objPropValue.Item;
                }
                else if (objProperty.Value is PictureListBoxItem)
                {
                    PictureListBoxItem objPropValue = objProperty.Value as PictureListBoxItem;
                    return objPropValue.Item;
                }
                else if (objProperty.Value is ListViewItem)
                {
                    ListViewItem objPropValue = objProperty.Value as ListViewItem;
                    return objPropValue.Item;
                }
            }
            return "";
        }

        /// <summary>
        /// Same unwrapping as Convert: a PropertyValue gives back its item's Item and anything else
        /// an empty string.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Microsoft.Windows.Design.PropertyEditing.PropertyValue)
            {
                Microsoft.Windows.Design.PropertyEditing.PropertyValue objProperty = value as Microsoft.Windows.Design.PropertyEditing.PropertyValue;
                if (objProperty.Value is DropDownPictureListBoxItem)
                {
                    DropDownPictureListBoxItem objPropValue = objProperty.Value as DropDownPictureListBoxItem;
                    return objPropValue.Item;
                }
                else if (objProperty.Value is DropDownListBoxItem)
                {
                    DropDownListBoxItem objPropValue = objProperty.Value as DropDownListBoxItem;
                    return objPropValue.Item;
                }
                else if (objProperty.Value is ListBoxItem)
                {
                    ListBoxItem objPropValue = objProperty.Value as ListBoxItem;
                    return objPropValue.Item;
                }
                else if (objProperty.Value is PictureListBoxItem)
                {
                    PictureListBoxItem objPropValue = objProperty.Value as PictureListBoxItem;
                    return objPropValue.Item;
                }
                else if (objProperty.Value is ListViewItem)
                {
                    ListViewItem objPropValue = objProperty.Value as ListViewItem;
                    return objPropValue.Item;
                }
            }
            return "";
        }
    }
}
