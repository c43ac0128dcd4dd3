/*
 * Holds one vehicle record, including a flat copy of its owner's name and address, and converts it
 * to and from one encrypted string. Every field except validAddressInd is reachable both through a
 * property and through a get/set method pair over the same backing field. getString encrypts the
 * twenty-eight values one by one through DtoEncryptDecrypt, with "##" after each. setObject asks
 * DtoEncryptDecrypt.stringDecryption for twenty-eight pieces and assigns them back by position.
 * Keeping the field order of both methods and numCols in step is the one rule every change here
 * must respect.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsPmtVehSupDto
    {
	    private int accountNbr;
	    private string bodyType;
	    /// <summary>
	    /// Stays at DateTime.MinValue until set, and getString then writes it as an empty segment.
	    /// </summary>
	    private DateTime createTs;
	    private string createUserid;
	    private short flExpCcyy;
	    private short flNbr;
	    private DateTime lastUpdTs;
	    private string lastUpdUserid;
	    private string make;
	    /// <summary>
	    /// Held as text rather than a number, so it is trimmed on write and assigned back without
	    /// conversion.
	    /// </summary>
	    private string modelCcyy;
	    private string officeId;
	    /// <summary>
	    /// Owner name and address live here as separate strings; nothing in this class ties them to
	    /// any other address object.
	    /// </summary>
	    private string ownerAddrLine1;
	    private string ownerAddrLine2;
	    private string ownerCity;
	    private string ownerCnty;
	    private string ownerCountry;
	    private string ownerJur;
	    private string ownerName;
	    private string ownerZip;
	    private string plateNbr;
	    private string regJur;
	    private short supNbr;
	    private string unitNbr;
	    private int unladenWgt;
	    private int vehId;
	    private string vinId;
	    private string workstationId;
	    /// <summary>
	    /// The only field without a get/set method pair; it is reached solely through the
	    /// ValidAddressInd property.
	    /// </summary>
	    private string validAddressInd;

	    public McsPmtVehSupDto()
	    {
	    }

	    /// <summary>
	    /// Copies all twenty-eight fields from the source; a null argument throws
	    /// NullReferenceException on the first read. The copy holds the same string references,
	    /// which stay unaffected by later assignments because strings are immutable.
	    /// </summary>
	    public McsPmtVehSupDto(McsPmtVehSupDto mcsPmtVehSup)
	    {
		    this.accountNbr = mcsPmtVehSup.AccountNbr;
		    this.bodyType = mcsPmtVehSup.BodyType;
		    this.createTs = mcsPmtVehSup.CreateTs;
		    this.createUserid = mcsPmtVehSup.CreateUserid;
		    this.flExpCcyy = mcsPmtVehSup.FlExpCcyy;
		    this.flNbr = mcsPmtVehSup.FlNbr;
		    this.lastUpdTs = mcsPmtVehSup.LastUpdTs;
		    this.lastUpdUserid = mcsPmtVehSup.LastUpdUserid;
		    this.make = mcsPmtVehSup.Make;
		    this.modelCcyy = mcsPmtVehSup.ModelCcyy;
		    this.officeId = mcsPmtVehSup.OfficeId;
		    this.ownerAddrLine1 = mcsPmtVehSup.OwnerAddrLine1;
		    this.ownerAddrLine2 = mcsPmtVehSup.OwnerAddrLine2;
		    this.ownerCity = mcsPmtVehSup.OwnerCity;
		    this.ownerCnty = mcsPmtVehSup.OwnerCnty;
		    this.ownerCountry = mcsPmtVehSup.OwnerCountry;
		    this.ownerJur = mcsPmtVehSup.OwnerJur;
		    this.ownerName = mcsPmtVehSup.OwnerName;
		    this.ownerZip = mcsPmtVehSup.OwnerZip;
		    this.plateNbr = mcsPmtVehSup.PlateNbr;
		    this.regJur = mcsPmtVehSup.RegJur;
		    this.supNbr = mcsPmtVehSup.SupNbr;
		    this.unitNbr = mcsPmtVehSup.UnitNbr;
		    this.unladenWgt = mcsPmtVehSup.UnladenWgt;
		    this.vehId = mcsPmtVehSup.VehId;
		    this.vinId = mcsPmtVehSup.VinId;
		    this.workstationId = mcsPmtVehSup.WorkstationId;
            this.validAddressInd = mcsPmtVehSup.ValidAddressInd;
	    }

	    // properties
	    public int AccountNbr
	    {
		    get => this.accountNbr;
		    set => this.accountNbr = value;
	    }

	    /// <summary>
	    /// Method-style accessor beside the AccountNbr property. Both use accountNbr, so either
	    /// style sees changes made through the other; every later pair works the same way.
	    /// </summary>
	    public int getAccountNbr()
	    {
		    return this.accountNbr;
	    }

	    public void setAccountNbr(int value)
	    {
		    this.accountNbr = value;
	    }

	    public string BodyType
	    {
		    get => this.bodyType;
		    set => this.bodyType = value;
	    }

	    public string getBodyType()
	    {
		    return this.bodyType;
	    }

	    public void setBodyType(string value)
	    {
		    this.bodyType = value;
	    }

	    public DateTime CreateTs
	    {
		    get => this.createTs;
		    set => this.createTs = value;
	    }

	    public DateTime getCreateTs()
	    {
		    return this.createTs;
	    }

	    public void setCreateTs(DateTime value)
	    {
		    this.createTs = value;
	    }

	    public string CreateUserid
	    {
		    get => this.createUserid;
		    set => this.createUserid = value;
	    }

	    /// <summary>
	    /// Spelled getCreateUserId while the property is CreateUserid; both address createUserid.
	    /// </summary>
	    public string getCreateUserId()
	    {
		    return this.createUserid;
	    }

	    public void setCreateUserId(string value)
	    {
		    this.createUserid = value;
	    }

	    public short FlExpCcyy
	    {
		    get => this.flExpCcyy;
		    set => this.flExpCcyy = value;
	    }

	    public short getFlExpCcyy()
	    {
		    return this.flExpCcyy;
	    }

	    public void setFlExpCcyy(short value)
	    {
		    this.flExpCcyy = value;
	    }

	    public short FlNbr
	    {
		    get => this.flNbr;
		    set => this.flNbr = value;
	    }

	    public short getFlNbr()
	    {
		    return this.flNbr;
	    }

	    public void setFlNbr(short value)
	    {
		    this.flNbr = value;
	    }

	    public DateTime LastUpdTs
	    {
		    get => this.lastUpdTs;
		    set => this.lastUpdTs = value;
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
		    get => this.lastUpdUserid;
		    set => this.lastUpdUserid = value;
	    }

	    public string getLastUpdUserId()
	    {
		    return this.lastUpdUserid;
	    }

	    public void setLastUpdUserId(string value)
	    {
		    this.lastUpdUserid = value;
	    }

	    public string Make
	    {
		    get => this.make;
		    set => this.make = value;
	    }

	    public string getMake()
	    {
		    return this.make;
	    }

	    public void setMake(string value)
	    {
		    this.make = value;
	    }

	    public string ModelCcyy
	    {
		    get => this.modelCcyy;
		    set => this.modelCcyy = value;
	    }

	    public string getModelCcyy()
	    {
		    return this.modelCcyy;
	    }

	    public void setModelCcyy(string value)
	    {
		    this.modelCcyy = value;
	    }

	    public string OfficeId
	    {
		    get => this.officeId;
		    set => this.officeId = value;
	    }

	    public string getOfficeId()
	    {
		    return this.officeId;
	    }

	    public void setOfficeId(string value)
	    {
		    this.officeId = value;
	    }

	    public string OwnerAddrLine1
	    {
		    get => this.ownerAddrLine1;
		    set => this.ownerAddrLine1 = value;
	    }

	    public string getOwnerAddrLine1()
	    {
		    return this.ownerAddrLine1;
	    }

	    public void setOwnerAddrLine1(string value)
	    {
		    this.ownerAddrLine1 = value;
	    }

	    public string OwnerAddrLine2
	    {
		    get => this.ownerAddrLine2;
		    set => this.ownerAddrLine2 = value;
	    }

	    public string getOwnerAddrLine2()
	    {
		    return this.ownerAddrLine2;
	    }

	    public void setOwnerAddrLine2(string value)
	    {
		    this.ownerAddrLine2 = value;
	    }

	    public string OwnerCity
	    {
		    get => this.ownerCity;
		    set => this.ownerCity = value;
	    }

	    public string getOwnerCity()
	    {
		    return this.ownerCity;
	    }

	    public void setOwnerCity(string value)
	    {
		    this.ownerCity = value;
	    }

	    public string OwnerCnty
	    {
		    get => this.ownerCnty;
		    set => this.ownerCnty = value;
	    }

	    public string getOwnerCnty()
	    {
		    return this.ownerCnty;
	    }

	    public void setOwnerCnty(string value)
	    {
		    this.ownerCnty = value;
	    }

	    public string OwnerCountry
	    {
		    get => this.ownerCountry;
		    set => this.ownerCountry = value;
	    }

	    public string getOwnerCountry()
	    {
		    return this.ownerCountry;
	    }

	    public void setOwnerCountry(string value)
	    {
		    this.ownerCountry = value;
	    }

	    public string OwnerJur
	    {
		    get => this.ownerJur;
		    set => this.ownerJur = value;
	    }

	    public string getOwnerJur()
	    {
		    return this.ownerJur;
	    }

	    public void setOwnerJur(string value)
	    {
		    this.ownerJur = value;
	    }

	    public string OwnerName
	    {
		    get => this.ownerName;
		    set => this.ownerName = value;
	    }

	    public string getOwnerName()
	    {
		    return this.ownerName;
	    }

	    public void setOwnerName(string value)
	    {
		    this.ownerName = value;
	    }

	    public string OwnerZip
	    {
		    get => this.ownerZip;
		    set => this.ownerZip = value;
	    }

	    public string getOwnerZip()
	    {
		    return this.ownerZip;
	    }

	    public void setOwnerZip(string value)
	    {
		    this.ownerZip = value;
	    }

	    public string PlateNbr
	    {
		    get => this.plateNbr;
		    set => this.plateNbr = value;
	    }

	    public string getPlateNbr()
	    {
		    return this.plateNbr;
	    }

	    public void setPlateNbr(string value)
	    {
		    this.plateNbr = value;
	    }

	    public string RegJur
	    {
		    get => this.regJur;
		    set => this.regJur = value;
	    }

	    public string getRegJur()
	    {
		    return this.regJur;
	    }

	    public void setRegJur(string value)
	    {
		    this.regJur = value;
	    }

	    public short SupNbr
	    {
		    get => this.supNbr;
		    set => this.supNbr = value;
	    }

	    public short getSupNbr()
	    {
		    return this.supNbr;
	    }

	    public void setSupNbr(short value)
	    {
		    this.supNbr = value;
	    }

	    public string UnitNbr
	    {
		    get => this.unitNbr;
		    set => this.unitNbr = value;
	    }

	    public string getUnitNbr()
	    {
		    return this.unitNbr;
	    }

	    public void setUnitNbr(string value)
	    {
		    this.unitNbr = value;
	    }

	    public int UnladenWgt
	    {
		    get => this.unladenWgt;
		    set => this.unladenWgt = value;
	    }

	    public int getUnladenWgt()
	    {
		    return this.unladenWgt;
	    }

	    public void setUnladenWgt(int value)
	    {
		    this.unladenWgt = value;
	    }

	    public int VehId
	    {
		    get => this.vehId;
		    set => this.vehId = value;
	    }

	    public int getVehId()
	    {
		    return this.vehId;
	    }

	    public void setVehId(int value)
	    {
		    this.vehId = value;
	    }

	    public string VinId
	    {
		    get => this.vinId;
		    set => this.vinId = value;
	    }

	    public string getVinId()
	    {
		    return this.vinId;
	    }

	    public void setVinId(string value)
	    {
		    this.vinId = value;
	    }

	    public string WorkstationId
	    {
		    get => this.workstationId;
		    set => this.workstationId = value;
	    }

	    public string getWorkstationId()
	    {
		    return this.workstationId;
	    }

	    public void setWorkstationId(string value)
	    {
		    this.workstationId = value;
	    }

        /// <summary>
        /// Property-only access; code that relies on the get/set method style has no accessor for
        /// this value.
        /// </summary>
        public string ValidAddressInd
        {
            get => this.validAddressInd;
            set => this.validAddressInd = value;
        }

        /// <summary>
        /// Produces the encrypted form read by setObject. Strings are trimmed with null becoming
        /// empty, integers and shorts go through Convert.ToString, and either timestamp at MinValue
        /// becomes empty. For instance UnladenWgt = 26000 becomes the text "26000", which is
        /// encrypted and then followed by "##".
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtob = new DtoEncryptDecrypt();
            try
            {
                tempString += dtob.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                tempString += dtob.stringEncryption(BodyType == null ? "" : BodyType.Trim()) + "##";
                // Both timestamps use the same MinValue check, so an unset CreateTs and an unset
                // LastUpdTs each leave an empty segment.
                tempString += dtob.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString += dtob.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(FlNbr)) + "##";
                tempString += dtob.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtob.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtob.stringEncryption(Make == null ? "" : Make.Trim()) + "##";
                tempString += dtob.stringEncryption(ModelCcyy == null ? "" : ModelCcyy.Trim()) + "##";
                tempString += dtob.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                // The owner address values follow in a fixed order that setObject repeats;
                // changing the order here without changing it there swaps owner fields on read.
                tempString += dtob.stringEncryption(OwnerAddrLine1 == null ? "" : OwnerAddrLine1.Trim()) + "##";
                tempString += dtob.stringEncryption(OwnerAddrLine2 == null ? "" : OwnerAddrLine2.Trim()) + "##";
                tempString += dtob.stringEncryption(OwnerCity == null ? "" : OwnerCity.Trim()) + "##";
                tempString += dtob.stringEncryption(OwnerCnty == null ? "" : OwnerCnty.Trim()) + "##";
                tempString += dtob.stringEncryption(OwnerCountry == null ? "" : OwnerCountry.Trim()) + "##";
                tempString += dtob.stringEncryption(OwnerJur == null ? "" : OwnerJur.Trim()) + "##";
                tempString += dtob.stringEncryption(OwnerName == null ? "" : OwnerName.Trim()) + "##";
                tempString += dtob.stringEncryption(OwnerZip == null ? "" : OwnerZip.Trim()) + "##";
                tempString += dtob.stringEncryption(PlateNbr == null ? "" : PlateNbr.Trim()) + "##";
                tempString += dtob.stringEncryption(RegJur == null ? "" : RegJur.Trim()) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(SupNbr)) + "##";
                tempString += dtob.stringEncryption(UnitNbr == null ? "" : UnitNbr.Trim()) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(UnladenWgt)) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(VehId)) + "##";
                tempString += dtob.stringEncryption(VinId == null ? "" : VinId.Trim()) + "##";
                tempString += dtob.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                // The final value is also followed by "##", so the output ends with the separator.
                tempString += dtob.stringEncryption(ValidAddressInd == null ? "" : ValidAddressInd.Trim()) + "##";
            }
            catch (Exception ex)
            {
                // Failures from the encryption helper reach the caller, and no partial string is
                // returned.
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Restores every field from a getString result by position. The assignment order below
        /// mirrors getString entry for entry, and one shifted entry misplaces all later values or
        /// fails a numeric conversion.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the twenty-eight segments getString writes, since stringDecryption uses
            // it to decide how many pieces to return.
            int numCols = 28;
            string[] tempString1 = new string[numCols];
            DtoEncryptDecrypt dtob = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                tempString1 = dtob.stringDecryption(tempString, numCols);
                // Convert.ToInt32 gives 0 for a null piece and throws FormatException for an empty
                // or non-numeric one.
                AccountNbr = Convert.ToInt32(tempString1[i++]);
                BodyType = tempString1[i++];
                // StringUtil.DateTimeToString produced this text on write, and
                // StringUtil.ConvertToDateTime must accept that format for the timestamp to
                // round-trip.
                CreateTs = StringUtil.ConvertToDateTime(tempString1[i++]);
                CreateUserid = tempString1[i++];
                // Convert.ToInt16 throws OverflowException outside -32768 to 32767, which a value
                // written from a short never exceeds.
                FlExpCcyy = Convert.ToInt16(tempString1[i++]);
                FlNbr = Convert.ToInt16(tempString1[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(tempString1[i++]);
                LastUpdUserid = tempString1[i++];
                Make = tempString1[i++];
                ModelCcyy = tempString1[i++];
                OfficeId = tempString1[i++];
                OwnerAddrLine1 = tempString1[i++];
                OwnerAddrLine2 = tempString1[i++];
                OwnerCity = tempString1[i++];
                OwnerCnty = tempString1[i++];
                OwnerCountry = tempString1[i++];
                OwnerJur = tempString1[i++];
                OwnerName = tempString1[i++];
                OwnerZip = tempString1[i++];
                PlateNbr = tempString1[i++];
                RegJur = tempString1[i++];
                SupNbr = Convert.ToInt16(tempString1[i++]);
                UnitNbr = tempString1[i++];
                // UnladenWgt and VehId are ints, written as digit strings and parsed back with
                // Convert.ToInt32, so the same null and format rules apply.
                UnladenWgt = Convert.ToInt32(tempString1[i++]);
                VehId = Convert.ToInt32(tempString1[i++]);
                VinId = tempString1[i++];
                WorkstationId = tempString1[i++];
                // Index 27 is the last of the twenty-eight pieces; a new field needs a new segment
                // in getString, a new assignment here and a larger numCols.
                ValidAddressInd = tempString1[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

}
