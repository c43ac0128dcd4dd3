/*
 * Holds one configuration entry for error correction: a supplement key, one flag string for each
 * of four operation levels, and the actions allowed for later supplements. OperationEdit matches
 * CurrentSupplement and then reads a flag or walks FutureSupplements.
 */
using System;
using System.Collections.Generic;

namespace IRPServiceLayer.Standard.ErrorCorrection.Util
{
    public class Operation
    {
        /// <summary>
        /// OperationEdit compares this key with == against the caller's value, so the match is
        /// exact and case-sensitive.
        /// </summary>
        public String CurrentSupplement {
            get
            {
                return currentSupplement;
            }
            set
            {
                currentSupplement = value;
            }
        }

        /// <summary>
        /// OperationEdit returns this flag as a comma-separated list of codes, and getOperStatus
        /// drops any "Y" entries from it. The other level flags are read the same way.
        /// </summary>
        public String VehicleFlag
        {
            get
            {
                return vehicleFlag;
            }
            set
            {
                vehicleFlag = value;
            }
        }
        public String WeightFlag
        {
            get
            {
                return weightFlag;
            }
            set
            {
                weightFlag = value;
            }
        }
        public String MileageFlag
        {
            get
            {
                return mileageFlag;
            }
            set
            {
                mileageFlag = value;
            }
        }

        public String FleetFlag
        {
            get
            {
                return fleetFlag;
            }
            set
            {
                fleetFlag = value;
            }
        }
        
        public List<EditMatrixVO> FutureSupplements
        {
            get
            {
                return futureSupplements;
            }
            set
            {
                futureSupplements = value;
            }
        }   
        /// <summary>
        /// Appends to whichever list is currently assigned to FutureSupplements.
        /// </summary>
        public void addFutureSupplements(EditMatrixVO editMatrixVO)
        {
            futureSupplements.Add(editMatrixVO);
        }
        private String currentSupplement;

        private String fleetFlag;

        private String mileageFlag;

        private String weightFlag;

        private String vehicleFlag;

        /// <summary>
        /// Starts as an empty list, so addFutureSupplements works even when no list is ever
        /// assigned.
        /// </summary>
        private List<EditMatrixVO> futureSupplements = new List<EditMatrixVO>();
    }

}
