/*
 * Holds one transmittal tracking record as private fields behind plain get/set properties, with no
 * checks or derived values. Its int FuelTransId and PaymntTransId share names and types with the
 * ids in IfTransmittalFuelDto and IfTransmittalPaymentDto. Nothing here loads or validates those
 * objects, so any link is kept by the code that fills them. TransmittalId is a separate int from
 * TrnsmittalSeq.
 */
using System;

namespace Utility.Standard.Dto.IFTA
{
    public class IfTransmittalTrackingDto
    {
        /// <summary>
        /// AppId is a free string and stays null until set.
        /// </summary>
        private string appId;
        /// <summary>
        /// TrnsmittalYr and TrnsmittalMnth are short, so an int needs an explicit cast. The month
        /// has no 1 to 12 range check, and an unset month reads as 0.
        /// </summary>
        private short trnsmittalYr;
        /// <summary>
        /// The field is spelled transmittalMnth while its property is TrnsmittalMnth, and both
        /// names refer to the same stored value.
        /// </summary>
        private short transmittalMnth;
        private string jur;
        private string transGrp;
        /// <summary>
        /// toia_fromia_ind keeps its lower-case underscore spelling in the Toia_fromia_ind
        /// property. It is a free string with no list of allowed values.
        /// </summary>
        private string toia_fromia_ind;
        /// <summary>
        /// TrnsmittalSeq is an int the caller assigns, and the class neither increments it nor
        /// checks it against other records.
        /// </summary>
        private int trnsmittalSeq;
        /// <summary>
        /// TransDt, VoucherReqDt, TransPrintDt and TransMailDt are non-nullable DateTime, so a date
        /// never set reads as DateTime.MinValue. Callers must test for that value, not for null.
        /// </summary>
        private DateTime transDt;
        private DateTime voucherReqDt;
        /// <summary>
        /// LateF is a string flag, so whatever text is assigned is kept without any conversion to
        /// bool.
        /// </summary>
        private string lateF;
        private int fuelTransId;
        private int paymntTransId;
        private DateTime transPrintDt;
        private DateTime transMailDt;
        /// <summary>
        /// TransM is decimal, like PayM in IfTransmittalPaymentDto and AmountRecvd in
        /// IfTransmittalTrackDto, and unlike the double amounts in IfTransmittalReportVO.
        /// </summary>
        private decimal transM;
        /// <summary>
        /// Comment is free text with no length limit or trimming in this class.
        /// </summary>
        private string comment;
        /// <summary>
        /// LastUpdTs, LastUpdUserid, CreateTs, CreateUserid, OfficeId and WorkstationId are only
        /// stored. Nothing here fills in the current time or user.
        /// </summary>
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int transmittalId;
        private DateTime createTs;
        private string createUserid;
        private string officeId;
        private string workstationId;
        public string AppId
        {
            get
            {
                return appId;
            }

            set
            {
                appId = value;
            }
        }

        public short TrnsmittalYr
        {
            get
            {
                return trnsmittalYr;
            }

            set
            {
                trnsmittalYr = value;
            }
        }

        public short TrnsmittalMnth
        {
            get
            {
                return transmittalMnth;
            }

            set
            {
                transmittalMnth = value;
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

        public string TransGrp
        {
            get
            {
                return transGrp;
            }

            set
            {
                transGrp = value;
            }
        }

        public string Toia_fromia_ind
        {
            get
            {
                return toia_fromia_ind;
            }

            set
            {
                toia_fromia_ind = value;
            }
        }

        public int TrnsmittalSeq
        {
            get
            {
                return trnsmittalSeq;
            }

            set
            {
                trnsmittalSeq = value;
            }
        }

        public DateTime TransDt
        {
            get
            {
                return transDt;
            }

            set
            {
                transDt = value;
            }
        }

        public DateTime VoucherReqDt
        {
            get
            {
                return voucherReqDt;
            }

            set
            {
                voucherReqDt = value;
            }
        }

        public string LateF
        {
            get
            {
                return lateF;
            }

            set
            {
                lateF = value;
            }
        }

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

        public int PaymntTransId
        {
            get
            {
                return paymntTransId;
            }

            set
            {
                paymntTransId = value;
            }
        }

        public DateTime TransPrintDt
        {
            get
            {
                return transPrintDt;
            }

            set
            {
                transPrintDt = value;
            }
        }

        public DateTime TransMailDt
        {
            get
            {
                return transMailDt;
            }

            set
            {
                transMailDt = value;
            }
        }

        public decimal TransM
        {
            get
            {
                return transM;
            }

            set
            {
                transM = value;
            }
        }

        public string Comment
        {
            get
            {
                return comment;
            }

            set
            {
                comment = value;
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

        public int TransmittalId
        {
            get
            {
                return transmittalId;
            }

            set
            {
                transmittalId = value;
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
