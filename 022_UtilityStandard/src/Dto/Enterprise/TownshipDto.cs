/*
 * Holds one township record and converts it to and from a string of separately encrypted entries
 * joined by "##", using DtoEncryptDecrypt. getString writes seven entries in a fixed order and
 * setObject reads seven back by position, so both methods must list the fields in the same order
 * and count. The copy constructor builds a second instance with the same seven values.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise {
  /// <summary>
  /// 
  /// This is a TownshipDto object.
  /// 
  /// </summary>
  public class TownshipDto
  {
    private int addrTownId;
    private String addrTownName;
    private System.DateTime lastUpdTs;
    private String lastUpdUserid;
    private int townshipId;
    private String townshipName;
    private String workstationId;
		
    public int AddrTownId {
      get { return addrTownId; }
      set { addrTownId = value; }
    }
        
    public String AddrTownName {
      get { return addrTownName; }
      set { addrTownName = value; }
    }
        
    public System.DateTime LastUpdTs {
      get { return lastUpdTs; }
      set { lastUpdTs = value; }
    }
        
    public String LastUpdUserid {
      get { return lastUpdUserid; }
      set { lastUpdUserid = value; }
    }
        
    public int TownshipId {
      get { return townshipId; }
      set { townshipId = value; }
    }
        
    public String TownshipName {
      get { return townshipName; }
      set { townshipName = value; }
    }
        
    public String WorkstationId {
      get { return workstationId; }
      set { workstationId = value; }
    }

    /// <summary>
    /// 
    /// This TownshipDto constructor is used to copy the 
    /// object.
    /// </summary>
    /// <param name="townshipDto">Township to copy.</param>
    public TownshipDto(TownshipDto townshipDto) {
      // Copies all seven fields one by one; a null argument throws NullReferenceException on the
      // first read.
      this.addrTownId = townshipDto.AddrTownId;
      this.addrTownName = townshipDto.AddrTownName;
      this.lastUpdTs = townshipDto.LastUpdTs;
      this.lastUpdUserid = townshipDto.LastUpdUserid;
      this.townshipId = townshipDto.TownshipId;
      this.townshipName = townshipDto.TownshipName;
      this.workstationId = townshipDto.WorkstationId;
    }

    /// <summary>
    /// 
    /// This TownshipDto constructor is default constructor.
    /// 
    /// </summary>
    public TownshipDto() {

    }
		
    /// <summary>
    /// 
    /// This method is used to get the encrypted String value of 
    /// TownshipDto object.
    /// 
    /// </summary>
    public String getString(){
      String str = "";
      DtoEncryptDecrypt com = new DtoEncryptDecrypt();
      try {
        // Each entry is encrypted on its own and followed by "##", so the result ends with a
        // separator; an AddrTownId of 12 is encrypted as the text "12".
        str += com.stringEncryption(Convert.ToString(AddrTownId)) + "##";
        // A null string becomes an empty entry and any other string is trimmed, so a name of " Elm
        // " is written as "Elm".
        str += com.stringEncryption(AddrTownName == null ? "" : AddrTownName.Trim()) + "##";
        // DateTime.MinValue stands for no timestamp and is written as an empty entry.
        str += com.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.DateTimeToString())) + "##";
        str += com.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
        str += com.stringEncryption(Convert.ToString(TownshipId)) + "##";
        str += com.stringEncryption(TownshipName == null ? "" : TownshipName.Trim()) + "##";
        str += com.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
      } catch(Exception exc) {
        throw exc;
      }
      return str;
    }
		
    /// <summary>
    /// 
    /// This method is used to set the TownshipDto object.
    /// 
    /// </summary>
    /// <param name="tempString">Encrypted attribute string.</param>
    public void setObject(String tempString) {
      // Must equal the number of entries getString writes; the array made below is replaced by the
      // one stringDecryption returns.
      int strCount = 7;
      string[] townshipString = new string[strCount];
      DtoEncryptDecrypt com = new DtoEncryptDecrypt();
      try {
        int i = 0;
        townshipString = com.stringDecryption(tempString, strCount);
        // Each read moves i on by one, giving indexes 0 to 6; Convert.ToInt32 throws
        // FormatException on an empty or non-numeric entry, and the catch rethrows it.
        this.AddrTownId = Convert.ToInt32(townshipString[i++]);
        this.AddrTownName = townshipString[i++];
        // The timestamp entry, which is empty when getString saw DateTime.MinValue, goes to the
        // ConvertToDateTime extension without a separate empty check.
        this.LastUpdTs = townshipString[i++].ConvertToDateTime();
        this.LastUpdUserid = townshipString[i++];
        this.TownshipId = Convert.ToInt32(townshipString[i++]);
        this.TownshipName = townshipString[i++];
        this.WorkstationId = townshipString[i++];
      } catch(Exception exc) {
        throw exc;
      }
    }
  }
}
