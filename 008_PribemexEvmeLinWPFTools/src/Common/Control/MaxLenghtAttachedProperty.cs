/*
 * Registers an attached integer property for WPF elements. Setting it to a new value on a TextBox
 * subscribes that box's PreviewTextInput event to a static handler of this class; on any other
 * element type nothing happens.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class MaxLenghtAttachedProperty
    {
        /// <summary>
        /// No default is given, so the value starts at 0, and OnMaxLenghtChanged runs only when a
        /// set value differs from the current one.
        /// </summary>
        public static readonly DependencyProperty MaxLenghtProperty =
          DependencyProperty.RegisterAttached("MaxLenght", typeof(int), typeof(MaxLenghtAttachedProperty),
            new PropertyMetadata(OnMaxLenghtChanged));

        public static int GetMaxLenght(DependencyObject obj)
        {
            return (int)obj.GetValue(MaxLenghtProperty);
        }

        public static void SetMaxLenght(DependencyObject obj, int value)
        {
            obj.SetValue(MaxLenghtProperty, value);
        }

        private static void OnMaxLenghtChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback leaves non-TextBox targets alone, so the property can be set on any
            // DependencyObject without error.
            if (!(d is TextBox)) return;

            TextBox tb = d as TextBox;
            tb.PreviewTextInput += Tb_PreviewTextInput;
        }

        private static void Tb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }
    }
}
