using Sybase.EvmeLin.WPF.Controls;
using Sybase.EvmeLin.WPF.Controls.VisualStudio.Design;
using Xunit;

namespace WPFControlsVisualStudio.Tests
{
    // SizePositionFeatureConnector keeps the IDE's units and WPF pixels in step; before the control
    // library's conversion it parses the model value, truncates pixels to whole ones and takes 0 for
    // a value it cannot read.
    public class UnitConversionTests
    {
        [Fact]
        public void PixelsAreTruncatedAndUnreadableValuesCountAsZero()
        {
            Assert.Equal((short)PBUnit.XWPFPixelsToUnits(12), SizePositionFeatureConnector.convertXValue(12.7));
            Assert.Equal((short)PBUnit.YWPFPixelsToUnits(30), SizePositionFeatureConnector.convertYValue("30"));
            Assert.Equal((short)PBUnit.XWPFPixelsToUnits(0), SizePositionFeatureConnector.convertXValue("wide"));
        }

        [Fact]
        public void UnitsMustBeWholeNumbersElseZero()
        {
            Assert.Equal(PBUnit.XUnitsToWPFPixels(40), SizePositionFeatureConnector.convertToXValue((short)40));
            Assert.Equal(PBUnit.YUnitsToWPFPixels(0), SizePositionFeatureConnector.convertToYValue("40.5"));
            Assert.Equal(PBUnit.YUnitsToWPFPixels(0), SizePositionFeatureConnector.convertToYValue(null));
        }
    }
}
