/*
 * Holds twenty permit values and turns them into, or rebuilds them from, a single string of
 * separately encrypted values. The copy constructor takes every field from another instance, and
 * the DataMember-marked properties expose each value. getString writes nineteen values in a fixed
 * order, each encrypted by DtoEncryptDecrypt and followed by "##". setObject decrypts that string
 * into an array and reads the same nineteen positions back. WorkStationId is copied by the
 * constructor but is not part of the string, so a round trip through getString and setObject
 * leaves the target's WorkStationId unchanged.
 */
using System;
using System.Runtime.Serialization;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    public class PermitWebProcessDto
    {
        #region Data-members

        /// <summary>
        /// These twenty private fields back the properties. The field behind OfficeId is named
        /// officdId, so a search for it by name needs that spelling. The three DateTime fields
        /// start at DateTime.MinValue, which getString writes as an empty value.
        /// </summary>
        private string workStationId;
        private int accountNbr;
        private System.DateTime createTs;
        private string imagefile;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        /// <summary>
        /// permitCcyy, supNbr and permitMm are short, so they accept -32768 to 32767. accountNbr,
        /// seqNbr, uid1 and applicationNbr are int.
        /// </summary>
        private short permitCcyy;
        private string permitCd;
        private int seqNbr;
        private string statusInd;
        private System.DateTime submittedDt;
        private short supNbr;
        private string webUserid;
        private short permitMm;
        private int uid1;
        private string suppTypeInd;
        private string priorityInd;
        private string srvcLocation;
        private int applicationNbr;
        private String officdId;

        #endregion Data-members

        /// <summary>
        /// Leaves every field at its default: zero numbers, null strings and DateTime.MinValue
        /// timestamps, all of which getString writes as empty or "0".
        /// </summary>
        public PermitWebProcessDto() { }

        /// <summary>
        /// Copies all twenty values from the given instance. Strings are shared references, which
        /// has no side effect because strings are immutable. A null argument throws
        /// NullReferenceException on the first read. Some lines assign fields and others go through
        /// properties; the properties do nothing beyond the assignment, so the result is the same.
        /// </summary>
        public PermitWebProcessDto(PermitWebProcessDto mcsPermitWebProcess)
        { 
           accountNbr = mcsPermitWebProcess.AccountNbr; 
           createTs = mcsPermitWebProcess.CreateTs; 
           imagefile = mcsPermitWebProcess.Imagefile; 
           lastUpdTs = mcsPermitWebProcess.LastUpdTs; 
           lastUpdUserid = mcsPermitWebProcess.LastUpdUserid; 
           permitCcyy = mcsPermitWebProcess.PermitCcyy; 
           permitCd = mcsPermitWebProcess.PermitCd; 
           seqNbr = mcsPermitWebProcess.SeqNbr; 
           statusInd = mcsPermitWebProcess.StatusInd; 
           submittedDt = mcsPermitWebProcess.SubmittedDt; 
           supNbr = mcsPermitWebProcess.SupNbr; 
           webUserid = mcsPermitWebProcess.WebUserid;
           PermitMm = mcsPermitWebProcess.PermitMm;
           UID1 = mcsPermitWebProcess.UID1;
           SuppTypeInd = mcsPermitWebProcess.SuppTypeInd;
           PriorityInd = mcsPermitWebProcess.PriorityInd;
           SrvcLocation = mcsPermitWebProcess.SrvcLocation;
           ApplicationNbr = mcsPermitWebProcess.ApplicationNbr;
           OfficeId = mcsPermitWebProcess.OfficeId;
           WorkStationId= mcsPermitWebProcess.WorkStationId;
        }

        #region Get/Set Accessors
        /// <summary>
        /// WorkStationId has a property but no get/set method pair. It is the one value left out of
        /// getString.
        /// </summary>
        [DataMember]
        public string WorkStationId
        {
            get
            {
                return workStationId;
            }
            set
            {
                workStationId = value;
            }
        }

        [DataMember]
        public int AccountNbr
        {
            get
            {
                return accountNbr;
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

        [DataMember]
        public System.DateTime CreateTs
        { 
            get 
            { 
                return createTs; 
            } 
            set 
            { 
                this.createTs = value; 
            } 
        }
        public System.DateTime getCreateTs()
        {
            return this.createTs;
        }
        public void setCreateTs(System.DateTime value)
        {
            this.createTs = value;
        }

        [DataMember]
        public string Imagefile
        { 
            get 
            { 
                return imagefile; 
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

        [DataMember]
        public System.DateTime LastUpdTs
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
        public System.DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(System.DateTime value)
        {
            this.lastUpdTs = value;
        }

        [DataMember]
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
        public string getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }
        public void setLastUpdUserid(string value)
        {
            this.lastUpdUserid = value;
        }

        [DataMember]
        public short PermitCcyy
        { 
            get 
            { 
                return permitCcyy; 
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

        [DataMember]
        public string PermitCd
        { 
            get 
            { 
                return permitCd; 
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

        [DataMember]
        public int SeqNbr
        {
            get
            {
                return seqNbr;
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

        [DataMember]
        public string StatusInd
        { 
            get 
            { 
                return statusInd; 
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

        [DataMember]
        public System.DateTime SubmittedDt
        { 
            get 
            { 
                return submittedDt; 
            } 
            set 
            { 
                this.submittedDt = value;
            } 
        }
        public System.DateTime getSubmittedDt()
        {
            return this.submittedDt;
        }
        public void setSubmittedDt(System.DateTime value)
        {
            this.submittedDt = value;
        }

        [DataMember]
        public short SupNbr
        { 
            get 
            { 
                return supNbr; 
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

        [DataMember]
        public string WebUserid
        { 
            get 
            { 
                return webUserid; 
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

        /// <summary>
        /// PermitMm, UID1 and the properties after them have no get/set method pair, unlike the
        /// earlier ones, so only the property style reaches them.
        /// </summary>
        [DataMember]
        public short PermitMm
        {
            get { return permitMm; }
            set { permitMm = value; }
        }

        [DataMember]
        public int UID1
        {
            get { return uid1; }
            set { uid1 = value; }
        }

        [DataMember]
        public string SuppTypeInd
        {
            get { return suppTypeInd; }
            set { suppTypeInd = value; }
        }
        [DataMember]
        public string PriorityInd
        {
            get { return priorityInd; }
            set { priorityInd = value; }
        }
        [DataMember]
        public string SrvcLocation
        {
            get { return srvcLocation; }
            set { srvcLocation = value; }
        }
        [DataMember]
        public int ApplicationNbr
        {
            get { return applicationNbr; }
            set { applicationNbr = value; }
        }
        
        [DataMember]
        public string OfficeId
        {
            get { return officdId; }
            set { officdId = value; }
        }
        #endregion Get/Set Accessors

        #region Methods
        /// <summary>
        /// A null string becomes an empty value and any other string is trimmed. DateTime.MinValue
        /// also becomes an empty value. Other timestamps use DateTime.ToString() with the current
        /// culture, which leaves out fractions of a second. For example, a default instance writes
        /// "0" for AccountNbr and empty for CreateTs and Imagefile, each encrypted and followed by
        /// "##". Any exception from the helper propagates to the caller.
        /// </summary>
        public string getString()
        {
            string str = "";
            DtoEncryptDecrypt encDecObj = new DtoEncryptDecrypt();
            try
            {
                str = str + encDecObj.stringEncryption(System.Convert.ToString(AccountNbr)) + "##";
                str = str + encDecObj.stringEncryption(CreateTs == System.DateTime.MinValue ? string.Empty : CreateTs.ToString()) + "##";
                str = str + encDecObj.stringEncryption(Imagefile == null ? string.Empty : Imagefile.Trim()) + "##";
                str = str + encDecObj.stringEncryption(LastUpdTs == System.DateTime.MinValue ? string.Empty : LastUpdTs.ToString()) + "##";
                str = str + encDecObj.stringEncryption(LastUpdUserid == null ? string.Empty : LastUpdUserid.Trim()) + "##";
                str = str + encDecObj.stringEncryption(System.Convert.ToString(PermitCcyy)) + "##";
                str = str + encDecObj.stringEncryption(PermitCd == null ? "" : PermitCd.Trim()) + "##";
                str = str + encDecObj.stringEncryption(System.Convert.ToString(SeqNbr)) + "##";
                str = str + encDecObj.stringEncryption(StatusInd == null ? string.Empty : StatusInd.Trim()) + "##";
                str = str + encDecObj.stringEncryption(SubmittedDt == System.DateTime.MinValue ? string.Empty : SubmittedDt.ToString()) + "##";
                str = str + encDecObj.stringEncryption(System.Convert.ToString(SupNbr)) + "##";
                str = str + encDecObj.stringEncryption(WebUserid == null ? string.Empty : WebUserid.Trim()) + "##";
                // PermitMm, UID1 and ApplicationNbr use ToString() instead of Convert.ToString.
                // For these value types both give the same digits.
                str = str + encDecObj.stringEncryption(PermitMm.ToString()) + "##";
                str = str + encDecObj.stringEncryption(UID1.ToString()) + "##";
                str = str + encDecObj.stringEncryption(SuppTypeInd == null ? string.Empty : SuppTypeInd.Trim()) + "##";
                str = str + encDecObj.stringEncryption(PriorityInd == null ? string.Empty : PriorityInd.Trim()) + "##";
                str = str + encDecObj.stringEncryption(SrvcLocation == null ? string.Empty : SrvcLocation.Trim()) + "##";
                str = str + encDecObj.stringEncryption(ApplicationNbr.ToString()) + "##";
                // OfficeId is the last value written, so the string ends with "##".
                str = str + encDecObj.stringEncryption(OfficeId == null ? string.Empty : OfficeId.Trim()) + "##";
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return str;
        }

        /// <summary>
        /// Reads positions in the order getString writes them: 0 AccountNbr, 1 CreateTs, 2
        /// Imagefile, 3 LastUpdTs, 4 LastUpdUserid, 5 PermitCcyy, 6 PermitCd, 7 SeqNbr, 8
        /// StatusInd, 9 SubmittedDt, 10 SupNbr, 11 WebUserid, 12 PermitMm, 13 UID1, 14 SuppTypeInd,
        /// 15 PriorityInd, 16 SrvcLocation, 17 ApplicationNbr, 18 OfficeId. Inserting a value in
        /// getString without the same insertion here shifts every later slot.
        /// </summary>
        public void setObject(string tempString)
        {
            int attrLen = 22;
            string[] tempStringArray = new string[attrLen];
            DtoEncryptDecrypt encDecObj = new DtoEncryptDecrypt();
            try
            {
                int cnt = 0;
                tempStringArray = encDecObj.stringDecryption(tempString, attrLen);
                AccountNbr = StringUtil.ConvertToInt(tempStringArray[cnt++]);
                // An empty slot maps back to DateTime.MinValue, mirroring the writer. Any other
                // text goes through Convert.ToDateTime with the current culture. Writer and reader
                // must therefore run under the same date format; otherwise the call throws
                // FormatException or yields a different date.
                CreateTs = tempStringArray[cnt] == string.Empty ? System.DateTime.MinValue : System.Convert.ToDateTime(tempStringArray[cnt]);
                // cnt is advanced on its own line because the slot is read twice in the
                // conditional above.
                cnt++;
                Imagefile = tempStringArray[cnt++];
                LastUpdTs = tempStringArray[cnt] == string.Empty ? System.DateTime.MinValue : System.Convert.ToDateTime(tempStringArray[cnt]);
                cnt++;
                LastUpdUserid = tempStringArray[cnt++];
                // Numeric slots go through StringUtil.ConvertToInt and ConvertToShort here, unlike
                // McsPermitTagDto.setObject, which uses Convert.ToInt32.
                PermitCcyy = StringUtil.ConvertToShort(tempStringArray[cnt++]);
                PermitCd = tempStringArray[cnt++];
                SeqNbr = StringUtil.ConvertToInt(tempStringArray[cnt++]);
                StatusInd = tempStringArray[cnt++];
                // The comparison uses "" rather than string.Empty. The two are equal, so the test
                // matches the one for CreateTs.
                SubmittedDt = tempStringArray[cnt] == "" ? System.DateTime.MinValue : System.Convert.ToDateTime(tempStringArray[cnt]);
                cnt++;
                SupNbr = StringUtil.ConvertToShort(tempStringArray[cnt++]);
                WebUserid = tempStringArray[cnt++];
                // permitMm is set through its field. The property adds nothing, so this has the
                // same effect as the other assignments.
                permitMm = StringUtil.ConvertToShort(tempStringArray[cnt++]);
                UID1 = StringUtil.ConvertToInt(tempStringArray[cnt++]);
                SuppTypeInd = tempStringArray[cnt++];
                PriorityInd = tempStringArray[cnt++];
                SrvcLocation = tempStringArray[cnt++];
                ApplicationNbr = StringUtil.ConvertToInt(tempStringArray[cnt++]);
                // WorkStationId is not read, so whatever value the target already holds stays in
                // place.
                OfficeId= tempStringArray[cnt++];
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        #endregion Methods
    }
}
