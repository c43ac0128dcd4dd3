/*
 * Holds one letter template row, keyed by template id and version, as private fields. Each field
 * can be reached through a C# property, through matching get/set methods, or both, and every form
 * reads and writes the same field. The copy constructor duplicates an instance field by field.
 * getString turns 17 of the values, in a fixed order, into one string of encrypted pieces, each
 * followed by "##". setObject reads such a string back through DtoEncryptDecrypt.stringDecryption
 * and assigns the tokens by position in that same order. Comment and ApplicationCode are left out
 * of that string, so they survive a copy but not a getString/setObject round trip.
 */
using System;
using System.Linq;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// @Primary Key 		: templateId,templateVersion
    /// @Primary Table 	: FL_LETTER_TEMPLATE
    /// </summary> 
    public class LetterTemplateDto
    {
        //column name="COMMENT" type="NVARCHAR" size="4000"
        private string comment;
        // column name="WORKSTATION_ID" type="CHAR" size="21"
        private string workstationId;
        //  column name="SUPPORT_USER_ID" type="NVARCHAR" size="8"
        private string supportUserId;

        //column name="CREATE_TS" type="DATETIME" size="23" default="getdate()"
        private DateTime createTs;
        //  column name="CREATE_USERID" type="NVARCHAR" size="8"
        private String createUserid;
        //column name="DESCRIPTION" type="NVARCHAR" size="128"
        private String description;
        //  column name="EFF_DT" type="DATETIME" size="0"
        private DateTime effDt;
        //  column name="EXP_DT" type="DATETIME" size="0"
        private DateTime expDt;
        //column name="FILE_NAME" type="CHAR" size="20"
        private String fileName;
        //  column name="LAST_UPD_TS" type="DATETIME" size="23" default="getdate()"
        private DateTime lastUpdTs;
        //  column name="LAST_UPD_USERID" type="NVARCHAR" size="8"
        private String lastUpdUserid;
        //  column name="TEMPLATE_CATEGORY" type="CHAR" size="4"
        private String templateCategory;
        //  column name="TEMPLATE_TYPE" type="CHAR" size="4"
        private String templateType;
        //  column name="TEMPLATE_ID" type="NVARCHAR" size="8" primaryKey="true" required="true"
        private String templateId;
        //  column name="TEMPLATE_STAT" type="CHAR" size="1"
        private String templateStat;
        //  column name="TEMPLATE_VERSION" type="INTEGER" size="4" primaryKey="true" required="true" default="1"
        private int templateVersion;
        //  column name="APPLICATION" type="CHAR" size="3"
        private String application;

        /// <summary>
        /// Has no column note, unlike the fields above. It is still copied by the copy constructor
        /// and is the 15th value in the getString/setObject order.
        /// </summary>
        private string officeId;

        /// <summary>
        /// Leaves the string fields null, the DateTime fields at DateTime.MinValue and
        /// templateVersion at 0, not the column default of 1. getString writes null strings and
        /// MinValue dates as empty values.
        /// </summary>
        public LetterTemplateDto()
        {
        }

        /*
         * Constructor to initialize from another LetterTemplateDto
         * @param letterTemplate 
         */
        public LetterTemplateDto(LetterTemplateDto letterTemplate)
        {
            // Copies every field. A null argument throws
            // NullReferenceException here at the first read. Strings are shared by reference,
            // which is harmless because string is immutable.
            createTs = letterTemplate.getCreateTs();
            createUserid = letterTemplate.getCreateUserid();
            description = letterTemplate.getDescription();
            effDt = letterTemplate.getEffDt();
            expDt = letterTemplate.getExpDt();
            fileName = letterTemplate.getFileName();
            lastUpdTs = letterTemplate.getLastUpdTs();
            lastUpdUserid = letterTemplate.getLastUpdUserid();
            templateCategory = letterTemplate.getTemplateCategory();
            templateId = letterTemplate.getTemplateId();
            templateStat = letterTemplate.getTemplateStat();
            templateVersion = letterTemplate.getTemplateVersion();
            application = letterTemplate.getApplication();
            templateType = letterTemplate.getTemplateType();
            this.officeId = letterTemplate.OfficeId;
            this.comment = letterTemplate.Comment;
            this.workstationId = letterTemplate.WorkstationId;
            this.supportUserId = letterTemplate.SupportUserId;
            this.applicationCode = letterTemplate.ApplicationCode;
        }

        /// <summary>
        /// Comment is copied by the copy constructor, but getString never writes it, so setObject
        /// cannot restore it.
        /// </summary>
        public String Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }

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
        public string SupportUserId
        {
            get
            {
                return supportUserId;
            }
            set
            {
                supportUserId = value;
            }
        }

        /// <summary>
        /// The CreateTs property and getCreateTs/setCreateTs below share the createTs field, so a
        /// write through either form is seen by the other.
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

        public DateTime getCreateTs()
        {
            return createTs;
        }

        public void setCreateTs(DateTime value)
        {
            createTs = value;
        }

        /// <summary>
        /// The same pairing holds for the remaining fields: the one-line property and the get/set
        /// methods after it wrap one field. getString and setObject go through the methods, and the
        /// copy constructor uses the methods for most fields.
        /// </summary>
        public String CreateUserid { get { return createUserid; } set { createUserid = value; } }
        public String getCreateUserid()
        {
            return createUserid;
        }
        public void setCreateUserid(String value)
        {
            createUserid = value;
        }
        public String Description { get { return description; } set { description = value; } }
        public String getDescription()
        {
            return description;
        }
        public void setDescription(String value)
        {
            description = value;
        }
        public DateTime EffDt { get { return effDt; } set { effDt = value; } }
        public DateTime getEffDt()
        {
            return effDt;
        }

        public void setEffDt(DateTime value)
        {
            effDt = value;
        }
        public DateTime ExpDt { get { return expDt; } set { expDt = value; } }

        public DateTime getExpDt()
        {
            return expDt;
        }
        public void setExpDt(DateTime value)
        {
            expDt = value;
        }
        public String FileName { get { return fileName; } set { fileName = value; } }
        public String getFileName()
        {
            return fileName;
        }
        public void setFileName(String value)
        {
            fileName = value;
        }
        public DateTime LastUpdTs { get { return lastUpdTs; } set { lastUpdTs = value; } }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }
        public String LastUpdUserid { get { return lastUpdUserid; } set { lastUpdUserid = value; } }
        public String getLastUpdUserid()
        {
            return lastUpdUserid;
        }
        public void setLastUpdUserid(String value)
        {
            lastUpdUserid = value;
        }
        public String TemplateCategory{ get { return templateCategory; } set { templateCategory = value; } }
        public String getTemplateCategory()
        {
            return templateCategory;
        }
        public void setTemplateCategory(String value)
        {
            templateCategory = value;
        }
        public String TemplateType { get { return templateType; } set { templateType = value; } }
        public String getTemplateType()
        {
            return templateType;
        }
        public void setTemplateType(String value)
        {
            templateType = value;
        }
        public String TemplateId{ get { return templateId; } set { templateId = value; } }
        public String getTemplateId()
        {
            return templateId;
        }
        public void setTemplateId(String value)
        {
            templateId = value;
        }
        public String TemplateStat { get { return templateStat; } set { templateStat = value; } }
        public String getTemplateStat()
        {
            return templateStat;
        }
        public void setTemplateStat(String value)
        {
            templateStat = value;
        }
        public int TemplateVersion { get { return templateVersion; } set { templateVersion = value; } }
        public int getTemplateVersion()
        {
            return templateVersion;
        }
        public void setTemplateVersion(int value)
        {
            templateVersion = value;
        }
        public String Application{ get { return application; } set { application = value; } }
        public String getApplication()
        {
            return application;
        }
        public void setApplication(String value)
        {
            application = value;
        }
        /// <summary>
        /// Has only a property and no get/set method pair, so getString, setObject and the copy
        /// constructor reach it by property.
        /// </summary>
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public String getString()
        {
            // Starts empty and grows by one encrypted value plus "##" per field, so a finished
            // string ends with the separator.
            String str = "";
            // A fresh DtoEncryptDecrypt is made on each call, and no encryption state is kept on
            // the DTO.
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // A date equal to DateTime.MinValue stands for "unset" and is written as an empty
                // value. Any other date goes through the parameterless ToString, which uses the
                // current culture's general format with whole seconds. Fractions of a second are
                // therefore not carried, and setObject must parse under a matching culture.
                str = str + dtoEncryptDecrypt.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : getCreateTs().ToString()) + "##";
                // A null string is written as an empty value, and any other string is trimmed
                // first. Padding from fixed-width CHAR columns such as FILE_NAME is not kept:
                // "LTR01   " is written as "LTR01".
                str = str + dtoEncryptDecrypt.stringEncryption(getCreateUserid() == null ? "" : getCreateUserid().Trim()) + "##";
                str = str + dtoEncryptDecrypt.stringEncryption(getDescription() == null ? "" : getDescription().Trim()) + "##";
                str = str + dtoEncryptDecrypt.stringEncryption(getEffDt() == DateTime.MinValue ? "" : getEffDt().ToString()) + "##";
                str = str + dtoEncryptDecrypt.stringEncryption(getExpDt() == DateTime.MinValue ? "" : getExpDt().ToString()) + "##";
                str = str + dtoEncryptDecrypt.stringEncryption(getFileName() == null ? "" : getFileName().Trim()) + "##";
                str = str + dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                str = str + dtoEncryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                str = str + dtoEncryptDecrypt.stringEncryption(getTemplateCategory() == null ? "" : getTemplateCategory().Trim()) + "##";
                str = str + dtoEncryptDecrypt.stringEncryption(getTemplateId() == null ? "" : getTemplateId().Trim()) + "##";
                str = str + dtoEncryptDecrypt.stringEncryption(getTemplateStat() == null ? "" : getTemplateStat().Trim()) + "##";
                // The version is always written as a number, even when it was never set. A default
                // instance writes "0" here.
                str = str + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getTemplateVersion())) + "##";
                str = str + dtoEncryptDecrypt.stringEncryption(getApplication() == null ? "" : getApplication().Trim()) + "##";
                str = str + dtoEncryptDecrypt.stringEncryption(getTemplateType() == null ? "" : getTemplateType().Trim()) + "##";
                // Positions 15 to 17 hold OfficeId, WorkstationId and SupportUserId. setObject
                // reads its last three tokens in exactly this order.
                str = str + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "": OfficeId.Trim()) + "##";
                str = str + dtoEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                str = str + dtoEncryptDecrypt.stringEncryption(this.SupportUserId == null ? "" : this.SupportUserId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                // Any failure from the encryptor or a conversion is passed to the caller, so no
                // partly built string is returned.
                throw ex;
            }
            return str;
        }
        /*
	 * Method to set the fields from an encrypted string
	 * @param tempString 
	 */
        public void setObject(String tempString)
        {
            // This count must equal the number of values getString writes. Adding or removing a
            // serialized field means changing both methods and keeping the positions aligned.
            int strTokenCount = 17;

            // This array is replaced by the result of stringDecryption on the next lines, so only
            // the decrypted array is read.
            String[] tempParameters = new String[strTokenCount];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The decrypted tokens are read by index 0 to 16. If the returned array has fewer
                // than 17 elements, indexing throws IndexOutOfRangeException, which the catch
                // below passes on.
                tempParameters = dtoEncryptDecrypt.stringDecryption(tempString, strTokenCount);
                // The token is tested at i, i is then incremented, and i - 1 reads the same token
                // again. An empty token becomes DateTime.MinValue, and other text is parsed by
                // Convert.ToDateTime under the current culture.
                setCreateTs((tempParameters[i++] == "") ? DateTime.MinValue : Convert.ToDateTime(tempParameters[i - 1]));
                // String tokens are assigned as decrypted, with no trimming and no conversion back
                // to null.
                setCreateUserid(tempParameters[i++]);
                setDescription(tempParameters[i++]);
                setEffDt((tempParameters[i++] == "") ? DateTime.MinValue : Convert.ToDateTime(tempParameters[i - 1]));
                setExpDt((tempParameters[i++] == "") ? DateTime.MinValue : Convert.ToDateTime(tempParameters[i - 1]));
                setFileName(tempParameters[i++]);
                setLastUpdTs((tempParameters[i++] == "") ? DateTime.MinValue : Convert.ToDateTime(tempParameters[i - 1]));
                setLastUpdUserid(tempParameters[i++]);
                setTemplateCategory(tempParameters[i++]);
                setTemplateId(tempParameters[i++]);
                setTemplateStat((tempParameters[i++]));
                // Convert.ToInt32 throws FormatException on empty or non-numeric text and returns
                // 0 for a null string.
                setTemplateVersion(Convert.ToInt32(tempParameters[i++]));
                setApplication((tempParameters[i++]));
                setTemplateType((tempParameters[i++]));
                // OfficeId, WorkstationId and SupportUserId are set through properties because
                // they have no set methods. They are tokens 14, 15 and 16.
                OfficeId = (tempParameters[i++]);
                WorkstationId = (tempParameters[i++]);
                SupportUserId = (tempParameters[i++]);
            }
            catch (Exception ex)
            {
                // Fields assigned before a failing token keep their new values. If the fifth
                // token, the expiry date, fails to parse, createTs, createUserid, description and
                // effDt have already been overwritten.
                throw ex;
            }
        }

        /// <summary>
        /// Held only in memory: getString does not carry this value; the copy constructor does.
        /// </summary>
        public string ApplicationCode
        {
            get { return applicationCode; }
            set { applicationCode = value; }
        }

        /// <summary>
        /// Backs ApplicationCode. Only the property and the copy constructor touch it.
        /// </summary>
        private string applicationCode;

    }

}
