/*
 * Holds one axle's weight, spacing, type and tire values, with no logic beyond getting and setting
 * them.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    public class ODAxleDto
    {
        /// <summary>
        /// The enum values are numbered from zero in the declared order, so Single is 0 and Quad is
        /// 3.
        /// </summary>
        public enum AxleTypes { Single, Tandem, Triple, Quad };

        #region "variables"
        /// <summary>
        /// The integers start at zero, and no setter checks range or sign, so a negative weight or
        /// spacing is stored as given.
        /// </summary>
        int axleWeight;
        int axleSpacing;
        /// <summary>
        /// Starts as Single, the zero value of AxleTypes, until it is set.
        /// </summary>
        AxleTypes axleType;
        int noOfTires;
        int tireWidth;
        int tireRating;
        #endregion
        #region "Property"
        public int AxleWeight
        {
            get { return axleWeight; }
            set { axleWeight = value; }
        }
        public int AxleSpacing
        {
            get { return axleSpacing; }
            set { axleSpacing = value; }
        }
        public AxleTypes AxleType
        {
            get { return axleType; }
            set { axleType = value; }
        }
        public int NoOfTires
        {
            get { return noOfTires; }
            set { noOfTires = value; }
        }
        public int TireWidth
        {
            get { return tireWidth; }
            set { tireWidth = value; }
        }
        public int TireRating
        {
            get { return tireRating; }
            set { tireRating = value; }
        }
        #endregion
    }
}
