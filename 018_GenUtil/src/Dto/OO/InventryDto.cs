/*
 * Holds one inventory record of seventeen fields on top of IrpDto and converts it to and from a
 * single '##'-separated string. getString encrypts each value on its own with DtoEncryptDecrypt,
 * writing null strings and DateTime.MinValue dates as empty values and numbers as their decimal
 * text. setObject asks stringDecryption for 17 values and assigns them back by position, so the
 * two methods must keep the same order. The copy constructor duplicates all seventeen fields from
 * another instance. Most fields have a property and a get/set method pair on the same backing
 * field, but ProdIssueDt and accountNbr differ in type or name from their method pair.
 */
using System;
using GenUtil.Dto.Phoenix;
using GenUtil.Util;
namespace GenUtil.Dto.OO
{
	public class InventryDto : IrpDto
	{
		private string prodCntlNbr;
		private string prodType;
		private string prodCcyy;
		private string userIdInv;
		/// <summary>
		/// flExpCcyy, flExpMm, flNbr and supNbr are shorts, so setObject reads them with
		/// Convert.ToInt16, which throws OverflowException for text outside -32768 to 32767.
		/// </summary>
		private short flExpCcyy;
		private short flExpMm;
		private int vehId;
		private int carrierAcNbr;
		private short flNbr;
		private short supNbr;
		private string prodStatusInd;
		private string plateIssueLocInd;
		private string unitNbrInd;
		private DateTime prodIssueDt;
		private DateTime statusEffDt;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		public InventryDto()
		{
		}
		public bool equals(object o)
		{
			return false;
		}
		/// <summary>
		/// Text values are encrypted without trimming, so surrounding spaces are kept; setObject
		/// trims only the first three values on the way back.
		/// </summary>
		public string getString()
		{
			string encrypted = "";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				// Each value is followed by '##', including the last one, so the output always
				// ends with the separator.
				encrypted = dtoEncryptDecrypt.stringEncryption((this.getProdCntlNbr() == null) ? "" : this.getProdCntlNbr()) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getProdType() == null) ? "" : this.getProdType()) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getProdCcyy() == null) ? "" : this.getProdCcyy()) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getUserIdInv() == null) ? "" : this.getUserIdInv()) + "##";
				// Numeric fields cannot be null, so they are always written; an unset one is
				// written as '0'.
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getFlExpCcyy())) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getFlExpMm())) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getVehId())) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getCarrierAcNbr())) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getFlNbr())) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getSupNbr())) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getProdStatusInd() == null) ? "" : this.getProdStatusInd()) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getPlateIssueLocInd() == null) ? "" : this.getPlateIssueLocInd()) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getUnitNbrInd() == null) ? "" : this.getUnitNbrInd()) + "##";
				// The two dates here go through StringUtil.DateToString, while lastUpdTs below
				// uses DateTimeToString; DateTime.MinValue in any of the three is written as an
				// empty value.
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getProdIssueDt() == DateTime.MinValue) ? "" : StringUtil.DateToString(this.getProdIssueDt())) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getStatusEffDt() == DateTime.MinValue) ? "" : StringUtil.DateToString(this.getStatusEffDt())) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getLastUpdTs() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getLastUpdUserid() == null) ? "" : this.getLastUpdUserid()) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return encrypted;
		}
		/// <summary>
		/// Values arrive in getString's order. For most string fields, empty text becomes null, so
		/// a null that getString wrote as empty comes back as null; userIdInv is the exception and
		/// keeps the empty string.
		/// </summary>
		public void setObject(string str)
		{
			int fieldCount = 17;
			string[] fields = new string[fieldCount];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				fields = dtoEncryptDecrypt.stringDecryption(str, fieldCount);
				// Each of the first three values is passed through StringUtil.trim unless it is
				// empty, in which case the field is set to null.
				this.setProdCntlNbr((string.Equals(fields[0], "") ? null : StringUtil.trim(fields[0])));
				this.setProdType((string.Equals(fields[1], "") ? null : StringUtil.trim(fields[1])));
				this.setProdCcyy((string.Equals(fields[2], "") ? null : StringUtil.trim(fields[2])));
				this.setUserIdInv(fields[3]);
				// Convert.ToInt16 and Convert.ToInt32 throw FormatException on an empty or
				// non-numeric value. When that happens, the fields already assigned above keep
				// their new values, and the exception is rethrown to the caller.
				this.setFlExpCcyy(Convert.ToInt16(fields[4]));
				this.setFlExpMm(Convert.ToInt16(fields[5]));
				this.setVehId(Convert.ToInt32(fields[6]));
				this.setCarrierAcNbr(Convert.ToInt32(fields[7]));
				this.setFlNbr(Convert.ToInt16(fields[8]));
				this.setSupNbr(Convert.ToInt16(fields[9]));
				this.setProdStatusInd((!string.Equals(fields[10], "")) ? fields[10] : null);
				this.setPlateIssueLocInd((!string.Equals(fields[11], "")) ? fields[11] : null);
				this.setUnitNbrInd((!string.Equals(fields[12], "")) ? fields[12] : null);
				// An empty date becomes DateTime.MinValue, matching how getString writes an unset
				// date; other values go to StringUtil.ConvertToDateTime.
				this.setProdIssueDt(string.Equals(fields[13], "") ? DateTime.MinValue : StringUtil.ConvertToDateTime(fields[13]));
				this.setStatusEffDt(string.Equals(fields[14], "") ? DateTime.MinValue : StringUtil.ConvertToDateTime(fields[14]));
				this.setLastUpdTs(string.Equals(fields[15], "") ? DateTime.MinValue : StringUtil.ConvertToDateTime(fields[15]));
				this.setLastUpdUserid((string.Equals(fields[16], "") ? null : fields[16]));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public string ProdCntlNbr
		{
			get
			{
				return this.prodCntlNbr;
			}
			set
			{
				this.prodCntlNbr = value;
			}
		}
		public string ProdType
		{
			get
			{
				return this.prodType;
			}
			set
			{
				this.prodType = value;
			}
		}
		public string ProdCcyy
		{
			get
			{
				return this.prodCcyy;
			}
			set
			{
				this.prodCcyy = value;
			}
		}
		public string UserIdInv
		{
			get
			{
				return this.userIdInv;
			}
			set
			{
				this.userIdInv = value;
			}
		}
		public short FlExpCcyy
		{
			get
			{
				return this.flExpCcyy;
			}
			set
			{
				this.flExpCcyy = value;
			}
		}
		public short FlExpMm
		{
			get
			{
				return this.flExpMm;
			}
			set
			{
				this.flExpMm = value;
			}
		}
		public int VehId
		{
			get
			{
				return this.vehId;
			}
			set
			{
				this.vehId = value;
			}
		}
		/// <summary>
		/// Exposes carrierAcNbr under a different name and shares that field with getCarrierAcNbr
		/// and setCarrierAcNbr.
		/// </summary>
		public int accountNbr
		{
			get
			{
				return this.carrierAcNbr;
			}
			set
			{
				this.carrierAcNbr = value;
			}
		}
		public short FlNbr
		{
			get
			{
				return this.flNbr;
			}
			set
			{
				this.flNbr = value;
			}
		}
		public short SupNbr
		{
			get
			{
				return this.supNbr;
			}
			set
			{
				this.supNbr = value;
			}
		}
		public string ProdStatusInd
		{
			get
			{
				return this.prodStatusInd;
			}
			set
			{
				this.prodStatusInd = value;
			}
		}
		public string PlateIssueLocInd
		{
			get
			{
				return this.plateIssueLocInd;
			}
			set
			{
				this.plateIssueLocInd = value;
			}
		}
		public string UnitNbrInd
		{
			get
			{
				return this.unitNbrInd;
			}
			set
			{
				this.unitNbrInd = value;
			}
		}
		/// <summary>
		/// Unlike getProdIssueDt, this property is a string. The getter returns ToShortDateString,
		/// which drops the time and follows the current culture. The setter parses with
		/// Convert.ToDateTime, so assigning null sets DateTime.MinValue and unparsable text throws
		/// FormatException.
		/// </summary>
		public string ProdIssueDt
		{
			get
			{
				return this.prodIssueDt.ToShortDateString();
			}
			set
			{
				this.prodIssueDt = Convert.ToDateTime(value);
			}
		}
		public DateTime StatusEffDt
		{
			get
			{
				return this.statusEffDt;
			}
			set
			{
				this.statusEffDt = value;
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
		public int getCarrierAcNbr()
		{
			return this.carrierAcNbr;
		}
		public short getFlExpCcyy()
		{
			return this.flExpCcyy;
		}
		public short getFlExpMm()
		{
			return this.flExpMm;
		}
		public short getFlNbr()
		{
			return this.flNbr;
		}
		public DateTime getLastUpdTs()
		{
			return this.lastUpdTs;
		}
		public string getLastUpdUserid()
		{
			return this.lastUpdUserid;
		}
		public string getPlateIssueLocInd()
		{
			return this.plateIssueLocInd;
		}
		public string getProdCcyy()
		{
			return this.prodCcyy;
		}
		public string getProdCntlNbr()
		{
			return this.prodCntlNbr;
		}
		public DateTime getProdIssueDt()
		{
			return this.prodIssueDt;
		}
		public string getProdStatusInd()
		{
			return this.prodStatusInd;
		}
		public string getProdType()
		{
			return this.prodType;
		}
		public DateTime getStatusEffDt()
		{
			return this.statusEffDt;
		}
		public short getSupNbr()
		{
			return this.supNbr;
		}
		public string getUnitNbrInd()
		{
			return this.unitNbrInd;
		}
		public string getUserIdInv()
		{
			return this.userIdInv;
		}
		public int getVehId()
		{
			return this.vehId;
		}
		public void setCarrierAcNbr(int accNo)
		{
			this.carrierAcNbr = accNo;
		}
		public void setProdCntlNbr(string prodCtlNo)
		{
			this.prodCntlNbr = prodCtlNo;
		}
		/// <summary>
		/// Assigns through the ProdCcyy property rather than the field; the property setter stores
		/// the value unchanged, so the effect is the same.
		/// </summary>
		public void setProdCcyy(string prodCcyy)
		{
			this.ProdCcyy = prodCcyy;
		}
		public void setFlExpCcyy(short fleetExpCcyy)
		{
			this.flExpCcyy = fleetExpCcyy;
		}
		public void setFlExpMm(short fleetExpMon)
		{
			this.flExpMm = fleetExpMon;
		}
		public void setFlNbr(short fleetNbr)
		{
			this.flNbr = fleetNbr;
		}
		public void setPlateIssueLocInd(string plateIssLocInd)
		{
			this.plateIssueLocInd = plateIssLocInd;
		}
		public void setProdIssueDt(DateTime prodIssDt)
		{
			this.prodIssueDt = prodIssDt;
		}
		public void setLastUpdTs(DateTime lstUpdTs)
		{
			this.lastUpdTs = lstUpdTs;
		}
		public void setLastUpdUserid(string lstUid)
		{
			this.lastUpdUserid = lstUid;
		}
		public void setProdStatusInd(string sstring)
		{
			this.prodStatusInd = sstring;
		}
		public void setProdType(string sstring)
		{
			this.prodType = sstring;
		}
		public void setStatusEffDt(DateTime date)
		{
			this.statusEffDt = date;
		}
		public void setSupNbr(short s)
		{
			this.supNbr = s;
		}
		public void setUnitNbrInd(string sstring)
		{
			this.unitNbrInd = sstring;
		}
		public void setUserIdInv(string sstring)
		{
			this.userIdInv = sstring;
		}
		public void setVehId(int i)
		{
			this.vehId = i;
		}
		/// <summary>
		/// Copies every field of the source and throws NullReferenceException if the source is
		/// null. prodIssueDt is read with getProdIssueDt because the ProdIssueDt property returns
		/// only a short date string and would lose the time of day. DateTime is a value type and
		/// strings are immutable, so later changes to the source do not reach this copy.
		/// </summary>
		public InventryDto(InventryDto inventryDto)
		{
			this.prodCntlNbr = inventryDto.ProdCntlNbr;
			this.prodType = inventryDto.ProdType;
			this.prodCcyy = inventryDto.ProdCcyy;
			this.userIdInv = inventryDto.UserIdInv;
			this.flExpCcyy = inventryDto.FlExpCcyy;
			this.flExpMm = inventryDto.FlExpMm;
			this.vehId = inventryDto.VehId;
			this.carrierAcNbr = inventryDto.accountNbr;
			this.flNbr = inventryDto.FlNbr;
			this.supNbr = inventryDto.SupNbr;
			this.prodStatusInd = inventryDto.ProdStatusInd;
			this.plateIssueLocInd = inventryDto.PlateIssueLocInd;
			this.unitNbrInd = inventryDto.UnitNbrInd;
			this.prodIssueDt = inventryDto.getProdIssueDt();
			this.statusEffDt = inventryDto.StatusEffDt;
			this.lastUpdTs = inventryDto.LastUpdTs;
			this.lastUpdUserid = inventryDto.LastUpdUserid;
		}
	}
}
