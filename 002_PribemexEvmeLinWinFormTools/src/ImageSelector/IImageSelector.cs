namespace Pribemex.EvmeLin.WinFormTools.ImageSelector
{
    /// <summary>
    /// How the IDE asks the user for a picture: Open shows the selector and leaves the chosen file
    /// path, or the built-in image's name ending in "!", in strFileImage; Close shuts it from
    /// outside.
    /// </summary>
    public interface IImageSelector
    {
        void Open(ref string strFileImage, string strResourcesType, string strTitle, string strFilter);

        void Close();
    }
}
