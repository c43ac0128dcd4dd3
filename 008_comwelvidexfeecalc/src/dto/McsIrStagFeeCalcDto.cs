/*
 * Carries one record of staggered fee calculation data between callers: text codes, two
 * timestamps, a flag string and a count. Each value sits in a private field behind a plain get/set
 * property with no checks. An instance can be built empty and filled through the properties, or
 * built as a field-by-field copy of another instance. Nothing here reads from or writes to
 * storage, so filling and using the values is up to the callers.
 */
using System;

namespace com.welvidex.feecalc.dto
{
    public class McsIrStagFeeCalcDto
    {
        /// <summary>
        /// String fields start as null until their property is set, and the setters store null or
        /// empty text without complaint.
        /// </summary>
        private string calcClass;
        /// <summary>
        /// DateTime fields start as DateTime.MinValue, so an unset date cannot be told apart from
        /// one explicitly set to that value.
        /// </summary>
        private DateTime calcClassEffDt;
        private string feeChangeId;
        private string jurCd;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        /// <summary>
        /// Held as a string rather than a bool, so any text is accepted, and this class gives its
        /// values no meaning.
        /// </summary>
        private string stagRateChangeF;
        /// <summary>
        /// Starts at 0 and accepts any int, including negative values.
        /// </summary>
        private int stagRateCount;
        private string supportUserid;
        private string workstationId;

        public McsIrStagFeeCalcDto()
        {

        }

        /// <summary>
        /// Reads each source property and stores it in the matching field. Every field is a string,
        /// a DateTime or an int, which are immutable or value types, so later setting a property on
        /// either object leaves the other unchanged. A null argument throws NullReferenceException
        /// at the first read.
        /// </summary>
        public McsIrStagFeeCalcDto(McsIrStagFeeCalcDto mcsIrStagFeeCalc)
        {
            calcClass = mcsIrStagFeeCalc.CalcClass;
            calcClassEffDt = mcsIrStagFeeCalc.CalcClassEffDt;
            feeChangeId = mcsIrStagFeeCalc.FeeChangeId;
            jurCd = mcsIrStagFeeCalc.JurCd;
            lastUpdTs = mcsIrStagFeeCalc.LastUpdTs;
            lastUpdUserid = mcsIrStagFeeCalc.LastUpdUserid;
            officeId = mcsIrStagFeeCalc.OfficeId;
            stagRateChangeF = mcsIrStagFeeCalc.StagRateChangeF;
            stagRateCount = mcsIrStagFeeCalc.StagRateCount;
            supportUserid = mcsIrStagFeeCalc.SupportUserid;
            workstationId = mcsIrStagFeeCalc.WorkstationId;
        }

        public string CalcClass
        {
            get
            {
                return this.calcClass;
            }
            set
            {
                this.calcClass = value;
            }
        }

        public DateTime CalcClassEffDt
        {
            get
            {
                return this.calcClassEffDt;
            }
            set
            {
                this.calcClassEffDt = value;
            }
        }

        public string FeeChangeId
        {
            get
            {
                return feeChangeId;
            }
            set
            {
                this.feeChangeId = value;
            }
        }

        public string JurCd
        {
            get
            {
                return jurCd;
            }
            set
            {
                this.jurCd = value;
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
                this.lastUpdTs = value;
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
                this.lastUpdUserid = value;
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
                this.officeId = value;
            }
        }

        public string StagRateChangeF
        {
            get
            {
                return stagRateChangeF;
            }
            set
            {
                this.stagRateChangeF = value;
            }
        }

        public int StagRateCount
        {
            get
            {
                return stagRateCount;
            }
            set
            {
                this.stagRateCount = value;
            }
        }

        public string SupportUserid
        {
            get
            {
                return supportUserid;
            }
            set
            {
                this.supportUserid = value;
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
                this.workstationId = value;
            }
        }
    }
}
