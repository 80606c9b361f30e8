using Microsoft.Windows.Design.PropertyEditing;
using System.Windows;
using Sybase.EvmeLin.WPF.Controls.Design.Properties;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Summary for more information about the DWList Dialog Editor
    /// </summary>
    public class DWListDialogPropertyValueEditor :
        PBObjectDialogPropertyValueEditor
    {
        public DWListDialogPropertyValueEditor():
            base("DataWindow")
        {

        }

    }
}
