/*
 * Holds one batch job record as plain fields, exposed twice: through Java-style get/set methods
 * and through properties, most of them upper-case, that read and write the same private fields.
 * getString turns 19 of the fields into one text, encrypting each value separately with
 * DtoEncryptDecrypt and ending each one with "##". setObject reverses this: it asks
 * DtoEncryptDecrypt for 20 decrypted entries and assigns them back in the same fixed order. The
 * two methods share no state beyond the fields, but their field order must stay identical.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
  /// The persistent class for the BATCH database table.
  [Serializable]
  public class BatchDto
  {
    /// <summary>
    /// Each get/set pair here shares its backing field with a property further down, so
    /// setAccountNbr(5) makes ACCOUNT_NBR return 5 as well.
    /// </summary>
    public int getAccountNbr()
    {
      return accountNbr;
    }

    public void setAccountNbr(int accountNbr)
    {
      this.accountNbr = accountNbr;
    }


    public Int16 getFltExpCcYy()
    {
      return fltExpCcYy;
    }

    public void setFltExpCcYy(Int16 fltExpCcYy)
    {
      this.fltExpCcYy = fltExpCcYy;
    }

    public Int16 getFltExpMm()
    {
      return fltExpMm;
    }

    public void setFltExpMm(Int16 fltExpMm)
    {
      this.fltExpMm = fltExpMm;
    }

    public Int16 getFltNbr()
    {
      return fltNbr;
    }
    public void setFltNbr(Int16 fltNbr)
    {
      this.fltNbr = fltNbr;
    }

    public Int16 getSuppNbr()
    {
      return suppNbr;
    }

    public void setSuppNbr(Int16 suppNbr)
    {
      this.suppNbr = suppNbr;
    }

    public string getBatchActionInd()
    {
      return batchActionInd;
    }

    public void setBatchActionInd(string batchActionInd)
    {
      this.batchActionInd = batchActionInd;
    }

    public int getBatchId()
    {
      return batchId;
    }

    public void setBatchId(int batchId)
    {
      this.batchId = batchId;
    }


    public string getInputParam()
    {
      return inputParam;
    }

    /// <summary>
    /// InputParam, getInputParam and setInputParam all use the single inputParam field.
    /// </summary>
    public string InputParam
    {
      get
      {
        return this.inputParam;
      }
      set
      {
        this.inputParam = value;
      }

    }

    public void setInputParam(string inputParam)
    {
      this.inputParam = inputParam;
    }

    public char getStatus()
    {
      return status;
    }

    public void setStatus(char status)
    {
      this.status = status;
    }
    public string getSubmittedBy()
    {
      return submittedBy;
    }

    public void setSubmittedBy(string submittedBy)
    {
      this.submittedBy = submittedBy;
    }

    public string SubmittedBy
    {
      get
      {
        return submittedBy;
      }
      set
      {
        this.submittedBy = value;
      }
    }

    public DateTime getSubmittedDt()
    {
      return submittedDt;
    }

    public void setSubmittedDt(DateTime submittedDt)
    {
      this.submittedDt = submittedDt;
    }

    public DateTime SubmittedDt
    {
      get
      {
        return submittedDt;
      }
      set
      {
        this.submittedDt = value;
      }

    }

    /// <summary>
    /// The upper-case properties alias the same fields as the get/set methods: FL_NBR uses fltNbr,
    /// FL_EXP_CCYY uses fltExpCcYy, and SUP_NBR uses suppNbr. getString and setObject go through
    /// these properties.
    /// </summary>
    public int ACCOUNT_NBR
    {
      get
      {
        return this.accountNbr;
      }
      set
      {
        this.accountNbr = value;
      }
    }

    public Int16 FL_NBR
    {
      get
      {
        return this.fltNbr;
      }
      set
      {
        this.fltNbr = value;
      }
    }

    public Int16 FL_EXP_CCYY
    {
      get
      {
        return this.fltExpCcYy;
      }
      set
      {
        this.fltExpCcYy = value;
      }
    }

    public Int16 FL_EXP_MM
    {
      get
      {
        return this.fltExpMm;
      }
      set
      {
        this.fltExpMm = value;
      }
    }

    public Int16 SUP_NBR
    {
      get
      {
        return this.suppNbr;
      }
      set
      {
        this.suppNbr = value;
      }
    }

    public char STATUS
    {
      get
      {
        return this.status;
      }
      set
      {
        this.status = value;
      }
    }

    public int BATCH_ID
    {
      get
      {
        return this.batchId;
      }
      set
      {
        this.batchId = value;
      }
    }

    /// <summary>
    /// SUP_STATUS, electronicDeliveryType, printerName and PRIORITY have no get/set methods, and
    /// getString never writes them, so their values are not carried through getString and
    /// setObject.
    /// </summary>
    public string SUP_STATUS
    {
      get
      {
        return this.supStatus;
      }
      set
      {
        this.supStatus = value;
      }

    }

    /// <summary>
    /// The property name starts lower-case and wraps the private field ElectronicDeliveryType,
    /// whose name starts upper-case; printerName and PrinterName work the same way.
    /// </summary>
    public string electronicDeliveryType
    {
      get
      {
        return this.ElectronicDeliveryType;
      }
      set
      {
        this.ElectronicDeliveryType = value;
      }
    }

    public string printerName
    {
      get
      {
        return this.PrinterName;
      }
      set
      {
        this.PrinterName = value;
      }
    }

    /// <summary>
    /// The start and end times live in batchStartDt and batchEndDt. A value left at
    /// DateTime.MinValue, the default, is treated as unset and written as an empty string by
    /// getString.
    /// </summary>
    public DateTime BATCH_START_TIME
    {
      get
      {
        return this.batchStartDt;
      }
      set
      {
        this.batchStartDt = value;
      }
    }

    public DateTime BATCH_END_TIME
    {
      get
      {
        return this.batchEndDt;
      }
      set
      {
        this.batchEndDt = value;
      }
    }

    /// <summary>
    /// RESTARTABLE stores free text in restartableMode, and getString trims it before encrypting.
    /// </summary>
    public string RESTARTABLE
    {
      get
      {
        return this.restartableMode;
      }
      set
      {

        this.restartableMode = value;
      }
    }

    public string BATCH_ACTION_IND
    {
      get
      {
        return this.batchActionInd;
      }
      set
      {
        this.batchActionInd = value;
      }
    }

    public int PRIORITY
    {
      get
      {
        return this.priority;
      }
      set
      {
        this.priority = value;
      }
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

    public string OfficeId
    {
      get
      {
        return this.officeId;
      }
      set
      {
        this.officeId = value;
      }
    }

    public string WorkStationId
    {
      get
      {
        return this.workStationId;
      }
      set
      {
        this.workStationId = value;
      }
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

    /// <summary>
    /// Builds the encoded text in a fixed order: account, action indicator, end time, batch id,
    /// start time, description, the three fl numbers, input parameter, last update time and user,
    /// office, restartable, status, submitted by and date, supplement number, and work station.
    /// Each value is encrypted on its own and followed by "##", so the result ends with a trailing
    /// "##".
    /// </summary>
    public string getString()
    {
      string tempString = "";
      DtoEncryptDecrypt endc = new DtoEncryptDecrypt();
      try
      {
        // Numeric fields are always written, even when zero. An unset ACCOUNT_NBR is encrypted as
        // "0", not as an empty string.
        tempString += endc.stringEncryption(System.Convert.ToString(this.ACCOUNT_NBR)) + "##";
        tempString += endc.stringEncryption(this.BATCH_ACTION_IND == null ? "" : this.BATCH_ACTION_IND.Trim()) + "##";
        // DateTime.ToString() uses the current culture's format, so the text for a date depends on
        // the culture in effect when getString runs.
        tempString += endc.stringEncryption(this.BATCH_END_TIME == DateTime.MinValue ? "" : this.BATCH_END_TIME.ToString()) + "##";
        tempString += endc.stringEncryption(System.Convert.ToString(this.BATCH_ID)) + "##";
        tempString += endc.stringEncryption(this.BATCH_START_TIME == DateTime.MinValue ? "" : this.BATCH_START_TIME.ToString()) + "##";
        // Strings are trimmed and null becomes "". A Description of null or of "  x " therefore
        // comes back from setObject as "" or "x", not as the original value.
        tempString += endc.stringEncryption(this.Description == null ? "" : this.Description.Trim()) + "##";
        tempString += endc.stringEncryption(System.Convert.ToString(this.FL_EXP_CCYY)) + "##";
        tempString += endc.stringEncryption(System.Convert.ToString(this.FL_EXP_MM)) + "##";
        tempString += endc.stringEncryption(System.Convert.ToString(this.FL_NBR)) + "##";
        tempString += endc.stringEncryption(this.inputParam == null ? "" : this.inputParam.Trim()) + "##";
        tempString += endc.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
        tempString += endc.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
        tempString += endc.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
        tempString += endc.stringEncryption(this.RESTARTABLE == null ? "" : this.RESTARTABLE.Trim()) + "##";
        // STATUS is not null-checked because a char always has a value. A status of ' ' trims to
        // "", and setObject turns an empty entry back into ' '.
        tempString += endc.stringEncryption(STATUS.ToString().Trim()) + "##";
        tempString += endc.stringEncryption(this.submittedBy == null ? "" : this.submittedBy.Trim()) + "##";
        tempString += endc.stringEncryption(this.submittedDt == DateTime.MinValue ? "" : this.submittedDt.ToString()) + "##";
        tempString += endc.stringEncryption(System.Convert.ToString(this.SUP_NBR)) + "##";
        // The null check reads the WorkStationId property while the trim reads workStationId; both
        // refer to the same field.
        tempString += endc.stringEncryption(this.WorkStationId == null ? "" : workStationId.Trim()) + "##";
      }
      catch (Exception e)
      {
        throw e;
      }
      return tempString;

    }

    /// <summary>
    /// Decodes text produced by getString. The assignments must keep exactly the order used in
    /// getString, because entries are matched only by position: i runs from 0 to 18, and any
    /// reordering shifts every later field.
    /// </summary>
    public void setObject(string tempString)
    {
      int len = 20;
      string[] tempData = new string[len];
      DtoEncryptDecrypt endc = new DtoEncryptDecrypt();
      try
      {
        int i = 0;
        tempData = endc.stringDecryption(tempString, len);
        // Convert.ToInt32 returns 0 for a null entry and throws FormatException for an empty or
        // non-numeric one. Such an exception goes to the catch below and is thrown again, so
        // setObject may leave earlier fields already assigned.
        this.ACCOUNT_NBR = Convert.ToInt32(tempData[i++]);
        this.BATCH_ACTION_IND = tempData[i++];
        // Dates are parsed by StringUtil.ConvertToDateTime. It must accept both the
        // culture-formatted text from getString and the empty string written for
        // DateTime.MinValue.
        this.BATCH_END_TIME = Utility.Standard.Util.StringUtil.ConvertToDateTime(tempData[i++]);
        this.BATCH_ID = Convert.ToInt32(tempData[i++]);
        this.BATCH_START_TIME = Utility.Standard.Util.StringUtil.ConvertToDateTime(tempData[i++]);
        this.Description = tempData[i++];
        this.FL_EXP_CCYY = Convert.ToInt16(tempData[i++]);
        this.FL_EXP_MM = Convert.ToInt16(tempData[i++]);
        this.FL_NBR = Convert.ToInt16(tempData[i++]);
        this.inputParam = tempData[i++];
        this.LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(tempData[i++]);
        this.LastUpdUserid = tempData[i++];
        this.OfficeId = tempData[i++];
        this.RESTARTABLE = tempData[i++];
        // Takes only the first character of the status entry, or ' ' when the entry is null or
        // empty. For example, "A" gives 'A' and "" gives ' '.
        this.STATUS = tempData[i] != null && tempData[i].Length > 0 ? tempData[i][0] : ' ';
        // i is advanced on its own line because the status entry is indexed three times in the
        // line above.
        i++;
        this.submittedBy = tempData[i++];
        this.submittedDt = Utility.Standard.Util.StringUtil.ConvertToDateTime(tempData[i++]);
        this.SUP_NBR = Convert.ToInt16(tempData[i++]);
        this.WorkStationId = tempData[i++];
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    

    /// <summary>
    /// A new instance starts with numbers at 0, strings at null, status at '\0' and dates at
    /// DateTime.MinValue. getString writes those dates as empty strings.
    /// </summary>
    private int batchId;
    private string batchActionInd;
    private string inputParam;
    private Char status;
    private DateTime submittedDt;
    private string submittedBy;
    private int accountNbr;
    private Int16 fltNbr;
    private Int16 fltExpCcYy;
    private Int16 fltExpMm;
    private Int16 suppNbr;
    private string supStatus;
    private string ElectronicDeliveryType;
    private string PrinterName;
    private DateTime batchStartDt;
    private DateTime batchEndDt;
    private string restartableMode;
    private int priority;
    private string description;
    private string officeId;
    private string workStationId;
    private DateTime lastUpdTs;
    private string lastUpdUserid; 
  }
}
