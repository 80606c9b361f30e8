// Stand-in for the product's WPF control library (Sybase.EvmeLin.WPF.Controls): the controls the designer shows.
// Plain WPF classes with the members the design-time code calls; they hold none of the product's logic.
using System.Windows.Controls;

namespace Sybase.EvmeLin.WPF.Controls
{
    public partial class CheckBox : System.Windows.Controls.CheckBox { }
    public partial class CommandButton : Button { }
    public partial class DataWindow : Sybase.DataWindow.Wpf.DWDataWindowControl { }
    public partial class DatePicker : System.Windows.Controls.DatePicker { }
    public partial class EditMask : TextBox { }
    public partial class GroupBox : System.Windows.Controls.GroupBox { }
    public partial class HProgressBar : ProgressBar { }
    public partial class VProgressBar : ProgressBar { }
    public partial class HScrollBar : System.Windows.Controls.Primitives.ScrollBar { }
    public partial class VScrollBar : System.Windows.Controls.Primitives.ScrollBar { }
    public partial class HTrackBar : Slider { }
    public partial class VTrackBar : Slider { }
    public partial class InkPicture : Control { }
    public partial class Line : Control { }
    public partial class Oval : Control { }
    public partial class Rectangle : Control { }
    public partial class RoundRectangle : Control { }
    public partial class MonthCalendar : Calendar { }
    public partial class MultiLineEdit : TextBox { }
    public partial class SingleLineEdit : TextBox { }
    public partial class OleCustomControl : Control { }
    public partial class OmControl : Control { }
    public partial class OmCustomControl : Control { }
    public partial class OmEmbeddedControl : Control { }
    public partial class Picture : Control { }
    public partial class PictureButton : Button
    {
        public bool Enabled
        {
            get { return IsEnabled; }
            set { IsEnabled = value; }
        }
    }
    public partial class PictureHyperLink : Control { }
    public partial class RadioButton : System.Windows.Controls.RadioButton { }
    public partial class RichTextEdit : RichTextBox { }
    public partial class StaticHyperLink : Label { }
    public partial class StaticText : Label { }
    public partial class Tab : TabControl { }
    public partial class TabPage : TabItem
    {
        public string Text
        {
            get { return Header as string; }
            set { Header = value; }
        }
    }
    public partial class WindowTab : TabItem { }
    public partial class Toolbar : ToolBar { }
    public partial class ToolbarButton : Button { }
    public partial class UserObject : UserControl { }
    public partial class NonVisualUserObject : Control { }
    public partial class Window : System.Windows.Window { }
    public partial class MDIClient : Control { }
    public partial class MenuItem : System.Windows.Controls.MenuItem { }
    public partial class Menu : System.Windows.Controls.Menu { }
    public partial class ContextMenu : System.Windows.Controls.ContextMenu { }
}
