/*
 * Holds a length as whole feet and inches and prints it in feet-and-inch notation.
 */
namespace GenUtil.Dto.OO
{
    public class MeasureUnit
    {
        private int feet;
        public int Feet
        {
            get { return feet; }
            set { feet = value; }
        }

        private int inch;
        public int Inch
        {
            get { return inch; }
            set { inch = value; }
        }

        /// <summary>
        /// Leaves out any part that is zero or negative. Feet 5 and inches 3 give 5'3", 0 and 7
        /// give 7", and 0 and 0 give an empty string.
        /// </summary>
        public override string ToString()
        {
            string retVal = "";
            if (Feet > 0)
            {
                retVal = Feet.ToString() + "'";
            }
            if (Inch > 0)
            {
                retVal += Inch.ToString() + "\"";
            }
            return retVal;
        }
    }
}
