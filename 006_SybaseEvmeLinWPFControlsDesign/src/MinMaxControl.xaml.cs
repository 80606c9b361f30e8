/*
 * Edits a pair of values stored as one string in the form "min~max". When the control loads, it
 * splits the text in propText on '~' into Min and Max and shows them in minText and maxText.
 * Editing either box updates the matching property and rebuilds MinMaxCombo as Min + "~" + Max.
 * MinMaxExtendedEditor connects this to the designer's property grid by taking its inline and
 * extended templates from EditorResources.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Interaction logic for MinMaxControl.xaml
    /// </summary>
    public partial class MinMaxControl : UserControl
    {
        public MinMaxControl()
        {
            InitializeComponent();
            // Parsing waits until Loaded because propText has its text by then, not while
            // InitializeComponent runs.
            this.Loaded += OnLoad;
        }

        private void OnLoad(object sender, RoutedEventArgs e)
        {
            string minmax = this.propText.Text;
            // For "10~20", Min is "10" and Max is "20"; for "10", Max becomes ""; for "1~2~3", the
            // third part is ignored.
            string[] sa = minmax.Split('~');
            if (sa.Length > 0)
            {
                this.Min = sa[0];
            }
            else { this.Min = ""; }
            if (sa.Length > 1)
            {
                this.Max = sa[1];
            }
            else { this.Max = ""; }
            this.minText.Text = this.Min;
            this.maxText.Text = this.Max;
        }

        /// <summary>
        /// Holds the combined "min~max" string; it is only written by the two TextChanged handlers
        /// below.
        /// </summary>
        public static DependencyProperty MinMaxComboProperty = DependencyProperty.Register("MinMaxCombo", typeof(string), typeof(MinMaxControl),
          new FrameworkPropertyMetadata(null));

        public string MinMaxCombo
        {
            get { return (string)GetValue(MinMaxComboProperty); }
            set
            {
                SetValue(MinMaxComboProperty, value);
            }
        }

        public static DependencyProperty MinProperty = DependencyProperty.Register
        ("Min", typeof(string), typeof(MinMaxControl), new FrameworkPropertyMetadata(null));
        
        public string Min
        {
            get { return (string)GetValue(MinProperty); }
            set
            {
                SetValue(MinProperty, value);
            }
        }

        public static DependencyProperty MaxProperty = DependencyProperty.Register
        ("Max", typeof(string), typeof(MinMaxControl), new FrameworkPropertyMetadata(null));

        public string Max
        {
            get { return (string)GetValue(MaxProperty); }
            set
            {
                SetValue(MaxProperty, value);
            }
        }


        void maxText_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tbCurrent = (TextBox)sender;
            Max = tbCurrent.Text;
            // Each edit rebuilds the whole string, so with Min "5" and an empty Max the result is
            // "5~".
            MinMaxCombo = Min + "~" + Max;
        }

        void minText_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tbCurrent = (TextBox)sender;
            Min = tbCurrent.Text;
            MinMaxCombo = Min + "~" + Max;
        }

    }

    /// <summary>
    /// Both templates are looked up by key, and `as` leaves a template null if the resource under
    /// that key is not a DataTemplate.
    /// </summary>
    public class MinMaxExtendedEditor : Microsoft.Windows.Design.PropertyEditing.ExtendedPropertyValueEditor
    {
        public MinMaxExtendedEditor()
        {
            this.ExtendedEditorTemplate = EditorResources.Instance["MinMaxExtendedEditorTemplate"] as DataTemplate;
            this.InlineEditorTemplate = EditorResources.Instance["MinMaxInlineEditorTemplate"] as DataTemplate;
        }
    }


}
