/*
 * Holds thirteen values in private fields behind plain get/set properties, and converts them to
 * and from one delimited text string. getString turns each field into text in declaration order,
 * encrypts each piece with DtoEncryptDecrypt.stringEncryption and appends "##". setObject passes
 * the text with a field count to stringDecryption and reads the entries back in the same order,
 * parsing ints, decimals and dates. The order must stay the same in getString, setObject and the
 * copy constructor, and the text for decimals and dates follows the current culture at both ends.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvTransFeeDistDto
    {
        //====================================
        //以下屬性係表格欄位。其字數與型別勿隨意變更，以免與資料庫不同而產生執行錯誤。
        //====================================
        private DateTime createTs = DateTime.MinValue;
        private string createUserid;
        /// <summary>
        /// Int fields start at 0 with or without an initializer, and getString always writes them
        /// as digits.
        /// </summary>
        private int finTransId = 0;
        private string glCd;
        private DateTime lastUpdTs = DateTime.MinValue;
        private string lastUpdUserid;
        /// <summary>
        /// Decimals start at 0 and are written through Convert.ToString, so an untouched amount
        /// serializes as "0".
        /// </summary>
        private decimal srvcFeeAmt;
        private decimal srvcFeePaid;
        private string srvcFeeType;
        private string workstationId;
        /// <summary>
        /// These three fields also come after workstationId in getString and setObject, so they are
        /// the last entries written and read.
        /// </summary>
        private string officeId;
        private int sessionNbr = 0;
        private int srvcTransId;


        /// <summary>
        /// Strings start null and dates start at DateTime.MinValue, and getString writes both as
        /// empty text.
        /// </summary>
        public MvTransFeeDistDto()
        {

        }

        /// <summary>
        /// Copy 新增資料 
        /// </summary>
        /// <param name="mvTransFeeDist"></param>
        public MvTransFeeDistDto(MvTransFeeDistDto mvTransFeeDist)
        {
            // Copies thirteen fields through the source's getters, so a null source throws
            // NullReferenceException here. Value-type fields are copied outright and strings are
            // immutable, so the copy and the source change independently afterwards.
            this.createTs = mvTransFeeDist.CreateTs;
            this.createUserid = mvTransFeeDist.CreateUserid;
            this.finTransId = mvTransFeeDist.FinTransId;
            this.glCd = mvTransFeeDist.GlCd;
            this.lastUpdTs = mvTransFeeDist.LastUpdTs;
            this.lastUpdUserid = mvTransFeeDist.LastUpdUserid;
            this.srvcFeeAmt = mvTransFeeDist.SrvcFeeAmt;
            this.srvcFeePaid = mvTransFeeDist.SrvcFeePaid;
            this.srvcFeeType = mvTransFeeDist.SrvcFeeType;
            this.workstationId = mvTransFeeDist.WorkstationId;
            this.officeId = mvTransFeeDist.OfficeId;
            this.sessionNbr = mvTransFeeDist.SessionNbr;
            this.srvcTransId = mvTransFeeDist.SrvcTransId;
        }

        /// <summary>
        /// Property - CreateTs
        /// </summary>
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

        /// <summary>
        /// Property - CreateUserid
        /// </summary>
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

        /// <summary>
        /// Property - FinTransId
        /// </summary>
        public int FinTransId
        {
            get
            {
                return finTransId;
            }
            set
            {
                finTransId = value;
            }

        }

        /// <summary>
        /// Property - GlCd
        /// </summary>
        public string GlCd
        {
            get
            {
                return glCd;
            }
            set
            {
                glCd = value;
            }

        }

        /// <summary>
        /// Property - LastUpdTs
        /// </summary>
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

        /// <summary>
        /// Property - LastUpdUserid
        /// </summary>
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

        /// <summary>
        /// Property - SrvcFeeAmt
        /// </summary>
        public decimal SrvcFeeAmt
        {
            get
            {
                return srvcFeeAmt;
            }
            set
            {
                srvcFeeAmt = value;
            }

        }

        /// <summary>
        /// Property - SrvcFeePaid
        /// </summary>
        public decimal SrvcFeePaid
        {
            get
            {
                return srvcFeePaid;
            }
            set
            {
                srvcFeePaid = value;
            }

        }

        /// <summary>
        /// Property - SrvcFeeType
        /// </summary>
        public string SrvcFeeType
        {
            get
            {
                return srvcFeeType;
            }
            set
            {
                srvcFeeType = value;
            }

        }

        /// <summary>
        /// Property - WorkstationId
        /// </summary>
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

        /// <summary>
        /// Property - OfficeId
        /// </summary>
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

        /// <summary>
        /// Property - SessionNbr
        /// </summary>
        public int SessionNbr
        {
            get
            {
                return sessionNbr;
            }
            set
            {
                sessionNbr = value;
            }

        }

        /// <summary>
        /// Property - SrvcTransId
        /// </summary>
        public int SrvcTransId
        {
            get
            {
                return srvcTransId;
            }
            set
            {
                srvcTransId = value;
            }

        }


        /// <summary>
        /// 轉文字
        /// </summary>
        public string getString()
        {
            // The output is thirteen encrypted entries, each followed by "##", in the order
            // setObject reads them.
            string tempString = "";
            DtoEncryptDecrypt dtoEncry = new DtoEncryptDecrypt();
            try
            {
                // An unset date (DateTime.MinValue) becomes empty text; other dates use
                // DateTime.ToString() in the current culture.
                tempString += dtoEncry.stringEncryption(CreateTs == System.DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                // Null becomes empty text and other strings are trimmed, so " X1 " comes back from
                // setObject as "X1".
                tempString += dtoEncry.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(Convert.ToString(FinTransId)) + "##";
                tempString += dtoEncry.stringEncryption(GlCd == null ? "" : GlCd.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString += dtoEncry.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                // The text depends on culture: 10.5m is written "10.5" with a period separator and
                // "10,5" with a comma, and setObject parses it with Convert.ToDecimal in the
                // current culture.
                tempString += dtoEncry.stringEncryption(Convert.ToString(SrvcFeeAmt)) + "##";
                tempString += dtoEncry.stringEncryption(Convert.ToString(SrvcFeePaid)) + "##";
                tempString += dtoEncry.stringEncryption(SrvcFeeType == null ? "" : SrvcFeeType.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                // int.ToString() gives the same digits as the Convert.ToString used elsewhere; 7
                // gives "7".
                tempString += dtoEncry.stringEncryption(SessionNbr.ToString()) + "##";
                // The thirteenth and last entry is also followed by "##".
                tempString += dtoEncry.stringEncryption(SrvcTransId.ToString()) + "##";
                return tempString;
            }
            catch (Exception ex)
            {
                // Failures reach the caller, and no string is returned.
                throw ex;
            }
        }

        /// <summary>
        /// 自文字恢復
        /// </summary>
        public void setObject(String tempString)
        {
            // Passed with the text to stringDecryption; the reads below use indexes 0 to 12 in
            // getString's order.
            int fieldCount = 14;
            String[] tempArray = new String[fieldCount];
            DtoEncryptDecrypt dtoEncry = new DtoEncryptDecrypt();

            try
            {
                int count = 0;
                // The returned array replaces the one allocated above. A running index then reads
                // the entries, so each assignment line must sit in the same position as its field
                // in getString.
                tempArray = dtoEncry.stringDecryption(tempString, fieldCount);

                // StringUtil.ConvertToDateTime receives the empty text written for
                // DateTime.MinValue as well as real dates.
                this.CreateTs = StringUtil.ConvertToDateTime(tempArray[count++]);
                this.CreateUserid = tempArray[count++];
                // Convert.ToInt32 gives 0 for a null entry and throws FormatException for empty or
                // non-numeric text.
                this.FinTransId = Convert.ToInt32(tempArray[count++]);
                this.GlCd = tempArray[count++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempArray[count++]);
                this.LastUpdUserid = tempArray[count++];
                // Convert.ToDecimal parses in the current culture: "10,5" becomes 10.5 where the
                // comma is the decimal separator, but 105 where it is a group separator.
                this.SrvcFeeAmt = Convert.ToDecimal(tempArray[count++]);
                this.SrvcFeePaid = Convert.ToDecimal(tempArray[count++]);
                this.SrvcFeeType = tempArray[count++];
                this.WorkstationId = tempArray[count++];
                this.OfficeId = tempArray[count++];
                this.SessionNbr = Convert.ToInt32(tempArray[count++]);
                // Index 12. If a parse above throws, the properties already assigned keep their
                // new values.
                this.SrvcTransId = Convert.ToInt32(tempArray[count++]);
            }
            catch (Exception ex)
            {
                // Rethrows to the caller without restoring the properties set earlier.
                throw ex;
            }
        }
    }
}
