using System;
 
  
using System;
using Utility.Standard.Util;
 
namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Class file for MCS_PERMIT_HANDWRITTEN
    /// </summary>
    public class McsPermitHandWrittenDto
    {
        #region Variable Declarations
        /// <summary>
        /// Only these four members have explicit backing fields; the rest are auto-properties with
        /// no logic. This class has no copy constructor and no getString or setObject, so it is not
        /// carried through the encrypted text form used by the other permit records.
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
        /// Property AccountNo
        /// Database column name: ACCOUNT_NBR
        ///</summary>

        public string AccountNo { get; set; }

 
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
        /// Property BankCd
        /// Database column name: BANK_NBR
        ///</summary>

        public string BankCd { get; set; }

 
        ///<summary>
        /// Property IssuedBy
        /// Database column name: ISSUED_BY
        ///</summary>

        public string IssuedBy { get; set; }

 
        ///<summary>
        /// Property IssuedDt
        /// Database column name: ISSUED_DT
        ///</summary>

        public DateTime IssuedDt { get; set; }

 
        ///<summary>
        /// Property DepositDt
        /// Database column name: DEPOSIT_DT
        ///</summary>

        public DateTime DepositDt { get; set; }

 
        ///<summary>
        /// Property Wgt
        /// Database column name: WGT
        ///</summary>

        public Int32 Wgt { get; set; }

 
        ///<summary>
        /// Property TotalFeeAmt
        /// Database column name: TOTAL_FEE_AMT
        ///</summary>

        public decimal TotalFeeAmt { get; set; }

 
        ///<summary>
        /// Property Status
        /// Database column name: STATUS
        ///</summary>

        public string Status { get; set; }

 
        ///<summary>
        /// Property BatchID
        /// Database column name: BATCH_ID
        ///</summary>

        public int BatchID { get; set; }


        ///<summary>
        /// Property WorkstationId
        /// Database column name: WORKSTATION_ID
        ///</summary>

        public string WorkstationId
        {
            // The member is spelled WorkstationId here but WorkStationId in the other permit
            // records. Code that maps members between these classes by name must treat the two
            // spellings as different names.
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
            // An unset LastUpdTs holds DateTime.MinValue, as do IssuedDt, DepositDt and CreateTs.
            // The serializing records treat that value as "no date".
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

 
        ///<summary>
        /// Property LastUpdUserId
        /// Database column name: LAST_UPD_USERID
        ///</summary>

        public string LastUpdUserId
        {
            // The property is named LastUpdUserId while its field is lastUpdUserid. Reflection or
            // name-based mapping sees only the property spelling.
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

        ///<summary>
        /// Property DepId
        /// Database column name: Dep_ID
        ///</summary>

        public Int32 DepId { get; set;}

        #endregion
    }
}
