/*
 * Holds one permit web-process record and converts it to and from an encrypted string. getString
 * encrypts each value through DtoEncryptDecrypt and appends "##" after it. setObject decrypts such
 * a string and assigns the parts back in the same order. The first twelve fields have a property
 * plus Java-style get/set methods over one backing field, and the last seven have only properties.
 * A copy constructor duplicates all nineteen fields.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{

    /// <summary>
    /// No setter checks its value. The three short fields limit PermitCcyy, SupNbr and PermitMm to
    /// the range -32768 to 32767.
    /// </summary>
    public class PermitWebProcessDto
    {
        /// <summary>
        /// accountNbr, seqNbr, uid1 and applicationNbr are ints that start at 0 and are written as
        /// decimal text.
        /// </summary>
        private int accountNbr;
        /// <summary>
        /// The three DateTime fields start at DateTime.MinValue, which getString writes as an empty
        /// segment.
        /// </summary>
        private DateTime createTs;
        private string imagefile;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        /// <summary>
        /// setObject parses this field with Convert.ToInt16, which throws an OverflowException for
        /// values outside the short range.
        /// </summary>
        private short permitCcyy;
        private string permitCd;
        private int seqNbr;
        private string statusInd;
        private DateTime submittedDt;
        private short supNbr;
        private string webUserid;
        private short permitMm;
        private int uid1;
        private string suppTypeInd;
        private string priorityInd;
        private string srvcLocation;
        private int applicationNbr;
        /// <summary>
        /// This field backs the OfficeId property; the field name is spelled officdId.
        /// </summary>
        private string officdId;

        /*<summary>
       Generated code.Empty Constructor .
       </summary>
       */
        public PermitWebProcessDto()
        {
        }
        /*<summary>
        Copy Construtor.
        </summary>
        */
        public PermitWebProcessDto(PermitWebProcessDto mcsPermitWebProcess)
        {
            // Every value is read through a property of the source, so a null argument throws a
            // NullReferenceException here. DateTime and numeric values are copied as values.
            // Strings are shared, and because they are immutable, neither object can change the
            // other's text.
            this.accountNbr = mcsPermitWebProcess.AccountNbr;
            this.createTs = mcsPermitWebProcess.CreateTs;
            this.imagefile = mcsPermitWebProcess.Imagefile;
            this.lastUpdTs = mcsPermitWebProcess.LastUpdTs;
            this.lastUpdUserid = mcsPermitWebProcess.LastUpdUserid;
            this.permitCcyy = mcsPermitWebProcess.PermitCcyy;
            this.permitCd = mcsPermitWebProcess.PermitCd;
            this.seqNbr = mcsPermitWebProcess.SeqNbr;
            this.statusInd = mcsPermitWebProcess.StatusInd;
            this.submittedDt = mcsPermitWebProcess.SubmittedDt;
            this.supNbr = mcsPermitWebProcess.SupNbr;
            this.webUserid = mcsPermitWebProcess.WebUserid;
            // From this line on, the fields that have no get/set methods are assigned through
            // their properties, which only store the value.
            this.PermitMm = mcsPermitWebProcess.PermitMm;
            this.UID1 = mcsPermitWebProcess.UID1;
            this.SuppTypeInd = mcsPermitWebProcess.SuppTypeInd;
            this.PriorityInd = mcsPermitWebProcess.PriorityInd;
            this.SrvcLocation = mcsPermitWebProcess.SrvcLocation;
            this.ApplicationNbr = mcsPermitWebProcess.ApplicationNbr;
            this.OfficeId = mcsPermitWebProcess.OfficeId;


        }
        /* accountNbr */
        public int AccountNbr
        {
            // AccountNbr and getAccountNbr/setAccountNbr share accountNbr. getString reads it
            // through the method.
            get
            {
                return this.accountNbr;
            }

            set
            {
                this.accountNbr = value;
            }
        }

        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        /* createTs */
        public DateTime CreateTs
        {
            // CreateTs and getCreateTs/setCreateTs share createTs, which getString writes as the
            // second segment.
            get
            {
                return this.createTs;
            }

            set
            {
                this.createTs = value;
            }
        }

        public DateTime getCreateTs()
        {
            return this.createTs;
        }

        public void setCreateTs(DateTime value)
        {
            this.createTs = value;
        }

        /* imagefile */
        public string Imagefile
        {
            get
            {
                return this.imagefile;
            }

            set
            {
                this.imagefile = value;
            }
        }

        public string getImagefile()
        {
            return this.imagefile;
        }

        public void setImagefile(string value)
        {
            this.imagefile = value;
        }

        /* lastUpdTs */
        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }

            set
            {
                this.lastUpdTs = value;
            }
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        /* lastUpdUserid */
        public string LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;
            }

            set
            {
                this.lastUpdUserid = value;
            }
        }

        public string getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }

        public void setLastUpdUserid(string value)
        {
            this.lastUpdUserid = value;
        }

        /* permitCcyy */
        public short PermitCcyy
        {
            // Being a short, this value is written by Convert.ToString like any other integer and
            // read back with Convert.ToInt16.
            get
            {
                return this.permitCcyy;
            }

            set
            {
                this.permitCcyy = value;
            }
        }

        public short getPermitCcyy()
        {
            return this.permitCcyy;
        }

        public void setPermitCcyy(short value)
        {
            this.permitCcyy = value;
        }

        /* permitCd */
        public string PermitCd
        {
            get
            {
                return this.permitCd;
            }

            set
            {
                this.permitCd = value;
            }
        }

        public string getPermitCd()
        {
            return this.permitCd;
        }

        public void setPermitCd(string value)
        {
            this.permitCd = value;
        }

        /* seqNbr */
        public int SeqNbr
        {
            // seqNbr is the eighth segment, at index 7, in both getString and setObject.
            get
            {
                return this.seqNbr;
            }

            set
            {
                this.seqNbr = value;
            }
        }

        public int getSeqNbr()
        {
            return this.seqNbr;
        }

        public void setSeqNbr(int value)
        {
            this.seqNbr = value;
        }

        /* statusInd */
        public string StatusInd
        {
            get
            {
                return this.statusInd;
            }

            set
            {
                this.statusInd = value;
            }
        }

        public string getStatusInd()
        {
            return this.statusInd;
        }

        public void setStatusInd(string value)
        {
            this.statusInd = value;
        }

        /* submittedDt */
        public DateTime SubmittedDt
        {
            get
            {
                return this.submittedDt;
            }

            set
            {
                this.submittedDt = value;
            }
        }

        public DateTime getSubmittedDt()
        {
            return this.submittedDt;
        }

        public void setSubmittedDt(DateTime value)
        {
            this.submittedDt = value;
        }

        /* supNbr */
        public short SupNbr
        {
            // supNbr is the second short field, and setObject also reads it with Convert.ToInt16.
            get
            {
                return this.supNbr;
            }

            set
            {
                this.supNbr = value;
            }
        }

        public short getSupNbr()
        {
            return this.supNbr;
        }

        public void setSupNbr(short value)
        {
            this.supNbr = value;
        }

        /* webUserid */
        public string WebUserid
        {
            get
            {
                return this.webUserid;
            }

            set
            {
                this.webUserid = value;
            }
        }

        public string getWebUserid()
        {
            return this.webUserid;
        }

        public void setWebUserid(string value)
        {
            this.webUserid = value;
        }
        /* permitMm */
        public short PermitMm
        {
            // setObject writes the permitMm field directly rather than through this property; both
            // reach the same storage.
            get
            {
                return this.permitMm;
            }

            set
            {
                this.permitMm = value;
            }
        }
        /* uid1 */
        public int UID1
        {
            get
            {
                return this.uid1;
            }

            set
            {
                this.uid1 = value;
            }
        }
        /* suppTypeInd */
        public string SuppTypeInd
        {
            get
            {
                return this.suppTypeInd;
            }

            set
            {
                this.suppTypeInd = value;
            }
        }
        /* priorityInd */
        public string PriorityInd
        {
            get
            {
                return this.priorityInd;
            }

            set
            {
                this.priorityInd = value;
            }
        }
        /* srvcLocation */
        public string SrvcLocation
        {
            get
            {
                return this.srvcLocation;
            }

            set
            {
                this.srvcLocation = value;
            }
        }
        /* applicationNbr */
        public int ApplicationNbr
        {
            get
            {
                return this.applicationNbr;
            }

            set
            {
                this.applicationNbr = value;
            }
        }
        /* officdId */
        public string OfficeId
        {
            // This property reads and writes officdId. Its value is the last segment of the
            // encrypted string.
            get
            {
                return this.officdId;
            }

            set
            {
                this.officdId = value;
            }
        }
        // getString()
        public string getString()
        {
            // For each of the 19 fields, in a fixed order, this method appends the encrypted value
            // followed by "##". For example, an account number of 5 becomes the encrypted text of
            // "5" plus "##". Strings are trimmed, and null is encoded from an empty string, so
            // null and empty produce the same input.
            String strEncrypt = "";
            DtoEncryptDecrypt cd = new DtoEncryptDecrypt();
            try
            {

                strEncrypt += cd.stringEncryption(Convert.ToString(getAccountNbr())) + "##";

                // DateTime.MinValue is written as an empty segment. Any other value uses
                // DateTime.ToString(), whose format follows the current culture, and setObject
                // reads it with StringUtil.ConvertToDateTime.
                strEncrypt += cd.stringEncryption((getCreateTs() == DateTime.MinValue) ? "" : getCreateTs().ToString()) + "##";

                strEncrypt += cd.stringEncryption(getImagefile() == null ? "" : (getImagefile()).Trim()) + "##";

                strEncrypt += cd.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : getLastUpdTs().ToString()) + "##";

                strEncrypt += cd.stringEncryption(getLastUpdUserid() == null ? "" : (getLastUpdUserid()).Trim()) + "##";

                // The short values are converted with Convert.ToString, giving decimal text.
                strEncrypt += cd.stringEncryption(Convert.ToString(getPermitCcyy())) + "##";

                strEncrypt += cd.stringEncryption(getPermitCd() == null ? "" : (getPermitCd()).Trim()) + "##";

                strEncrypt += cd.stringEncryption(Convert.ToString(getSeqNbr())) + "##";

                strEncrypt += cd.stringEncryption(getStatusInd() == null ? "" : (getStatusInd()).Trim()) + "##";

                strEncrypt += cd.stringEncryption((getSubmittedDt() == DateTime.MinValue) ? "" : getSubmittedDt().ToString()) + "##";

                strEncrypt += cd.stringEncryption(Convert.ToString(getSupNbr())) + "##";

                strEncrypt += cd.stringEncryption(getWebUserid() == null ? "" : (getWebUserid()).Trim()) + "##";

                // PermitMm, UID1 and ApplicationNbr use ToString() directly, which gives the same
                // decimal text as Convert.ToString.
                strEncrypt += cd.stringEncryption(this.PermitMm.ToString()) + "##";

                strEncrypt += cd.stringEncryption(this.UID1.ToString()) + "##";

                strEncrypt += cd.stringEncryption(this.SuppTypeInd == null ? "" : (this.SuppTypeInd).Trim()) + "##";

                strEncrypt += cd.stringEncryption(this.PriorityInd == null ? "" : (this.PriorityInd).Trim()) + "##";

                strEncrypt += cd.stringEncryption(this.SrvcLocation == null ? "" : (this.SrvcLocation).Trim()) + "##";

                strEncrypt += cd.stringEncryption(this.ApplicationNbr.ToString()) + "##";

                strEncrypt += cd.stringEncryption(this.OfficeId == null ? "" : (this.OfficeId).Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return strEncrypt;
        }

        /// <summary>
        /// Overwrites this instance from a string produced by getString, reading the parts in the
        /// order they were written. The count of 20 is one more than the 19 segments written, and
        /// only parts 0 to 18 are read. Any change to the field order must be made here and in
        /// getString together.
        /// </summary>
        public void setObject(string tempString)
        {
            int pageParams = 20;
            string[] parts = new string[pageParams];
            DtoEncryptDecrypt cd = new DtoEncryptDecrypt();
            try
            {
                // i advances by one with each read, following the segment order of getString.
                int i = 0;
                parts = cd.stringDecryption(tempString, pageParams); // plus1 for rowcount
                this.setAccountNbr(Convert.ToInt32(parts[i++]));
                // Every date part, including the empty one written for DateTime.MinValue, is
                // passed to StringUtil.ConvertToDateTime without a check. What an empty part
                // yields is therefore up to that method.
                this.setCreateTs(StringUtil.ConvertToDateTime(parts[i++]));
                this.setImagefile(parts[i++]);
                this.setLastUpdTs(StringUtil.ConvertToDateTime(parts[i++]));
                this.setLastUpdUserid(parts[i++]);
                // Convert.ToInt16 throws an OverflowException outside the short range and a
                // FormatException for empty or non-numeric text. Any exception stops the load with
                // the earlier fields already overwritten.
                this.setPermitCcyy(Convert.ToInt16(parts[i++]));
                this.setPermitCd(parts[i++]);
                this.setSeqNbr(Convert.ToInt32(parts[i++]));
                this.setStatusInd(parts[i++]);
                this.setSubmittedDt(StringUtil.ConvertToDateTime(parts[i++]));
                this.setSupNbr(Convert.ToInt16(parts[i++]));
                this.setWebUserid(parts[i++]);
                // This assigns the permitMm field directly; the PermitMm property would store the
                // same value.
                this.permitMm = Convert.ToInt16(parts[i++]);
                this.UID1 = Convert.ToInt32(parts[i++]);
                this.SuppTypeInd = parts[i++];
                this.PriorityInd = parts[i++];
                this.SrvcLocation = parts[i++];
                this.ApplicationNbr = Convert.ToInt32(parts[i++]);
                // OfficeId is the 19th and last part read, at index 18.
                this.OfficeId = parts[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }

}
