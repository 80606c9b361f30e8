/*
 * Checks the value lists of two drop-down editors: the pointer list holds the stock pointer names,
 * each ending in "!", and the short alignment list holds exactly Left, Center and Right in that
 * order.
 */
using System.Linq;
using Xunit;

namespace Sybase.EvmeLin.WPF.Controls.Design.Tests
{
    // The value lists of the drop-down editors that hold plain strings (no WPF type is loaded).
    public class EditorListTests
    {
        [Fact]
        public void PointerListNamesTheStockPointersAsTheEditorWritesThem()
        {
            var list = new PointerList().ToList();

            Assert.Contains("IBeam!", list);
            Assert.Contains("HelpPointer!", list);
            // The shortened forms must be absent, so only the full names IBeam! and HelpPointer!
            // match.
            Assert.DoesNotContain("Beam!", list);
            Assert.DoesNotContain("Help!", list);
            Assert.Contains("Arrow!", list);
            Assert.All(list, item => Assert.EndsWith("!", item));
        }

        [Fact]
        public void ShortAlignmentListLeavesOutJustify()
        {
            var list = new ShortAlignmentList().ToList();

            Assert.Equal(new[] { "Left!", "Center!", "Right!" }, list);
        }
    }
}
