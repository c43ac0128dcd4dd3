/*
 * Holds one service fee type record (description, dates, audit user ids and timestamps, GL and
 * disbursement codes, flags and a decimal amount) and converts it to and from a single string.
 * getString passes fifteen values through DtoEncryptDecrypt.stringEncryption in a fixed order and
 * appends "##" after each one. setObject hands such a string and the count 15 to stringDecryption,
 * then assigns the returned entries back by position. The two methods are linked only by that
 * shared order, so the sequences in both must stay identical.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class CdSrvcFeeTypeDto
    {
        private string cdDesc;
        private DateTime oldSrvcExpDate;
        private DateTime cdExpDt;
        private DateTime createTs;
        private string createUserid;
        private string feeDisburseCd;
        private string feeGlCd;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string orSupervisorF;
        private string overrideF;
        private decimal srvcFeeAmt;
        private string srvcFeeType;
        private DateTime srvcFeeTypeEffDt;
        private string workstationId;
        private string applicationType;

        public CdSrvcFeeTypeDto()
        {
        }

        /// <summary>
        /// Copies field values from the given instance. Every copied value is a string, a DateTime
        /// or a decimal, so the new object shares no mutable state with the source. A null argument
        /// throws NullReferenceException at the first read.
        /// </summary>
        public CdSrvcFeeTypeDto(CdSrvcFeeTypeDto cdSrvcFeeType)
        {
            cdDesc = cdSrvcFeeType.CdDesc;
            cdExpDt = cdSrvcFeeType.CdExpDt;
            createTs = cdSrvcFeeType.CreateTs;
            createUserid = cdSrvcFeeType.CreateUserid;
            feeDisburseCd = cdSrvcFeeType.FeeDisburseCd;
            feeGlCd = cdSrvcFeeType.FeeGlCd;
            lastUpdTs = cdSrvcFeeType.LastUpdTs;
            lastUpdUserid = cdSrvcFeeType.LastUpdUserid;
            orSupervisorF = cdSrvcFeeType.OrSupervisorF;
            overrideF = cdSrvcFeeType.OverrideF;
            srvcFeeAmt = cdSrvcFeeType.SrvcFeeAmt;
            srvcFeeType = cdSrvcFeeType.SrvcFeeType;
            srvcFeeTypeEffDt = cdSrvcFeeType.SrvcFeeTypeEffDt;
            workstationId = cdSrvcFeeType.WorkstationId;
            applicationType = cdSrvcFeeType.ApplicationType;
        }

        public string CdDesc
        {
            get { return cdDesc; }
            set { cdDesc = value; }
        }

        public DateTime OldSrvcExpDate
        {
            get { return oldSrvcExpDate; }
            set { oldSrvcExpDate = value; }
        }

        public DateTime CdExpDt
        {
            get { return cdExpDt; }
            set { cdExpDt = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public string FeeDisburseCd
        {
            get { return feeDisburseCd; }
            set { feeDisburseCd = value; }
        }

        public string FeeGlCd
        {
            get { return feeGlCd; }
            set { feeGlCd = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public string OrSupervisorF
        {
            get { return orSupervisorF; }
            set { orSupervisorF = value; }
        }

        public string OverrideF
        {
            get { return overrideF; }
            set { overrideF = value; }
        }

        public decimal SrvcFeeAmt
        {
            get { return srvcFeeAmt; }
            set { srvcFeeAmt = value; }
        }

        public string SrvcFeeType
        {
            get { return srvcFeeType; }
            set { srvcFeeType = value; }
        }

        public DateTime SrvcFeeTypeEffDt
        {
            get { return srvcFeeTypeEffDt; }
            set { srvcFeeTypeEffDt = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string ApplicationType
        {
            get { return applicationType; }
            set { applicationType = value; }
        }

        public string getString()
        {
            // Starts empty and grows by one encoded entry plus "##" per field, so a complete
            // result always ends with "##".
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Entries are appended in the order setObject reads them. Moving one line here
                // without the same move there shifts every later field. Null strings become empty
                // and other strings are trimmed before encoding, so "  Late fee " is stored as
                // "Late fee" and a round trip never restores the outer spaces.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CdDesc == null ? "" : CdDesc.Trim()) + "##"; 
              // DateTime.MinValue, the value of an unset DateTime, is written as an empty entry.
              // Other dates use the current culture's default format, which has no fractional
              // seconds, so 10:15:30.750 comes back as 10:15:30.
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(CdExpDt == DateTime.MinValue ? "" : CdExpDt.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(FeeDisburseCd == null ? "" : FeeDisburseCd.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(FeeGlCd == null ? "" : FeeGlCd.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(OrSupervisorF == null ? "" : OrSupervisorF.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(OverrideF == null ? "" : OverrideF.Trim()) + "##"; 
              // The amount is always written, even when zero. Convert.ToString uses the current
              // culture, so 12.5 may appear as "12.5" or "12,5" and must be read back under the
              // same culture.
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SrvcFeeAmt)) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(SrvcFeeType == null ? "" : SrvcFeeType.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(SrvcFeeTypeEffDt == DateTime.MinValue ? "" : SrvcFeeTypeEffDt.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(ApplicationType == null ? "" : ApplicationType.Trim()) + "##"; 
          }
            catch (System.Exception nex)
          {
            // Any exception from the helper ends the call, so the caller never receives a partial
            // string.
            throw nex;
          }
      return tempString; 
        }
        public void setObject(string tempString)
        {
            // Must equal both the number of values getString writes and the number of reads below,
            // which is 15.
            int noPa = 15;
            string[] paValues = new string[noPa];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int paInd = 0;
                // The array created above is replaced by the one stringDecryption returns. If that
                // array holds fewer than fifteen entries, the first read past its end throws
                // IndexOutOfRangeException.
                paValues = dtoEncryptDecrypt.stringDecryption(tempString, noPa);
                // paInd advances once per property, so the entries map to properties strictly by
                // position, in getString's write order.
                CdDesc = paValues[paInd++]; 
              CdExpDt = StringUtil.ConvertToDateTime(paValues[paInd++]); 
              CreateTs = StringUtil.ConvertToDateTime(paValues[paInd++]); 
              CreateUserid = paValues[paInd++]; 
              FeeDisburseCd = paValues[paInd++]; 
              FeeGlCd = paValues[paInd++]; 
              LastUpdTs = StringUtil.ConvertToDateTime(paValues[paInd++]); 
              LastUpdUserid = paValues[paInd++]; 
              OrSupervisorF = paValues[paInd++]; 
              OverrideF = paValues[paInd++]; 
              // getString always writes a number here, so strings it produced parse. An empty
              // entry would make Convert.ToDecimal throw FormatException.
              SrvcFeeAmt = Convert.ToDecimal(paValues[paInd++]); 
              SrvcFeeType = paValues[paInd++]; 
              SrvcFeeTypeEffDt = StringUtil.ConvertToDateTime(paValues[paInd++]); 
              WorkstationId = paValues[paInd++]; 
              ApplicationType = paValues[paInd++]; 
          }
            catch (System.Exception nex)
          {
            // Properties assigned before the failing entry keep their new values, so a failed call
            // can leave the object partly updated.
            throw nex;
          }
      }
    }
}
