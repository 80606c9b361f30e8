/*
 * Declares a contract with one method, ShowWindow, for displaying a window.
 */
namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    interface IDiagnosticsService
    {
        void ShowWindow();
    }
}
