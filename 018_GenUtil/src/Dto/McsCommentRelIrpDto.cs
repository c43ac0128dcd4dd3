/*
 * Holds one comment-relation record as thirteen fields and converts it to and from a single
 * delimited text form. Each field has a property plus a get/set method pair over the same private
 * field, so either style reads and writes the same state. getString turns each field into text,
 * passes it through DtoEncryptDecrypt.stringEncryption and appends "##" after it. setObject gives
 * the whole string to stringDecryption with an expected count of 13 and parses the pieces back by
 * position. Both methods must list the fields in the same order, so a new field means editing both
 * methods and the count.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto
{
    public class McsCommentRelIrpDto
    {
        private int accountNbr;
        private int weightGroupNbr;
        private string applicationType;
        /// <summary>
        /// DateTime.MinValue stands for no date here: getString writes it as an empty segment and
        /// setObject turns an empty segment back into MinValue.
        /// </summary>
        private DateTime commentExpDt;
        private int commentNbr;
        private string commentType;

        private int flExpCcyy;
        private int flExpMm;
        private int flNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int supNbr;
        private int vehId;

        /// <summary>
        /// Leaves ints at 0, strings null and dates at DateTime.MinValue, which getString writes as
        /// "0", "" and "" respectively.
        /// </summary>
        public McsCommentRelIrpDto()
        {
        }

        /// <summary>
        /// Copies all thirteen fields one at a time from the source, so the copy starts with
        /// identical state; a null argument throws NullReferenceException on the first read.
        /// </summary>
        public McsCommentRelIrpDto(McsCommentRelIrpDto mcsCommentRelIrp)
        {
            accountNbr = mcsCommentRelIrp.AccountNbr;
            applicationType = mcsCommentRelIrp.ApplicationType;
            commentExpDt = mcsCommentRelIrp.CommentExpDt;
            commentNbr = mcsCommentRelIrp.CommentNbr;
            commentType = mcsCommentRelIrp.CommentType;

            flExpCcyy = mcsCommentRelIrp.FlExpCcyy;
            // Reads the source's private field directly, which C# allows inside the same class;
            // the value equals what WeightGroupNbr would return.
            weightGroupNbr = mcsCommentRelIrp.weightGroupNbr;
            flExpMm = mcsCommentRelIrp.FlExpMm;
            flNbr = mcsCommentRelIrp.FlNbr;
            lastUpdTs = mcsCommentRelIrp.LastUpdTs;
            lastUpdUserid = mcsCommentRelIrp.LastUpdUserid;
            supNbr = mcsCommentRelIrp.SupNbr;
            vehId = mcsCommentRelIrp.VehId;
        }

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        public int getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }

        public int WeightGroupNbr
        {
            get { return weightGroupNbr; }
            set { weightGroupNbr = value; }
        }
        public int getWeightGroupNbr()
        {
            return weightGroupNbr;
        }

        public void setWeightGroupNbr(int value)
        {
            weightGroupNbr = value;
        }

        public string ApplicationType
        {
            get { return applicationType; }
            set { applicationType = value; }
        }
        public string getApplicationType()
        {
            return applicationType;
        }

        public void setApplicationType(string value)
        {
            applicationType = value;
        }

        public DateTime CommentExpDt
        {
            get { return commentExpDt; }
            set { commentExpDt = value; }
        }
        public DateTime getCommentExpDt()
        {
            return commentExpDt;
        }

        public void setCommentExpDt(DateTime value)
        {
            commentExpDt = value;
        }

        public int CommentNbr
        {
            get { return commentNbr; }
            set { commentNbr = value; }
        }
        public int getCommentNbr()
        {
            return commentNbr;
        }

        public void setCommentNbr(int value)
        {
            commentNbr = value;
        }

        public string CommentType
        {
            get { return commentType; }
            set { commentType = value; }
        }
        public string getCommentType()
        {
            return commentType;
        }

        public void setCommentType(string value)
        {
            commentType = value;
        }

        public int FlExpCcyy
        {
            get { return flExpCcyy; }
            set { flExpCcyy = value; }
        }
        public int getFlExpCcyy()
        {
            return flExpCcyy;
        }

        public void setFlExpCcyy(int value)
        {
            flExpCcyy = value;
        }

        public int FlExpMm
        {
            get { return flExpMm; }
            set { flExpMm = value; }
        }
        public int getFlExpMm()
        {
            return flExpMm;
        }

        public void setFlExpMm(int value)
        {
            flExpMm = value;
        }

        public int FlNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }
        public int getFlNbr()
        {
            return flNbr;
        }

        public void setFlNbr(int value)
        {
            flNbr = value;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        public string getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(string value)
        {
            lastUpdUserid = value;
        }

        public int SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }
        public int getSupNbr()
        {
            return supNbr;
        }

        public void setSupNbr(int value)
        {
            supNbr = value;
        }

        public int VehId
        {
            get { return vehId; }
            set { vehId = value; }
        }
        public int getVehId()
        {
            return vehId;
        }

        public void setVehId(int value)
        {
            vehId = value;
        }

        /// <summary>
        /// Builds the string segment by segment in a fixed order; setObject depends on that order,
        /// and weightGroupNbr comes last even though it is declared second.
        /// </summary>
        public string  getString()
        {
            string tempString = "";
            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
            try
            {
                // Numbers are converted with Convert.ToString before encryption, e.g. AccountNbr
                // 1234 is encrypted as the text "1234".
                tempString = tempString + enc.stringEncryption(
                    Convert.ToString(AccountNbr) ) + "##";
                // A null string is written as "" and any other string is trimmed, so after a round
                // trip a null ApplicationType comes back as "" and " AB " comes back as "AB".
                tempString = tempString + enc.stringEncryption(
                    ApplicationType == null ? "" : ApplicationType.Trim() ) + "##";
                // The MinValue check keeps an unset date as an empty segment instead of passing it
                // to StringUtil.DateTimeToString.
                tempString = tempString + enc.stringEncryption(
                    CommentExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CommentExpDt) ) + "##";
                tempString = tempString + enc.stringEncryption(
                    Convert.ToString(CommentNbr) ) + "##";
                tempString = tempString + enc.stringEncryption(
                    CommentType == null ? "" : CommentType.Trim()) + "##";

                tempString = tempString + enc.stringEncryption(
                    Convert.ToString(FlExpCcyy) ) + "##";
                tempString = tempString + enc.stringEncryption(
                    Convert.ToString(FlExpMm) ) + "##";
                tempString = tempString + enc.stringEncryption(
                    Convert.ToString(FlNbr) ) + "##";
                tempString = tempString + enc.stringEncryption(
                    LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs) ) + "##";
                tempString = tempString + enc.stringEncryption(
                    LastUpdUserid == null ? "" : LastUpdUserid.Trim() ) + "##";
                tempString = tempString + enc.stringEncryption(
                    Convert.ToString(SupNbr) ) + "##";
                tempString = tempString + enc.stringEncryption(
                    Convert.ToString(VehId) ) + "##";
                // The separator follows the last segment too, so the finished string always ends
                // with "##".
                tempString = tempString + enc.stringEncryption(
                    Convert.ToString(weightGroupNbr) ) + "##";
               

            }

            catch (Exception e)
            {
                // Rethrows whatever encryption or conversion raised; the caller receives the
                // exception and no partial string is returned.
                throw e;
            }

            return tempString;
        }

        /// <summary>
        /// Fills this instance from a string made by getString, assigning fields in the order they
        /// were written.
        /// </summary>
        public void setObject(string tempString)
        {
            // This count must match the thirteen segments getString writes and is handed to
            // stringDecryption.
            int len = 13;
            string[] strTemp = new string[len];

            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // Replaces the empty array created above with the decrypted pieces.
                strTemp = enc.stringDecryption(tempString, len);
                AccountNbr = Convert.ToInt32(strTemp[i++]);
                ApplicationType = strTemp[i++];
                // The index is used twice in this expression, once for the empty test and once for
                // the parse, so it is advanced on the next line instead of with i++.
                CommentExpDt = (strTemp[i] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(strTemp[i]));
                i++;
                // Convert.ToInt32 returns 0 for a null piece but throws FormatException for "" or
                // non-numeric text, and any such exception stops the remaining assignments.
                CommentNbr = Convert.ToInt32(strTemp[i++]);
                CommentType = (strTemp[i++]);
                FlExpCcyy = Convert.ToInt32(strTemp[i++]);
                FlExpMm = Convert.ToInt32(strTemp[i++]);
                FlNbr = Convert.ToInt32(strTemp[i++]);
                // Same empty-to-MinValue rule as CommentExpDt, and again the index advances on a
                // separate line.
                LastUpdTs = (strTemp[i] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(strTemp[i]));
                i++;
                LastUpdUserid = (strTemp[i++]);
                SupNbr = Convert.ToInt32(strTemp[i++]);
                VehId = Convert.ToInt32(strTemp[i++]);
                // Read last to match its position at the end of getString.
                WeightGroupNbr = Convert.ToInt32(strTemp[i++]);
                
            }

            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
