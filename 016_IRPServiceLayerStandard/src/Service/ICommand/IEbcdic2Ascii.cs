namespace IRPServiceLayer.Standard.Service.ICommand
{
    using System;
    using System.Text.RegularExpressions;

    internal class IEbcdic2Ascii
    {

        /// <summary>
        /// Turns signed zoned-decimal text, whose last character carries both the final digit and
        /// the sign, into plain number text with the implied decimal places applied.
        /// </summary>
        internal class ParsedField
        {
            /// <summary>
            /// Indicates whether the value was converted successfully or not.
            /// If not, the input string is returned without any changes.
            /// </summary>
            public bool ParsedSuccessfully { get; private set; }

            /// <summary>
            /// Convert SIGNED Numeric EBCDIC Strings to ASCII Strings
            /// It uses the following modified and advanced variation of the Zoned Decimal Digit Format:

            /// Number =0: "{" For Positive =0 
            /// "}"For Negative =0 

            /// Number =1: "A" For Positive =1 
            /// "J"For Negative =1 

            /// Number =2: "B" For Positive =2 
            /// "K"For Negative =2 

            /// Number =3: "C" For Positive =3 
            /// "L"For Negative =3 

            /// Number =4: "D" For Positive =4 
            /// "M"For Negative =4 

            /// Number =5: "E" For Positive =5 
            /// "N"For Negative =5 

            /// Number =6: "F" For Positive =6 
            /// "O"For Negative =6 

            /// Number =7: "G" For Positive =7 
            /// "P"For Negative =7 

            /// Number =8: "H" For Positive =8 
            /// "Q"For Negative =8 

            /// Number =9: "I" For Positive =9 
            /// "R"For Negative =9 
            /// </summary>
            /// <param name="tempNumStr"></param>
            /// <param name="decimalPlaces"></param>
            /// <returns></returns>
            public string ConvertNumericEbcdic(string tempNumStr, int decimalPlaces)
            {
                // Null or empty input gives an empty string and leaves ParsedSuccessfully as it
                // was.
                if (tempNumStr == null || tempNumStr.Length == 0)
                    return "";

                // Plain digits are parsed as a long, so more than 19 digits or a value above
                // Int64.MaxValue throws OverflowException, which is not caught here.
                if (Regex.IsMatch(tempNumStr, @"^\d+$"))    // No need to convert.
                {
                    // It is not necessary to process the leading zeros, but doing it just to play safe.
                    string result = AdjustDecimalValues(Int64.Parse(tempNumStr), decimalPlaces);
                    ParsedSuccessfully = true;
                    return result;
                }
                else if (Regex.IsMatch(tempNumStr, @"^\d+[A-R{}]$"))
                {
                    // The pattern allows a letter or brace only in the last position, so each
                    // Replace below changes just that character. A lone sign character with no
                    // digit before it does not match and goes to the else branch.
                    string lastChar = tempNumStr.Substring(tempNumStr.Length - 1);
                    switch (lastChar)
                    {
                        case "{":
                            tempNumStr = tempNumStr.Replace("{", "0");
                            break;
                        case "A":
                            tempNumStr = tempNumStr.Replace("A", "1");
                            break;
                        case "B":
                            tempNumStr = tempNumStr.Replace("B", "2");
                            break;
                        case "C":
                            tempNumStr = tempNumStr.Replace("C", "3");
                            break;
                        case "D":
                            tempNumStr = tempNumStr.Replace("D", "4");
                            break;
                        case "E":
                            tempNumStr = tempNumStr.Replace("E", "5");
                            break;
                        case "F":
                            tempNumStr = tempNumStr.Replace("F", "6");
                            break;
                        case "G":
                            tempNumStr = tempNumStr.Replace("G", "7");
                            break;
                        case "H":
                            tempNumStr = tempNumStr.Replace("H", "8");
                            break;
                        case "I":
                            tempNumStr = tempNumStr.Replace("I", "9");
                            break;
                        // Negative codes put a minus in front, so "1234N" becomes "-12345".
                        case "}":
                            tempNumStr = "-" + tempNumStr.Replace("}", "0");
                            break;
                        case "J":
                            tempNumStr = "-" + tempNumStr.Replace("J", "1");
                            break;
                        case "K":
                            tempNumStr = "-" + tempNumStr.Replace("K", "2");
                            break;
                        case "L":
                            tempNumStr = "-" + tempNumStr.Replace("L", "3");
                            break;
                        case "M":
                            tempNumStr = "-" + tempNumStr.Replace("M", "4");
                            break;
                        case "N":
                            tempNumStr = "-" + tempNumStr.Replace("N", "5");
                            break;
                        case "O":
                            tempNumStr = "-" + tempNumStr.Replace("O", "6");
                            break;
                        case "P":
                            tempNumStr = "-" + tempNumStr.Replace("P", "7");
                            break;
                        case "Q":
                            tempNumStr = "-" + tempNumStr.Replace("Q", "8");
                            break;
                        case "R":
                            tempNumStr = "-" + tempNumStr.Replace("R", "9");
                            break;
                    }

                    // Example with decimalPlaces 2: "1234E" gives 12345 and then "123.45", while
                    // "1234N" gives "-123.45".
                    string result = AdjustDecimalValues(Int64.Parse(tempNumStr), decimalPlaces);
                    ParsedSuccessfully = true;
                    return result;
                }
                else
                {
                    // Any other text, such as one with a leading minus or inner spaces, comes back
                    // unchanged.
                    ParsedSuccessfully = false;
                    return tempNumStr;
                }
            }

            /// <summary>
            /// Method to adjust the amount to incorporate the decimal values into the numeric data.
            /// If decimalPlaces = 2 then 10033 will become 100.33.
            /// </summary>
            /// <param name="numericValue"></param>
            /// <param name="decimalPlaces"></param>
            private string AdjustDecimalValues(long numericValue, int decimalPlaces)
            {
                // With no decimal places the long is formatted directly, so every digit stays
                // exact.
                if (decimalPlaces == 0)
                {
                    return numericValue.ToString();
                }

                // The division is done in double, so trailing zeros are dropped (10030 with 2
                // places gives "100.3"). Values beyond 2^53 may lose digits, the separator follows
                // the current culture, and a negative decimalPlaces multiplies instead.
                return (numericValue / Math.Pow(10, decimalPlaces)).ToString();
            }

            /// <summary>
            /// Method to check whether the input byte array contains 0xFF-bytes only.
            /// </summary>
            /// <param name="ebcdicBytes"></param>
            private bool ByteArrayIsFullOf_0xFF(byte[] ebcdicBytes)
            {
                // A null or empty array does not count as all 0xFF.
                if (ebcdicBytes == null || ebcdicBytes.Length == 0)
                    return false;

                foreach (byte bt in ebcdicBytes)
                {
                    // Stops at the first byte that is not 0xFF.
                    if (bt != 0xFF)
                        return false;
                }

                return true;
            }
        }
    }
}
