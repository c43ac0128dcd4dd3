/*
 * Holds one row of sales-tax values in private fields, reachable both through C# properties and
 * through paired get/set methods that read and write the same fields. getString turns the row into
 * one string: it converts each field to text, encrypts that text on its own with
 * DtoEncryptDecrypt.stringEncryption and appends "##" after it. setObject does the reverse. It
 * hands the whole string to stringDecryption and assigns the returned pieces back by position.
 * Both methods share one fixed field order, so a string from getString reads back correctly only
 * while the two lists match item for item. The copy constructor builds a field-by-field copy of
 * another instance.
 */
using System;

using Utility.Standard.Util;  

namespace Utility.Standard.Dto.IRP /// <summary>
/// Encompasses the integrated information about the MCS_IR_SALESTAX_SMART table of the RTS
/// </summary>
{
	
	//AccountNbr
	//City
	//AAVTFlType
	//CountyCode
	//CountyName
	//CreateTS
	//CreateUserid
	//FlExpCCYY
	//FlExpMm
	//FlNbr
	//FromDate
	//JurCd
	//LastUpdTS
	//LastUpdUserid
	//PaymentDt
	//SmartFeeM
	//SupNbr
	//TaxAdjM
	//TaxableM
	//Tin
	//ToDate
	//VehId
	//Taxrate
	
	//Sales Tax Type - STO Add
	//Office Id - STO Add
	//WorkStation Id - STO Add
	public class McsIrSalestaxSmartDto
	{
		/// <summary>
		/// Each property and its matching get/set method further down read and write the same
		/// private field, so a value set one way is seen the other way. Neither path validates the
		/// value.
		/// </summary>
		public int AccountNbr
		{
			get
			{
				return accountNbr;
			}
			
			set
			{
				this.accountNbr = value;
			}
			
		}
		public string City
		{
			get
			{
				return city;
			}
			
			set
			{
				this.city = value;
			}
			
		}
		public string AAVTFlType
		{
			get
			{
				return aavtFlType;
			}
			
			set
			{
				this.aavtFlType = value;
			}
			
		}
		public string CountyCode
		{
			get
			{
				return countyCode;
			}
			
			set
			{
				this.countyCode = value;
			}
			
		}
		public string CountyName
		{
			get
			{
				return countyName;
			}
			
			set
			{
				this.countyName = value;
			}
			
		}
		public DateTime CreateTs
		{
			get
			{
				return createTs;
			}
			
			set
			{
				this.createTs = value;
			}
			
		}
		public string CreateUserid
		{
			get
			{
				return createUserid;
			}
			
			set
			{
				this.createUserid = value;
			}
			
		}
		public short FlExpCcyy
		{
			get
			{
				return flExpCcyy;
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
				return flExpMm;
			}
			
			set
			{
				this.flExpMm = value;
			}
			
		}
		public short FlNbr
		{
			get
			{
				return flNbr;
			}
			
			set
			{
				this.flNbr = value;
			}
			
		}
		public DateTime FromDate
		{
			get
			{
				return fromDate;
			}
			
			set
			{
				this.fromDate = value;
			}
			
		}
		public string JurCd
		{
			get
			{
				return jurCd;
			}
			
			set
			{
				this.jurCd = value;
			}
			
		}
		public DateTime LastUpdTs
		{
			get
			{
				return lastUpdTs;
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
				return lastUpdUserid;
			}
			
			set
			{
				this.lastUpdUserid = value;
			}
			
		}
		public DateTime PaymentDt
		{
			get
			{
				return paymentDt;
			}
			
			set
			{
				this.paymentDt = value;
			}
			
		}
		public decimal SmartFeeM
		{
			get
			{
				return smartFeeM;
			}
			
			set
			{
				this.smartFeeM = value;
			}
			
		}
		public short SupNbr
		{
			get
			{
				return supNbr;
			}
			
			set
			{
				this.supNbr = value;
			}
			
		}
		public decimal TaxAdjM
		{
			get
			{
				return taxAdjM;
			}
			
			set
			{
				this.taxAdjM = value;
			}
			
		}
		public decimal TaxableM
		{
			get
			{
				return taxableM;
			}
			
			set
			{
				this.taxableM = value;
			}
			
		}
		public int Tin
		{
			get
			{
				return tin;
			}
			
			set
			{
				this.tin = value;
			}
			
		}
		public DateTime ToDate
		{
			get
			{
				return toDate;
			}
			
			set
			{
				this.toDate = value;
			}
			
		}
		public int VehId
		{
			get
			{
				return vehId;
			}
			
			set
			{
				this.vehId = value;
			}
			
		}
		public decimal TaxRate
		{
			get
			{
				return taxRate;
			}
			
			set
			{
				this.taxRate = value;
			}
			
		}
		public string SalesTaxType
		{
			get
			{
				return salesTaxType;
			}
			
			set
			{
				this.salesTaxType = value;
			}
			
		}
		public string OfficeId
		{
			get
			{
				return officeId;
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
				return workStationId;
			}
			
			set
			{
				this.workStationId = value;
			}
			
		}
		/// <summary>
		/// Fields start at the type defaults: 0 for numbers, null for strings and DateTime.MinValue
		/// for dates. getString relies on the date default: it writes an empty field for any of the
		/// five dates still at DateTime.MinValue instead of that value's text.
		/// </summary>
		private int accountNbr;
		private string city;
		private string aavtFlType;
		private string countyCode;
		private string countyName;
		private DateTime createTs;
		private string createUserid;
		private short flExpCcyy;
		private short flExpMm;
		private short flNbr;
		private DateTime fromDate;
		private string jurCd;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private DateTime paymentDt;
		private decimal smartFeeM;
		private short supNbr;
		private decimal taxAdjM;
		private decimal taxableM;
		private int tin;
		private DateTime toDate;
		private int vehId;
		private decimal taxRate;

		//Sales Tax Type - STO Add
		private string salesTaxType;

		//Office Id - STO Add
		private string officeId;

		//WorkStation Id - STO Add
		private string workStationId;

		public McsIrSalestaxSmartDto()
		{
		}

        /// <summary> Full constructor</summary>
        public McsIrSalestaxSmartDto(McsIrSalestaxSmartDto mcsIrSalestaxSmart)
		{
			// Copies through the Java-style getters, plus the properties that have no getter. A field is copied only
			// if it has a line here, so a new field needs its own line.
			this.accountNbr = mcsIrSalestaxSmart.getAccountNbr();
			// String fields copy the reference, so both instances point at the same string object,
			// while numbers and dates are copied by value. A null argument throws
			// NullReferenceException before any field is copied.
			this.city = mcsIrSalestaxSmart.getCity();
			this.aavtFlType = mcsIrSalestaxSmart.AAVTFlType;
			this.countyCode = mcsIrSalestaxSmart.getCountyCode();
			this.countyName = mcsIrSalestaxSmart.getCountyName();
			this.createTs = mcsIrSalestaxSmart.getCreateTs();
			this.createUserid = mcsIrSalestaxSmart.getCreateUserid();
			this.flExpCcyy = mcsIrSalestaxSmart.getFlExpCcyy();
			this.flExpMm = mcsIrSalestaxSmart.getFlExpMm();
			this.flNbr = mcsIrSalestaxSmart.getFlNbr();
			this.fromDate = mcsIrSalestaxSmart.getFromDate();
			this.jurCd = mcsIrSalestaxSmart.getJurCd();
			this.lastUpdTs = mcsIrSalestaxSmart.getLastUpdTs();
			this.lastUpdUserid = mcsIrSalestaxSmart.getLastUpdUserid();
			this.paymentDt = mcsIrSalestaxSmart.getPaymentDt();
			this.smartFeeM = mcsIrSalestaxSmart.getSmartFeeM();
			this.supNbr = mcsIrSalestaxSmart.getSupNbr();
			this.taxAdjM = mcsIrSalestaxSmart.getTaxAdjM();
			this.taxableM = mcsIrSalestaxSmart.getTaxableM();
			this.tin = mcsIrSalestaxSmart.getTin();
			this.toDate = mcsIrSalestaxSmart.getToDate();
			this.vehId = mcsIrSalestaxSmart.getVehId();
			this.taxRate = mcsIrSalestaxSmart.TaxRate;
			this.salesTaxType = mcsIrSalestaxSmart.SalesTaxType;
			this.officeId = mcsIrSalestaxSmart.OfficeId;
			this.workStationId = mcsIrSalestaxSmart.WorkStationId;
		}
		
		
		
		/// <summary>
		/// The copy constructor, getString and setObject use these methods for the fields that have
		/// them and the properties for the rest. Either route reaches the same field, so adding a
		/// field needs no method pair, only a property.
		/// </summary>
		public int getAccountNbr()
		{
			return accountNbr;
		}
		public void  setAccountNbr(int value)
		{
			this.accountNbr = value;
		}
		public string getCity()
		{
			return city;
		}
		public void  setCity(string value)
		{
			this.city = value;
		}
		public string getCountyCode()
		{
			return countyCode;
		}
		public void  setCountyCode(string value)
		{
			this.countyCode = value;
		}
		public string getCountyName()
		{
			return countyName;
		}
		public void  setCountyName(string value)
		{
			this.countyName = value;
		}
		public DateTime getCreateTs()
		{
			return createTs;
		}
		public void  setCreateTs(DateTime value)
		{
			this.createTs = value;
		}
		public string getCreateUserid()
		{
			return createUserid;
		}
		public void  setCreateUserid(string value)
		{
			this.createUserid = value;
		}
		public short getFlExpCcyy()
		{
			return flExpCcyy;
		}
		public void  setFlExpCcyy(short value)
		{
			this.flExpCcyy = value;
		}
		public short getFlExpMm()
		{
			return flExpMm;
		}
		public void  setFlExpMm(short value)
		{
			this.flExpMm = value;
		}
		public short getFlNbr()
		{
			return flNbr;
		}
		public void  setFlNbr(short value)
		{
			this.flNbr = value;
		}
		public DateTime getFromDate()
		{
			return fromDate;
		}
		public void  setFromDate(DateTime value)
		{
			this.fromDate = value;
		}
		public string getJurCd()
		{
			return jurCd;
		}
		public void  setJurCd(string value)
		{
			this.jurCd = value;
		}
		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}
		public void  setLastUpdTs(DateTime value)
		{
			this.lastUpdTs = value;
		}
		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}
		public void  setLastUpdUserid(string value)
		{
			this.lastUpdUserid = value;
		}
		public DateTime getPaymentDt()
		{
			return paymentDt;
		}
		public void  setPaymentDt(DateTime value)
		{
			this.paymentDt = value;
		}
		public decimal getSmartFeeM()
		{
			return smartFeeM;
		}
		public void  setSmartFeeM(decimal value)
		{
			this.smartFeeM = value;
		}
		public short getSupNbr()
		{
			return supNbr;
		}
		public void  setSupNbr(short value)
		{
			this.supNbr = value;
		}
		public decimal getTaxAdjM()
		{
			return taxAdjM;
		}
		public void  setTaxAdjM(decimal value)
		{
			this.taxAdjM = value;
		}
		public decimal getTaxableM()
		{
			return taxableM;
		}
		public void  setTaxableM(decimal value)
		{
			this.taxableM = value;
		}
		public int getTin()
		{
			return tin;
		}
		public void  setTin(int value)
		{
			this.tin = value;
		}
		public DateTime getToDate()
		{
			return toDate;
		}
		public void  setToDate(DateTime value)
		{
			this.toDate = value;
		}

		public int getVehId()
		{
			return vehId;
		}
		public void  setVehId(int value)
		{
			this.vehId = value;
		}

		/// <summary>
		/// Builds the encrypted text one field at a time: each piece is the encryption of the
		/// field's text followed by "##", so the result ends with a separator. The pieces appear in
		/// exactly the order setObject reads them. Any exception from a conversion or from
		/// stringEncryption propagates to the caller.
		/// </summary>
		public string getString()
		{
			string strReturn = "";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				// Numbers go through Convert.ToString with the current culture and are never
				// empty, so an AccountNbr that was never set is written as "0".
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getAccountNbr())) + "##";
				// A null string is written as "" and any other string is trimmed first. Null and
				// "" therefore produce the same piece and cannot be told apart after setObject,
				// and padding spaces do not come back.
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(getCity() == null?"":this.getCity().Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(this.AAVTFlType == null?"":this.AAVTFlType.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(getCountyCode() == null?"":this.getCountyCode().Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(getCountyName() == null?"":this.getCountyName().Trim()) + "##";
				// A date at DateTime.MinValue is written as an empty field. Any other date uses
				// DateTime.ToString(), the current culture's default format, which setObject
				// parses back through StringUtil.ConvertToDateTime. For example, an instance whose
				// CreateTs was never set sends an empty piece here.
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : getCreateTs().ToString()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(getCreateUserid() == null?"":this.getCreateUserid().Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getFlExpCcyy())) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getFlExpMm())) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getFlNbr())) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(getFromDate() == DateTime.MinValue ? "" : getFromDate().ToString()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getJurCd())) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(getLastUpdUserid() == null?"":this.getLastUpdUserid().Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(getPaymentDt() == DateTime.MinValue ? "" : getPaymentDt().ToString()) + "##";
				// Decimals use the current culture's separator: 12.50 is written as "12.50" under
				// a culture with a dot and as "12,50" under one with a comma. setObject reads it
				// with Convert.ToDecimal under the culture in force at that time, so both ends
				// need the same culture.
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getSmartFeeM())) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getSupNbr())) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getTaxAdjM())) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getTaxableM())) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getTin())) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(getToDate() == DateTime.MinValue ? "" : getToDate().ToString()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getVehId())) + "##";
				// TaxRate and the three pieces below follow VehId in the same order setObject
				// assigns them. A new field must be appended at the same position in both methods
				// and added to the copy constructor.
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.taxRate)) + "##";

				//Sales Tax Type - STO Add
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption((SalesTaxType == null?"":this.SalesTaxType.Trim().ToString())) + "##";

				//Office Id - STO Add
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption((OfficeId == null?"":this.OfficeId.Trim().ToString())) + "##";

				//WorkStation Id - STO Add
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(WorkStationId)) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
			// Every field contributes at least its "##" separator, so the result is never empty
			// and holds 26 separators in all.
			return strReturn;
		}

		//  This  method is used sets the values of the objects in the Class by parsing the string that is passed to it.
		public void  setObject(string tempString)
		{
			// arraySize is passed to stringDecryption together with the whole string. The
			// assignments below then read the first 26 entries of the returned array.
			int arraySize = 27;
			string[] strSplitArray = new string[arraySize];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				int i = 0;
				// The decrypted pieces replace the placeholder array. The index i walks them in
				// the order getString wrote them, so moving one field in either method shifts
				// every later field into the wrong member.
				strSplitArray = dtoEncryptDecrypt.stringDecryption(tempString, arraySize);

				// Convert.ToInt32 throws FormatException on an empty or non-numeric piece, and the
				// exception leaves this method. Fields assigned before the failing piece keep
				// their new values, so a failed call can leave the object partly updated.
				setAccountNbr(System.Convert.ToInt32(strSplitArray[i++]));
				setCity(strSplitArray[i++]);
				this.AAVTFlType = strSplitArray[i++];
				setCountyCode(strSplitArray[i++]);
				setCountyName(strSplitArray[i++]);

				// Each date piece, including the empty pieces getString writes for unset dates, is
				// handed to StringUtil.ConvertToDateTime.
				setCreateTs(StringUtil.ConvertToDateTime(strSplitArray[i++]));
				setCreateUserid(strSplitArray[i++]);
				// Convert.ToInt16 throws OverflowException outside -32768..32767. A value written
				// by getString from a short field always lies inside that range.
				setFlExpCcyy(System.Convert.ToInt16(strSplitArray[i++]));
				setFlExpMm(System.Convert.ToInt16(strSplitArray[i++]));
				setFlNbr(System.Convert.ToInt16(strSplitArray[i++]));
				setFromDate(StringUtil.ConvertToDateTime(strSplitArray[i++]));
				setJurCd(strSplitArray[i++]);
				setLastUpdTs(StringUtil.ConvertToDateTime(strSplitArray[i++]));
				setLastUpdUserid(strSplitArray[i++]);
				setPaymentDt(StringUtil.ConvertToDateTime(strSplitArray[i++]));
				setSmartFeeM(System.Convert.ToDecimal(strSplitArray[i++]));
				setSupNbr(System.Convert.ToInt16(strSplitArray[i++]));
				setTaxAdjM(System.Convert.ToDecimal(strSplitArray[i++]));
				setTaxableM(System.Convert.ToDecimal(strSplitArray[i++]));
				setTin(System.Convert.ToInt32(strSplitArray[i++]));
				setToDate(StringUtil.ConvertToDateTime(strSplitArray[i++]));
				setVehId(System.Convert.ToInt32(strSplitArray[i++]));
				// TaxRate and the last three pieces are assigned through their properties because
				// they have no set methods.
				this.TaxRate = System.Convert.ToDecimal(strSplitArray[i++]);

				//Sales Tax Type - STO Add
				this.SalesTaxType = strSplitArray[i++];

				//Office Id - STO Add
				this.OfficeId = strSplitArray[i++];

				//WorkStation Id - STO Add
				this.WorkStationId = strSplitArray[i++];
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
