/*
 * Holds a length as whole feet and inches and formats it in the usual foot and inch mark notation.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    public class MeasureUnit
    {
        public int Feet { 
          get { return feet; }
          set { feet = value; }
        }

        public int Inch {
            get { return inch; }
            set { inch = value; }
        }

        /// <summary>
        /// Feet 5 and Inch 3 give 5'3", and Feet 0 and Inch 7 give 7". Any part that is zero or
        /// negative is left out, so 0 and 0 give an empty string.
        /// </summary>
        public override string ToString()
        {
            string retStr = "";
            if (Feet > 0)
            { 
                retStr = Convert.ToString(Feet) + "\'";
            }

            if (Inch > 0)
            {
                retStr += Convert.ToString(Inch) + "\"";
            }
            return retStr;

        }

        int feet;
        int inch;
        public MeasureUnit()
        {}
    }
}
