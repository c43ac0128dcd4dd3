/*
 * Holds one span record, with a length, ten decimal points, position, sequence and audit fields,
 * for DataContract serialization and for a flat string form. getString passes each field through
 * DtoEncryptDecrypt.stringEncryption and ends every field with "##". setObject gives an incoming
 * string to stringDecryption and parses the returned array back into properties in its own fixed
 * order. The copy constructor copies every field, and equals compares only the identity and
 * numeric geometry fields.
 */
using System;
using Utility.Standard.Util;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.OO
{
  [DataContract]
  public class McsPrmtSpanDto
  {
    private DateTime lastUpdTs;
    private string lastUpdUserid;
    private decimal length;
    private int spanPosition;
    private string officeId;
    /// <summary>
    /// point0 through point9 are ten separate decimal slots, and nothing in this class relates them
    /// to length or to each other.
    /// </summary>
    private decimal point0;
    private decimal point1;
    private decimal point2;
    private decimal point3;
    private decimal point4;
    private decimal point5;
    private decimal point6;
    private decimal point7;
    private decimal point8;
    private decimal point9;
    private int seqNbr;
    private int spanUid1;
    private string supportUserid;
    private string workstationId;

    public McsPrmtSpanDto()
    {
    }

    /// <summary>
    /// Copies all 19 fields through the source's properties. A null source throws
    /// NullReferenceException on the first read.
    /// </summary>
    public McsPrmtSpanDto(McsPrmtSpanDto mcsPrmtSpan)
    {
      lastUpdTs = mcsPrmtSpan.LastUpdTs;
      lastUpdUserid = mcsPrmtSpan.LastUpdUserid;
      length = mcsPrmtSpan.Length;
      officeId = mcsPrmtSpan.OfficeId;
      point0 = mcsPrmtSpan.Point0;
      point1 = mcsPrmtSpan.Point1;
      point2 = mcsPrmtSpan.Point2;
      point3 = mcsPrmtSpan.Point3;
      point4 = mcsPrmtSpan.Point4;
      point5 = mcsPrmtSpan.Point5;
      point6 = mcsPrmtSpan.Point6;
      point7 = mcsPrmtSpan.Point7;
      point8 = mcsPrmtSpan.Point8;
      point9 = mcsPrmtSpan.Point9;
      spanPosition = mcsPrmtSpan.SpanPosition;
      seqNbr = mcsPrmtSpan.SeqNbr;
      spanUid1 = mcsPrmtSpan.SpanUid1;
      supportUserid = mcsPrmtSpan.SupportUserid;
      workstationId = mcsPrmtSpan.WorkstationId;
    }

    [DataMember] public DateTime LastUpdTs
    {
      get { return lastUpdTs; }
      set { lastUpdTs = value; }
    }

    [DataMember] public string LastUpdUserid
    {
      get { return lastUpdUserid; }
      set { lastUpdUserid = value; }
    }

    [DataMember] public decimal Length
    {
      get { return length; }
      set { length = value; }
    }

    [DataMember()] public int SpanPosition
    {
      get { return spanPosition; }
      set { spanPosition = value; }
    }

    [DataMember] public string OfficeId
    {
      get { return officeId; }
      set { officeId = value; }
    }

    [DataMember] public decimal Point0
    {
      get { return point0; }
      set { point0 = value; }
    }

    [DataMember] public decimal Point1
    {
      get { return point1; }
      set { point1 = value; }
    }

    [DataMember] public decimal Point2
    {
      get { return point2; }
      set { point2 = value; }
    }

    [DataMember] public decimal Point3
    {
      get { return point3; }
      set { point3 = value; }
    }

    [DataMember] public decimal Point4
    {
      get { return point4; }
      set { point4 = value; }
    }

    [DataMember] public decimal Point5
    {
      get { return point5; }
      set { point5 = value; }
    }

    [DataMember] public decimal Point6
    {
      get { return point6; }
      set { point6 = value; }
    }

    [DataMember] public decimal Point7
    {
      get { return point7; }
      set { point7 = value; }
    }

    [DataMember] public decimal Point8
    {
      get { return point8; }
      set { point8 = value; }
    }

    [DataMember] public decimal Point9
    {
      get { return point9; }
      set { point9 = value; }
    }

    [DataMember] public int SeqNbr
    {
      get { return seqNbr; }
      set { seqNbr = value; }
    }

    [DataMember] public int SpanUid1
    {
      get { return spanUid1; }
      set { spanUid1 = value; }
    }

    /// <summary>
    /// Unlike every other property, this one has no DataMember attribute, so DataContract
    /// serialization leaves it out. It is still written by getString and read by setObject.
    /// </summary>
    public string SupportUserid
    {
      get { return supportUserid; }
      set { supportUserid = value; }
    }

    [DataMember] public string WorkstationId
    {
      get { return workstationId; }
      set { workstationId = value; }
    }

    /// <summary>
    /// Builds the string field by field. Each value is encrypted on its own and followed by "##",
    /// so the result also ends with "##". The write order is LastUpdTs, LastUpdUserid, Length,
    /// OfficeId, Point0 to Point9, SeqNbr, SpanUid1, SpanPosition, SupportUserid, WorkstationId.
    /// </summary>
    public string getString()
    {
      var strOut = "";
      var dtoEncryptDecrypt = new DtoEncryptDecrypt();
      try
      {
        // An unset timestamp (DateTime.MinValue) is written as an empty string instead of being
        // formatted.
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : Utility.Standard.Util.StringUtil.DateTimeToString(LastUpdTs)) + "##";
        // A null string becomes empty and any other string is trimmed, so "  A1 " is written as
        // "A1".
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
        // Numbers go through Convert.ToString, which formats with the current culture. Decimal
        // keeps its scale, so 12.50m becomes "12.50" under a culture that uses a period.
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Length)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Point0)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Point1)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Point2)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Point3)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Point4)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Point5)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Point6)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Point7)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Point8)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Point9)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SeqNbr)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SpanUid1)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SpanPosition)) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(SupportUserid == null ? "" : SupportUserid.Trim()) + "##";
        strOut = strOut + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
      }
      catch (Exception e)
      {
        throw e;
      }
      return strOut;
    }

    /// <summary>
    /// Fills this instance from a string that is passed to stringDecryption with a field count of
    /// 18, then reads the array positions in sequence through index++. The read order is LastUpdTs,
    /// LastUpdUserid, Length, SpanPosition, OfficeId, Point0 to Point9, SeqNbr, SpanUid1,
    /// SupportUserid, WorkstationId.
    /// </summary>
    public void setObject(string tempString)
    {
      var strArray = new string[18];
      var dtoEncryptDecrypt = new DtoEncryptDecrypt();
      try
      {
        var index = 0;
        strArray = dtoEncryptDecrypt.stringDecryption(tempString, 18);
        // Convert.ToDecimal and Convert.ToInt32 below return 0 for a null piece. An unparsable
        // piece throws FormatException and ends the fill, leaving the properties set before it
        // already changed.
        LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(strArray[index++]);
        // String fields are stored exactly as decoded, with no trimming or null handling.
        LastUpdUserid = strArray[index++];
        Length = Convert.ToDecimal(strArray[index++]);
        SpanPosition = Convert.ToInt32(strArray[index++]);
        OfficeId = strArray[index++];
        Point0 = Convert.ToDecimal(strArray[index++]);
        Point1 = Convert.ToDecimal(strArray[index++]);
        Point2 = Convert.ToDecimal(strArray[index++]);
        Point3 = Convert.ToDecimal(strArray[index++]);
        Point4 = Convert.ToDecimal(strArray[index++]);
        Point5 = Convert.ToDecimal(strArray[index++]);
        Point6 = Convert.ToDecimal(strArray[index++]);
        Point7 = Convert.ToDecimal(strArray[index++]);
        Point8 = Convert.ToDecimal(strArray[index++]);
        Point9 = Convert.ToDecimal(strArray[index++]);
        SeqNbr = Convert.ToInt32(strArray[index++]);
        SpanUid1 = Convert.ToInt32(strArray[index++]);
        SupportUserid = strArray[index++];
        WorkstationId = strArray[index++];
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    /// <summary>
    /// Compares by value over SpanUid1, SeqNbr, Length and Point0 to Point9 only, so timestamps,
    /// user ids, office, workstation and SpanPosition are ignored. The exact GetType check means a
    /// subclass instance never matches. Decimal equality is by value, so 1.0m equals 1.00m. Because
    /// the name is lower-case, this does not override object.Equals, and collections still use
    /// reference equality.
    /// </summary>
    public bool equals(object o)
    {
      var isEqual = false;
      if (o != null && o.GetType() == typeof (McsPrmtSpanDto))
      {
        var mcsPrmtSpanDto = (McsPrmtSpanDto) o;
        if (SpanUid1 == mcsPrmtSpanDto.SpanUid1 && SeqNbr == mcsPrmtSpanDto.SeqNbr && Length == mcsPrmtSpanDto.Length && Point0 == mcsPrmtSpanDto.Point0 && Point1 == mcsPrmtSpanDto.Point1 && Point2 == mcsPrmtSpanDto.Point2 && Point3 == mcsPrmtSpanDto.Point3 && Point4 == mcsPrmtSpanDto.Point4 && Point5 == mcsPrmtSpanDto.Point5 && Point6 == mcsPrmtSpanDto.Point6 && Point7 == mcsPrmtSpanDto.Point7 && Point8 == mcsPrmtSpanDto.Point8 && Point9 == mcsPrmtSpanDto.Point9)
          isEqual = true;
      }
      return isEqual;
    }
  }
}
