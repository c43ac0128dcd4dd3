/*
 * Holds one inventory record as typed fields and turns it into a delimited text form and back.
 * Each value is reachable three ways: a property, a get method and a set method, all reading or
 * writing the same private field. getString writes 22 fields, in a fixed order, each run through
 * DtoEncryptDecrypt.stringEncryption and followed by "##". setObject takes that text back through
 * stringDecryption and assigns the fields by position, so the field order in the two methods must
 * stay identical. Null strings and DateTime.MinValue dates are written as empty segments. When
 * read back, an empty segment becomes null, "" or MinValue depending on the field.
 */
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// This is the main Dto class which has all the table attributes 
    /// </summary>
	public class InventryDto : IrpDto
	{
		private string prodCntlNbr;

		private string prodType;

		private string prodCcyy;

		private string userIdInv;

		private short flExpCcyy;

		private short flExpMm;

		private int vehId;

		/// <summary>
		/// Backs the accountNbr property and getCarrierAcNbr/setCarrierAcNbr; no property carries
		/// this field's own name.
		/// </summary>
		private int carrierAcNbr;

		private short flNbr;

		private short supNbr;

		private string prodStatusInd;

		private string plateIssueLocInd;

		private string unitNbrInd;

		/// <summary>
		/// Stored as a DateTime, but the ProdIssueDt property exposes it as a string;
		/// getProdIssueDt and setProdIssueDt give the raw DateTime.
		/// </summary>
		private DateTime prodIssueDt;

		private DateTime statusEffDt;

		private DateTime lastUpdTs;

		private string lastUpdUserid;

		private string plateClass;

		private int orderNo;

		private DateTime createTs;

		private string officeId;

		private string workStationId;

		public string ProdCntlNbr
		{
			get => prodCntlNbr;
			set => prodCntlNbr = value;
		}

		public string ProdType
		{
			get => prodType;
			set => prodType = value;
		}

		public string ProdCcyy
		{
			get => prodCcyy;
			set => prodCcyy = value;
		}

		public string UserIdInv
		{
			get => userIdInv;
			set => userIdInv = value;
		}

		public short FlExpCcyy
		{
			get => flExpCcyy;
			set => flExpCcyy = value;
		}

		public short FlExpMm
		{
			get => flExpMm;
			set => flExpMm = value;
		}

		public int VehId
		{
			get => vehId;
			set => vehId = value;
		}

		/// <summary>
		/// Reads and writes carrierAcNbr, so it and setCarrierAcNbr change the same value.
		/// </summary>
		public int accountNbr
		{
			get => carrierAcNbr;
			set => carrierAcNbr = value;
		}

		public short FlNbr
		{
			get => flNbr;
			set => flNbr = value;
		}

		public short SupNbr
		{
			get => supNbr;
			set => supNbr = value;
		}

		public string ProdStatusInd
		{
			get => prodStatusInd;
			set => prodStatusInd = value;
		}

		public string PlateIssueLocInd
		{
			get => plateIssueLocInd;
			set => plateIssueLocInd = value;
		}

		public string UnitNbrInd
		{
			get => unitNbrInd;
			set => unitNbrInd = value;
		}

		/// <summary>
		/// The getter formats with ToShortDateString in the current culture, so the string has no
		/// time of day. The setter parses through StringUtil.ConvertToDateTime, so reading this
		/// property and writing the value back keeps only the date.
		/// </summary>
		public string ProdIssueDt
		{
			get => prodIssueDt.ToShortDateString();
			set => prodIssueDt = StringUtil.ConvertToDateTime(value);
		}

		public DateTime StatusEffDt
		{
			get => statusEffDt;
			set => statusEffDt = value;
		}

		public DateTime LastUpdTs
		{
			get => lastUpdTs;
			set => lastUpdTs = value;
		}

		public string LastUpdUserid
		{
			get => lastUpdUserid;
			set => lastUpdUserid = value;
		}

		public string PlateClass
		{
			get => plateClass;
			set => plateClass = value;
		}

		public int OrderNo
		{
			get => orderNo;
			set => orderNo = value;
		}

		public DateTime CreateTs
		{
			get => createTs;
			set => createTs = value;
		}

		public string OfficeId
		{
			get => officeId;
			set => officeId = value;
		}

		public string WorkStationId
		{
			get => workStationId;
			set => workStationId = value;
		}

		public int getCarrierAcNbr()
		{
			return carrierAcNbr;
		}

		public short getFlExpCcyy()
		{
			return flExpCcyy;
		}

		public short getFlExpMm()
		{
			return flExpMm;
		}

		public short getFlNbr()
		{
			return flNbr;
		}

		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}

		public string getPlateIssueLocInd()
		{
			return plateIssueLocInd;
		}

		public string getProdCcyy()
		{
			return prodCcyy;
		}

		public string getProdCntlNbr()
		{
			return prodCntlNbr;
		}

		public DateTime getProdIssueDt()
		{
			return prodIssueDt;
		}

		public string getProdStatusInd()
		{
			return prodStatusInd;
		}

		public string getProdType()
		{
			return prodType;
		}

		public DateTime getStatusEffDt()
		{
			return statusEffDt;
		}

		public short getSupNbr()
		{
			return supNbr;
		}

		public string getUnitNbrInd()
		{
			return unitNbrInd;
		}

		public string getUserIdInv()
		{
			return userIdInv;
		}

		public int getVehId()
		{
			return vehId;
		}

		public string getPlateClass()
		{
			return plateClass;
		}

		public int getOrderNo()
		{
			return orderNo;
		}

		public DateTime getCreateTs()
		{
			return createTs;
		}

		public string getOfficeId()
		{
			return officeId;
		}

		public string getWorkStationId()
		{
			return workStationId;
		}

		public void setCarrierAcNbr(int accNo)
		{
			carrierAcNbr = accNo;
		}

		public void setProdCntlNbr(string prodCtlNo)
		{
			prodCntlNbr = prodCtlNo;
		}

		/// <summary>
		/// Assigns through the ProdCcyy property rather than the field; the property setter only
		/// stores the value, so the effect is the same.
		/// </summary>
		public void setProdCcyy(string prodCcyy)
		{
			ProdCcyy = prodCcyy;
		}

		public void setFlExpCcyy(short fleetExpCcyy)
		{
			flExpCcyy = fleetExpCcyy;
		}

		public void setFlExpMm(short fleetExpMon)
		{
			flExpMm = fleetExpMon;
		}

		public void setFlNbr(short fleetNbr)
		{
			flNbr = fleetNbr;
		}

		public void setPlateIssueLocInd(string plateIssLocInd)
		{
			plateIssueLocInd = plateIssLocInd;
		}

		public void setProdIssueDt(DateTime prodIssDt)
		{
			prodIssueDt = prodIssDt;
		}

		public void setLastUpdTs(DateTime lstUpdTs)
		{
			lastUpdTs = lstUpdTs;
		}

		public void setLastUpdUserid(string lstUid)
		{
			lastUpdUserid = lstUid;
		}

		public void setProdStatusInd(string sstring)
		{
			prodStatusInd = sstring;
		}

		public void setProdType(string sstring)
		{
			prodType = sstring;
		}

		public void setStatusEffDt(DateTime date)
		{
			statusEffDt = date;
		}

		public void setSupNbr(short s)
		{
			supNbr = s;
		}

		public void setUnitNbrInd(string sstring)
		{
			unitNbrInd = sstring;
		}

		public void setUserIdInv(string sstring)
		{
			userIdInv = sstring;
		}

		public void setVehId(int i)
		{
			vehId = i;
		}

		public void setPlateClass(string plateclass)
		{
			plateClass = plateclass;
		}

		public void setOrderNo(int ordNo)
		{
			orderNo = ordNo;
		}

		public void setCreateTs(DateTime crtTs)
		{
			createTs = crtTs;
		}

		public void setOfficeId(string offId)
		{
			officeId = offId;
		}

		public void setWorkStationId(string WrkStationId)
		{
			workStationId = WrkStationId;
		}
        /// <summary>
        /// Builds the serialized form: 22 encrypted segments, each followed by "##", in the order
        /// setObject reads them. Example: with only FlNbr = 3 set, segment 9 is
        /// stringEncryption("3"), each numeric segment is stringEncryption("0"), and the
        /// null-string and MinValue-date segments are stringEncryption("").
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoTool = new DtoEncryptDecrypt();
            try
            {
                // A null string is sent as "" so that every field still occupies its slot and
                // later positions do not shift.
                tempString = dtoTool.stringEncryption(getProdCntlNbr() == null ? "" : getProdCntlNbr()) + "##";                                  //1
                tempString += dtoTool.stringEncryption(getProdType() == null ? "" : getProdType()) + "##";                               //2
                tempString += dtoTool.stringEncryption(getProdCcyy() == null ? "" : getProdCcyy()) + "##";                                //3
                tempString += dtoTool.stringEncryption(getUserIdInv() == null ? "" : getUserIdInv()) + "##";                               //4
                // Numeric fields are always written as a number, 0 when unset, and never as empty;
                // setObject parses them without an empty check.
                tempString += dtoTool.stringEncryption(Convert.ToString(getFlExpCcyy())) + "##";                                           //5
                tempString += dtoTool.stringEncryption(Convert.ToString(getFlExpMm())) + "##";                                             //6
                tempString += dtoTool.stringEncryption(Convert.ToString(getVehId())) + "##";                                               //7
                tempString += dtoTool.stringEncryption(Convert.ToString(getCarrierAcNbr())) + "##";                                        //8
                tempString += dtoTool.stringEncryption(Convert.ToString(getFlNbr())) + "##";                                               //9
                tempString += dtoTool.stringEncryption(Convert.ToString(getSupNbr())) + "##";                                              //10
                tempString += dtoTool.stringEncryption(getProdStatusInd() == null ? "" : getProdStatusInd()) + "##";                        //11
                tempString += dtoTool.stringEncryption(getPlateIssueLocInd() == null ? "" : getPlateIssueLocInd()) + "##";                 //12
                tempString += dtoTool.stringEncryption(getUnitNbrInd() == null ? "" : getUnitNbrInd()) + "##";                             //13
                // ProdIssueDt and StatusEffDt are formatted with sdf, while LastUpdTs and CreateTs
                // below use Convert.ToString in the current culture's default format.
                tempString += dtoTool.stringEncryption(getProdIssueDt() == DateTime.MinValue ? "" : getProdIssueDt().ToString(sdf)) + "##"; //14
                tempString += dtoTool.stringEncryption(getStatusEffDt() == DateTime.MinValue ? "" : getStatusEffDt().ToString(sdf)) + "##"; //15
                tempString += dtoTool.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : Convert.ToString(getLastUpdTs())) + "##";  //16
                tempString += dtoTool.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid()) + "##"; //17
                tempString += dtoTool.stringEncryption(getPlateClass() == null ? "" : getPlateClass()) + "##";                              //18 Begin New
                tempString += dtoTool.stringEncryption(Convert.ToString(getOrderNo())) + "##";                                            //19
                tempString += dtoTool.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : Convert.ToString(getCreateTs())) + "##"; //20
                tempString += dtoTool.stringEncryption(getOfficeId() == null ? "" : getOfficeId()) + "##";                               //21
                tempString += dtoTool.stringEncryption(getWorkStationId() == null ? "" : getWorkStationId()) + "##";                 //22 End New
            }
            catch (Exception ex)
            {
                // The caller gets the exception; no partially built string is returned.
                throw ex;
            }

            // The result always ends with "##", because every field, the last included, gets a
            // trailing delimiter.
            return tempString;
        }
        /// <summary>
        /// Fills this object from text produced by getString. Fields are assigned in the same
        /// positional order in which getString wrote them.
        /// </summary>
        public void setObject(string str)
        {
            // Must equal the number of segments getString writes. Adding or removing a field means
            // changing this count, getString and the index list below together.
            int numofFields = 22;
            string[] tempString = new string[numofFields];
            DtoEncryptDecrypt dtoTool = new DtoEncryptDecrypt();

            try
            {
                tempString = dtoTool.stringDecryption(str, numofFields);
                // The first three text fields turn an empty segment into null; otherwise they are
                // trimmed with StringUtil.trim.
                setProdCntlNbr(tempString[0].Equals("") ? null : StringUtil.trim(tempString[0]));
                setProdType(tempString[1].Equals("") ? null : StringUtil.trim(tempString[1]));
                setProdCcyy(tempString[2].Equals("") ? null : StringUtil.trim(tempString[2]));
                // UserIdInv is stored exactly as decoded: no trim, and an empty segment stays "".
                setUserIdInv(tempString[3]);
                // Convert.ToInt16 throws FormatException on an empty or non-numeric segment and
                // OverflowException on a value outside the short range; getString always writes a
                // number here.
                setFlExpCcyy(Convert.ToInt16(tempString[4]));
                setFlExpMm(Convert.ToInt16(tempString[5]));
                setVehId(Convert.ToInt32(tempString[6]));
                setCarrierAcNbr(Convert.ToInt32(tempString[7]));
                setFlNbr(Convert.ToInt16(tempString[8]));
                setSupNbr(Convert.ToInt16(tempString[9]));
                setProdStatusInd(tempString[10].Equals("") ? null : tempString[10]);
                // PlateIssueLocInd, UnitNbrInd and WorkStationId keep "" for an empty segment. A
                // null written by getString therefore comes back as "" for these fields, but as
                // null for ProdStatusInd, LastUpdUserid and OfficeId.
                setPlateIssueLocInd(tempString[11].Equals("") ? "" : tempString[11]);
                setUnitNbrInd(tempString[12].Equals("") ? "" : tempString[12]);
                // An empty date segment maps back to DateTime.MinValue, mirroring getString, which
                // writes MinValue as empty; other values are parsed by
                // StringUtil.ConvertToDateTime.
                setProdIssueDt(tempString[13].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[13]));
                setStatusEffDt(tempString[14].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[14]));
                setLastUpdTs(tempString[15].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[15]));
                setLastUpdUserid(tempString[16].Equals("") ? null : tempString[16]);
                // PlateClass is stored exactly as decoded, with no trim and no empty-to-null
                // conversion.
                setPlateClass(tempString[17]);
                setOrderNo(Convert.ToInt32(tempString[18]));
                setCreateTs(tempString[19].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[19]));
                setOfficeId(tempString[20].Equals("") ? null : tempString[20]);
                setWorkStationId(tempString[21].Equals("") ? "" : tempString[21]);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Leaves every field at its type default: null strings, zero numbers and DateTime.MinValue
        /// dates.
        /// </summary>
        public InventryDto() : base()
		{
		}

		/// <summary>
		/// Copy constructor. It copies every field, including flExpCcyy, flExpMm, carrierAcNbr,
		/// flNbr and supNbr.
		/// </summary>
		public InventryDto(InventryDto inventryDto)
		{
			// Only fields declared in this class are assigned here; the IrpDto part is set up by
			// its parameterless constructor.
			prodCntlNbr = inventryDto.ProdCntlNbr;
			prodType = inventryDto.ProdType;
			prodCcyy = inventryDto.ProdCcyy;
			userIdInv = inventryDto.UserIdInv;
			flExpCcyy = inventryDto.FlExpCcyy;
			flExpMm = inventryDto.FlExpMm;
			vehId = inventryDto.VehId;
			carrierAcNbr = inventryDto.accountNbr;
			flNbr = inventryDto.FlNbr;
			supNbr = inventryDto.SupNbr;
			prodStatusInd = inventryDto.ProdStatusInd;
			plateIssueLocInd = inventryDto.PlateIssueLocInd;
			unitNbrInd = inventryDto.UnitNbrInd;
			// Uses getProdIssueDt() rather than the string ProdIssueDt property, so the DateTime
			// is copied directly and keeps its time of day.
			prodIssueDt = inventryDto.getProdIssueDt();
			statusEffDt = inventryDto.StatusEffDt;
			lastUpdTs = inventryDto.LastUpdTs;
			lastUpdUserid = inventryDto.LastUpdUserid;
			plateClass = inventryDto.PlateClass;
			orderNo = inventryDto.OrderNo;
			createTs = inventryDto.CreateTs;
			officeId = inventryDto.OfficeId;
			workStationId = inventryDto.WorkStationId;
		}

		public bool equals(object o)
		{
			return false;
		}
	}
}
