/*
 * Holds a named place and its X and Y coordinates as plain properties; the Serializable attribute
 * marks it for runtime serialization, which includes the three private fields.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    [Serializable]
    public class ODStopInfoDto
    {
        # region Declaration Of Variable

        string nameOfPlace;
        double x;
        double y;

        # endregion

        # region Public Properties

        public string NameOfPlace
        {
            get { return nameOfPlace; }
            set { nameOfPlace = value; }
        }

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        # endregion
    }
}
