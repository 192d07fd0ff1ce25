/*
 * Builds the number strings appended to renamed files, in one of four styles picked by index:
 * counting from 0 or from 1, with or without zero padding to the width of the largest number.
 */
namespace Enumeration_Renomenclation
{
    /// <summary>
    /// Holds ENUM wirh the different numering styles supported
    /// Also holds methods that return the numering first n values
    /// </summary>
    static class NumberingStyles
    {
        private static readonly string[] styleDescriptions = {
                    "1,2,..,10,11,.. - Natural Numbers",
                    "01,02,,..,10,11,.. - Numbers w/ leading zero",
                    "0,1,..,9,10 - Numbers starting zero",
                    "00,01,..,9,10,.. - Numbers w/ leading & starting zero"
                                                             };

        public static string[] StyleDescriptions { get { return styleDescriptions; } }

        /// <summary>
        /// The values follow the order of styleDescriptions, so the SelectedIndex of a combo box
        /// bound to StyleDescriptions is a valid style value.
        /// </summary>
        public enum NumStyle { start1_noLead = 0, start1_LeadZero = 1, start0_noLead = 2, start0_LeadZero = 3 };

        public static string[] NumberingList(uint itemcount, NumStyle countingStyle)
        {
            return NumberingList(itemcount, (int)countingStyle);
        }

        public static string[] NumberingList(uint itemcount, int countingStyle)
        {
            string[] retList = new string[itemcount];
            // An int outside 0 to 3 is in neither set, so it yields unpadded numbers starting at
            // 0.
            bool leadZero = (countingStyle == (int)NumStyle.start0_LeadZero || countingStyle == (int)NumStyle.start1_LeadZero);
            bool start1 = (countingStyle == (int)NumStyle.start1_noLead || countingStyle == (int)NumStyle.start1_LeadZero);
            int tempCount = 0;
            int maxLength;

            if (start1)
                tempCount++;

            // The pad width is the digit count of the last number produced. With 12 items from 1,
            // the last is 12, width 2, giving 01 to 12. From 0, the last is 11, also width 2,
            // giving 00 to 11.
            if (!start1)
                maxLength = (itemcount - 1).ToString().Length;
            else
                maxLength = (itemcount).ToString().Length;

            // With itemcount 0 the loop does not run and an empty array is returned.
            for (int i = 0; i < itemcount; i++)
            {
                if (leadZero)
                    retList[i] = tempCount.ToString().PadLeft(maxLength, '0');
                else
                    retList[i] = tempCount.ToString();

                tempCount++;
            }
            return retList;
        }
    }
}
