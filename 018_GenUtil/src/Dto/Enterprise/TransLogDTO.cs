using System;

namespace GenUtil.Dto.Enterprise;

/// <summary>
/// Holds one transaction-log row: the table touched, the action indicator and a text image of the
/// row. Each field is exposed both as a property and as a get/set method pair, and both reach the
/// same backing field, so a value written through one is read back through the other.
/// </summary>
public class TransLogDto {
    /// <summary>The service_ Trans_ Id</summary>
    private long service_Trans_ID;

    /// <summary>The trans Log Uid</summary>
    private long transLogUid;

    /// <summary>The db2_ Table_ Name</summary>
    private string db2_Table_Name;

    /// <summary>The table_ Action_ Ind</summary>
    private string table_Action_Ind;

    /// <summary>The control_ Record_ F</summary>
    private string control_Record_F;

    /// <summary>The row_ Image_ Type_ Ind</summary>
    private string row_Image_Type_Ind;

    /// <summary>The program_ Group_ Ind</summary>
    private string program_Group_Ind;

    /// <summary>The row_ Image_ Text</summary>
    private string row_Image_Text;

    /// <summary>The last Upd Ts</summary>
    private DateTime lastUpdTs;

    /// <summary>The last Upd User</summary>
    private string? lastUpdUser;

    /// <summary>The office identifier</summary>
    private string? _officeId;

    /// <summary>The log Srvc Ts</summary>
    private DateTime logSrvcTs;

    /// <summary>
    ///     Gets or sets the service_ Trans_ Id.
    /// </summary>
    /// <value>The service_ Trans_ Id.</value>
    public long Service_Trans_ID {
        // A long is used here, so values beyond the int range are kept without truncation.
        get => service_Trans_ID;
        set => service_Trans_ID = value;
    }

    /// <summary>
    ///     Gets the service_ Trans_ Id.
    /// </summary>
    /// <returns>The service_ Trans_ Id.</returns>
    public long getServiceTransID() {
        return service_Trans_ID;
    }

    /// <summary>
    ///     Sets the service_ Trans_ Id.
    /// </summary>
    /// <param name="value">The value.</param>
    public void setServiceTransID(long value) {
        service_Trans_ID = value;
    }

    /// <summary>
    ///     Gets or sets the trans Log Uid.
    /// </summary>
    /// <value>The trans Log Uid.</value>
    public long TransLogUid {
        // TransLogUid starts at 0 until it is assigned, and nothing in this class checks that it
        // is unique.
        get => transLogUid;
        set => transLogUid = value;
    }

    /// <summary>
    ///     Gets the trans Log Uid.
    /// </summary>
    /// <returns>The trans Log Uid.</returns>
    public long getTransLogUid() {
        return transLogUid;
    }

    /// <summary>
    ///     Sets the trans Log Uid.
    /// </summary>
    /// <param name="value">The value.</param>
    public void setTransLogUid(long value) {
        transLogUid = value;
    }

    /// <summary>
    ///     Gets or sets the name of the db2_ Table_.
    /// </summary>
    /// <value>The name of the db2 _ table_.</value>
    public string Db2_Table_Name {
        // The field has no initializer, so this property is null until a setter runs.
        get => db2_Table_Name;
        set => db2_Table_Name = value;
    }

    /// <summary>
    ///     Gets the name of the db2_ Table_.
    /// </summary>
    /// <returns>The name of the db2 _ table_.</returns>
    public string getdb2TableName() {
        return db2_Table_Name;
    }

    /// <summary>
    ///     Sets the name of the db2_ Table_.
    /// </summary>
    /// <param name="value">The value.</param>
    public void setdb2TableName(string value) {
        db2_Table_Name = value;
    }

    /// <summary>
    ///     Gets or sets the table_ Action_ Ind.
    /// </summary>
    /// <value>The table_ Action_ Ind.</value>
    public string Table_Action_Ind {
        get => table_Action_Ind;
        set => table_Action_Ind = value;
    }

    /// <summary>
    ///     Gets the table_ Action_ Ind.
    /// </summary>
    /// <returns>The table_ Action_ Ind.</returns>
    public string getTableActionInd() {
        return table_Action_Ind;
    }

    /// <summary>
    ///     Sets the table_ Action_ Ind.
    /// </summary>
    /// <param name="value">The value.</param>
    public void setTableActionInd(string value) {
        table_Action_Ind = value;
    }

    /// <summary>
    ///     Gets or sets the control_ Record_ F.
    /// </summary>
    /// <value>The control_ Record_ F.</value>
    public string Control_Record_F {
        get => control_Record_F;
        set => control_Record_F = value;
    }

    /// <summary>
    ///     Gets the control_ Record_ F.
    /// </summary>
    /// <returns>The control_ Record_ F.</returns>
    public string getControlRecordF() {
        return control_Record_F;
    }

    /// <summary>
    ///     Sets the control_ Record_ F.
    /// </summary>
    /// <param name="value">The value.</param>
    public void setControlRecordF(string value) {
        control_Record_F = value;
    }

