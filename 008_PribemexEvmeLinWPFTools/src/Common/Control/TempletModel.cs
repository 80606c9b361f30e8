/*
 * Plain data holder with a name, parent, control, context text and last offset.
 */
namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class TempletModel
    {
        public string Name { get; set; }
        public string Parent { get; set; }
        public string Control { get; set; }
        public string Context { get; set; }
        public int LastOffset { get; set; }
    }
}
