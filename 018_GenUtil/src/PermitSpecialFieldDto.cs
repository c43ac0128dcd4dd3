/*
 * Holds twenty-seven values describing one special field and converts most of them to and from one
 * encoded string. The values are keys, names and descriptions, type, validations, options, audit
 * data, rule-set ids and versions, a default value, and row, column and table ids. Most of the
 * older values have both a property and a get/set method pair over one field, while the later ones
 * have properties only. getString encodes 25 of the values in a fixed order, encrypting each
 * separately and following it with "##", and setObject decrypts 25 parts and assigns them by
 * position. The two methods and the count of 25 must therefore change together. FieldNameF and
 * FieldDescF are not in the encoded form and are carried over only by the copy constructor or by
 * direct assignment.
 */
using GenUtil.Util;
using log4net;
using System;
using System.Data;

public class PermitSpecialFieldDto
    {
    private string baseJur;
    private string permitCd;
    private int permitSeqNbr;
    private int screenId;
    private int userControlId;
    private int specialFieldId;
    private string fieldName;
    private string fieldNameF;
    private string fieldStatInd;
    private string fieldDesc;
    private string fieldDescF;
    private string fieldType;
    private string fieldValidations;
    private string fieldOptions;
    private DateTime lastUpdTs;
    private string lastUpdUserid;
    private string office_id;
    /// <summary>
    /// The rule-set ids and versions are ints, so an unset one is 0 and is encoded as "0".
    /// </summary>
    private int enabledRulesetID;
    private int enabledRulesetVersion;
    private int requireRulesetId;
    private int requireRulesetVersion;
    private int visibleRulesetID;
    private int visibleRulesetVersion;
    private string defaultValue;
                                           //Added For New Rule Configuration

        
private int rowID;
    private int columnID;
    private int tableID;

    /// <summary>
    /// Leaves strings null, ints 0 and LastUpdTs at DateTime.MinValue; getString turns these into
    /// "", "0" and "".
    /// </summary>
    public PermitSpecialFieldDto()
        {

        }
    /// <summary>
    /// Copies all twenty-seven values, including FieldNameF and FieldDescF, which the encoded
    /// string leaves out, so copying is how those two get carried over. A null argument throws
    /// NullReferenceException on the first access.
    /// </summary>
    public PermitSpecialFieldDto(PermitSpecialFieldDto branelorPermitSpecialField)
        {
        baseJur=branelorPermitSpecialField.getBaseJur();
        permitCd=branelorPermitSpecialField.getPermitCd();
        permitSeqNbr=branelorPermitSpecialField.getPermitSeqNbr();
        screenId=branelorPermitSpecialField.getScreenId();
        userControlId=branelorPermitSpecialField.getUserControlId();
        specialFieldId=branelorPermitSpecialField.getSpecialFieldId();
        fieldName=branelorPermitSpecialField.getFieldName();
        // FieldNameF and FieldDescF have no get methods, so they are read through their
        // properties.
        fieldNameF=branelorPermitSpecialField.FieldNameF;
        fieldStatInd=branelorPermitSpecialField.getFieldStatInd();
        fieldDesc=branelorPermitSpecialField.getFieldDesc();
        fieldDescF=branelorPermitSpecialField.FieldDescF;
        fieldType=branelorPermitSpecialField.getFieldType();
        fieldValidations=branelorPermitSpecialField.getFieldValidations();
        fieldOptions=branelorPermitSpecialField.getFieldOptions();
        lastUpdTs=branelorPermitSpecialField.getLastUpdTs();
        lastUpdUserid=branelorPermitSpecialField.getLastUpdUserid();
        office_id=branelorPermitSpecialField.getOffice_id();
        // The newer values are copied through their properties, which write the same fields that
        // direct assignment would.
        RequireRulesetId = branelorPermitSpecialField.RequireRulesetId;
        RequireRulesetVersion = branelorPermitSpecialField.RequireRulesetVersion;
        VisibleRulesetID = branelorPermitSpecialField.VisibleRulesetID;
        VisibleRulesetVersion = branelorPermitSpecialField.VisibleRulesetVersion;
        EnabledRulesetID = branelorPermitSpecialField.EnabledRulesetID;
        EnabledRulesetVersion = branelorPermitSpecialField.EnabledRulesetVersion;
        DefaultValue = branelorPermitSpecialField.DefaultValue;
        RowID = branelorPermitSpecialField.RowID;
        ColumnID = branelorPermitSpecialField.ColumnID;
        TableID= branelorPermitSpecialField.TableID;

    }

    /// <summary>
    /// Each property and its get/set pair share one field, so a write through either one is seen by
    /// both.
    /// </summary>
    public String BaseJur {
        get { return baseJur; }
        set { this.baseJur = value; }
    }

    public string getBaseJur() {
        return baseJur;
    }

    public void setBaseJur(string value) {
        baseJur = value;
    }
    public String PermitCd {
        get { return permitCd; }
        set { this.permitCd = value; }
    }

    public string getPermitCd() {
        return permitCd;
    }

    public void setPermitCd(string value) {
        permitCd = value;
    }
    public int PermitSeqNbr {
        get { return permitSeqNbr; }
        set { this.permitSeqNbr = value; }
    }

    public int getPermitSeqNbr() {
        return permitSeqNbr;
    }

    public void setPermitSeqNbr(int value) {
        permitSeqNbr = value;
    }
    public int ScreenId {
        get { return screenId; }
        set { this.screenId = value; }
    }

    public int getScreenId() {
        return screenId;
    }

    public void setScreenId(int value) {
        screenId = value;
    }
    public int UserControlId {
        get { return userControlId; }
        set { this.userControlId = value; }
    }

    public int getUserControlId() {
        return userControlId;
    }

    public void setUserControlId(int value) {
        userControlId = value;
    }
    public int SpecialFieldId {
        get { return specialFieldId; }
        set { this.specialFieldId = value; }
    }

    public int getSpecialFieldId() {
        return specialFieldId;
    }

    public void setSpecialFieldId(int value) {
        specialFieldId = value;
    }
    public String FieldName {
        get { return fieldName; }
        set { this.fieldName = value; }
    }
    /// <summary>
    /// FieldNameF has only this property. getString and setObject do not touch it, so after a round
    /// trip through the string it keeps whatever value the target object already held.
    /// </summary>
    public String FieldNameF {
        get { return fieldNameF; }
        set { this.fieldNameF = value; }
    }

    public string getFieldName() {
        return fieldName;
    }

    public void setFieldName(string value) {
        fieldName = value;
    }
    public String FieldStatInd {
        get { return fieldStatInd; }
        set { this.fieldStatInd = value; }
    }

    public string getFieldStatInd() {
        return fieldStatInd;
    }

    public void setFieldStatInd(string value) {
        fieldStatInd = value;
    }
    public String FieldDesc {
        get { return fieldDesc; }
        set { this.fieldDesc = value; }
    }

    public string getFieldDesc() {
        return fieldDesc;
    }

    public void setFieldDesc(string value) {
        fieldDesc = value;
    }
    public String FieldDescF {
        get { return fieldDescF; }
        set { this.fieldDescF = value; }
    }
    public String FieldType {
        get { return fieldType; }
        set { this.fieldType = value; }
    }

    public string getFieldType() {
        return fieldType;
    }

    public void setFieldType(string value) {
        fieldType = value;
    }
    public String FieldValidations {
        get { return fieldValidations; }
        set { this.fieldValidations = value; }
    }

    public string getFieldValidations() {
        return fieldValidations;
    }

    public void setFieldValidations(string value) {
        fieldValidations = value;
    }
    public String FieldOptions {
        get { return fieldOptions; }
        set { this.fieldOptions = value; }
    }

    public string getFieldOptions() {
        return fieldOptions;
    }

    public void setFieldOptions(string value) {
        fieldOptions = value;
    }
    public DateTime LastUpdTs {
        get { return lastUpdTs; }
        set { this.lastUpdTs = value; }
    }

    public DateTime getLastUpdTs() {
        return lastUpdTs;
    }

    public void setLastUpdTs(DateTime value) {
        lastUpdTs = value;
    }
    public String LastUpdUserid {
        get { return lastUpdUserid; }
        set { this.lastUpdUserid = value; }
    }

    public string getLastUpdUserid() {
        return lastUpdUserid;
    }

    public void setLastUpdUserid(string value) {
        lastUpdUserid = value;
    }
    public String Office_id {
        get { return office_id; }
        set { this.office_id = value; }
    }
    /// <summary>
    /// The parameter has the same name as the field, so this. is needed to assign the field rather
    /// than the parameter.
    /// </summary>
    public void setOffice_id(string office_id)
    {
        this.office_id = office_id;
    }
    public string getOffice_id() {
        return office_id;
    }

    /* new fields added - Begin */
        
        public int EnabledRulesetID
        {
            get { return enabledRulesetID; }
            set { this.enabledRulesetID = value; }
        }
        public int EnabledRulesetVersion
        {
            get { return enabledRulesetVersion; }
            set { this.enabledRulesetVersion = value; }
        }
        public int RequireRulesetId
        {
            get { return requireRulesetId; }
            set { this.requireRulesetId = value; }
        }
        public int RequireRulesetVersion
        {
            get { return requireRulesetVersion; }
            set { this.requireRulesetVersion = value; }
        }
        public int VisibleRulesetID  
    {
            get { return visibleRulesetID; }
            set { this.visibleRulesetID = value; }
        }
        public int VisibleRulesetVersion
        {
            get { return visibleRulesetVersion; }
            set { this.visibleRulesetVersion = value; }
        }
        public string DefaultValue  
        {
            get { return defaultValue; }
            set { this.defaultValue = value; }
        }

    /* new fields added - End */

    public int RowID
        {
            get { return rowID; }
            set { this.rowID = value; }
        }
        public int ColumnID
        {
            get { return columnID; }
            set { this.columnID = value; }
        }
        public int TableID
        {
            get { return tableID; }
            set { this.tableID = value; }
        }

/// <summary>
/// Produces 25 encrypted segments, each followed by "##". Strings are trimmed and null becomes "",
/// ints are written as digits, and an unset LastUpdTs becomes "". The order is BaseJur, PermitCd,
/// the four ids, FieldName, FieldStatInd, FieldDesc, FieldType, FieldValidations, FieldOptions,
/// LastUpdTs, LastUpdUserid and Office_id. After those come the rule-set values, with DefaultValue
/// between the Require and Visible pairs, and then RowID, ColumnID and TableID. This differs from
/// the order in which the fields are declared, so setObject must follow this list and not the
/// declarations.
/// </summary>
public  String getString(){
        String dtoString        =   "";
        DtoEncryptDecrypt       swissArmyKnife   =   new DtoEncryptDecrypt();

        try{
            dtoString+=swissArmyKnife.stringEncryption(getBaseJur()==null?"":getBaseJur().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getPermitCd()==null?"":getPermitCd().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(Convert.ToString(getPermitSeqNbr()))+"##";
            dtoString+=swissArmyKnife.stringEncryption(Convert.ToString(getScreenId()))+"##";
            dtoString+=swissArmyKnife.stringEncryption(Convert.ToString(getUserControlId()))+"##";
            dtoString+=swissArmyKnife.stringEncryption(Convert.ToString(getSpecialFieldId()))+"##";
            dtoString+=swissArmyKnife.stringEncryption(getFieldName()==null?"":getFieldName().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getFieldStatInd()==null?"":getFieldStatInd().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getFieldDesc()==null?"":getFieldDesc().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getFieldType()==null?"":getFieldType().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getFieldValidations()==null?"":getFieldValidations().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getFieldOptions()==null?"":getFieldOptions().Trim())+"##";
            // LastUpdTs is formatted by StringUtil.DateTimeToString, and setObject parses it with
            // StringUtil.ConvertToDateTime, so the two must stay a matching pair.
            dtoString+=swissArmyKnife.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs()))+"##";
            dtoString+=swissArmyKnife.stringEncryption(getLastUpdUserid()==null?"":getLastUpdUserid().Trim())+"##";
            dtoString += swissArmyKnife.stringEncryption(getOffice_id()==null?"":getOffice_id().Trim() )+"##";
            // Appending string.Empty to the ToString result changes nothing; an int always yields
            // digits, with a minus sign when it is negative.
            dtoString += swissArmyKnife.stringEncryption(this.EnabledRulesetID.ToString() + string.Empty) + "##";
            dtoString += swissArmyKnife.stringEncryption(this.EnabledRulesetVersion.ToString() + string.Empty) + "##";
            dtoString += swissArmyKnife.stringEncryption(this.RequireRulesetId.ToString() + string.Empty) + "##";
            dtoString += swissArmyKnife.stringEncryption(this.RequireRulesetVersion.ToString() + string.Empty) + "##";
            // Unlike the other strings, DefaultValue is not trimmed. Since null + string.Empty is
            // "", a null default comes back from setObject as "". It is segment 19.
            dtoString += swissArmyKnife.stringEncryption(this.DefaultValue + string.Empty) + "##";
            dtoString += swissArmyKnife.stringEncryption(this.VisibleRulesetID.ToString() + string.Empty) + "##";
            dtoString += swissArmyKnife.stringEncryption(this.VisibleRulesetVersion.ToString() + string.Empty) + "##";
            // Adding string.Empty to an int turns it into its decimal text, the same as calling
            // ToString.
            dtoString += swissArmyKnife.stringEncryption(this.RowID + string.Empty) + "##";
            dtoString += swissArmyKnife.stringEncryption(this.ColumnID + string.Empty) + "##";
            dtoString += swissArmyKnife.stringEncryption(this.TableID + string.Empty) + "##";
        }catch( Exception e ){
            throw e;
        }
        return dtoString;
}