    /// <summary>
    ///     Gets or sets the type of the row_ Image_.
    /// </summary>
    /// <value>The type of the row_ Image_.</value>
    public string Row_Image_Type_Ind {
        get => row_Image_Type_Ind;
        set => row_Image_Type_Ind = value;
    }

    /// <summary>
    ///     Gets the type of the row_ Image_.
    /// </summary>
    /// <returns>The type of the row_ Image_.</returns>
    public string getRowImageTyeInd() {
        // The method name says "Tye" but it reads the same field as Row_Image_Type_Ind, so
        // renaming it would break existing callers.
        return row_Image_Type_Ind;
    }

    /// <summary>
    ///     Sets the type of the row_ Image_.
    /// </summary>
    /// <param name="value">The value.</param>
    public void setRowImageTyeInd(string value) {
        // This writes the same field as the Row_Image_Type_Ind setter, and the last write wins.
        row_Image_Type_Ind = value;
    }

    /// <summary>
    ///     Gets or sets the program_ Group_ Ind.
    /// </summary>
    /// <value>The program_ Group_ Ind.</value>
    public string Program_Group_Ind {
        get => program_Group_Ind;
        set => program_Group_Ind = value;
    }

    /// <summary>
    ///     Gets the program_ Group_ Ind.
    /// </summary>
    /// <returns>The program_ Group_ Ind.</returns>
    public string getProgramGroupInd() {
        return program_Group_Ind;
    }

    /// <summary>
    ///     Sets the program_ Group_ Ind.
    /// </summary>
    /// <param name="value">The value.</param>
    public void setProgramGroupInd(string value) {
        program_Group_Ind = value;
    }

    /// <summary>
    ///     Gets or sets the row_ Image_ Text.
    /// </summary>
    /// <value>The row_ Image_ Text.</value>
    public string Row_Image_Text {
        // The row image is free text that is stored as given and is never parsed by this class.
        get => row_Image_Text;
        set => row_Image_Text = value;
    }

    /// <summary>
    ///     Gets the row_ Image_ Text.
    /// </summary>
    /// <returns>The row_ Image_ Text.</returns>
    public string getRowImageText() {
        return row_Image_Text;
    }

    /// <summary>
    ///     Sets the row_ Image_ Text.
    /// </summary>
    /// <param name="value">The value.</param>
    public void setRowImageText(string value) {
        row_Image_Text = value;
    }

    /// <summary>
    ///     Gets or sets the last upd ts.
    /// </summary>
    /// <value>The last upd ts.</value>
    public DateTime LastUpdTs {
        // This DateTime field is not nullable, so a log that was never set reads as
        // DateTime.MinValue rather than null.
        get => lastUpdTs;
        set => lastUpdTs = value;
    }

    /// <summary>
    ///     Gets the lastupdts.
    /// </summary>
    /// <returns>The lastupdts.</returns>
    public DateTime getlastUpdTs() {
        return lastUpdTs;
    }

    /// <summary>
    ///     Sets the lastupdts.
    /// </summary>
    /// <param name="value">The value.</param>
    public void setlastUpdTs(DateTime value) {
        lastUpdTs = value;
    }

    /// <summary>
    ///     Gets or sets the last upd user.
    /// </summary>
    /// <value>The last upd user.</value>
    public string? LastUpdUser {
        get => lastUpdUser;
        set => lastUpdUser = value;
    }

    /// <summary>
    ///     Gets the lastupduser.
    /// </summary>
    /// <returns>The lastupduser.</returns>
    public string? getlastUpdUser() {
        return lastUpdUser;
    }

    /// <summary>
    ///     Sets the lastupduser.
    /// </summary>
    /// <param name="value">The value.</param>
    public void setlastUpdUser(string value) {
        // The parameter is declared non-nullable while the field and the property accept null, so
        // the LastUpdUser property is the way to clear it.
        lastUpdUser = value;
    }

    /// <summary>
    ///     Equalses the specified o.
    /// </summary>
    /// <returns>True/False.</returns>
    public bool equals(object? o) {
        // This method always returns false, even when o is this same instance. It is lower-case
        // equals, so it does not override Object.Equals, and collections and == still use
        // reference equality.
        return false;
    }

    /// <summary>
    ///     Gets the string.
    /// </summary>
    /// <returns>The string.</returns>
    public string? getString() {
        // This method always returns null and reads no field, so callers must handle a null
        // result.
        return null;
    }

    /// <summary>
    ///     Sets the object.
    /// </summary>
    /// <param name="str">The string.</param>
    public void setObject(string? str) {
    }

    /// <summary>
    ///     Gets or sets the office identifier.
    /// </summary>
    /// <value>The office identifier.</value>
    public string? OfficeId {
        // OfficeId has only a property and no get/set method pair, unlike the fields above it.
        get => _officeId;
        set => _officeId = value;
    }

    /// <summary>
    ///     Gets or sets the log Srvc Ts.
    /// </summary>
    /// <value>The log Srvc Ts.</value>
    public DateTime LogSrvcTs {
        // LogSrvcTs is kept apart from LastUpdTs, and neither value is set from the other.
        get => logSrvcTs;
        set => logSrvcTs = value;
    }
}
