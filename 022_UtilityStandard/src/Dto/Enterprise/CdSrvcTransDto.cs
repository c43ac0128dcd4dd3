/*
 * Holds one service transaction type record (backout flag, description, expiry and effective
 * dates, program area, type code, audit user ids and timestamps) and converts it to and from a
 * single string. getString encodes eleven values with DtoEncryptDecrypt.stringEncryption and
 * appends "##" after each one. setObject passes such a string and the count 11 to stringDecryption
 * and assigns the entries back by position. For that reason the order in the two methods must
 * match exactly.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
  public class CdSrvcTransDto
  {
    private string backoutF;
    private string cdDesc;
    private DateTime cdExpDt;
    private DateTime createTs;
    private string createUserid;
    private DateTime lastUpdTs;
    private string lastUpdUserid;
    private string programArea;
    private string srvcTransType;
    private DateTime srvcTransTypeEffDt;
    private string workstationId;

    public CdSrvcTransDto()
    {
    }

    /// <summary>
    /// Copies all eleven fields. They are strings and DateTimes, so the new instance shares no
    /// mutable state with the source.
    /// </summary>
    public CdSrvcTransDto(CdSrvcTransDto cdSrvcTrans)
    {
        backoutF = cdSrvcTrans.BackoutF;
        cdDesc = cdSrvcTrans.CdDesc;
        cdExpDt = cdSrvcTrans.CdExpDt;
        createTs = cdSrvcTrans.CreateTs;
        createUserid = cdSrvcTrans.CreateUserid;
        lastUpdTs = cdSrvcTrans.LastUpdTs;
        lastUpdUserid = cdSrvcTrans.LastUpdUserid;
        programArea = cdSrvcTrans.ProgramArea;
        srvcTransType = cdSrvcTrans.SrvcTransType;
        srvcTransTypeEffDt = cdSrvcTrans.SrvcTransTypeEffDt;
        workstationId = cdSrvcTrans.WorkstationId;
    }

    public string BackoutF
    {
      get { return backoutF; }
      set { backoutF = value; }
    }

    public string CdDesc
    {
      get { return cdDesc; }
      set { cdDesc = value; }
    }

    public DateTime CdExpDt
    {
      get { return cdExpDt; }
      set { cdExpDt = value; }
    }

    public DateTime CreateTs
    {
      get { return createTs; }
      set { createTs = value; }
    }

    public string CreateUserid
    {
      get { return createUserid; }
      set { createUserid = value; }
    }

    public DateTime LastUpdTs
    {
      get { return lastUpdTs; }
      set { lastUpdTs = value; }
    }

    public string LastUpdUserid
    {
      get { return lastUpdUserid; }
      set { lastUpdUserid = value; }
    }

    public string ProgramArea
    {
      get { return programArea; }
      set { programArea = value; }
    }

    public string SrvcTransType
    {
      get { return srvcTransType; }
      set { srvcTransType = value; }
    }

    public DateTime SrvcTransTypeEffDt
    {
      get { return srvcTransTypeEffDt; }
      set { srvcTransTypeEffDt = value; }
    }

    public string WorkstationId
    {
      get { return workstationId; }
      set { workstationId = value; }
    }

    public string getString()
    {
      string tempString = "";
      DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
      try
      {
        // Strings are trimmed and null becomes empty. Dates equal to DateTime.MinValue, the unset
        // default, also become empty. Other dates are written in the current culture's default
        // format, without fractional seconds.
        tempString = tempString + dtoEncryptDecrypt.stringEncryption(BackoutF == null ? "" : BackoutF.Trim()) + "##"; 
          tempString = tempString + dtoEncryptDecrypt.stringEncryption(CdDesc == null ? "" : CdDesc.Trim()) + "##"; 
          tempString = tempString + dtoEncryptDecrypt.stringEncryption(CdExpDt == DateTime.MinValue ? "" : CdExpDt.ToString()) + "##"; 
          tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##"; 
          tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##"; 
          tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##"; 
          tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##"; 
          tempString = tempString + dtoEncryptDecrypt.stringEncryption(ProgramArea == null ? "" : ProgramArea.Trim()) + "##"; 
          tempString = tempString + dtoEncryptDecrypt.stringEncryption(SrvcTransType == null ? "" : SrvcTransType.Trim()) + "##"; 
          tempString = tempString + dtoEncryptDecrypt.stringEncryption(SrvcTransTypeEffDt == DateTime.MinValue ? "" : SrvcTransTypeEffDt.ToString()) + "##";
          tempString = tempString + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##"; 
      }
      catch (System.Exception nex)
      {
        // Any exception during encoding ends the call, so no partial string is returned.
        throw nex;
      }
      return tempString;
    }

    public void setObject(string tempString)
    {
      // Must match the eleven values getString writes and the eleven reads below.
      int noPa = 11;
      string[] paValues = new string[noPa];
      DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
      try
      {
        int paInd = 0;
        // If the returned array has fewer than eleven entries, the read that runs past its end
        // throws IndexOutOfRangeException.
        paValues = dtoEncryptDecrypt.stringDecryption(tempString, noPa);
        // Reads follow getString's write order exactly. Adding a field means inserting it at the
        // same position in both methods and raising noPa.
        BackoutF = paValues[paInd++]; 
          CdDesc = paValues[paInd++]; 
          CdExpDt = StringUtil.ConvertToDateTime(paValues[paInd++]); 
          CreateTs = StringUtil.ConvertToDateTime(paValues[paInd++]); 
          CreateUserid = paValues[paInd++]; 
          LastUpdTs = StringUtil.ConvertToDateTime(paValues[paInd++]); 
          LastUpdUserid = paValues[paInd++]; 
          ProgramArea = paValues[paInd++]; 
          SrvcTransType = paValues[paInd++]; 
          SrvcTransTypeEffDt = StringUtil.ConvertToDateTime(paValues[paInd++]); 
          WorkstationId = paValues[paInd++]; 
      }
      catch (System.Exception nex)
      {
        // Properties set before a failure keep their new values, so the object can be left partly
        // updated.
        throw nex;
      }
    }
  }
}
