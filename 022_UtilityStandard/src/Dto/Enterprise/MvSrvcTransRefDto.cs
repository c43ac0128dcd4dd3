/*
 * Holds ten values in private fields behind plain get/set properties, and converts them to and
 * from one delimited text string. getString puts each field into text in a fixed order, encrypts
 * it through DtoEncryptDecrypt.stringEncryption and appends "##". setObject passes such text and
 * the count 10 to stringDecryption, then assigns the entries back in the same order, parsing
 * numbers and dates. Adding, removing or moving a field means changing getString, setObject,
 * fieldCount and the copy constructor together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvSrvcTransRefDto
    {
        //====================================
        //以下屬性係表格欄位。其字數與型別勿隨意變更，以免與資料庫不同而產生執行錯誤。
        //====================================

        private int can = 0;
        /// <summary>
        /// DateTime.MinValue is the unset marker that getString writes as empty text; lastUpdTs
        /// uses the same convention.
        /// </summary>
        private DateTime createTs = DateTime.MinValue;
        private string createUserid;
        private string keyIdx;
        private string keyNm;
        private DateTime lastUpdTs = DateTime.MinValue;
        private string lastUpdUserid;
        private int sessnId = 0;
        private int srvcTransId = 0;
        private string workstationId;


        /// <summary>
        /// Strings stay null and dates stay at DateTime.MinValue, and both serialize as empty text;
        /// the three ints serialize as "0".
        /// </summary>
        public MvSrvcTransRefDto()
        {

        }

        /// <summary>
        /// Copy 新增資料 
        /// </summary>
        /// <param name="mvSrvcTransRef"></param>
        public MvSrvcTransRefDto(MvSrvcTransRefDto mvSrvcTransRef)
        {
            // Copies field by field through the source's getters; a null source throws
            // NullReferenceException on this first read.
            this.can = mvSrvcTransRef.Can;
            this.createTs = mvSrvcTransRef.CreateTs;
            this.createUserid = mvSrvcTransRef.CreateUserid;
            this.keyIdx = mvSrvcTransRef.KeyIdx;
            this.keyNm = mvSrvcTransRef.KeyNm;
            this.lastUpdTs = mvSrvcTransRef.LastUpdTs;
            this.lastUpdUserid = mvSrvcTransRef.LastUpdUserid;
            this.sessnId = mvSrvcTransRef.SessnId;
            this.srvcTransId = mvSrvcTransRef.SrvcTransId;
            this.workstationId = mvSrvcTransRef.WorkstationId;
        }

        /// <summary>
        /// Property - Can
        /// </summary>
        public int Can
        {
            get
            {
                return can;
            }
            set
            {
                can = value;
            }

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
        /// Property - KeyIdx
        /// </summary>
        public string KeyIdx
        {
            get
            {
                return keyIdx;
            }
            set
            {
                keyIdx = value;
            }

        }

        /// <summary>
        /// Property - KeyNm
        /// </summary>
        public string KeyNm
        {
            get
            {
                return keyNm;
            }
            set
            {
                keyNm = value;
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
        /// Property - SessnId
        /// </summary>
        public int SessnId
        {
            get
            {
                return sessnId;
            }
            set
            {
                sessnId = value;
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
        /// Produces ten entries in declaration order, each the encrypted text of one field followed
        /// by "##", in the layout setObject expects.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncry = new DtoEncryptDecrypt();
            try
            {

                // Ints are never written as empty text: Can = 0 is written as "0", so
                // Convert.ToInt32 in setObject can parse it back.
                tempString += dtoEncry.stringEncryption(Convert.ToString(Can)) + "##";
                // An unset date becomes empty text. Otherwise DateTime.ToString() uses the current
                // culture's default format, so the text varies with the culture of the calling
                // machine.
                tempString += dtoEncry.stringEncryption(CreateTs == System.DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString += dtoEncry.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                // Null keys become empty text and others are trimmed, so " K1 " round-trips as
                // "K1".
                tempString += dtoEncry.stringEncryption(KeyIdx == null ? "" : KeyIdx.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(KeyNm == null ? "" : KeyNm.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString += dtoEncry.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(Convert.ToString(SessnId)) + "##";
                tempString += dtoEncry.stringEncryption(Convert.ToString(SrvcTransId)) + "##";
                // This is the last entry, and it too is followed by "##", so the output ends with
                // the delimiter.
                tempString += dtoEncry.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";


                return tempString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Overwrites all ten properties from text that getString produced; if a parse throws
        /// partway, the earlier assignments remain.
        /// </summary>
        public void setObject(String tempString)
        {
            // Equals the ten fields getString writes, and stringDecryption receives it along with
            // the text.
            int fieldCount = 10;
            String[] tempArray = new String[fieldCount];
            DtoEncryptDecrypt dtoEncry = new DtoEncryptDecrypt();

            try
            {

                int count = 0;
                // From here a running index maps entry 0 to Can through entry 9 to WorkstationId,
                // following getString's order.
                tempArray = dtoEncry.stringDecryption(tempString, fieldCount);

                // Convert.ToInt32 gives 0 for a null entry and throws FormatException for empty or
                // non-numeric text.
                this.Can = Convert.ToInt32(tempArray[count++]);
                // StringUtil.ConvertToDateTime parses the dates, including the empty text written
                // for DateTime.MinValue.
                this.CreateTs = StringUtil.ConvertToDateTime(tempArray[count++]);
                this.CreateUserid = tempArray[count++];
                this.KeyIdx = tempArray[count++];
                this.KeyNm = tempArray[count++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempArray[count++]);
                this.LastUpdUserid = tempArray[count++];
                this.SessnId = Convert.ToInt32(tempArray[count++]);
                this.SrvcTransId = Convert.ToInt32(tempArray[count++]);
                // After this read count reaches 10, matching fieldCount.
                this.WorkstationId = tempArray[count++];


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
