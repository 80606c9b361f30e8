/*
 * Enumerates three tab-order states: activated, deactivated and closed.
 */
namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    public enum TabOrderMode
    {
        Activated,
        Deactivated,
        Closed
    }
}
