namespace Pribemex.EvmeLin.WinFormTools.Common.Control
{
    /// <summary>
    /// The label of the part's dialogs.
    /// </summary>
    public class NewLabel : System.Windows.Forms.Label
    {
    }

    /// <summary>
    /// The check box of the part's dialogs.
    /// </summary>
    public class NewCheckBox : System.Windows.Forms.CheckBox
    {
    }
}
