/*
 * Makes controls stay visible on the WPF design surface, whatever visibility the user sets. The
 * constructor registers "Visibility" and "Visible" for each of 41 control types, 82 registrations
 * in all. The designer then sends values for those properties through TranslatePropertyValue
 * before applying them to the design-time instance. The override replaces the user's value with
 * Visibility.Visible or true. The model item still keeps the value the user entered, so the markup
 * records it unchanged. Any other identifier goes to the base implementation.
 */
namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    using Microsoft.Windows.Design.Model;
    using Microsoft.Windows.Design.Metadata;
    using Microsoft.Windows.Design.Services;
    
	
/// <summary>
/// Three lists must stay in step: the registrations in the constructor and the two type tests in
/// TranslatePropertyValue. A type that is registered but missing from a test gets its value passed
/// through unchanged. A type that is listed in a test but never registered is never routed to this
/// method.
/// </summary>
class PbDesignModeValueProvider : DesignModeValueProvider
{   
   /// <summary>
   /// Each type gets both property names because both the WPF-style Visibility and the bool Visible
   /// are kept visible in the designer.
   /// </summary>
   public PbDesignModeValueProvider() : base()
   {
     base.Properties.Add(typeof(CheckBox), "Visibility");
     base.Properties.Add(typeof(CheckBox), "Visible");
     base.Properties.Add(typeof(CommandButton), "Visibility");
     base.Properties.Add(typeof(CommandButton), "Visible");
     base.Properties.Add(typeof(DataWindow), "Visibility");
     base.Properties.Add(typeof(DataWindow), "Visible");
     base.Properties.Add(typeof(DatePicker), "Visibility");
     base.Properties.Add(typeof(DatePicker), "Visible");
     base.Properties.Add(typeof(DropDownListBox), "Visibility");
     base.Properties.Add(typeof(DropDownListBox), "Visible");
     base.Properties.Add(typeof(EditMask), "Visibility");
     base.Properties.Add(typeof(EditMask), "Visible");
     base.Properties.Add(typeof(GroupBox), "Visibility");
     base.Properties.Add(typeof(GroupBox), "Visible");
     base.Properties.Add(typeof(HProgressBar), "Visibility");
     base.Properties.Add(typeof(HProgressBar), "Visible");
     base.Properties.Add(typeof(HScrollBar), "Visibility");
     base.Properties.Add(typeof(HScrollBar), "Visible");
     base.Properties.Add(typeof(HTrackBar), "Visibility");
     base.Properties.Add(typeof(HTrackBar), "Visible");
     base.Properties.Add(typeof(InkPicture), "Visibility");
     base.Properties.Add(typeof(InkPicture), "Visible");
     base.Properties.Add(typeof(Line), "Visibility");
     base.Properties.Add(typeof(Line), "Visible");
     base.Properties.Add(typeof(ListBox), "Visibility");
     base.Properties.Add(typeof(ListBox), "Visible");
     base.Properties.Add(typeof(ListView), "Visibility");
     base.Properties.Add(typeof(ListView), "Visible");
     base.Properties.Add(typeof(MonthCalendar), "Visibility");
     base.Properties.Add(typeof(MonthCalendar), "Visible");
     base.Properties.Add(typeof(MultiLineEdit), "Visibility");
     base.Properties.Add(typeof(MultiLineEdit), "Visible");
     base.Properties.Add(typeof(OleControl), "Visibility");
     base.Properties.Add(typeof(OleControl), "Visible");
     base.Properties.Add(typeof(OleCustomControl), "Visibility");
     base.Properties.Add(typeof(OleCustomControl), "Visible");
     base.Properties.Add(typeof(OmControl), "Visibility");
     base.Properties.Add(typeof(OmControl), "Visible");
     base.Properties.Add(typeof(OmCustomControl), "Visibility");
     base.Properties.Add(typeof(OmCustomControl), "Visible");
     base.Properties.Add(typeof(OmEmbeddedControl), "Visibility");
     base.Properties.Add(typeof(OmEmbeddedControl), "Visible");
     base.Properties.Add(typeof(Oval), "Visibility");
     base.Properties.Add(typeof(Oval), "Visible");
     base.Properties.Add(typeof(Picture), "Visibility");
     base.Properties.Add(typeof(Picture), "Visible");
     base.Properties.Add(typeof(RadioButton), "Visibility");
     base.Properties.Add(typeof(RadioButton), "Visible");
     base.Properties.Add(typeof(Rectangle), "Visibility");
     base.Properties.Add(typeof(Rectangle), "Visible");
     base.Properties.Add(typeof(RichTextEdit), "Visibility");
     base.Properties.Add(typeof(RichTextEdit), "Visible");
     base.Properties.Add(typeof(RoundRectangle), "Visibility");
     base.Properties.Add(typeof(RoundRectangle), "Visible");
     base.Properties.Add(typeof(SingleLineEdit), "Visibility");
     base.Properties.Add(typeof(SingleLineEdit), "Visible");
     base.Properties.Add(typeof(StaticText), "Visibility");
     base.Properties.Add(typeof(StaticText), "Visible");
     base.Properties.Add(typeof(Tab), "Visibility");
     base.Properties.Add(typeof(Tab), "Visible");
     base.Properties.Add(typeof(TabPage), "Visibility");
     base.Properties.Add(typeof(TabPage), "Visible");
     base.Properties.Add(typeof(Toolbar), "Visibility");
     base.Properties.Add(typeof(Toolbar), "Visible");
     base.Properties.Add(typeof(ToolbarButton), "Visibility");
     base.Properties.Add(typeof(ToolbarButton), "Visible");
     base.Properties.Add(typeof(TreeView), "Visibility");
     base.Properties.Add(typeof(TreeView), "Visible");
     base.Properties.Add(typeof(UserObject), "Visibility");
     base.Properties.Add(typeof(UserObject), "Visible");
     base.Properties.Add(typeof(VProgressBar), "Visibility");
     base.Properties.Add(typeof(VProgressBar), "Visible");
     base.Properties.Add(typeof(VScrollBar), "Visibility");
     base.Properties.Add(typeof(VScrollBar), "Visible");
     base.Properties.Add(typeof(VTrackBar), "Visibility");
     base.Properties.Add(typeof(VTrackBar), "Visible");
     base.Properties.Add(typeof(Window), "Visibility");
     base.Properties.Add(typeof(Window), "Visible");
     // MDIClient and MenuItem are registered the same way as the controls above them, and both
     // also appear at the end of each type test.
     base.Properties.Add(typeof(MDIClient), "Visibility");
     base.Properties.Add(typeof(MDIClient), "Visible");
     base.Properties.Add(typeof(MenuItem), "Visibility");
     base.Properties.Add(typeof(MenuItem), "Visible");
  }
    /// <summary>
    /// The value argument is ignored for matched properties. For example, setting Visibility to
    /// Collapsed on a Picture returns Visible, and setting Visible to false returns true.
    /// </summary>
    public override object TranslatePropertyValue(ModelItem item, PropertyIdentifier identifier, object value)
    {
        // This is an exact equality test on DeclaringType against the same 41 types, in the same
        // order as the constructor registrations.
        if ((identifier.DeclaringType == typeof(CheckBox)) || (identifier.DeclaringType == typeof(CommandButton)) || (identifier.DeclaringType == typeof(DataWindow)) || (identifier.DeclaringType == typeof(DatePicker)) || (identifier.DeclaringType == typeof(DropDownListBox)) || (identifier.DeclaringType == typeof(EditMask)) || (identifier.DeclaringType == typeof(GroupBox)) || (identifier.DeclaringType == typeof(HProgressBar)) || (identifier.DeclaringType == typeof(HScrollBar)) || (identifier.DeclaringType == typeof(HTrackBar)) || (identifier.DeclaringType == typeof(InkPicture)) || (identifier.DeclaringType == typeof(Line)) || (identifier.DeclaringType == typeof(ListBox)) || (identifier.DeclaringType == typeof(ListView)) || (identifier.DeclaringType == typeof(MonthCalendar)) || (identifier.DeclaringType == typeof(MultiLineEdit)) || (identifier.DeclaringType == typeof(OleControl)) || (identifier.DeclaringType == typeof(OleCustomControl)) || (identifier.DeclaringType == typeof(OmControl)) || (identifier.DeclaringType == typeof(OmCustomControl)) || (identifier.DeclaringType == typeof(OmEmbeddedControl)) || (identifier.DeclaringType == typeof(Oval)) || (identifier.DeclaringType == typeof(Picture)) || (identifier.DeclaringType == typeof(RadioButton)) || (identifier.DeclaringType == typeof(Rectangle)) || (identifier.DeclaringType == typeof(RichTextEdit)) || (identifier.DeclaringType == typeof(RoundRectangle)) || (identifier.DeclaringType == typeof(SingleLineEdit)) || (identifier.DeclaringType == typeof(StaticText)) || (identifier.DeclaringType == typeof(Tab)) || (identifier.DeclaringType == typeof(TabPage)) || (identifier.DeclaringType == typeof(Toolbar)) || (identifier.DeclaringType == typeof(ToolbarButton)) || (identifier.DeclaringType == typeof(TreeView)) || (identifier.DeclaringType == typeof(UserObject)) || (identifier.DeclaringType == typeof(VProgressBar)) || (identifier.DeclaringType == typeof(VScrollBar)) || (identifier.DeclaringType == typeof(VTrackBar)) || (identifier.DeclaringType == typeof(Window)) || (identifier.DeclaringType == typeof(MDIClient)) || (identifier.DeclaringType == typeof(MenuItem)))
        {
            // Only the Visibility name is handled here. A Visible identifier on a listed type
            // falls through to the second test.
            if (identifier.Name == "Visibility")
            {
                // Returns the System.Windows.Visibility enum value, so the design-time instance
                // receives the type that a Visibility property expects.
                return System.Windows.Visibility.Visible;
            }
        }
        // Same 41-type test as above, repeated for the bool property.
        if ((identifier.DeclaringType == typeof(CheckBox)) || (identifier.DeclaringType == typeof(CommandButton)) || (identifier.DeclaringType == typeof(DataWindow)) || (identifier.DeclaringType == typeof(DatePicker)) || (identifier.DeclaringType == typeof(DropDownListBox)) || (identifier.DeclaringType == typeof(EditMask)) || (identifier.DeclaringType == typeof(GroupBox)) || (identifier.DeclaringType == typeof(HProgressBar)) || (identifier.DeclaringType == typeof(HScrollBar)) || (identifier.DeclaringType == typeof(HTrackBar)) || (identifier.DeclaringType == typeof(InkPicture)) || (identifier.DeclaringType == typeof(Line)) || (identifier.DeclaringType == typeof(ListBox)) || (identifier.DeclaringType == typeof(ListView)) || (identifier.DeclaringType == typeof(MonthCalendar)) || (identifier.DeclaringType == typeof(MultiLineEdit)) || (identifier.DeclaringType == typeof(OleControl)) || (identifier.DeclaringType == typeof(OleCustomControl)) || (identifier.DeclaringType == typeof(OmControl)) || (identifier.DeclaringType == typeof(OmCustomControl)) || (identifier.DeclaringType == typeof(OmEmbeddedControl)) || (identifier.DeclaringType == typeof(Oval)) || (identifier.DeclaringType == typeof(Picture)) || (identifier.DeclaringType == typeof(RadioButton)) || (identifier.DeclaringType == typeof(Rectangle)) || (identifier.DeclaringType == typeof(RichTextEdit)) || (identifier.DeclaringType == typeof(RoundRectangle)) || (identifier.DeclaringType == typeof(SingleLineEdit)) || (identifier.DeclaringType == typeof(StaticText)) || (identifier.DeclaringType == typeof(Tab)) || (identifier.DeclaringType == typeof(TabPage)) || (identifier.DeclaringType == typeof(Toolbar)) || (identifier.DeclaringType == typeof(ToolbarButton)) || (identifier.DeclaringType == typeof(TreeView)) || (identifier.DeclaringType == typeof(UserObject)) || (identifier.DeclaringType == typeof(VProgressBar)) || (identifier.DeclaringType == typeof(VScrollBar)) || (identifier.DeclaringType == typeof(VTrackBar)) || (identifier.DeclaringType == typeof(Window)) || (identifier.DeclaringType == typeof(MDIClient)) || (identifier.DeclaringType == typeof(MenuItem)))
        {
            if (identifier.Name == "Visible")
            {
                // Returns a boxed bool, so a Visible property set to false still renders in the
                // designer.
                return true;
            }
        }
        // Reached for unlisted declaring types and for any property name other than the two
        // handled above.
        return base.TranslatePropertyValue(item, identifier, value);
    }
 
}
}
