/*
 * Holds one letter template record and turns it into encrypted text and back. The copy constructor
 * duplicates all 17 fields of another instance. getString encrypts 15 of them in a fixed order and
 * ends each with "##". setObject decrypts such a string with DtoEncryptDecrypt and assigns the
 * pieces back in the same order through a running index. Comment and ApplicationCode are outside
 * that text, so only the copy constructor and the properties carry them.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Permit.Dto
{
    public class LetterTemplateDto
    {
        /// <summary>
        /// Comment is not part of the getString text, so setObject leaves it unchanged.
        /// </summary>
        private string comment;
        private DateTime createTs;
        private string createUserid;
        private string description;
        private DateTime effDt;
        private DateTime expDt;
        private string fileName;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string templateCategory;
        private string templateType;
        private string templateId;
        private string templateStat;
        /// <summary>
        /// getString writes this as digits and setObject parses it back with Convert.ToInt32.
        /// </summary>
        private int templateVersion;
        private string application;
        private string officeId;
        private string applicationCode;

        public LetterTemplateDto() { }

        /// <summary>
        /// Copies every field of letterTemplate into this new instance. The values are strings,
        /// DateTimes and an int, so the copy shares nothing with the source that can be changed in
        /// place. Passing null throws NullReferenceException at the first getter call.
        /// </summary>
        public LetterTemplateDto (LetterTemplateDto letterTemplate)
        {
            this.createTs = letterTemplate.getCreateTs ();
            this.createUserid = letterTemplate.getCreateUserid ();
            this.description = letterTemplate.getDescription ();
            this.effDt = letterTemplate.getEffDt ();
            this.expDt = letterTemplate.getExpDt ();
            this.fileName = letterTemplate.getFileName ();
            this.lastUpdTs = letterTemplate.getLastUpdTs ();
            this.lastUpdUserid = letterTemplate.getLastUpdUserid ();
            this.templateCategory = letterTemplate.getTemplateCategory ();
            this.templateId = letterTemplate.getTemplateId ();
            this.templateStat = letterTemplate.getTemplateStat ();
            this.templateVersion = letterTemplate.getTemplateVersion ();
            this.application = letterTemplate.getApplication ();
            this.templateType = letterTemplate.getTemplateType ();
            // OfficeId, Comment and ApplicationCode are read through properties here, while the
            // other fields are read through the Java-style getters. Both kinds return the same
            // backing field.
            this.officeId = letterTemplate.OfficeId;
            this.comment = letterTemplate.Comment;
            this.applicationCode = letterTemplate.ApplicationCode;
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }

            set
            {
                this.comment = value;
            }
        }

        public DateTime CreateTs
        {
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

        public string CreateUserid
        {
            get
            {
                return this.createUserid;
            }

            set
            {
                this.createUserid = value;
            }
        }

        public string getCreateUserid()
        {
            return this.createUserid;
        }

        public void setCreateUserid(string value)
        {
            this.createUserid = value;
        }

        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        public string getDescription()
        {
            return this.description;
        }

        public void setDescription(string value)
        {
            this.description = value;
        }

        public DateTime EffDt
        {
            get
            {
                return this.effDt;
            }

            set
            {
                this.effDt = value;
            }
        }

        public DateTime getEffDt()
        {
            return this.effDt;
        }

        public void setEffDt(DateTime value)
        {
            this.effDt = value;
        }

        public DateTime ExpDt
        {
            get
            {
                return this.expDt;
            }

            set
            {
                this.expDt = value;
            }
        }

        public DateTime getExpDt()
        {
            return this.expDt;
        }

        public void setExpDt(DateTime value)
        {
            this.expDt = value;
        }

        public string FileName
        {
            get
            {
                return this.fileName;
            }

            set
            {
                this.fileName = value;
            }
        }

        public string getFileName()
        {
            return this.fileName;
        }

        public void setFileName(string value)
        {
            this.fileName = value;
        }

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

        public string TemplateCategory
        {
            get
            {
                return this.templateCategory;
            }

            set
            {
                this.templateCategory = value;
            }
        }

        public string getTemplateCategory()
        {
            return this.templateCategory;
        }

        public void setTemplateCategory(string value)
        {
            this.templateCategory = value;
        }

        public string TemplateType
        {
            get
            {
                return this.templateType;
            }

            set
            {
                this.templateType = value;
            }
        }

        public string getTemplateType()
        {
            return this.templateType;
        }

        public void setTemplateType(string value)
        {
            this.templateType = value;
        }

        public string TemplateId
        {
            get
            {
                return this.templateId;
            }

            set
            {
                this.templateId = value;
            }
        }

        public string getTemplateId()
        {
            return this.templateId;
        }

        public void setTemplateId(string value)
        {
            this.templateId = value;
        }

        public string TemplateStat
        {
            get
            {
                return this.templateStat;
            }

            set
            {
                this.templateStat = value;
            }
        }

        public string getTemplateStat()
        {
            return this.templateStat;
        }

        public void setTemplateStat(string value)
        {
            this.templateStat = value;
        }

        public int TemplateVersion
        {
            get
            {
                return this.templateVersion;
            }

            set
            {
                this.templateVersion = value;
            }
        }

        public int getTemplateVersion()
        {
            return this.templateVersion;
        }

        public void setTemplateVersion(int value)
        {
            this.templateVersion = value;
        }

        public string Application
        {
            get
            {
                return this.application;
            }

            set
            {
                this.application = value;
            }
        }

        public string getApplication()
        {
            return this.application;
        }

        public void setApplication(string value)
        {
            this.application = value;
        }

        /// <summary>
        /// OfficeId has only a property, with no get/set method pair, and is the last of the 15
        /// pieces in getString.
        /// </summary>
        public string OfficeId {
            get {
                return this.officeId;
            }
            set {
                this.officeId = value;
            }
        }

        /// <summary>
        /// Builds the transport string. Each of 15 values becomes text, is encrypted by
        /// DtoEncryptDecrypt and is followed by "##". Nulls and DateTime.MinValue dates become
        /// empty text, and the other strings are trimmed first. Nothing here is logged.
        /// </summary>
        public string getString()
        {
            string accString = "";
            DtoEncryptDecrypt enDec = new DtoEncryptDecrypt();
            try
            {
                // Dates use DateTime.ToString() with no format, which follows the current culture
                // and drops fractions of a second. For example, a CreateTs of 10:15:30.250 comes
                // back from setObject as 10:15:30. setObject parses with Convert.ToDateTime, which
                // also follows the current culture, so both ends need the same culture settings.
                accString += enDec.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : getCreateTs().ToString()) + "##";
                accString += enDec.stringEncryption(getCreateUserid() == null ? "" : getCreateUserid().Trim()) + "##";
                accString += enDec.stringEncryption(getDescription() == null ? "" : getDescription().Trim()) + "##";
                accString += enDec.stringEncryption(getEffDt() == DateTime.MinValue ? "" : getEffDt().ToString()) + "##";
                accString += enDec.stringEncryption(getExpDt() == DateTime.MinValue ? "" : getExpDt().ToString()) + "##";
                accString += enDec.stringEncryption(getFileName() == null ? "" : getFileName().Trim()) + "##";
                accString += enDec.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                accString += enDec.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                accString += enDec.stringEncryption(getTemplateCategory() == null ? "" : getTemplateCategory().Trim()) + "##";
                accString += enDec.stringEncryption(getTemplateId() == null ? "" : getTemplateId().Trim()) + "##";
                accString += enDec.stringEncryption(getTemplateStat() == null ? "" : getTemplateStat().Trim()) + "##";
                // This is position 11. The order of these lines must match the order setObject
                // reads, and the count of 15 used there.
                accString += enDec.stringEncryption(Convert.ToString(getTemplateVersion())) + "##";
                accString += enDec.stringEncryption(getApplication() == null ? "" : getApplication().Trim()) + "##";
                accString += enDec.stringEncryption(getTemplateType() == null ? "" : getTemplateType().Trim()) + "##";
                accString += enDec.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
            }
            catch (Exception e)
            {
                // The exception goes on to the caller, which gets no partial string.
                throw e;
            }
            return accString;
        }

        /// <summary>
        /// Fills this object from a string produced by getString. The string and the expected count
        /// of 15 go to stringDecryption, and the result is assigned in order through the running
        /// index i. Comment and ApplicationCode are not touched.
        /// </summary>
        public void setObject(string tempString)
        {
            int variablesInDto = 15;
            string [] strArray = new string [variablesInDto];
            DtoEncryptDecrypt enDec = new DtoEncryptDecrypt();
            try
            {
                // i points at the next unread piece. Each strArray[i++] reads one piece and moves
                // on, so the assignments below must stay in getString's order.
                int i = 0;
                strArray = enDec.stringDecryption(tempString, variablesInDto);
                // strArray[i++] tests the piece, and by the time the parse runs i has already
                // moved on, so strArray[i - 1] names the same piece. With i = 0, piece 0 is
                // compared with "", i becomes 1, and piece 0 is parsed. An empty piece becomes
                // DateTime.MinValue, the value getString wrote as empty.
                setCreateTs(strArray[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[i - 1]));
                setCreateUserid(strArray[i++]);
                setDescription(strArray[i++]);
                setEffDt(strArray[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[i - 1]));
                setExpDt(strArray[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[i - 1]));
                setFileName(strArray[i++]);
                setLastUpdTs(strArray[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[i - 1]));
                setLastUpdUserid(strArray[i++]);
                setTemplateCategory(strArray[i++]);
                setTemplateId(strArray[i++]);
                setTemplateStat(strArray[i++]);
                // Convert.ToInt32 throws FormatException on empty text. getString always writes
                // digits here, for example "0" for an unset version.
                setTemplateVersion(Convert.ToInt32(strArray[	i++]));
                setApplication(strArray[i++]);
                setTemplateType(strArray[i++]);
                // After this line i is 15, equal to variablesInDto. A field added to getString
                // needs a matching line here and a larger count.
                this.OfficeId = strArray[i++];
            }
            catch (Exception e)
            {
                // The failure goes on to the caller. Fields assigned before the failing line keep
                // their new values.
                throw e;
            }
        }

        /// <summary>
        /// ApplicationCode has no get/set method pair. The copy constructor copies it, but
        /// getString and setObject skip it.
        /// </summary>
        public string ApplicationCode
        {
            get
            {
                return this.applicationCode;
            }

            set
            {
                this.applicationCode = value;
            }
        }

    }
}
