/*
 * Round-trips parameter sets through their XML: each is built from the four header strings, given
 * field values, written by GetFormattedStringOfXML and read back by the one-string constructor,
 * and its values and headers must come back unchanged.
 */
using EasyDigitalPhotoEditor;
using Xunit;

namespace PhotoEditor.Tests
{
    public class EditingParameterSetTests
    {
        [Fact]
        public void ParameterSetWrittenToXmlReadsBackWithItsValues()
        {
            EPEdge written = new EPEdge("1.0", "EPEdge", "Base Params", "1.0");
            written.radius = 7;

            EPEdge read = new EPEdge(written.GetFormattedStringOfXML());

            Assert.Equal(7, read.radius);
            Assert.Equal("EPEdge", read.ParamName);
            Assert.Equal("Base Params", read.ParamType);
            Assert.Equal("1.0", read.ParamVer);

            EPSaturation saturation = new EPSaturation("1.0", "EPSaturation", "Base Params", "1.0");
            saturation.Saturate = 40;
            // A second field of the same set must come back as well.
            saturation.value2 = 3;
            EPSaturation saturationRead = new EPSaturation(saturation.GetFormattedStringOfXML());
            Assert.Equal(40, saturationRead.Saturate);
            Assert.Equal(3, saturationRead.value2);
        }
    }
}
