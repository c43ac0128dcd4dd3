/*
 * Holds one permit definition row of twelve values behind C# properties: three integers, a
 * DateTime, a bool and seven strings. It converts eleven of them to one encrypted text and back.
 * getString trims strings, writes null strings and a MinValue date as empty, formats the integers
 * with Convert.ToString, and appends "##" after each encrypted value. setObject decrypts with a
 * count of eleven and assigns the pieces back in the same order. IsDelete is not part of the text,
 * so setObject leaves it at whatever value the object already had.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO{

public class CdPermitDefinitionDto
{
    private string baseJur;
    private string permitCd;
    private int permitSeqNbr;
    private int propertyId;
    private int definitionSeqNbr;
    private string propertyValue;
    private DateTime lastUpdTs;
    private string lastUpdUserid;
    private string office_id;
    private string genSvcPermitName;
    private bool isDelete;
    private string workStationId;

    public CdPermitDefinitionDto() 
    {
    }

    /// <summary>
    /// Reads the source through its properties and assigns the values to this object's fields. A
    /// null argument throws NullReferenceException.
    /// </summary>
    public CdPermitDefinitionDto(CdPermitDefinitionDto CdPermitDefinition)
    {
        this.baseJur = CdPermitDefinition.BaseJur;
        this.permitCd = CdPermitDefinition.PermitCd;
        this.permitSeqNbr = CdPermitDefinition.PermitSeqNbr;
        this.propertyId = CdPermitDefinition.PropertyId;
        this.definitionSeqNbr = CdPermitDefinition.DefinitionSeqNbr;
        this.propertyValue = CdPermitDefinition.PropertyValue;
        this.lastUpdTs = CdPermitDefinition.LastUpdTs;
        this.lastUpdUserid = CdPermitDefinition.LastUpdUserid;
        this.office_id = CdPermitDefinition.Office_id;
    }

    public  string BaseJur 
    {
        get 
        {
            return this.baseJur;
        }
        set
        {
            this.baseJur = value;
        }
    }

    public  string PermitCd 
    {
        get 
        {
            return this.permitCd;
        }
        set
        {
            this.permitCd = value;
        }
    }

    public  int PermitSeqNbr 
    {
        get 
        {
            return this.permitSeqNbr;
        }
        set
        {
            this.permitSeqNbr = value;
        }
    }

    public  int PropertyId 
    {
        get 
        {
            return this.propertyId;
        }
        set
        {
            this.propertyId = value;
        }
    }

    public  int DefinitionSeqNbr 
    {
        get 
        {
            return this.definitionSeqNbr;
        }
        set
        {
            this.definitionSeqNbr = value;
        }
    }

    public  string PropertyValue 
    {
        get 
        {
            return this.propertyValue;
        }
        set
        {
            this.propertyValue = value;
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

    public  string LastUpdUserid 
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

    public string Office_id
    {
        get { return office_id; }
        set { office_id = value; }
    }
    public string GenSvcPermitName
    {
        get { return genSvcPermitName; }
        set { genSvcPermitName = value; }
    }

    public bool IsDelete
    {
        get { return isDelete; }
        set { isDelete = value; }
    }
    public string WorkStationId
    {
        get { return workStationId; }
        set { workStationId = value; }
    }
    /// <summary>
    ///Function to convert object into string
    ///</summary>
    /// <returns>all values encrypted, each followed by ##</returns>
    public string getString()
    {
        string tempCdPermitDefinition = "";
        DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

        try
        {

            tempCdPermitDefinition = tempCdPermitDefinition + encryptDecrypt.stringEncryption((BaseJur == null) ? string.Empty : BaseJur.Trim()) + "##";
            tempCdPermitDefinition = tempCdPermitDefinition + encryptDecrypt.stringEncryption((PermitCd == null) ? string.Empty : PermitCd.Trim()) + "##";
            // Integers are always written, so 0 becomes "0" rather than empty. This matters
            // because Convert.ToInt32 in setObject throws FormatException on an empty piece.
            tempCdPermitDefinition = tempCdPermitDefinition + encryptDecrypt.stringEncryption(Convert.ToString(PermitSeqNbr)) + "##";
            tempCdPermitDefinition = tempCdPermitDefinition + encryptDecrypt.stringEncryption(Convert.ToString(PropertyId)) + "##";
            tempCdPermitDefinition = tempCdPermitDefinition + encryptDecrypt.stringEncryption(Convert.ToString(DefinitionSeqNbr)) + "##";
            tempCdPermitDefinition = tempCdPermitDefinition + encryptDecrypt.stringEncryption((PropertyValue == null) ? string.Empty : PropertyValue.Trim()) + "##";
            // DateTime.MinValue is written as empty, and other values go through
            // StringUtil.DateTimeToString. setObject reads them with StringUtil.ConvertToDateTime,
            // so those two need matching formats.
            tempCdPermitDefinition = tempCdPermitDefinition + encryptDecrypt.stringEncryption((LastUpdTs == System.DateTime.MinValue) ? string.Empty : StringUtil.DateTimeToString(LastUpdTs)) + "##";
            tempCdPermitDefinition = tempCdPermitDefinition + encryptDecrypt.stringEncryption((LastUpdUserid == null) ? string.Empty : LastUpdUserid.Trim()) + "##";
            tempCdPermitDefinition = tempCdPermitDefinition + encryptDecrypt.stringEncryption((Office_id == null) ? string.Empty : Office_id.Trim()) + "##";
            // These two values are read back at positions 9 and 10, after Office_id at 8, so their
            // order here must stay in step with setObject.
            tempCdPermitDefinition = tempCdPermitDefinition + encryptDecrypt.stringEncryption((genSvcPermitName == null) ? "" : genSvcPermitName.Trim()) + "##";
            tempCdPermitDefinition = tempCdPermitDefinition + encryptDecrypt.stringEncryption((WorkStationId == null) ? "" : WorkStationId.Trim()) + "##";
        } catch(Exception e){
            throw e;
        }
        return tempCdPermitDefinition;
    }

    /// <summary>
    ///Function to fill this CdPermitDefinitionDto from a string made by getString
    ///</summary>
    /// <param name="tempString">Takes String which have all values of DTO encrypted and separated by ##</param>
    public void setObject(string tempString)
    {
        // Must equal the eleven values getString writes. Indexes 0 to 10 of the decrypted array
        // are read, and a shorter array throws IndexOutOfRangeException, which reaches the caller.
        int NO_OF_VARIABLE = 11;
        string[] tempArray = new string[NO_OF_VARIABLE];

        DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
        try
        {
            int i = 0;
            tempArray = encryptDecrypt.stringDecryption(tempString, NO_OF_VARIABLE);

            // String pieces are stored exactly as decoded, so a null string written by getString
            // comes back as an empty string.
            BaseJur = tempArray[i++];
            PermitCd = tempArray[i++];
            // Convert.ToInt32 parses with the current culture, so a piece of "3" gives 3. An empty
            // or non-numeric piece throws FormatException, and BaseJur and PermitCd keep the
            // values already assigned above.
            PermitSeqNbr = Convert.ToInt32(tempArray[i++]);
            PropertyId = Convert.ToInt32(tempArray[i++]);
            DefinitionSeqNbr = Convert.ToInt32(tempArray[i++]);
            PropertyValue = tempArray[i++];
            LastUpdTs = StringUtil.ConvertToDateTime(tempArray[i++]);
            LastUpdUserid = tempArray[i++];
            Office_id = tempArray[i++];
            genSvcPermitName = tempArray[i++];
            WorkStationId = tempArray[i++];
        }
        catch (Exception e)
        {
            throw e;
        }

    }

}
}