/// <summary>
/// Rebuilds the object from a getString result. stringDecryption is asked for 25 parts, and one
/// index i walks them one value per step in getString's order. The setters run one by one, so an
/// exception partway through leaves the earlier values already replaced.
/// </summary>
public  void setObject(String tempString){
        int        count          =   25;
        String[]    tempArray       =   new String[count];
        DtoEncryptDecrypt       swissArmyKnife   =   new DtoEncryptDecrypt();
        try{
            int i                   =   0;
            tempArray               =   swissArmyKnife.stringDecryption(tempString,count);
            setBaseJur(tempArray[i++]);
            setPermitCd(tempArray[i++]);
            // Convert.ToInt32 throws FormatException for "" or non-numeric text and returns 0 for
            // null; getString writes only digits in these places.
            setPermitSeqNbr(  Convert.ToInt32(tempArray[i++]));
            setScreenId(  Convert.ToInt32(tempArray[i++]));
            setUserControlId(  Convert.ToInt32(tempArray[i++]));
            setSpecialFieldId(  Convert.ToInt32(tempArray[i++]));
            setFieldName(tempArray[i++]);
            setFieldStatInd(tempArray[i++]);
            setFieldDesc(tempArray[i++]);
            setFieldType(tempArray[i++]);
            setFieldValidations(tempArray[i++]);
            setFieldOptions(tempArray[i++]);
            // i++ checks element 12 and advances, so tempArray[i - 1] reads that same element; ""
            // maps back to DateTime.MinValue, mirroring getString.
            setLastUpdTs(tempArray[i++] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempArray[i - 1]));
            setLastUpdUserid(tempArray[i++]);
            setOffice_id(tempArray[i++]);
            // The rule-set values start at element 15.
            this.EnabledRulesetID      = Convert.ToInt32(tempArray[i++]);
            this.EnabledRulesetVersion = Convert.ToInt32(tempArray[i++]);
            this.RequireRulesetId = Convert.ToInt32(tempArray[i++]);
            this.RequireRulesetVersion = Convert.ToInt32(tempArray[i++]);
            // Convert.ToString of a string returns it unchanged, so DefaultValue receives the
            // decrypted text as is, which is "" for a default that was null when it was encoded.
            this.DefaultValue = Convert.ToString(tempArray[i++]);
            this.VisibleRulesetID = Convert.ToInt32(tempArray[i++]);
            this.VisibleRulesetVersion = Convert.ToInt32(tempArray[i++]);
            this.RowID = Convert.ToInt32(tempArray[i++]);
            this.ColumnID = Convert.ToInt32(tempArray[i++]);
            // TableID is element 24, the last of the 25.
            this.TableID = Convert.ToInt32(tempArray[i++]);
        }catch( Exception e ){
            throw e;
        }
    }

    }
