/*
 * Turns a decimal amount into a fixed-width digit string with the decimal point removed. For a
 * negative amount, the last digit is replaced by a marker character, so the sign travels in the
 * final position.
 */
using System;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Transmittal.Util
{
    class CleearingHouseTransformMoneyForAudit
    {
        private String[] charSet = new String[] { "}", "J", "K", "L", "M", "N", "O", "P", "Q", "R" };


        private String getValue(int index)
        {
            String character = null;
            if (index > 9)
            {
                throw new IndexOutOfRangeException("Index should be 0-9.");
            }
            character = charSet[index];
            return character;
        }


        public String getCorrValue(decimal arg)
        {
            String retVal = null;

            // Only negative amounts take this branch. For example, -12.34 becomes "0000012.34",
            // then "000001234", and its last digit 4 selects charSet[4], giving "00000123M".
            if (arg != 0 && arg < 0)
            {
                decimal newValue = arg * -1;

                String retToStr = newValue.ToString("0000000.00");
                retToStr = StringUtil.removeChar(retToStr, '.');

                int length = retToStr.Length;
                int intvalue = int.Parse(retToStr.Substring(length - 1, 1));
                String valueReplace = getValue(intvalue);

                retVal = retToStr.Substring(0, length - 1) + valueReplace;

            }
            else
            {
                // Zero and positive amounts keep all digits. For example, 5 becomes "0000005.00"
                // and then "000000500"; an amount with more than seven integer digits yields a
                // longer string.
                String retToStr = Math.Abs(arg).ToString("0000000.00");
                retVal = StringUtil.removeChar(retToStr, '.');
            }
            return retVal;
        }
    }
}
