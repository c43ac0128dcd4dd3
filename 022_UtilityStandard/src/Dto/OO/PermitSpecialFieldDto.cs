/*
 * Holds one permit special-field record as plain fields and converts it to and from a single
 * encrypted text string. Every field can be read and written through a C# property, and most also
 * through Java-style get/set methods that use the same backing field. getString passes each
 * serialized value, in a fixed order, through DtoEncryptDecrypt.stringEncryption and joins the
 * results with "##". setObject hands such a string to stringDecryption and assigns the returned
 * parts back in that same order. The copy constructor duplicates all fields of another instance.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// No setter checks its input: any value, including a null string or DateTime.MinValue, is
    /// stored exactly as given.
    /// </summary>
    public class PermitSpecialFieldDto
    {
        /* baseJur */
        private String baseJur;
        /* permitCd */
        private String permitCd;
        /* permitSeqNbr */
        private int permitSeqNbr;
        /* screenId */
        private int screenId;
        /* userControlId */
        private int userControlId;
        /* specialFieldId */
        private int specialFieldId;
        /* fieldName */
        private String fieldName;
        
        /* FieldNameF */
        private String fieldNameF;
        /* fieldStatInd */
        private String fieldStatInd;
        /* fieldDesc */
        private String fieldDesc;
        /* FieldDescF */
        private String fieldDescF;
        /* fieldType */
        private String fieldType;
        /* fieldValidations */
        private String fieldValidations;
        /* fieldOptions */
        private String fieldOptions;
        /* lastUpdTs */
        private System.DateTime lastUpdTs;
        /* lastUpdUserid */
        private String lastUpdUserid;
        /* office_id */
        private String office_id;

        /* EnabledRulesetID */
        private int enabledRulesetID;
        /* EnabledRulesetVersion */
        private int enabledRulesetVersion;
        /* RequireRulesetId */
        private int requireRulesetId;
        /* RequireRulesetVersion */
        private int requireRulesetVersion;
        /* VisibleRulesetID */
        private int visibleRulesetID;
        /* VisibleRulesetVersion */
        private int visibleRulesetVersion;
        /* DefaultValue */
        private String defaultValue;
        /* RowID */
        private int rowID;
        /* ColumnID */
        private int columnID;
        /* TableID */
        private int tableID;
        /* WorkStationId */
        private String workStationId;


        /*<summary>
    Generated code.Empty Constructor .
    </summary>
    */
        public PermitSpecialFieldDto()
        {
        }
        /*<summary>
        Copy Construtor.
        </summary>
        */

        public PermitSpecialFieldDto(PermitSpecialFieldDto mcsPermitSpecialField)
        {
            // The source is read through its getters and properties, so a null argument throws a
            // NullReferenceException on this first access. Strings are assigned by reference, and
            // because .NET strings are immutable, later changes made through either object's
            // setters do not affect the other.
            this.baseJur = mcsPermitSpecialField.getBaseJur();
            this.permitCd = mcsPermitSpecialField.getPermitCd();
            this.permitSeqNbr = mcsPermitSpecialField.getPermitSeqNbr();
            this.screenId = mcsPermitSpecialField.getScreenId();
            this.userControlId = mcsPermitSpecialField.getUserControlId();
            this.specialFieldId = mcsPermitSpecialField.getSpecialFieldId();
            this.fieldName = mcsPermitSpecialField.getFieldName();
            // fieldNameF has no getter method, so it is read through its property. It is copied
            // here, but getString does not write it.
            this.fieldNameF = mcsPermitSpecialField.FieldNameF;

            this.fieldStatInd = mcsPermitSpecialField.getFieldStatInd();
            this.fieldDesc = mcsPermitSpecialField.getFieldDesc();
            this.fieldDescF = mcsPermitSpecialField.FieldDescF;
            this.fieldType = mcsPermitSpecialField.getFieldType();
            this.fieldValidations = mcsPermitSpecialField.getFieldValidations();
            this.fieldOptions = mcsPermitSpecialField.getFieldOptions();
            // lastUpdTs is a DateTime value, so the copy is independent of the source.
            // DateTime.MinValue is kept as it is, and that is the value getString treats as "no
            // timestamp".
            this.lastUpdTs = mcsPermitSpecialField.getLastUpdTs();
            this.lastUpdUserid = mcsPermitSpecialField.getLastUpdUserid();
            this.office_id = mcsPermitSpecialField.getOffice_id();

            // The ruleset and layout values are assigned through properties rather than fields.
            // Their setters only store the value, so the result is the same as writing the fields
            // directly.
            this.RequireRulesetId = mcsPermitSpecialField.RequireRulesetId;
            this.RequireRulesetVersion = mcsPermitSpecialField.RequireRulesetVersion;
            this.VisibleRulesetID = mcsPermitSpecialField.VisibleRulesetID;
            this.VisibleRulesetVersion = mcsPermitSpecialField.VisibleRulesetVersion;
            this.EnabledRulesetID = mcsPermitSpecialField.EnabledRulesetID;
            this.EnabledRulesetVersion = mcsPermitSpecialField.EnabledRulesetVersion;
            this.DefaultValue = mcsPermitSpecialField.DefaultValue;
            this.RowID = mcsPermitSpecialField.RowID;
            this.ColumnID = mcsPermitSpecialField.ColumnID;
            this.TableID = mcsPermitSpecialField.TableID;
            this.WorkStationId = mcsPermitSpecialField.WorkStationId;

        }

        /* baseJur */
        public String BaseJur
        {
            // The BaseJur property and the getBaseJur/setBaseJur methods below read and write the
            // same baseJur field, so a value stored through one is seen by the other.
            get
            {
                return this.baseJur;
            }

            set
            {
                this.baseJur = value;
            }
        }

        /// <summary>
        /// getString reads baseJur through this method, and setObject writes it through setBaseJur.
        /// </summary>
        public String getBaseJur()
        {
            return this.baseJur;
        }

        public void setBaseJur(String value)
        {
            this.baseJur = value;
        }

        /* permitCd */
        public String PermitCd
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

        /// <summary>
        /// Like baseJur, permitCd is trimmed and written as an empty value when null, so leading
        /// and trailing spaces do not survive a getString/setObject round trip.
        /// </summary>
        public String getPermitCd()
        {
            return this.permitCd;
        }

        public void setPermitCd(String value)
        {
            this.permitCd = value;
        }

        /* permitSeqNbr */
        public int PermitSeqNbr
        {
            // permitSeqNbr is an int, so an unset instance holds 0. getString then writes "0"
            // rather than an empty segment.
            get
            {
                return this.permitSeqNbr;
            }

            set
            {
                this.permitSeqNbr = value;
            }
        }

        public int getPermitSeqNbr()
        {
            return this.permitSeqNbr;
        }

        public void setPermitSeqNbr(int value)
        {
            this.permitSeqNbr = value;
        }

        /* screenId */
        public int ScreenId
        {
            // Like the other int fields, screenId is written as decimal text and read back with
            // Convert.ToInt32, so any int value round-trips unchanged.
            get
            {
                return this.screenId;
            }

            set
            {
                this.screenId = value;
            }
        }

        public int getScreenId()
        {
            return this.screenId;
        }

        public void setScreenId(int value)
        {
            this.screenId = value;
        }

        /* userControlId */
        public int UserControlId
        {
            get
            {
                return this.userControlId;
            }

            set
            {
                this.userControlId = value;
            }
        }

        public int getUserControlId()
        {
            return this.userControlId;
        }

        public void setUserControlId(int value)
        {
            this.userControlId = value;
        }

        /* specialFieldId */
        public int SpecialFieldId
        {
            get
            {
                return this.specialFieldId;
            }

            set
            {
                this.specialFieldId = value;
            }
        }

        /// <summary>
        /// specialFieldId is the sixth segment, at index 5, in both getString and setObject.
        /// </summary>
        public int getSpecialFieldId()
        {
            return this.specialFieldId;
        }

        public void setSpecialFieldId(int value)
        {
            this.specialFieldId = value;
        }

        /* fieldName */
        public String FieldName
        {
            get
            {
                return this.fieldName;
            }

            set
            {
                this.fieldName = value;
            }
        }
        /* FieldNameF */
        public String FieldNameF
        {
            // FieldNameF is stored and copied, but it is not one of the segments getString writes
            // or setObject reads. Its value is therefore lost when an instance is rebuilt from
            // that string.
            get
            {
                return this.fieldNameF;
            }

            set
            {
                this.fieldNameF = value;
            }
        }

        /// <summary>
        /// getString trims this value and writes an empty string in place of null.
        /// </summary>
        public String getFieldName()
        {
            return this.fieldName;
        }

        public void setFieldName(String value)
        {
            this.fieldName = value;
        }
        /* fieldStatInd */
        public String FieldStatInd
        {
            get
            {
                return this.fieldStatInd;
            }

            set
            {
                this.fieldStatInd = value;
            }
        }

        public String getFieldStatInd()
        {
            return this.fieldStatInd;
        }

        public void setFieldStatInd(String value)
        {
            this.fieldStatInd = value;
        }

        /* fieldDesc */
        public String FieldDesc
        {
            get
            {
                return this.fieldDesc;
            }

            set
            {
                this.fieldDesc = value;
            }
        }

        public String getFieldDesc()
        {
            return this.fieldDesc;
        }

        public void setFieldDesc(String value)
        {
            this.fieldDesc = value;
        }
        /* FieldDescF */
        public String FieldDescF
        {
            // Unlike FieldNameF, this value is part of the encrypted string. It is written right
            // after fieldDesc and read back at the same position, index 9.
            get
            {
                return this.fieldDescF;
            }

            set
            {
                this.fieldDescF = value;
            }
        }
        /* fieldType */
        public String FieldType
        {
            get
            {
                return this.fieldType;
            }

            set
            {
                this.fieldType = value;
            }
        }

        public String getFieldType()
        {
            return this.fieldType;
        }

        public void setFieldType(String value)
        {
            this.fieldType = value;
        }

        /* fieldValidations */
        public String FieldValidations
        {
            get
            {
                return this.fieldValidations;
            }

            set
            {
                this.fieldValidations = value;
            }
        }

        public String getFieldValidations()
        {
            return this.fieldValidations;
        }

        public void setFieldValidations(String value)
        {
            this.fieldValidations = value;
        }

        /* fieldOptions */
        public String FieldOptions
        {
            get
            {
                return this.fieldOptions;
            }

            set
            {
                this.fieldOptions = value;
            }
        }

        public String getFieldOptions()
        {
            return this.fieldOptions;
        }

        public void setFieldOptions(String value)
        {
            this.fieldOptions = value;
        }

        /* lastUpdTs */
        public System.DateTime LastUpdTs
        {
            // A new instance holds DateTime.MinValue here. getString encodes that as an empty
            // segment, and setObject turns an empty segment back into DateTime.MinValue.
            get
            {
                return this.lastUpdTs;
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

        /* lastUpdUserid */
        public String LastUpdUserid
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

        public String getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }

        public void setLastUpdUserid(String value)
        {
            this.lastUpdUserid = value;
        }
        /* office_id */
        public String Office_id
        {
            get
            {
                return this.office_id;
            }

            set
            {
                this.office_id = value;
            }
        }

        /// <summary>
        /// Office_id, getOffice_id and setOffice_id all share the office_id field. The parameter
        /// here has the same name as the field, which is why the assignment needs the this.
        /// qualifier.
        /// </summary>
        public void setOffice_id(String office_id)
        {
            this.office_id = office_id;
        }

        public String getOffice_id()
        {
            return this.office_id;
        }
        /* EnabledRulesetID */
        public int EnabledRulesetID
        {
            // The six ruleset values have only properties. They are serialized in this order:
            // Enabled ID, Enabled version, Require ID, Require version, then, after DefaultValue,
            // the Visible ID and version. This is not the order in which they are declared.
            get
            {
                return this.enabledRulesetID;
            }

            set
            {
                this.enabledRulesetID = value;
            }
        }
        /* EnabledRulesetVersion */
        public int EnabledRulesetVersion
        {
            get
            {
                return this.enabledRulesetVersion;
            }

            set
            {
                this.enabledRulesetVersion = value;
            }
        }
        /* RequireRulesetId */
        public int RequireRulesetId
        {
            get
            {
                return this.requireRulesetId;
            }

            set
            {
                this.requireRulesetId = value;
            }
        }
        /* RequireRulesetVersion */
        public int RequireRulesetVersion
        {
            get
            {
                return this.requireRulesetVersion;
            }

            set
            {
                this.requireRulesetVersion = value;
            }
        }
        /* VisibleRulesetID */
        public int VisibleRulesetID
        {
            get
            {
                return this.visibleRulesetID;
            }

            set
            {
                this.visibleRulesetID = value;
            }
        }
        /* VisibleRulesetVersion */
        public int VisibleRulesetVersion
        {
            get
            {
                return this.visibleRulesetVersion;
            }

            set
            {
                this.visibleRulesetVersion = value;
            }
        }
        /* DefaultValue */
        public string DefaultValue
        {
            // DefaultValue is the one string written without trimming. A null becomes an empty
            // string through concatenation with string.Empty, and any leading or trailing spaces
            // are kept.
            get
            {
                return this.defaultValue;
            }

            set
            {
                this.defaultValue = value;
            }
        }
        /* RowID */
        public int RowID
        {
            // RowID, ColumnID and TableID are the last int segments, written in that order just
            // before WorkStationId.
            get
            {
                return this.rowID;
            }

            set
            {
                this.rowID = value;
            }
        }
        /* ColumnID */
        public int ColumnID
        {
            get
            {
                return this.columnID;
            }

            set
            {
                this.columnID = value;
            }
        }
        /* TableID */
        public int TableID
        {
            get
            {
                return this.tableID;
            }

            set
            {
                this.tableID = value;
            }
        }
        /* WorkStationId */
        public String WorkStationId
        {
            // WorkStationId is the final segment. Like most other strings, it is trimmed and
            // written as an empty value when null.
            get
            {
                return this.workStationId;
            }

            set
            {
                this.workStationId = value;
            }
        }

        /// <summary>
        /// The result is built by appending, for each serialized field, the encrypted text of its
        /// value followed by the "##" separator, so the string always ends in "##". For example,
        /// two fields a and b would give enc(a)##enc(b)##. Null strings are encoded from an empty
        /// string, so null and empty produce the same input. A new DtoEncryptDecrypt is created on
        /// each call.
        /// </summary>
        public String getString()
        {
            String strEncrypt = "";
            DtoEncryptDecrypt cd = new DtoEncryptDecrypt();
            try
            {

                strEncrypt += cd.stringEncryption(getBaseJur() == null ? "" : (getBaseJur()).Trim()) + "##";

                strEncrypt += cd.stringEncryption(getPermitCd() == null ? "" : (getPermitCd()).Trim()) + "##";

                // Integers are converted with Convert.ToString, which gives plain decimal text
                // such as "42".
                strEncrypt += cd.stringEncryption(Convert.ToString(getPermitSeqNbr())) + "##";

                strEncrypt += cd.stringEncryption(Convert.ToString(getScreenId())) + "##";

                strEncrypt += cd.stringEncryption(Convert.ToString(getUserControlId())) + "##";

                strEncrypt += cd.stringEncryption(Convert.ToString(getSpecialFieldId())) + "##";

                strEncrypt += cd.stringEncryption(getFieldName() == null ? "" : (getFieldName()).Trim()) + "##";

                strEncrypt += cd.stringEncryption(getFieldStatInd() == null ? "" : (getFieldStatInd()).Trim()) + "##";

                strEncrypt += cd.stringEncryption(getFieldDesc() == null ? "" : (getFieldDesc()).Trim()) + "##";
                //field desc text
                strEncrypt += cd.stringEncryption(this.FieldDescF == null ? string.Empty : (this.FieldDescF).Trim()) + "##";

                // Segment order must stay identical to the reads in setObject: fieldType comes
                // right after the two description segments.
                strEncrypt += cd.stringEncryption(getFieldType() == null ? "" : (getFieldType()).Trim()) + "##";

                strEncrypt += cd.stringEncryption(getFieldValidations() == null ? "" : (getFieldValidations()).Trim()) + "##";

                strEncrypt += cd.stringEncryption(getFieldOptions() == null ? "" : (getFieldOptions()).Trim()) + "##";

                // DateTime.MinValue is written as an empty segment. Any other value goes through
                // StringUtil.DateTimeToString, and setObject parses that text back with
                // StringUtil.ConvertToDateTime.
                strEncrypt += cd.stringEncryption((getLastUpdTs() == System.DateTime.MinValue) ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";

                strEncrypt += cd.stringEncryption(getLastUpdUserid() == null ? "" : (getLastUpdUserid()).Trim()) + "##";

                strEncrypt += cd.stringEncryption(getOffice_id() == null ? "" : (getOffice_id()).Trim()) + "##";

                // The remaining ints are turned into text by concatenation with string.Empty,
                // which gives the same decimal text as Convert.ToString.
                strEncrypt += cd.stringEncryption(this.EnabledRulesetID + string.Empty) + "##";

                strEncrypt += cd.stringEncryption(this.EnabledRulesetVersion + string.Empty) + "##";

                strEncrypt += cd.stringEncryption(this.RequireRulesetId + string.Empty) + "##";

                strEncrypt += cd.stringEncryption(this.RequireRulesetVersion + string.Empty) + "##";

                // DefaultValue sits before the Visible ruleset values as the 21st segment, at
                // index 20, and setObject reads it at that same position.
                strEncrypt += cd.stringEncryption(this.DefaultValue + string.Empty) + "##";

                strEncrypt += cd.stringEncryption(this.VisibleRulesetID + string.Empty) + "##";

                strEncrypt += cd.stringEncryption(this.VisibleRulesetVersion + string.Empty) + "##";

                strEncrypt += cd.stringEncryption(this.RowID + string.Empty) + "##";

                strEncrypt += cd.stringEncryption(this.ColumnID + string.Empty) + "##";

                strEncrypt += cd.stringEncryption(this.TableID + string.Empty) + "##";

                strEncrypt += cd.stringEncryption(this.WorkStationId == null ? "" : (this.WorkStationId).Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            // The string is returned only if every field was encoded without an exception.
            return strEncrypt;
        }

        /// <summary>
        /// Overwrites the fields of this instance from a string produced by getString, reading the
        /// decrypted parts in the order they were written, so any change to the field order must be
        /// made here and in getString together. The count of 28 passed to stringDecryption is one
        /// more than the 27 segments getString writes, and only parts 0 to 26 are read. Fields that
        /// are not in the string, such as fieldNameF, keep their current values.
        /// </summary>
        public void setObject(string tempString)
        {
            int pageParams = 28;
            // This array is replaced by whatever stringDecryption returns, so its initial size has
            // no effect on the reads below.
            string[] parts = new string[pageParams];
            DtoEncryptDecrypt cd = new DtoEncryptDecrypt();
            try
            {
                // i walks through the parts in the order getString wrote them, and each read
                // advances it by one.
                int i = 0;
                parts = cd.stringDecryption(tempString, pageParams); // plus1 for rowcount
                this.setBaseJur(parts[i++]);
                this.setPermitCd(parts[i++]);
                // Convert.ToInt32 throws a FormatException for empty or non-numeric text and
                // returns 0 for null. A malformed segment therefore stops the load partway,
                // leaving the fields already read updated.
                this.setPermitSeqNbr(Convert.ToInt32(parts[i++]));
                this.setScreenId(Convert.ToInt32(parts[i++]));
                this.setUserControlId(Convert.ToInt32(parts[i++]));
                this.setSpecialFieldId(Convert.ToInt32(parts[i++]));
                this.setFieldName(parts[i++]);

                this.setFieldStatInd(parts[i++]);
                this.setFieldDesc(parts[i++]);
                //field desc
                this.FieldDescF = parts[i++];
                this.setFieldType(parts[i++]);
                this.setFieldValidations(parts[i++]);
                this.setFieldOptions(parts[i++]);
                // The test consumes the index, so the conversion uses parts[i - 1]. For example, i
                // is 13 before this line, becomes 14 during the test, and both the test and the
                // conversion refer to parts[13]. An empty part maps back to DateTime.MinValue.
                this.setLastUpdTs(((parts[i++]) == "" ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(parts[i - 1])));
                this.setLastUpdUserid(parts[i++]);
                this.setOffice_id(parts[i++]);
                // The ruleset values are read in serialized order, which places DefaultValue
                // between the Require and Visible pairs.
                this.EnabledRulesetID = Convert.ToInt32(parts[i++]);
                this.EnabledRulesetVersion = Convert.ToInt32(parts[i++]);
                this.RequireRulesetId = Convert.ToInt32(parts[i++]);
                this.RequireRulesetVersion = Convert.ToInt32(parts[i++]);
                // Convert.ToString on a string returns that string unchanged, so an empty segment
                // stays an empty string.
                this.DefaultValue = Convert.ToString(parts[i++]);
                this.VisibleRulesetID = Convert.ToInt32(parts[i++]);
                this.VisibleRulesetVersion = Convert.ToInt32(parts[i++]);
                this.RowID = Convert.ToInt32(parts[i++]);
                this.ColumnID = Convert.ToInt32(parts[i++]);
                this.TableID = Convert.ToInt32(parts[i++]);
                // This is the last part read, at index 26. Any parts beyond it are ignored.
                this.WorkStationId = parts[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
