/*
 * Holds fifteen values, mostly integers and text plus two timestamps, and converts them to and
 * from one delimited string. getString runs each value through DtoEncryptDecrypt.stringEncryption
 * and joins the results with "##" in a fixed order. setObject passes such a string to
 * stringDecryption and assigns the returned pieces back in that same order, so the two methods
 * must be edited together. DateTime.MinValue marks an absent date and travels as empty text. All
 * values but OfficeId and WorkStationId can be reached both through a property and through a
 * get/set method pair on the same field.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class McsCommentRelIrpDto
    {

        private int accountNbr;
        private int weightGroupNbr;
        private String applicationType;
        /// <summary>
        /// DateTime.MinValue is the "no date" value here: getString writes it as empty text and
        /// setObject turns empty text back into MinValue, so a new instance round-trips without a
        /// date.
        /// </summary>
        private DateTime commentExpDt = DateTime.MinValue;
        private int commentNbr;
        private String commentType;
        private int flExpCcyy;
        private int flExpMm;
        private int flNbr;
        /// <summary>
        /// Follows the same MinValue convention as commentExpDt and is handled the same way in
        /// getString and setObject.
        /// </summary>
        private DateTime lastUpdTs = DateTime.MinValue;
        private String lastUpdUserid;
        private int supNbr;
        private int vehId;
        private String officeId;
        private String workStationId;

        public McsCommentRelIrpDto()
        {
        }

        /// <summary>
        /// Copies every field from the given instance; the strings become shared references, which
        /// is harmless because .NET strings cannot change. Passing null throws
        /// NullReferenceException at the first read.
        /// </summary>
        public McsCommentRelIrpDto(McsCommentRelIrpDto mcsCommentRelIrp)
        {

            this.accountNbr = mcsCommentRelIrp.AccountNbr;
            this.applicationType = mcsCommentRelIrp.ApplicationType;
            this.commentExpDt = mcsCommentRelIrp.CommentExpDt;
            this.commentNbr = mcsCommentRelIrp.CommentNbr;
            this.commentType = mcsCommentRelIrp.CommentType;
            this.flExpCcyy = mcsCommentRelIrp.FlExpCcyy;
            // Reads the private field of the other instance directly, which C# allows within the
            // same class; the result equals reading its WeightGroupNbr property.
            this.weightGroupNbr = mcsCommentRelIrp.weightGroupNbr;
            this.flExpMm = mcsCommentRelIrp.FlExpMm;
            this.flNbr = mcsCommentRelIrp.FlNbr;
            this.lastUpdTs = mcsCommentRelIrp.LastUpdTs;
            this.lastUpdUserid = mcsCommentRelIrp.LastUpdUserid;
            this.supNbr = mcsCommentRelIrp.SupNbr;
            this.vehId = mcsCommentRelIrp.VehId;
            this.officeId = mcsCommentRelIrp.OfficeId;
            this.workStationId = mcsCommentRelIrp.WorkStationId;
        }

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        /// <summary>
        /// The get/set methods read and write the same backing fields as the matching properties,
        /// so a value set one way is seen the other way.
        /// </summary>
        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        public int WeightGroupNbr
        {
            get { return weightGroupNbr; }
            set { weightGroupNbr = value; }
        }

        public int getWeightGroupNbr()
        {
            return this.weightGroupNbr;
        }

        public void setWeightGroupNbr(int value)
        {
            this.weightGroupNbr = value;
        }
        public string ApplicationType
        {
            get { return applicationType; }
            set { applicationType = value; }
        }

        public String getApplicationType()
        {
            return this.applicationType;
        }

        public void setApplicationType(String value)
        {
            this.applicationType = value;
        }

        public DateTime CommentExpDt
        {
            get { return commentExpDt; }
            set { commentExpDt = value; }
        }

        public DateTime getCommentExpDt()
        {
            return this.commentExpDt;
        }

        public void setCommentExpDt(DateTime value)
        {
            this.commentExpDt = value;
        }

        public int CommentNbr
        {
            get { return commentNbr; }
            set { commentNbr = value; }
        }

        public int getCommentNbr()
        {
            return this.commentNbr;
        }

        public void setCommentNbr(int value)
        {
            this.commentNbr = value;
        }

        public String CommentType
        {
            get { return commentType; }
            set { commentType = value; }
        }

        public String getCommentType()
        {
            return this.commentType;
        }

        public void setCommentType(String value)
        {
            this.commentType = value;
        }

        public int FlExpCcyy
        {
            get { return flExpCcyy; }
            set { flExpCcyy = value; }
        }

        public int getFlExpCcyy()
        {
            return this.flExpCcyy;
        }

        public void setFlExpCcyy(int value)
        {
            this.flExpCcyy = value;
        }

        public int FlExpMm
        {
            get { return flExpMm; }
            set { flExpMm = value; }
        }

        public int getFlExpMm()
        {
            return this.flExpMm;
        }

        public void setFlExpMm(int value)
        {
            this.flExpMm = value;
        }

        public int FlNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }

        public int getFlNbr()
        {
            return this.flNbr;
        }

        public void setFlNbr(int value)
        {
            this.flNbr = value;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public String getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }

        public void setLastUpdUserid(String value)
        {
            this.lastUpdUserid = value;
        }

        public int SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public int getSupNbr()
        {
            return this.supNbr;
        }

        public void setSupNbr(int value)
        {
            this.supNbr = value;
        }

        public int VehId
        {
            get { return vehId; }
            set { vehId = value; }
        }

        public int getVehId()
        {
            return this.vehId;
        }

        public void setVehId(int value)
        {
            this.vehId = value;
        }

        public String OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public String WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        /// <summary>
        /// Builds the serialized form: each value is converted to text, encrypted separately and
        /// followed by "##". The order is AccountNbr, ApplicationType, CommentExpDt, CommentNbr,
        /// CommentType, FlExpCcyy, FlExpMm, FlNbr, LastUpdTs, LastUpdUserid, SupNbr, VehId,
        /// WeightGroupNbr, OfficeId, WorkStationId. This differs from the declaration order and
        /// must match the reads in setObject.
        /// </summary>
        public string getString()
        {

            String tempString = "";
            // The encryptor is created on each call and lives only in this method, so the DTO
            // keeps none of its state.
            DtoEncryptDecrypt tempEncDecrypt = new DtoEncryptDecrypt();
            try
            {

                // Integers become their decimal text before encryption; for example, AccountNbr
                // 1234 is encrypted as "1234" and read back by Convert.ToInt32 in setObject.
                tempString = tempString + tempEncDecrypt.stringEncryption(Convert.ToString(this.AccountNbr)) + "##";
                // Text is trimmed and null becomes empty text, so after a round trip a null reads
                // back as an empty string and leading or trailing spaces are gone.
                tempString = tempString + tempEncDecrypt.stringEncryption(this.ApplicationType == null ? "" : this.ApplicationType.Trim()) + "##";
                // An absent date (MinValue) is sent as empty text; any other date is formatted by
                // StringUtil.DateTimeToString, and setObject reads that output back with
                // StringUtil.ConvertToDateTime.
                tempString = tempString + tempEncDecrypt.stringEncryption(this.CommentExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CommentExpDt)) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(Convert.ToString(this.CommentNbr)) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.CommentType == null ? "" : this.CommentType.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(Convert.ToString(this.FlExpCcyy)) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(Convert.ToString(this.FlExpMm)) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(Convert.ToString(this.FlNbr)) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(Convert.ToString(this.VehId)) + "##";
                // WeightGroupNbr is the thirteenth piece here although its field is declared
                // second; setObject reads it at index 12.
                tempString = tempString + tempEncDecrypt.stringEncryption(Convert.ToString(this.weightGroupNbr)) + "##";
                // Convert.ToString on a string returns that same string, so OfficeId and
                // WorkStationId are neither trimmed nor turned from null into empty text before
                // encryption.
                tempString = tempString + tempEncDecrypt.stringEncryption(Convert.ToString(this.OfficeId)) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";

            }
            catch (Exception e)
            {
                // Rethrows the caught exception with throw e, so the stack trace callers see
                // begins at this method; no partial string is returned.
                throw e;
            }

            // Every piece, including the last, ends in "##", so fifteen values give fifteen
            // delimiters.
            return tempString;
        }

        /// <summary>
        /// Restores the fifteen values from a string made by getString: it decrypts the string with
        /// stringDecryption and assigns the pieces by position through a running index i.
        /// </summary>
        public void setObject(String tempString)
        {

            // Passed to stringDecryption; as the trailing note says, it is one more than the
            // fifteen pieces read below.
            int rowCount = 16;  //(1 + 15) ;
            String[] encString = new String[rowCount];
            DtoEncryptDecrypt tempEncDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                encString = tempEncDecrypt.stringDecryption(tempString, rowCount);

                // Convert.ToInt32 returns 0 for null but throws FormatException for empty or
                // non-numeric text, so a bad integer piece stops the load partway.
                this.AccountNbr = Convert.ToInt32(encString[i++]);
                // Text pieces are assigned exactly as stringDecryption returns them, with no
                // trimming or null handling here.
                this.ApplicationType = encString[i++];
                // Empty text restores MinValue without calling ConvertToDateTime; i is advanced in
                // a separate statement because the piece is read twice.
                this.CommentExpDt = encString[i] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(encString[i]); i++;
                this.CommentNbr = Convert.ToInt32(encString[i++]);
                this.CommentType = encString[i++];
                this.FlExpCcyy = Convert.ToInt32(encString[i++]);
                this.FlExpMm = Convert.ToInt32(encString[i++]);
                this.FlNbr = Convert.ToInt32(encString[i++]);
                this.LastUpdTs = encString[i] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(encString[i]); i++;
                this.LastUpdUserid = encString[i++];
                this.SupNbr = Convert.ToInt32(encString[i++]);
                this.VehId = Convert.ToInt32(encString[i++]);
                // Index 12 matches WeightGroupNbr's thirteenth place in getString.
                this.WeightGroupNbr = Convert.ToInt32(encString[i++]);
                this.OfficeId = encString[i++];
                this.WorkStationId = encString[i++];
            }
            catch (Exception e)
            {
                // Fields assigned before a failing conversion keep their new values, so after an
                // exception the object holds a mix of old and new data.
                throw e;
            }
        }
    }
}
