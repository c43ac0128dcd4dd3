/*
 * Represents one template field and can turn itself into a single encoded string and back.
 * getString runs eight values through DtoEncryptDecrypt.stringEncryption in a fixed order,
 * appending "##" after each, and setObject passes such a string to stringDecryption with a count
 * of eight and assigns the returned values in that same order. Values are matched by position
 * only, so the two methods must be kept in step. FieldName and Catagory are auto-properties left
 * out of both the copy constructor and the encoding.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class TemplateFieldsDto
    {
        ///<summary>
        /// Default class constructor
        ///</summary>
        public TemplateFieldsDto() { }

        /// <summary>
        /// Copies the eight backing fields from templateFields; FieldName and Catagory stay null in
        /// the new object. A null argument throws NullReferenceException at the first getter call.
        /// </summary>
        public TemplateFieldsDto(TemplateFieldsDto templateFields)
        {
            this.fieldId = templateFields.getFieldId();
            this.lastUpdTs = templateFields.getLastUpdTs();
            this.lastUpdUserid = templateFields.getLastUpdUserid();
            this.templateId = templateFields.getTemplateId();
            this.templateVersion = templateFields.getTemplateVersion();
            this.tableId = templateFields.getTableId();
            this.freeEntryF = templateFields.getFreeEntryF();
            this.templateType = templateFields.getTemplateType();
        }

        public string FieldId { get { return fieldId; } set { fieldId = value; } }
        public string getFieldId() { return fieldId; }
        public void setFieldId(string value) { fieldId = value; }

        public DateTime LastUpdTs { get { return lastUpdTs; } set { lastUpdTs = value; } }
        public DateTime getLastUpdTs() { return lastUpdTs; }
        public void setLastUpdTs(DateTime value) { lastUpdTs = value; }


        public string LastUpdUserid { get { return lastUpdUserid; } set { lastUpdUserid = value; } }
        public string getLastUpdUserid() { return lastUpdUserid; }
        public void setLastUpdUserid(string value) { lastUpdUserid = value; }

        public string FreeEntryF { get { return freeEntryF; } set { freeEntryF = value; } }
        public string getFreeEntryF() { return freeEntryF; }
        public void setFreeEntryF(string value) { freeEntryF = value; }


        public string TemplateId { get { return templateId; } set { templateId = value; } }
        public string getTemplateId() { return templateId; }
        public void setTemplateId(string value) { templateId = value; }


        public int TemplateVersion { get { return templateVersion; } set { templateVersion = value; } }
        public int getTemplateVersion() { return templateVersion; }
        public void setTemplateVersion(int value) { templateVersion = value; }


        public int TableId { get { return tableId; } set { tableId = value; } }
        public int getTableId() { return tableId; }
        public void setTableId(int value) { tableId = value; }

        public string TemplateType { get { return templateType; } set { templateType = value; } }
        public string getTemplateType() { return templateType; }
        public void setTemplateType(string value) { templateType = value; }

        /// <summary>
        /// Null strings become empty and others are trimmed, DateTime.MinValue becomes empty, and
        /// ints use Convert.ToString; for example TemplateVersion 3 is encrypted as the text "3".
        /// </summary>
        public string getString()
        {
            string buff = "";

            DtoEncryptDecrypt encrptDec = new DtoEncryptDecrypt();
            try
            {
                // Unlike the other strings, FieldId gets no null check here, so it must be
                // non-null before getString is called.
                buff = buff + encrptDec.stringEncryption(getFieldId().ToString()) + "##";
                // DateTime.ToString here and Convert.ToDateTime in setObject both use the current
                // culture, so an encoded string should be read back under the culture it was
                // written in.
                buff = buff + encrptDec.stringEncryption((getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString())) + "##";
                buff = buff + encrptDec.stringEncryption((getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim())) + "##";
                buff = buff + encrptDec.stringEncryption((getTemplateId() == null ? "" : getTemplateId().Trim())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getTemplateVersion())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getTableId())) + "##";
                buff = buff + encrptDec.stringEncryption((getTemplateType() == null ? "" : getTemplateType().Trim())) + "##";
                buff = buff + encrptDec.stringEncryption((getFreeEntryF() == null ? "" : getFreeEntryF().Trim())) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return buff;
        }

        /// <summary>
        /// Overwrites all eight values from a string made by getString. Strings come back as
        /// stored, so a null written earlier returns as an empty string and trimmed whitespace is
        /// not restored. A bad string surfaces as an exception from stringDecryption or from a
        /// Convert call, which the catch rethrows.
        /// </summary>
        public void setObject(string tempString)
        {
            int noOfFields = 8;
            string[] fielValue = new string[noOfFields];

            DtoEncryptDecrypt encrptDec = new DtoEncryptDecrypt();
            try
            {
                int cnt = 0;

                fielValue = encrptDec.stringDecryption(tempString, noOfFields);


                setFieldId(fielValue[cnt++]);
                // An empty slot maps back to DateTime.MinValue, mirroring getString; cnt is
                // advanced after the statement because the same index is read twice.
                setLastUpdTs(fielValue[cnt] == "" ? DateTime.MinValue : Convert.ToDateTime(fielValue[cnt])); cnt++;
                setLastUpdUserid(fielValue[cnt++]);
                setTemplateId(fielValue[cnt++]);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric value, so the
                // version and table id slots must hold digits.
                setTemplateVersion(System.Convert.ToInt32(fielValue[cnt++]));
                setTableId(System.Convert.ToInt32(fielValue[cnt++]));
                setTemplateType(fielValue[cnt++]);
                setFreeEntryF(fielValue[cnt++]);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string FieldName { get; set; }

        public string Catagory { get; set; }

        private string fieldId;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string freeEntryF;
        private string templateId;
        private int templateVersion;
        private int tableId;
        private string templateType;
    }
}
