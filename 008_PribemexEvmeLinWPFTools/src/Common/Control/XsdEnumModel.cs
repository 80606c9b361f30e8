/*
 * Holds one allowed value of an enumerated attribute, with display text and value.
 */
namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class XsdEnumModel
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }
}
