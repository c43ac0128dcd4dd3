using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise {
  public class TemplateFieldsDto {
    private string fieldId;
    private System.DateTime lastUpdTs;
    private string lastUpdUserid;
    private string freeEntryF;
    private string templateId;
    private int templateVersion;
    private int tableId;
    private string templateType;

    private string officeId;
    private string workStationId;

    /// <summary>
    /// FieldName and Catagory are written by neither getString nor the copy constructor, so they
    /// are lost when the object is copied or passed through the string form.
    /// </summary>
    private string fieldName;
    private string catagory;
		
    /// <summary>
    /// 
    /// This is a Template Fields Dto object.
    /// 
    /// Template Fields Dto default constructor.
    /// 
    /// </summary>
    public TemplateFieldsDto() {}

    /// <summary>
    /// 
    /// This is a Template Fields Dto object.
    /// 
    /// Template Fields Dto constructor1.
    /// 
    /// </summary>
    public TemplateFieldsDto(TemplateFieldsDto templateFields) {
      // Copies the ten fields that also appear in the encrypted string. Strings are copied by
      // reference, which is harmless because strings are immutable.
      this.fieldId = templateFields.getFieldId();
      this.lastUpdTs = templateFields.getLastUpdTs();
      this.lastUpdUserid = templateFields.getLastUpdUserid();
      this.templateId = templateFields.getTemplateId();
      this.templateVersion = templateFields.getTemplateVersion();
      this.tableId = templateFields.getTableId();
      this.freeEntryF = templateFields.getFreeEntryF();
      this.templateType = templateFields.getTemplateType();
      this.officeId = templateFields.OfficeId;
      this.workStationId = templateFields.WorkStationId;
    }

    /// <summary>
    /// 
    /// This method is used to get fieldId.
    /// 
    /// </summary>
    public string getFieldId(){
      return fieldId;
    }
    public string FieldId {
      get { return fieldId; }
      set { fieldId = value; }
    }
        
    /// <summary>
    /// 
    /// This method is used to set fieldId.
    /// 
    /// </summary>
    public void setFieldId(string value){
      this.fieldId = value;
    }  		
    /// <summary>
    /// 
    /// This method is used to get lastUpdTs.
    /// 
    /// </summary>
    public System.DateTime getLastUpdTs(){
      return lastUpdTs;
    }
    public System.DateTime LastUpdTs {
      get { return lastUpdTs; }
      set { lastUpdTs = value; }
    }
        
    /// <summary>
    /// 
    /// This method is used to set lastUpdTs.
    /// 
    /// </summary>
    public void setLastUpdTs(System.DateTime value){  
      this.lastUpdTs = value;
    }  		
    /// <summary>
    /// 
    /// This method is used to get lastUpdUserid.
    /// 
    /// </summary>
    public string getLastUpdUserid(){
      return lastUpdUserid;
    }
    public string LastUpdUserid {
      get { return lastUpdUserid; }
      set { lastUpdUserid = value; }
    }
        
    /// <summary>
    /// 
    /// This method is used to set lastUpdUserid.
    /// 
    /// </summary>
    public void setLastUpdUserid(string value){                         
      this.lastUpdUserid = value;
    }		
    /// <summary>
    /// 
    /// This method is used to get freeEntryF.
    /// 
    /// </summary>
    public string getFreeEntryF(){
      return freeEntryF;
    }
    public string FreeEntryF {
      get { return freeEntryF; }
      set { freeEntryF = value; }
    }
        
    /// <summary>
    /// 
    /// This method is used to set freeEntryF.
    /// 
    /// </summary>
    public void setFreeEntryF(string value){
      this.freeEntryF = value;
    }	
    /// <summary>
    /// 
    /// This method is used to get templateId.
    /// 
    /// </summary>
    public string getTemplateId(){
      return templateId;
    }
    public string TemplateId {
      get { return templateId; }
      set { templateId = value; }
    }

    /// <summary>
    /// 
    /// This method is used to set templateId.
    /// 
    /// </summary>
    public void setTemplateId(string value){                         
      this.templateId = value;
    }	
    /// <summary>
    /// 
    /// This method is used to get templateVersion.
    /// 
    /// </summary>
    public int getTemplateVersion(){
      return templateVersion;
    }
    public int TemplateVersion {
      get { return templateVersion; }
      set { templateVersion = value; }
    }
    
    /// <summary>
    /// 
    /// This method is used to set templateVersion.
    /// 
    /// </summary>
    public void setTemplateVersion(int value){                         
      this.templateVersion = value;
    }		
    /// <summary>
    /// 
    /// This method is used to get tableId.
    /// 
    /// </summary>
    public int getTableId(){
      return tableId;
    }
    public int TableId {
      get { return tableId; }
      set { tableId = value; }
    }
    
    /// <summary>
    /// 
    /// This method is used to set tableId.
    /// 
    /// </summary>
    public void setTableId(int value){                         
      this.tableId = value;
    }	
    /// <summary>
    /// 
    /// This method is used to get templateType.
    /// 
    /// </summary>
    public string getTemplateType(){
      return templateType;
    }
    public string TemplateType {
      get { return templateType; }
      set { templateType = value; }
    }
        
    /// <summary>
    /// 
    /// This method is used to set templateType.
    /// 
    /// </summary>
    public void setTemplateType(string value){                         
      this.templateType = value;
    }

    public string OfficeId {
      get { return officeId; }
      set { officeId = value; }
    }

    public string WorkStationId {
      get { return workStationId; }
      set { workStationId = value; }
    }

    /// <summary>
    /// 
    /// This method is used to get templateFields object as an encrypted String.
    /// 
    /// </summary>
    public String getString(){
      // Writes ten entries in a fixed order, each followed by "##", and setObject reads them by
      // position. The order and strCount must stay in step.
      String str = "";
      DtoEncryptDecrypt com = new DtoEncryptDecrypt();
      try {
        // The field id is written without the Trim applied to the other strings; a null id is
        // written as an empty entry.
        str += com.stringEncryption(this.getFieldId() == null ? "" : this.getFieldId().ToString()) + "##";
        // The timestamp is written with plain ToString and read back with Convert.ToDateTime, so
        // both sides rely on the same date format. An unset MinValue is written as an empty entry.
        str += com.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : this.getLastUpdTs().ToString()) + "##";
        str += com.stringEncryption(this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid().Trim()) + "##";
        str += com.stringEncryption(this.getTemplateId() == null ? "" : this.getTemplateId().Trim()) + "##";
        // The version and table id are written as decimal text and read back with Convert.ToInt32.
        str += com.stringEncryption(Convert.ToString(this.getTemplateVersion())) + "##";
        str += com.stringEncryption(Convert.ToString(this.getTableId())) + "##";
        str += com.stringEncryption(this.getTemplateType() == null ? "" : this.getTemplateType().Trim()) + "##";
        str += com.stringEncryption(this.getFreeEntryF() == null ? "" : this.getFreeEntryF().Trim()) + "##";
        str += com.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
        str += com.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";

      } catch(Exception exc) {
        throw exc;
      }
      return str;
    }
		
    /// <summary>
    /// 
    /// This method is used to set templateFields object.
    /// 
    /// </summary>
    /// <param name="tempString">Encrypted attribute string.</param>
    public void setObject(String tempString) {
      // Must equal the ten entries written by getString.
      int strCount = 10;
      string[] templateString = new string[strCount];
      DtoEncryptDecrypt com = new DtoEncryptDecrypt();
      try {
        int i = 0;
        templateString = com.stringDecryption(tempString, strCount);
        this.setFieldId(templateString[i++]);
        // The index has already been incremented by the empty check, so i - 1 points to the same
        // entry. Reordering this line would make it read the wrong entry.
        this.setLastUpdTs(templateString[i++] =="" ? DateTime.MinValue : Convert.ToDateTime(templateString[i - 1]));
        this.setLastUpdUserid(templateString[i++]);
        this.setTemplateId(templateString[i++]);
        this.setTemplateVersion(Convert.ToInt32(templateString[i++]));
        this.setTableId(Convert.ToInt32(templateString[i++]));
        this.setTemplateType(templateString[i++]);
        this.setFreeEntryF(templateString[i++]);
        // Office and workstation ids come back as strings; an entry written empty is read back as
        // "".
        this.OfficeId = templateString[i++];
        this.WorkStationId = templateString[i++];
      } catch(Exception exc) {
        throw exc;
      }
    }

    public String FieldName {
      get { return fieldName; }
      set { fieldName = value; }
    }

    public String Catagory {
      get { return catagory; }
      set { catagory = value; }
    }
  }
}
