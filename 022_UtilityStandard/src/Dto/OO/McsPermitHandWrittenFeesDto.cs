using System;
 
  
using System;
using Utility.Standard.Util;
 
namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Class file for MCS_PERMIT_HANDWRITTEN_FEES
    /// </summary>
    public class McsPermitHandWrittenFeesDto
    {
        #region Variable Declarations
        /// <summary>
        /// This uses the same backing-field layout as McsPermitHandWrittenDto and also has no text
        /// serialization. EVREVANManualPermitDto derives from this class, so every member here is
        /// part of that record as well.
        /// </summary>
        private string workstationId;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        #endregion
 
        #region Public Properties
 
        ///<summary>
        /// Property Jur
        /// Database column name: JUR
        ///</summary>

        public string Jur { get; set; }

 
        ///<summary>
        /// Property Permitcd
        /// Database column name: PERMIT_CD
        ///</summary>

        public string Permitcd { get; set; }

 
        ///<summary>
        /// Property PermitNbr
        /// Database column name: PERMIT_NBR
        ///</summary>

        public string PermitNbr { get; set; }

 
        ///<summary>
        /// Property FeeType
        /// Database column name: FEE_TYPE
        ///</summary>

        public string FeeType { get; set; }

 
        ///<summary>
        /// Property FeeSubType
        /// Database column name: FEE_SUB_TYPE
        ///</summary>

        public string FeeSubType { get; set; }

 
        ///<summary>
        /// Property FeeAmt
        /// Database column name: FEE_AMT
        ///</summary>

        public decimal FeeAmt { get; set; }


        ///<summary>
        /// Property WorkstationId
        /// Database column name: WORKSTATION_ID
        ///</summary>

        public string WorkstationId
        {
            // This is spelled WorkstationId, not WorkStationId as in the serializing permit
            // records, so name-based mapping has to match this spelling.
            get { return workstationId; }
            set { workstationId = value; }
        }

        ///<summary>
        /// Property CreateTs
        /// Database column name: CREATE_TS
        ///</summary>

        public DateTime CreateTs { get; set; }

 
        ///<summary>
        /// Property CreateUserId
        /// Database column name: CREATE_USERID
        ///</summary>

        public string CreateUserId { get; set; }

 
        ///<summary>
        /// Property LastUpdTs
        /// Database column name: LAST_UPD_TS
        ///</summary>

        public DateTime LastUpdTs
        {
            // An unset LastUpdTs, like CreateTs, holds DateTime.MinValue, and an unset FeeAmt
            // holds 0.
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

 
        ///<summary>
        /// Property LastUpdUserId
        /// Database column name: LAST_UPD_USERID
        ///</summary>

        public string LastUpdUserId
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

 
        ///<summary>
        /// Property OfficeId
        /// Database column name: OFFICE_ID
        ///</summary>

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        #endregion
    }
}
