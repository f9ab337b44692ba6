using System.Drawing;
using Xunit;

namespace InterReg.Tests
{
    public class StartTests
    {
        [Fact]
        public void ListColourSurvivesHexText()
        {
            // Point lists and graphs keep their colour as text in the DataSet.
            foreach (var c in new[] { Color.Coral, Color.FromArgb(128, 1, 2, 3) })
                Assert.Equal(c.ToArgb(), modHexColor.Hex2Color(modHexColor.Color2Hex(c), Color.Tomato).ToArgb());
            Assert.Equal(Color.Tomato, modHexColor.Hex2Color("no colour", Color.Tomato));
        }
    }
}
