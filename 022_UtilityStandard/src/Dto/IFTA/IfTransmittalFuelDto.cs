/*
 * Holds one fuel transmittal line as private fields behind plain get/set properties, with no
 * checks or logic. NetGallons is an int, so gallon figures are whole numbers here. Unset members
 * stay 0, null or DateTime.MinValue.
 */
using System;

namespace Utility.Standard.Dto.IFTA
{
    public class IfTransmittalFuelDto
    {
        /// <summary>
        /// FuelTransId has the same name and int type as IfTransmittalTrackingDto.FuelTransId.
        /// Nothing in this class ties the two together, so any matching is left to the code that
        /// fills them.
        /// </summary>
        private int fuelTransId;
        private String fuelType;
        private int netGallons;
        /// <summary>
        /// LastUpdTs, LastUpdUserid, CreateTs and CreateUserid, like OfficeId and WorkstationId,
        /// hold only what callers assign. The class never fills in the current time or user.
        /// </summary>
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private DateTime createTs;
        private String createUserid;
        private String officeId;
        private String workstationId;
        public int FuelTransId
        {
            get
            {
                return fuelTransId;
            }

            set
            {
                fuelTransId = value;
            }
        }

        public string FuelType
        {
            get
            {
                return fuelType;
            }

            set
            {
                fuelType = value;
            }
        }

        public int NetGallons
        {
            get
            {
                return netGallons;
            }

            set
            {
                netGallons = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }

            set
            {
                lastUpdTs = value;
            }
        }

        public string LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }

            set
            {
                lastUpdUserid = value;
            }
        }

        public DateTime CreateTs
        {
            get
            {
                return createTs;
            }

            set
            {
                createTs = value;
            }
        }

        public string CreateUserid
        {
            get
            {
                return createUserid;
            }

            set
            {
                createUserid = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return officeId;
            }

            set
            {
                officeId = value;
            }
        }

        public string WorkstationId
        {
            get
            {
                return workstationId;
            }

            set
            {
                workstationId = value;
            }
        }
    }
}
