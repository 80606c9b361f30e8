/*
 * Keeps a custom drop-down list box's selection in step with its text whenever it gets focus and
 * as text is typed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
   /// <summary>
   /// Interaction logic for PBCustomDDLB.xaml
   /// </summary>
   public partial class PBCustomDDLB : DropDownListBox                                  
   {
       public PBCustomDDLB()
       {
           InitializeComponent();
       }

       private void ddlb_GotFocus(object sender, RoutedEventArgs e)
       {
           DropDownListBox ddlb = sender as DropDownListBox;
           if (ddlb != null)
           {
               // The position FindItem returns is decremented before it becomes SelectedIndex, so
               // a result of 1 selects index 0; a negative result leaves the selection alone.
               int pos = ddlb.FindItem(ddlb.Text, 0);
               if (pos >= 0)
               {
                   pos--;
                   ddlb.SelectedIndex = pos;
               }
           }
       }

       private void ddlb_TextInput(object sender, TextCompositionEventArgs e)
       {
           DropDownListBox ddlb = sender as DropDownListBox;
           if (ddlb != null)
           {
               // Reads the text from the template's PART_EditableTextBox; if the template has no
               // such text box, nothing changes.
               TextBox tb = ddlb.Template.FindName("PART_EditableTextBox", ddlb) as TextBox;
               if (tb != null)
               {
                   int pos = ddlb.FindItem(tb.Text, 0);
                   if (pos >= 0)
                   {
                       pos--;
                       ddlb.SelectedIndex = pos;
                   }
               }
           }
       }
   }
}
