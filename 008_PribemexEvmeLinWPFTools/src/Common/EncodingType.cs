/*
 * The encodings offered when a file is saved, in the order of the save dialog's encoding list
 * (the list index is the value).
 */
namespace Pribemex.EvmeLin.WPFTools.Common
{
    public enum EncodingType
    {
        EncodingANSI = 0,
        EncodingUTF16LE = 1,
        EncodingUTF8 = 2,
        EncodingUTF16BE = 3
    }
}
