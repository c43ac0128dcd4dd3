/*
 * Describes one axle of a vehicle by weight, spacing, type and tire data, as plain properties that
 * store whatever is assigned without checks.
 */
using System;

namespace GenUtil.Dto.OO
{
    public class ODAxleDto
    {
        /// <summary>
        /// The upper-case names are aliases: SINGLE, TANDEM and TRIDEM share the values 0, 1 and 2
        /// with Single, Tandem and Triple. BOGIE is a separate value, 4, and Quad has no alias.
        /// Because some names share a value, Enum.ToString may return either name, so compare axle
        /// types by value, not by name.
        /// </summary>
        public enum AxleTypes
        {
            Single = 0,
            Tandem = 1,
            Triple = 2,
            Quad = 3,
            // The names the load dimension rules use.
            SINGLE = Single,
            TANDEM = Tandem,
            TRIDEM = Triple,
            BOGIE = 4
        };

        private int axleWeight;
        private int axleSpacing;
        /// <summary>
        /// A new axle reads as Single, since an enum field starts at 0.
        /// </summary>
        private AxleTypes axleType;
        private int noOfTires;
        private int tireWidth;
        private int tireRating;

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

        public ODAxleDto()
        {
        }
    }
}
