using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise {
  /// <summary>
  /// 
  /// This is a ReportDto object.
  /// 
  /// ReportDto default constructor.
  /// </summary>
  [System.Serializable]
  public class ReportDto {
    /// <summary>
    /// Each field is reachable both through a Java-style get/set method pair and a property; both
    /// read and write the same field.
    /// </summary>
    private int accountNbr;
    private int flNbr;
    private int flExpCcyy;
    private int reportSeqNbr;
    private short fltExpMm;
    private string preparerName;
    private string preparerPhone;
    private string preparerPhoneExt;
    private string preparerFax;
    private string internetAddr;
    private System.DateTime lastUpdTs;
    private string lastUpdUserid;

    /// <summary>
    /// 
    /// This method is used to get accountNbr.
    /// 
    /// </summary>
    public int getAccountNbr() {
      return accountNbr;
    }
    public int AccountNbr {
      get { return accountNbr; }
      set { accountNbr = value; }
    }

    /// <summary>
    /// 
    /// This method is used to set accountNbr.
    /// 
    /// </summary>
    public void setAccountNbr(int accountNbr) {
      this.accountNbr = accountNbr;
    }


    /// <summary>
    /// 
    /// This method is used to get flExpCcyy.
    /// 
    /// </summary>
    public int getFlExpCcyy() {
      return flExpCcyy;
    }
    public int FlExpCcyy {
      get { return flExpCcyy; }
      set { flExpCcyy = value; }
    }

    /// <summary>
    /// 
    /// This method is used to set flExpCcyy.
    /// 
    /// </summary>
    public void setFlExpCcyy(int flExpCcyy) {
      this.flExpCcyy = flExpCcyy;
    }
    /// <summary>
    /// 
    /// This method is used to get flNbr.
    /// 
    /// </summary>
    public int getFlNbr() {
      return flNbr;
    }
    public int FlNbr {
      get { return flNbr; }
      set { flNbr = value; }
    }

    /// <summary>
    /// 
    /// This method is used to set flNbr.
    /// 
    /// </summary>
    public void setFlNbr(int flNbr) {
      this.flNbr = flNbr;
    }
    /// <summary>
    /// 
    /// This method is used to get fltExpMm.
    /// 
    /// </summary>
    public short getFltExpMm() {
      return fltExpMm;
    }
    public short FltExpMm {
      get { return fltExpMm; }
      set { fltExpMm = value; }
    }

    /// <summary>
    /// 
    /// This method is used to set fltExpMm.
    /// 
    /// </summary>
    public void setFltExpMm(short fltExpMm) {
      this.fltExpMm = fltExpMm;
    }

    /// <summary>
    /// 
    /// This method is used to get internetAddr.
    /// 
    /// </summary>
    public string getInternetAddr() {
      return internetAddr;
    }
    public string InternetAddr {
      get { return internetAddr; }
      set { internetAddr = value; }
    }

    /// <summary>
    /// 
    /// This method is used to set internetAddr.
    /// 
    /// </summary>
    public void setInternetAddr(string internetAddr) {
      this.internetAddr = internetAddr;
    }
    /// <summary>
    /// 
    /// This method is used to get lastUpdTs.
    /// 
    /// </summary>
    public System.DateTime getLastUpdTs() {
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
    public void setLastUpdTs(System.DateTime lastUpdTs) {
      this.lastUpdTs = lastUpdTs;
    }
    /// <summary>
    /// 
    /// This method is used to get lastUpdUserid.
    /// 
    /// </summary>
    public string getLastUpdUserid() {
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
    public void setLastUpdUserid(string lastUpdUserid) {
      this.lastUpdUserid = lastUpdUserid;
    }
    /// <summary>
    /// 
    /// This method is used to get preparerFax.
    /// 
    /// </summary>
    public string getPreparerFax() {
      return preparerFax;
    }
    public string PreparerFax {
      get { return preparerFax; }
      set { preparerFax = value; }
    }

    /// <summary>
    /// 
    /// This method is used to set preparerFax.
    /// 
    /// </summary>
    public void setPreparerFax(string preparerFax) {
      this.preparerFax = preparerFax;
    }

    /// <summary>
    /// 
    /// This method is used to get preparerName.
    /// 
    /// </summary>
    public string getPreparerName() {
      return preparerName;
    }
    public string PreparerName {
      get { return preparerName; }
      set { preparerName = value; }
    }

    /// <summary>
    /// 
    /// This method is used to set preparerName.
    /// 
    /// </summary>
    public void setPreparerName(string preparerName) {
      this.preparerName = preparerName;
    }
    /// <summary>
    /// 
    /// This method is used to get preparerPhone.
    /// 
    /// </summary>
    public string getPreparerPhone() {
      return preparerPhone;
    }
    public string PreparerPhone {
      get { return preparerPhone; }
      set { preparerPhone = value; }
    }

    /// <summary>
    /// 
    /// This method is used to set preparerPhone.
    /// 
    /// </summary>
    public void setPreparerPhone(string preparerPhone) {
      this.preparerPhone = preparerPhone;
    }
    /// <summary>
    /// 
    /// This method is used to get preparerPhoneExt.
    /// 
    /// </summary>
    public string getPreparerPhoneExt() {
      return preparerPhoneExt;
    }
    public string PreparerPhoneExt {
      get { return preparerPhoneExt; }
      set { preparerPhoneExt = value; }
    }

    /// <summary>
    /// 
    /// This method is used to set preparerPhoneExt.
    /// 
    /// </summary>
    public void setPreparerPhoneExt(string preparerPhoneExt) {
      this.preparerPhoneExt = preparerPhoneExt;
    }
    /// <summary>
    /// 
    /// This method is used to get reportSeqNbr.
    /// 
    /// </summary>
    public int getReportSeqNbr() {
      return reportSeqNbr;
    }
    public int ReportSeqNbr {
      get { return reportSeqNbr; }
      set { reportSeqNbr = value; }
    }

    /// <summary>
    /// 
    /// This method is used to set reportSeqNbr.
    /// 
    /// </summary>
    public void setReportSeqNbr(int reportSeqNbr) {
      this.reportSeqNbr = reportSeqNbr;
    }

    /// <summary>
    /// 
    /// This method is used to get the encrypted String of 
    /// ReportDto attributes.
    /// 
    /// </summary>
    public string getString() {
      // Writes the twelve fields in a fixed order, each encrypted separately and followed by "##",
      // so the result also ends with "##". setObject reads them back by position, so any change to
      // this order must be made in both methods.
      string str = "";
      var com = new DtoEncryptDecrypt();
      try {
        // Numbers are written as their plain decimal text, so a zero value is written as "0", not
        // as an empty entry.
        str += com.stringEncryption(System.Convert.ToString(getAccountNbr())) + "##";
        str += com.stringEncryption(System.Convert.ToString(getFlNbr())) + "##";
        str += com.stringEncryption(System.Convert.ToString(getFlExpCcyy())) + "##";
        str += com.stringEncryption(System.Convert.ToString(getReportSeqNbr())) + "##";
        str += com.stringEncryption(System.Convert.ToString(getFltExpMm())) + "##";
        // A null string is written as an empty entry. It comes back from setObject as "", not
        // null, and surrounding spaces are lost to Trim.
        str += com.stringEncryption(getPreparerName() == null ? "" : getPreparerName().Trim()) + "##";
        str += com.stringEncryption(getPreparerPhone() == null ? "" : getPreparerPhone().Trim()) + "##";
        str += com.stringEncryption(getPreparerPhoneExt() == null ? "" : getPreparerPhoneExt().Trim()) + "##";
        str += com.stringEncryption(getPreparerFax() == null ? "" : getPreparerFax().Trim()) + "##";
        str += com.stringEncryption(getInternetAddr() == null ? "" : getInternetAddr().Trim()) + "##";
        // An unset timestamp (DateTime.MinValue) is written as an empty entry so that setObject
        // can turn it back into MinValue.
        str += com.stringEncryption(getLastUpdTs() == System.DateTime.MinValue ? "" : getLastUpdTs().DateTimeToString()) + "##";
        str += com.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
      }
      catch(System.Exception exc) {
        throw exc;
      }
      return str;
    }

    /// <summary>
    /// 
    /// This method is used to set the ReportDto.
    /// 
    /// </summary>
    /// <param name="accString">Encrypted attribute string.</param>
    public void setObject(string accString) {
      // This count must equal the number of entries getString writes (twelve); the decryption
      // splits the input into that many parts.
      int count = 12;
      string[] reportString = new string[12];
      var com = new DtoEncryptDecrypt();
      try {

        reportString = com.stringDecryption(accString, count);
        // Each index here matches the position of the same field in getString; for example, index
        // 4 is the short written fifth.
        setAccountNbr(int.Parse(reportString[0]));
        setFlNbr(int.Parse(reportString[1]));
        setFlExpCcyy(int.Parse(reportString[2]));
        setReportSeqNbr(int.Parse(reportString[3]));
        // The month is held as a short, so the text must fit in Int16 or the conversion throws.
        setFltExpMm(System.Convert.ToInt16(reportString[4]));
        setPreparerName(reportString[5]);
        setPreparerPhone(reportString[6]);
        setPreparerPhoneExt(reportString[7]);
        setPreparerFax(reportString[8]);
        setInternetAddr(reportString[9]);
        // An empty entry maps back to DateTime.MinValue, mirroring how getString writes an unset
        // timestamp.
        setLastUpdTs(reportString[10].Equals("") ? System.DateTime.MinValue : reportString[10].ConvertToDateTime());
        setLastUpdUserid(reportString[11]);
      }
      catch(System.Exception exc) {
        throw exc;
      }
    }

    /// <summary>
    /// 
    /// This method is used to compare the ReportDto.
    /// 
    /// </summary>
    public bool equals(ReportDto reportDto) {
      // Two reports count as equal when account, fl number, expiry year and the five trimmed
      // contact strings match. The sequence number, expiry month and last-update fields are not
      // compared.
      bool check = false;
      if(accountNbr == reportDto.getAccountNbr()
          && flNbr == reportDto.getFlNbr()
          && flExpCcyy == reportDto.getFlExpCcyy()
          && (preparerName ?? "").Trim().equals((reportDto.getPreparerName() ?? "").Trim())
          && (preparerPhone ?? "").Trim().equals((reportDto.getPreparerPhone() ?? "").Trim())
          && (preparerPhoneExt ?? "").Trim().equals((reportDto.getPreparerPhoneExt() ?? "").Trim())
          && (preparerFax ?? "").Trim().equals((reportDto.getPreparerFax() ?? "").Trim())
          && (internetAddr ?? "").Trim().equals((reportDto.getInternetAddr() ?? "").Trim())) {
        check = true;
      }
      return check;
    }
  }
}
