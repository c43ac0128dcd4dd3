/*
 * Holds one transmittal tracking entry as private fields behind plain get/set properties, with no
 * validation. Three properties are spelled differently from their fields: RecvdDate wraps
 * receivedDate, ReportdGallons wraps reportedGallons and AmountRecvd wraps amountReceived, so a
 * search by one spelling finds only one side.
 */
using System;

namespace Utility.Standard.Dto.IFTA
{
    public class IfTransmittalTrackDto
    {
        /// <summary>
        /// Uid is a plain int that the class neither generates nor checks, so a new instance starts
        /// at 0 until a caller sets it.
        /// </summary>
        private int uid;
        private String jur;
        private DateTime receivedDate;
        /// <summary>
        /// TransPeriod is a full DateTime, so any comparison on it also compares day and time of
        /// day unless the caller truncates them.
        /// </summary>
        private DateTime transPeriod;
        private String fuelType;
        /// <summary>
        /// ReportdGallons is an int and AmountRecvd a decimal, and neither is checked for sign, so
        /// negative values are stored as given.
        /// </summary>
        private int reportedGallons;
        private decimal amountReceived;
        /// <summary>
        /// The create and update stamps, user ids, OfficeId and WorkstationId are only stored.
        /// Their dates default to DateTime.MinValue and their strings to null.
        /// </summary>
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private DateTime createTs;
        private String createUserid;
        private String officeId;
        private String workstationId;

        public int Uid
        {
            get
            {
                return uid;
            }

            set
            {
                uid = value;
            }
        }

        public string Jur
        {
            get
            {
                return jur;
            }

            set
            {
                jur = value;
            }
        }

        public DateTime RecvdDate
        {
            get
            {
                return receivedDate;
            }

            set
            {
                receivedDate = value;
            }
        }

        public DateTime TransPeriod
        {
            get
            {
                return transPeriod;
            }

            set
            {
                transPeriod = value;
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

        public int ReportdGallons
        {
            get
            {
                return reportedGallons;
            }

            set
            {
                reportedGallons = value;
            }
        }

        public decimal AmountRecvd
        {
            get
            {
                return amountReceived;
            }

            set
            {
                amountReceived = value;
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
