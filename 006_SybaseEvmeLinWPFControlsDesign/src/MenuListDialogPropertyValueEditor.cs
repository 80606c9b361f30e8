/*
 * Dialog property editor that only passes "Menu" to the PBObjectDialogPropertyValueEditor
 * constructor.
 */
namespace Sybase.EvmeLin.WPF.Controls.Design 
{
    public class MenuListDialogPropertyValueEditor : PBObjectDialogPropertyValueEditor
    {
        public MenuListDialogPropertyValueEditor()
            : base("Menu")
        {
           
        }

      }
}
