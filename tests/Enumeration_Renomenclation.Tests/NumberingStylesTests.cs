using Xunit;

namespace Enumeration_Renomenclation.Tests
{
    public class NumberingStylesTests
    {
        // The style is the int that cmbNumStyle.SelectedIndex gives, as RenamingWindow passes it.
        [Theory]
        [InlineData(0, "1", "12")]
        [InlineData(1, "01", "12")]
        [InlineData(2, "0", "11")]
        [InlineData(3, "00", "11")]
        public void EachStyle_NumbersTheTwelvePreviewNames(int style, string first, string last)
        {
            string[] list = NumberingStyles.NumberingList(12, style);

            Assert.Equal(12, list.Length);
            Assert.Equal(first, list[0]);
            Assert.Equal(last, list[11]);
        }

        // The padding width is that of the largest number: 100 from one ends at 100 (3 digits),
        // 100 from zero ends at 99 (2 digits).
        [Theory]
        [InlineData(1, "001", "100")]
        [InlineData(3, "00", "99")]
        public void LeadingZeros_PadToTheWidthOfTheLargestNumber(int style, string first, string last)
        {
            string[] list = NumberingStyles.NumberingList(100, style);

            Assert.Equal(first, list[0]);
            Assert.Equal(last, list[99]);
        }
    }
}
