/*
 * Holds fifteen values in private fields behind plain get/set properties, and converts them to and
 * from one delimited text string. getString walks the fields in a fixed order and turns each into
 * text: null becomes empty, strings are trimmed, DateTime.MinValue becomes empty, and numbers go
 * through Convert.ToString. Each piece is passed through DtoEncryptDecrypt.stringEncryption and
 * followed by "##". setObject hands such a string and the count 15 to stringDecryption, then
 * assigns the returned entries back in the same order, parsing numbers and dates. The two methods
 * share only that field order and count, so adding, removing or moving a field means changing both
 * and the copy constructor.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvSrvcTransLogDto
    {
        //====================================
        //以下屬性係表格欄位。其字數與型別勿隨意變更，以免與資料庫不同而產生執行錯誤。
        //====================================

        private string actionGrp;
        private string boInd;
        /// <summary>
        /// Numeric fields start at 0 and have no null state, so getString always writes them as
        /// digits; a new object serializes Can as "0".
        /// </summary>
        private int can = 0;
        /// <summary>
        /// DateTime.MinValue marks an unset timestamp: getString writes it as empty text rather
        /// than a date, and lastUpdTs follows the same rule.
        /// </summary>
        private DateTime createTs = DateTime.MinValue;
        private string createUserid;
        private string imgAfterRef;
        private string imgBeforeRef;
        private DateTime lastUpdTs = DateTime.MinValue;
        private string lastUpdUserid;
        private int sessnId = 0;
        private int srvcTransId = 0;
        private string tabActionInd;
        private string tabName;
        /// <summary>
        /// There is no initializer, but as an int it still starts at 0 like the other numeric
        /// fields.
        /// </summary>
        private int transLogNbr;
        private string workstationId;


        /// <summary>
        /// Leaves every string null and every date at DateTime.MinValue, which getString writes as
        /// empty text, so a blank object serializes to fifteen entries, each the stringEncryption
        /// of "" or "0".
        /// </summary>
        public MvSrvcTransLogDto()
        {

        }

        /// <summary>
        /// Copy 新增資料 
        /// </summary>
        /// <param name="mvSrvcTransLog"></param>
        public MvSrvcTransLogDto(MvSrvcTransLogDto mvSrvcTransLog)
        {
            // Copies field by field through the source's public getters, so a null argument throws
            // NullReferenceException on this first read. Strings are shared by reference, which
            // does no harm because they are immutable: setting a property on the copy later leaves
            // the source unchanged.
            this.actionGrp = mvSrvcTransLog.ActionGrp;
            this.boInd = mvSrvcTransLog.BoInd;
            this.can = mvSrvcTransLog.Can;
            this.createTs = mvSrvcTransLog.CreateTs;
            this.createUserid = mvSrvcTransLog.CreateUserid;
            this.imgAfterRef = mvSrvcTransLog.ImgAfterRef;
            this.imgBeforeRef = mvSrvcTransLog.ImgBeforeRef;
            this.lastUpdTs = mvSrvcTransLog.LastUpdTs;
            this.lastUpdUserid = mvSrvcTransLog.LastUpdUserid;
            this.sessnId = mvSrvcTransLog.SessnId;
            this.srvcTransId = mvSrvcTransLog.SrvcTransId;
            this.tabActionInd = mvSrvcTransLog.TabActionInd;
            this.tabName = mvSrvcTransLog.TabName;
            this.transLogNbr = mvSrvcTransLog.TransLogNbr;
            this.workstationId = mvSrvcTransLog.WorkstationId;
        }

        /// <summary>
        /// Property - ActionGrp
        /// </summary>
        public string ActionGrp
        {
            get
            {
                return actionGrp;
            }
            set
            {
                actionGrp = value;
            }

        }

        /// <summary>
        /// Property - BoInd
        /// </summary>
        public string BoInd
        {
            get
            {
                return boInd;
            }
            set
            {
                boInd = value;
            }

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
        /// Property - ImgAfterRef
        /// </summary>
        public string ImgAfterRef
        {
            get
            {
                return imgAfterRef;
            }
            set
            {
                imgAfterRef = value;
            }

        }

        /// <summary>
        /// Property - ImgBeforeRef
        /// </summary>
        public string ImgBeforeRef
        {
            get
            {
                return imgBeforeRef;
            }
            set
            {
                imgBeforeRef = value;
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
        /// Property - TabActionInd
        /// </summary>
        public string TabActionInd
        {
            get
            {
                return tabActionInd;
            }
            set
            {
                tabActionInd = value;
            }

        }

        /// <summary>
        /// Property - TabName
        /// </summary>
        public string TabName
        {
            get
            {
                return tabName;
            }
            set
            {
                tabName = value;
            }

        }

        /// <summary>
        /// Property - TransLogNbr
        /// </summary>
        public int TransLogNbr
        {
            get
            {
                return transLogNbr;
            }
            set
            {
                transLogNbr = value;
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
        /// Builds the text that setObject reads back. For each of the fifteen fields, in
        /// declaration order, the text is encrypted on its own and then followed by "##", so the
        /// delimiter stays outside the encrypted pieces.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            // A fresh helper is created on each call, and the DTO keeps no state between getString
            // and setObject.
            DtoEncryptDecrypt dtoEncry = new DtoEncryptDecrypt();
            try
            {
                // Null becomes empty text and other strings are trimmed, so "  AB " comes back
                // from a round trip as "AB" and the surrounding spaces are lost.
                tempString += dtoEncry.stringEncryption(ActionGrp == null ? "" : ActionGrp.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(BoInd == null ? "" : BoInd.Trim()) + "##";
                // Convert.ToString on an int gives plain digits: Can = 42 gives "42", which
                // Convert.ToInt32 in setObject reads back as 42.
                tempString += dtoEncry.stringEncryption(Convert.ToString(Can)) + "##";
                // An unset date is written as empty text. Any other date uses DateTime.ToString()
                // in the current culture's default format, so the text depends on the culture of
                // the machine making the call.
                tempString += dtoEncry.stringEncryption(CreateTs == System.DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString += dtoEncry.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(ImgAfterRef == null ? "" : ImgAfterRef.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(ImgBeforeRef == null ? "" : ImgBeforeRef.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString += dtoEncry.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(Convert.ToString(SessnId)) + "##";
                tempString += dtoEncry.stringEncryption(Convert.ToString(SrvcTransId)) + "##";
                tempString += dtoEncry.stringEncryption(TabActionInd == null ? "" : TabActionInd.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(TabName == null ? "" : TabName.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(Convert.ToString(TransLogNbr)) + "##";
                // The last field also gets "##", so the result always ends with the delimiter.
                tempString += dtoEncry.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";

                return tempString;
            }
            catch (Exception ex)
            {
                // Any exception from the helper or a conversion reaches the caller, and no string
                // is returned.
                throw ex;
            }
        }

        /// <summary>
        /// Restores all fifteen properties from text produced by getString, overwriting what they
        /// held before; if a parse throws partway, the properties assigned before it keep their new
        /// values.
        /// </summary>
        public void setObject(String tempString)
        {
            // Must equal the number of fields getString writes (fifteen); it is passed to
            // stringDecryption along with the text.
            int fieldCount = 15;
            String[] tempArray = new String[fieldCount];
            DtoEncryptDecrypt dtoEncry = new DtoEncryptDecrypt();

            try
            {
                int count = 0;
                // The returned array replaces the one allocated above, and a running index then
                // reads it: index 0 is ActionGrp and index 14 is WorkstationId.
                tempArray = dtoEncry.stringDecryption(tempString, fieldCount);

                // These assignments must follow getString's order exactly. Swapping two string
                // lines puts values into the wrong properties with no error, while a shift that
                // reaches a numeric line usually throws when it parses.
                this.ActionGrp = tempArray[count++];
                this.BoInd = tempArray[count++];
                // Convert.ToInt32 returns 0 for a null entry but throws FormatException for empty
                // or non-numeric text such as "" or "abc".
                this.Can = Convert.ToInt32(tempArray[count++]);
                // StringUtil.ConvertToDateTime receives the same text getString wrote, including
                // the empty text used for DateTime.MinValue.
                this.CreateTs = StringUtil.ConvertToDateTime(tempArray[count++]);
                this.CreateUserid = tempArray[count++];
                this.ImgAfterRef = tempArray[count++];
                this.ImgBeforeRef = tempArray[count++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempArray[count++]);
                this.LastUpdUserid = tempArray[count++];
                this.SessnId = Convert.ToInt32(tempArray[count++]);
                this.SrvcTransId = Convert.ToInt32(tempArray[count++]);
                this.TabActionInd = tempArray[count++];
                this.TabName = tempArray[count++];
                this.TransLogNbr = Convert.ToInt32(tempArray[count++]);
                // Reads index 14, the last of the fifteen entries; count ends at 15, equal to
                // fieldCount.
                this.WorkstationId = tempArray[count++];


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
