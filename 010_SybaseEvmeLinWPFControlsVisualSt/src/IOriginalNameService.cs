/*
 * Declares a get and set pair for one stored original-name string.
 */
namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    using Microsoft.Windows.Design.Model;

    interface IOriginalNameService
    {
        string GetOriginalName();
        void SetOriginalName(string name);
    }
}
