namespace Pribemex.EvmeLin.WinFormTools.Common
{
    /// <summary>
    /// The help topic each dialog opens in the IDE's help.
    /// </summary>
    public enum HelpDialogEnum
    {
        DotNetGenerator = 1,
        ImageSelector = 2
    }

    /// <summary>
    /// The encodings PBSaveFileDialog offers, in the order of its combo box.
    /// </summary>
    public enum EncodingType
    {
        EncodingANSI = 0,
        EncodingUTF16LE = 1,
        EncodingUTF8 = 2,
        EncodingUTF16BE = 3
    }
}
