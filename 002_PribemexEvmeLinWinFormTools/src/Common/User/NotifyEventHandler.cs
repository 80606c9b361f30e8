using Pribemex.EvmeLin.WinFormTools.DotNetGenerator;

namespace Pribemex.EvmeLin.WinFormTools.Common.User
{
    /// <summary>
    /// Called when a setting changes the given elements of the preview, so that each preview node
    /// renews its text from the view model.
    /// </summary>
    public delegate void NotifyEventHandler(PBElementEnum value, DotNetGeneratorViewModel model);
}
