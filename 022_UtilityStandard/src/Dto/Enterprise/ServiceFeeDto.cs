/*
 * Holds one service fee record as plain state with no validation or conversion. Each value except
 * OfficeId can be reached both as a property and as a get/set method pair that read and write the
 * same backing field, so a change made through one form is seen through the other. Nothing ties
 * the fields together: setting one never updates another.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise {
  public class ServiceFeeDto {
    /// <summary>
    /// A new instance starts with 0 here, DateTime.MinValue in the date fields and null in the
    /// string fields.
    /// </summary>
    private decimal adminFeeM;
    private string adminFeeType;
    private string baseJuris;
    private System.DateTime lastUpdTs;
    private string lastUpdUserId;
    /// <summary>
    /// No check keeps the effective date before the expiry date; any pair of values is stored as
    /// given.
    /// </summary>
    private System.DateTime srvcEffDate;
    private System.DateTime srvcExpDate;
    /// <summary>
    /// Kept apart from srvcExpDate; neither setter copies into the other, so a caller that needs
    /// the prior expiry must store it here itself.
    /// </summary>
    private System.DateTime oldSrvcExpDate;
    private string officeId;
    private AppLogger logger = new AppLogger(typeof(ServiceFeeDto));
		
    /// <summary>
    /// AdminFeeM
    /// </summary>
    public decimal AdminFeeM {
      get { return adminFeeM; }
      set { adminFeeM = value; }
    }
    public decimal getAdminFeeM(){
      return adminFeeM;
    }
    /// <summary>
    /// Stores the amount exactly as passed, with no rounding or range check, so 0 or a negative fee
    /// is accepted.
    /// </summary>
    public void setAdminFeeM(decimal adminFeeM) {
      this.adminFeeM = adminFeeM;
    }

    /// <summary>
    /// AdminFeeType
    /// </summary>
    public String AdminFeeType {
      get { return adminFeeType; }
      set { adminFeeType = value; }
    }
    public String getAdminFeeType(){
      return adminFeeType;
    }
    public void setAdminFeeType(String adminFeeType) {
      this.adminFeeType = adminFeeType;
    }

    /// <summary>
    /// BaseJuris
    /// </summary>
    public String BaseJuris {
      get { return baseJuris; }
      set { baseJuris = value; }
    }
    public String getBaseJuris(){
      return baseJuris;
    }
    public void setBaseJuris(String baseJuris) {
      this.baseJuris = baseJuris;
    }

    /// <summary>
    /// LastUpdTs
    /// </summary>
    public System.DateTime LastUpdTs {
      get { return lastUpdTs; }
      set { lastUpdTs = value; }
    }

    public System.DateTime getLastUpdTs(){
      return lastUpdTs;
    }

    public void setLastUpdTs(System.DateTime lastUpdTs) {
      this.lastUpdTs = lastUpdTs;
    }

    /// <summary>
    /// LastUpdUserId
    /// </summary>
    public String LastUpdUserId {
      get { return lastUpdUserId; }
      set { lastUpdUserId = value; }
    }
    public String getLastUpdUserId(){
      return lastUpdUserId;
    }
    public void setLastUpdUserId(String lastUpdUserId) {
      this.lastUpdUserId = lastUpdUserId;
    }

    /// <summary>
    /// SrvcEffDate
    /// </summary>
    public System.DateTime SrvcEffDate {
      get { return srvcEffDate; }
      set { srvcEffDate = value; }
    }

    public System.DateTime getSrvcEffDate(){
      return srvcEffDate;
    }

    public void setSrvcEffDate(System.DateTime srvcEffDate) {
      this.srvcEffDate = srvcEffDate;
    }

    /// <summary>
    /// SrvcExpDate
    /// </summary>
    public System.DateTime SrvcExpDate {
      get { return srvcExpDate; }
      set { srvcExpDate = value; }
    }
    public System.DateTime getSrvcExpDate(){
      return srvcExpDate;
    }	
	
    public void setSrvcExpDate(System.DateTime srvcExpDate) {
      this.srvcExpDate = srvcExpDate;
    }

    /// <summary>
    /// OldSrvcExpDate
    /// </summary>
    public System.DateTime OldSrvcExpDate {
      get { return oldSrvcExpDate; }
      set { oldSrvcExpDate = value; }
    }
    public System.DateTime getOldSrvcExpDate(){
      return oldSrvcExpDate;
    }	
	
    public void setOldSrvcExpDate(System.DateTime oldSrvcExpDate) {
      this.oldSrvcExpDate = oldSrvcExpDate;
    }
    
    /// <summary>
    /// Unlike the other values, OfficeId has only this property and no get/set method pair.
    /// </summary>
    public String OfficeId {
      get { return officeId; }
      set { officeId = value; }
    }
  }
}
