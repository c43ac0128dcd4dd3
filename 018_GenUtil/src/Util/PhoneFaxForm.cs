/*
 * Holds a phone or fax number as three parts plus an extension, and joins them back as plain
 * digits, as 3-3-4 with hyphens for confirmation, or in the bracket-and-hyphen display form. The
 * parts are split from one string by the constructor or by setPhone/setFax, or set one by one,
 * trimmed, through the part setters. The phone and fax methods read and write the same three
 * fields, so an object holds one number at a time. The extension is filled only by setExt.
 */
namespace GenUtil.Util
{
    public class PhoneFaxForm
    {
        private string firstNum = "";
        private string secNum = "";
        private string thrdNum = "";
        private string ext = "";

        public PhoneFaxForm()
        {
        }

        /// <summary>
        /// Splits by length: 11 characters give 4-3-rest ("19055551234" gives "1905", "555",
        /// "1234"), any other length above 6 gives 3-3-rest, 4 to 6 give 3 and the rest, and 1 to 3
        /// all go to the first part; null leaves every part as "".
        /// </summary>
        public PhoneFaxForm(string phone)
        {

            if (phone != null)
            {
                if (phone.Length == 11)
                {
                    firstNum = phone.Substring(0, 4);
                    secNum = phone.Substring(4, 3);
                    thrdNum = phone.Substring(7);
                }
                else
                    if (phone.Length > 6)
                {
                    firstNum = phone.Substring(0, 3);
                    secNum = phone.Substring(3, 3);
                    thrdNum = phone.Substring(6);
                }
                else if (phone.Length > 3)
                {
                    firstNum = phone.Substring(0, 3);
                    secNum = phone.Substring(3);
                    thrdNum = "";
                }
                else if (phone.Length > 0)
                {
                    firstNum = phone.Substring(0);
                    secNum = "";
                    thrdNum = "";
                }
                else
                {
                    firstNum = "";
                    secNum = "";
                    thrdNum = "";
                }

            }

        }

        public string getFirstNum()
        {
            return firstNum;
        }

        public string getSecNum()
        {
            return secNum;
        }

        public string getThrdNum()
        {
            return thrdNum;
        }

        public string getExt()
        {
            return ext;
        }

        /// <summary>
        /// Joins the three parts with nothing between them and leaves out the extension.
        /// </summary>
        public string getPhone()
        {
            string retVal = "";

            retVal = firstNum + secNum + thrdNum;

            return retVal;
        }

        /// <summary>
        /// Gives "" unless the trimmed parts are 3, 3 and 4 characters long, so the 4-character
        /// first part from an 11-character constructor input yields "".
        /// </summary>
        public string formatForConfirm()
        {
            string retVal = "";

            if (firstNum != null && secNum != null && thrdNum != null)
            {
                if (firstNum.Trim().Length == 3 && secNum.Trim().Length == 3 && thrdNum.Trim().Length == 4)
                {
                    retVal = firstNum + "-" + secNum + "-" + thrdNum;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Only a 10-character string is taken, split 3-3-4; any other length, or null, leaves the
        /// current parts unchanged.
        /// </summary>
        public void setPhone(string str)
        {

            if (str != null)
            {
                if (str.Length == 10)
                {
                    firstNum = str.Substring(0, 3);
                    secNum = str.Substring(3, 3);
                    thrdNum = str.Substring(6, 4);
                }


            }

        }

        /// <summary>
        /// Writes the same three fields as setPhone, so it replaces any phone number already held.
        /// </summary>
        public void setFax(string str)
        {

            if (str != null)
            {
                if (str.Length == 10)
                {
                    firstNum = str.Substring(0, 3);
                    secNum = str.Substring(3, 3);
                    thrdNum = str.Substring(6, 4);
                }


            }

        }

        public string getFax()
        {
            string retVal = "";
            retVal = firstNum + secNum + thrdNum;

            return retVal;
        }

        public void setFirstNum(string value)
        {
            firstNum = value.Trim();
        }

        public void setSecNum(string value)
        {

            secNum = value.Trim();
        }

        public void setThrdNum(string value)
        {
            thrdNum = value.Trim();
        }

        public void setExt(string value)
        {
            ext = value.Trim();
        }

        /// <summary>"(905) 555-1234", with " x12" when there is an extension.</summary>
        public string formatWithBracketNHyphen()
        {
            string formatted = "(" + firstNum + ") " + secNum + "-" + thrdNum;
            if (!string.IsNullOrEmpty(ext) && ext.Trim().Length > 0)
                formatted = formatted + " x" + ext.Trim();
            return formatted;
        }
}
}
