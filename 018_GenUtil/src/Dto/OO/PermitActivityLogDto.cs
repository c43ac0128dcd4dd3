/*
 * Carries one permit activity log entry made of identifier, code, timestamp and user fields, plus
 * date-range and total fields, each reached through a property and, for most, a Java-style get/set
 * pair. getString serializes 22 of the fields in a fixed order, encrypting each value with
 * DtoEncryptDecrypt and appending "##". setObject decrypts exactly 22 parts and assigns them back
 * with a running index, so both methods must list the same fields in the same order. The copy
 * constructor copies a subset of those 22. FromDate, ToDate, the Total values and UserActivityUid
 * are neither serialized nor copied.
 */
using System;
using GenUtil.Dto.Phoenix;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
  /// <summary>
  /// Summary description for PermitActivityLogDto.
  /// </summary>
  [Serializable]
  public class PermitActivityLogDto
  {

    /// <summary>
    /// Integer identifiers are written with Convert.ToString and read with Convert.ToInt32, so zero
    /// becomes the text "0" and an empty part throws FormatException in setObject.
    /// </summary>
    private int can;

    /// <summary>
    /// getString trims string fields and writes null as an empty part.
    /// </summary>
    private string activityCode;

    private string applicationType;

    private int flExpCcyy;

    private int flExpMm;

    private int flNbr;

    private string fuelType;

    private string ipAddr;

    /// <summary>
    /// DateTime.MinValue is written as an empty part, and setObject reads an empty part back as
    /// MinValue.
    /// </summary>
    private DateTime lastUpdTs;

    private string lastUpdUserid;

    private int pan;

    private int permitCcyy;

    private string permitCd;

    private int seqNbr;

    private int supNbr;

    private string userId;

    private DateTime userTs;

    private int vehId;

    private string webUser;

    private string officeId;

    private string workStationId;

    /// <summary>
    /// Serialized last, at index 21, and read with Convert.ToInt16, so a part outside the Int16
    /// range throws OverflowException.
    /// </summary>
    private short permitMm;

    /// <summary>
    /// Not written by getString, not read by setObject and not copied by the copy constructor.
    /// </summary>
    private long userActivityUid;

    /// <summary>
    /// The fields from fromDate through totAmounts are outside both the serialized string and the
    /// copy constructor; they change only through their accessors.
    /// </summary>
    private DateTime fromDate;

    private DateTime toDate;

    private int totActivities;

    private int totAccounts;

    private int totPermits;

    private int totVehicles;

    private int totSupplements;

    private decimal totAmounts;

    private AppLogger logger = new AppLogger(typeof(PermitActivityLogDto));

    /// <summary>
    /// Leaves every field at its default: zero, null or DateTime.MinValue.
    /// </summary>
    public PermitActivityLogDto()
    {
    }

    /// <summary>
    /// Copies can through webUser plus permitMm from the source; officeId, workStationId,
    /// userActivityUid and the range and total fields keep their defaults. A null source throws
    /// NullReferenceException on the first getter call.
    /// </summary>
    public PermitActivityLogDto(PermitActivityLogDto mcsUserActivity)
    {
      this.can = mcsUserActivity.getCan();
      this.activityCode = mcsUserActivity.getActivityCode();
      this.applicationType = mcsUserActivity.getApplicationType();
      this.flExpCcyy = mcsUserActivity.getFlExpCcyy();
      this.flExpMm = mcsUserActivity.getFlExpMm();
      this.flNbr = mcsUserActivity.getFlNbr();
      this.fuelType = mcsUserActivity.getFuelType();
      this.ipAddr = mcsUserActivity.getIpAddr();
      this.lastUpdTs = mcsUserActivity.getLastUpdTs();
      this.lastUpdUserid = mcsUserActivity.getLastUpdUserid();
      this.pan = mcsUserActivity.getPan();
      this.permitCcyy = mcsUserActivity.getPermitCcyy();
      this.permitCd = mcsUserActivity.getPermitCd();
      this.seqNbr = mcsUserActivity.getSeqNbr();
      this.supNbr = mcsUserActivity.getSupNbr();
      this.userId = mcsUserActivity.getUserId();
      this.userTs = mcsUserActivity.getUserTs();
      this.vehId = mcsUserActivity.getVehId();
      this.webUser = mcsUserActivity.getWebUser();
      // Reads the source's private permitMm field directly, which C# allows inside the same class,
      // and assigns it through the property.
      this.PermitMm = mcsUserActivity.permitMm;
    }

    /// <summary>
    /// Each property and its get/set pair share one backing field; PermitMm and UserActivityUid
    /// have only the property.
    /// </summary>
    public int Can { get => can; set => can = value; }

    public int getCan()
    {
      return this.can;
    }

    public void setCan(int value)
    {
      this.can = value;
    }

    public string ActivityCode { get => activityCode; set => activityCode = value; }

    public string getActivityCode()
    {
      return this.activityCode;
    }

    public void setActivityCode(string value)
    {
      this.activityCode = value;
    }

    public string ApplicationType { get => applicationType; set => applicationType = value; }

    public string getApplicationType()
    {
      return this.applicationType;
    }

    public void setApplicationType(string value)
    {
      this.applicationType = value;
    }

    public int FlExpCcyy { get => flExpCcyy; set => flExpCcyy = value; }


    public int getFlExpCcyy()
    {
      return this.flExpCcyy;
    }

    public void setFlExpCcyy(int value)
    {
      this.flExpCcyy = value;
    }

    public int FlExpMm { get => flExpMm; set => flExpMm = value; }

    public int getFlExpMm()
    {
      return this.flExpMm;
    }

    public void setFlExpMm(int value)
    {
      this.flExpMm = value;
    }

    public int FlNbr { get => flNbr; set => flNbr = value; }

    public int getFlNbr()
    {
      return this.flNbr;
    }

    public void setFlNbr(int value)
    {
      this.flNbr = value;
    }

    public string FuelType { get => fuelType; set => fuelType = value; }

    public string getFuelType()
    {
      return this.fuelType;
    }

    public void setFuelType(string value)
    {
      this.fuelType = value;
    }

    public string IpAddr { get => ipAddr; set => ipAddr = value; }

    public string getIpAddr()
    {
      return this.ipAddr;
    }

    public void setIpAddr(string value)
    {
      this.ipAddr = value;
    }

    public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }

    public DateTime getLastUpdTs()
    {
      return this.lastUpdTs;
    }

    public void setLastUpdTs(DateTime value)
    {
      this.lastUpdTs = value;
    }

    public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }

    public string getLastUpdUserid()
    {
      return this.lastUpdUserid;
    }

    public void setLastUpdUserid(string value)
    {
      this.lastUpdUserid = value;
    }

    public int Pan { get => pan; set => pan = value; }

    public int getPan()
    {
      return this.pan;
    }

    public void setPan(int value)
    {
      this.pan = value;
    }

    public int PermitCcyy { get => permitCcyy; set => permitCcyy = value; }

    public int getPermitCcyy()
    {
      return this.permitCcyy;
    }

    public void setPermitCcyy(int value)
    {
      this.permitCcyy = value;
    }

    public string PermitCd { get => permitCd; set => permitCd = value; }

    public string getPermitCd()
    {
      return this.permitCd;
    }

    public void setPermitCd(string value)
    {
      this.permitCd = value;
    }

    public int SeqNbr { get => seqNbr; set => seqNbr = value; }

    public int getSeqNbr()
    {
      return this.seqNbr;
    }

    public void setSeqNbr(int value)
    {
      this.seqNbr = value;
    }

    public int SupNbr { get => supNbr; set => supNbr = value; }

    public int getSupNbr()
    {
      return this.supNbr;
    }

    public void setSupNbr(int value)
    {
      this.supNbr = value;
    }

    public string UserId { get => userId; set => userId = value; }

    public string getUserId()
    {
      return this.userId;
    }

    public void setUserId(string value)
    {
      this.userId = value;
    }

    public DateTime UserTs { get => userTs; set => userTs = value; }

    public DateTime getUserTs()
    {
      return this.userTs;
    }

    public void setUserTs(DateTime value)
    {
      this.userTs = value;
    }

    public int VehId { get => vehId; set => vehId = value; }

    public int getVehId()
    {
      return this.vehId;
    }

    public void setVehId(int value)
    {
      this.vehId = value;
    }

    public string WebUser { get => webUser; set => webUser = value; }

    public string getWebUser()
    {
      return this.webUser;
    }

    public void setWebUser(string value)
    {
      this.webUser = value;
    }

    public string OfficeId { get => officeId; set => officeId = value; }

    public string getOfficeId()
    {
      return this.officeId;
    }

    public void setOfficeId(string value)
    {
      this.officeId = value;
    }

    public string WorkStationId { get => workStationId; set => workStationId = value; }

    public string getWorkStationId()
    {
      return this.workStationId;
    }

    public void setWorkStationId(string value)
    {
      this.workStationId = value;
    }

    public short PermitMm { get => permitMm; set => permitMm = value; }

    public long UserActivityUid { get => userActivityUid; set => userActivityUid = value; }

    public string getString()
    {

      string builString = "";
      // Writes 22 parts, from can at index 0 to PermitMm at index 21, each encrypted separately
      // and followed by an unencrypted "##"; setObject depends on exactly this order.
      DtoEncryptDecrypt dtoEnDec = new DtoEncryptDecrypt();
      try
      {
        builString = builString + dtoEnDec.stringEncryption(Convert.ToString(this.getCan())) + "##";
        builString = builString + dtoEnDec.stringEncryption(this.getActivityCode() == null ? "" : this.getActivityCode().Trim()) + "##";
        builString = builString + dtoEnDec.stringEncryption(this.getApplicationType() == null ? "" : this.getApplicationType().Trim()) + "##";
        builString = builString + dtoEnDec.stringEncryption(Convert.ToString(this.getFlExpCcyy())) + "##";
        builString = builString + dtoEnDec.stringEncryption(Convert.ToString(this.getFlExpMm())) + "##";
        builString = builString + dtoEnDec.stringEncryption(Convert.ToString(this.getFlNbr())) + "##";
        builString = builString + dtoEnDec.stringEncryption(this.getFuelType() == null ? "" : this.getFuelType().Trim()) + "##";
        builString = builString + dtoEnDec.stringEncryption(this.getIpAddr() == null ? "" : this.getIpAddr().Trim()) + "##";
        // DateTime.ToString formats in the current culture and setObject parses with
        // Convert.ToDateTime in the current culture, so writer and reader must share a culture for
        // the timestamp to round-trip.
        builString = builString + dtoEnDec.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : this.getLastUpdTs().ToString()) + "##";
        builString = builString + dtoEnDec.stringEncryption(this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid().Trim()) + "##";
        builString = builString + dtoEnDec.stringEncryption(Convert.ToString(this.getPan())) + "##";
        builString = builString + dtoEnDec.stringEncryption(Convert.ToString(this.getPermitCcyy())) + "##";
        builString = builString + dtoEnDec.stringEncryption(this.getPermitCd() == null ? "" : this.getPermitCd().Trim()) + "##";
        builString = builString + dtoEnDec.stringEncryption(Convert.ToString(this.getSeqNbr())) + "##";
        builString = builString + dtoEnDec.stringEncryption(Convert.ToString(this.getSupNbr())) + "##";
        builString = builString + dtoEnDec.stringEncryption(this.getUserId() == null ? "" : this.getUserId().Trim()) + "##";
        builString = builString + dtoEnDec.stringEncryption(this.getUserTs() == DateTime.MinValue ? "" : this.getUserTs().ToString()) + "##";
        builString = builString + dtoEnDec.stringEncryption(Convert.ToString(this.getVehId())) + "##";
        builString = builString + dtoEnDec.stringEncryption(this.getWebUser() == null ? "" : this.getWebUser().Trim()) + "##";
        // officeId and workStationId are serialized here, at indexes 19 and 20, though the copy
        // constructor does not copy them.
        builString = builString + dtoEnDec.stringEncryption(this.getOfficeId() == null ? "" : this.getOfficeId().Trim()) + "##";
        builString = builString + dtoEnDec.stringEncryption(this.getWorkStationId() == null ? "" : this.getWorkStationId().Trim()) + "##";
        builString = builString + dtoEnDec.stringEncryption(Convert.ToString(this.PermitMm)) + "##";
      }
      catch (Exception e)
      {
        // A failure in any encryption call reaches the caller and no partial string is returned.
        throw e;
      }
      return builString;
    }

    public void setObject(string tempString)
    {

      // Must equal the 22 parts getString writes; the helper is asked to return exactly this many.
      int no_of_fields = 22;

      string[] tempString1 = new string[no_of_fields];
      DtoEncryptDecrypt dtoEnDec = new DtoEncryptDecrypt();
      try
      {
        // Running index into the decrypted parts; each line takes one part in getString's order,
        // so a new field needs a line here at the same position it has in getString.
        int count = 0;

        tempString1 = dtoEnDec.stringDecryption(tempString, no_of_fields);
        this.setCan(Convert.ToInt32(tempString1[count++]));
        // String parts are stored untrimmed, and an empty part stays "" instead of becoming null,
        // so a null field written by getString comes back as "".
        this.setActivityCode(tempString1[count++]);
        this.setApplicationType(tempString1[count++]);
        this.setFlExpCcyy(Convert.ToInt32(tempString1[count++]));
        this.setFlExpMm(Convert.ToInt32(tempString1[count++]));
        this.setFlNbr(Convert.ToInt32(tempString1[count++]));
        this.setFuelType(tempString1[count++]);
        this.setIpAddr(tempString1[count++]);
        // count++ has already advanced when the conversion runs, so count - 1 points back at the
        // part just tested: the test reads index 8, count becomes 9, and Convert.ToDateTime parses
        // index 8.
        this.setLastUpdTs(tempString1[count++] == "" ? DateTime.MinValue : Convert.ToDateTime(tempString1[count - 1]));
        this.setLastUpdUserid(tempString1[count++]);
        this.setPan(Convert.ToInt32(tempString1[count++]));
        this.setPermitCcyy(Convert.ToInt32(tempString1[count++]));
        this.setPermitCd(tempString1[count++]);
        this.setSeqNbr(Convert.ToInt32(tempString1[count++]));
        this.setSupNbr(Convert.ToInt32(tempString1[count++]));
        this.setUserId(tempString1[count++]);
        // Same pattern for userTs: the test reads part 16, count becomes 17, and count - 1 parses
        // part 16 again.
        this.setUserTs(tempString1[count++] == "" ? DateTime.MinValue : Convert.ToDateTime(tempString1[count - 1]));
        this.setVehId(Convert.ToInt32(tempString1[count++]));
        this.setWebUser(tempString1[count++]);
        this.setOfficeId(tempString1[count++]);
        this.setWorkStationId(tempString1[count++]);
        // Last part, index 21; after this line count equals no_of_fields.
        this.PermitMm = Convert.ToInt16(tempString1[count++]);
      }
      catch (Exception e)
      {
        // The object is filled in place, so a parse failure leaves fields assigned before it
        // already changed.
        throw e;
      }
    }

    /// <summary>
    /// Defaults to DateTime.MinValue; the class does not check that it comes before toDate.
    /// </summary>
    public DateTime FromDate { get => fromDate; set => fromDate = value; }

    public DateTime getFromDate()
    {
      return this.fromDate;
    }

    public void setFromDate(DateTime value)
    {
      this.fromDate = value;
    }

    public DateTime ToDate { get => toDate; set => toDate = value; }

    public DateTime getToDate()
    {
      return this.toDate;
    }

    public void setToDate(DateTime value)
    {
      this.toDate = value;
    }

    /// <summary>
    /// The properties are named Total..., while most get/set pairs use the getTot/setTot prefix;
    /// both styles reach the same field.
    /// </summary>
    public int TotalActivities { get => totActivities; set => totActivities = value; }

    public int getTotActivities()
    {
      return this.totActivities;
    }

    public void setTotActivities(int value)
    {
      this.totActivities = value;
    }

    public int TotalAccounts { get => totAccounts; set => totAccounts = value; }

    public int getTotAccounts()
    {
      return this.totAccounts;
    }

    public void setTotAccounts(int value)
    {
      this.totAccounts = value;
    }

    /// <summary>
    /// This counter's get/set pair uses the full getTotal/setTotal prefix, unlike its neighbours.
    /// </summary>
    public int TotalPermits { get => totPermits; set => totPermits = value; }

    public int getTotalPermits()
    {
      return this.totPermits;
    }

    public void setTotalPermits(int value)
    {
      this.totPermits = value;
    }

    public int TotalVehicles { get => totVehicles; set => totVehicles = value; }

    public int getTotVehicles()
    {
      return this.totVehicles;
    }

    public void setTotVehicles(int value)
    {
      this.totVehicles = value;
    }

    public int TotalSupplements { get => totSupplements; set => totSupplements = value; }

    public int getTotSupplements()
    {
      return this.totSupplements;
    }

    public void setTotSupplements(int value)
    {
      this.totSupplements = value;
    }

    /// <summary>
    /// Like the counters, this decimal total is changed only through its accessors and is not part
    /// of the serialized string.
    /// </summary>
    public decimal TotalAmounts { get => totAmounts; set => totAmounts = value; }

    public decimal getTotalAmounts()
    {
      return this.totAmounts;
    }

    public void setTotalAmounts(decimal value)
    {
      this.totAmounts = value;
    }
  }
}
