/*
 * Holds one vehicle's supplemental fee record, with each value reachable both through a
 * data-member property and a get/set method pair over the same backing field. getString encrypts
 * each value on its own with DtoEncryptDecrypt and joins the results with "##" in a fixed order.
 * setObject decrypts such a string into an array and assigns the values back in that same order.
 * Any field added, removed or moved must therefore change in both methods together.
 */
using System;
using Utility.Standard.Util;



namespace Utility.Standard.Dto.IRP
{
	public class VehicleSuppFeeDto
	{
		/// <summary>
		/// Only getString writes to this logger, for start, end and failure messages.
		/// </summary>
		private AppLogger logger = new AppLogger(typeof(VehicleSuppFeeDto));

		private decimal admFeeM;
		private string admFeeType;
		private int accountNbr;
		private System.DateTime lastUpdTs;
		private string officeId;
		private int vehicleId;
		private short fltExpCcyy;
		private short fltExpMm;
		private short fltNbr;
		private string lastUpdUserid;
		private short suppNbr;
		/// <summary>
		/// WaiveF is stored and exposed as a data member, but neither getString nor setObject
		/// carries it; the string form uses WaiveFlag instead.
		/// </summary>
		private string waiveF;
		private decimal oriFeesM;
		/// <summary>
		/// Defaults to "N", so a new object that never had WaiveFlag set still emits "N" from
		/// getString.
		/// </summary>
		private string waiveFlag = "N";
		private decimal origAdmFeeM;
		private string workStationId;
		[System.Runtime.Serialization.DataMember]
		public decimal AdmFeeM
		{
			get
			{
				return admFeeM;
			}
			set
			{
				admFeeM = value;
			}
		}
		public decimal getAdmFeeM()
		{
			return admFeeM;
		}
		public void setAdmFeeM(decimal value)
		{
			admFeeM = value;
		}
		[System.Runtime.Serialization.DataMember]
		public string AdmFeeType
		{
			get
			{
				return admFeeType;
			}
			set
			{
				admFeeType = value;
			}
		}
		public string getAdmFeeType()
		{
			return admFeeType;
		}
		public void setAdmFeeType(string value)
		{
			admFeeType = value;
		}
		[System.Runtime.Serialization.DataMember]
		public int AccountNbr
		{
			get
			{
				return accountNbr;
			}
			set
			{
				accountNbr = value;
			}
		}
		public int getAccountNbr()
		{
			return accountNbr;
		}
		public void setAccountNbr(int value)
		{
			accountNbr = value;
		}
		[System.Runtime.Serialization.DataMember]
		public System.DateTime LastUpdTs
		{
			get
			{
				return lastUpdTs;
			}
			set
			{
				lastUpdTs = value;
			}
		}
		[System.Runtime.Serialization.DataMember]
		public string OfficeId
		{
			get
			{
				return officeId;
			}
			set
			{
				officeId = value;
			}
		}
		[System.Runtime.Serialization.DataMember]
		public int VehicleId
		{
			get
			{
				return vehicleId;
			}
			set
			{
				vehicleId = value;
			}
		}

		public System.DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}
		public void setlastUpdTs(System.DateTime value)
		{
			lastUpdTs = value;
		}
		[System.Runtime.Serialization.DataMember]
		public short FltExpCcyy
		{
			get
			{
				return fltExpCcyy;
			}
			set
			{
				fltExpCcyy = value;
			}
		}
		public short getFltExpCcyy()
		{
			return fltExpCcyy;
		}
		public void setFltExpCcyy(short value)
		{
			fltExpCcyy = value;
		}
		[System.Runtime.Serialization.DataMember]
		public short FltExpMm
		{
			get
			{
				return fltExpMm;
			}
			set
			{
				fltExpMm = value;
			}
		}
		public short getFltExpMm()
		{
			return fltExpMm;
		}
		public void setFltExpMm(short value)
		{
			fltExpMm = value;
		}
		[System.Runtime.Serialization.DataMember]
		public short FltNbr
		{
			get
			{
				return fltNbr;
			}
			set
			{
				fltNbr = value;
			}
		}
		public short getFltNbr()
		{
			return fltNbr;
		}
		public void setFltNbr(short value)
		{
			fltNbr = value;
		}
		[System.Runtime.Serialization.DataMember]
		public string LastUpdUserid
		{
			get
			{
				return lastUpdUserid;
			}
			set
			{
				lastUpdUserid = value;
			}
		}
		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}
		public void setLastUpdUserid(string value)
		{
			lastUpdUserid = value;
		}
		[System.Runtime.Serialization.DataMember]
		public short SuppNbr
		{
			get
			{
				return suppNbr;
			}
			set
			{
				suppNbr = value;
			}
		}
		public short getSuppNbr()
		{
			return suppNbr;
		}
		public void setSuppNbr(short value)
		{
			suppNbr = value;
		}
		[System.Runtime.Serialization.DataMember]
		public string WaiveF
		{
			get
			{
				return waiveF;
			}
			set
			{
				waiveF = value;
			}
		}
		/// <summary>
		/// OriFeesM has no DataMember attribute, unlike its neighbours, and it is left out of the
		/// getString/setObject string.
		/// </summary>
		public decimal OriFeesM
		{
			get
			{
				return oriFeesM;
			}
			set
			{
				oriFeesM = value;
			}
		}
		[System.Runtime.Serialization.DataMember]
		public decimal OrigAdmFeeM
		{
			get
			{
				return origAdmFeeM;
			}
			set
			{
				origAdmFeeM = value;
			}
		}
		[System.Runtime.Serialization.DataMember]
		public string WaiveFlag
		{
			get
			{
				return waiveFlag;
			}
			set
			{
				waiveFlag = value;
			}
		}
		[System.Runtime.Serialization.DataMember]
		public string WorkStationId
		{
			get
			{
				return workStationId;
			}
			set
			{
				workStationId = value;
			}
		}


		/// <summary> 
		/// This function is used to set all the values of VehicleSuppFeeDto to a string 
		/// </summary> 
		/// <returns>string</returns>                
		public string  getString() {
			DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
			string tempString = "";
			//Internal Communication Encryption           
			logger.debug("start - VehSuppFeeDto.getString()");
			try {
				// Each value is encrypted separately and "##" is appended after every field, the
				// last one included, so the separators stay plain text between the encrypted
				// pieces. The order written here is the order setObject reads.
				tempString = objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
				// Convert.ToString on a decimal or int never returns null, so this guard has no
				// effect here. On the string getters, such as AdmFeeType, a null value becomes ""
				// before encryption.
				tempString = tempString + objDtoEncryptDecrypt.stringEncryption((Convert.ToString(getAdmFeeM()) == null ? "" : Convert.ToString(getAdmFeeM()))) + "##";
				tempString = tempString + objDtoEncryptDecrypt.stringEncryption((Convert.ToString(getAdmFeeType()) == null ? "" : Convert.ToString(getAdmFeeType()))) + "##";
				tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getFltExpCcyy())) + "##";
				tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getFltExpMm())) + "##";
				tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getFltNbr())) + "##";
				// The timestamp is written with StringUtil.DateTimeToString, and setObject parses
				// it back with StringUtil.ConvertToDateTime, so the two formats must agree.
				tempString = tempString + objDtoEncryptDecrypt.stringEncryption(StringUtil.DateTimeToString(getLastUpdTs())) + "##";
				tempString = tempString + objDtoEncryptDecrypt.stringEncryption((Convert.ToString(getLastUpdUserid()) == null ? "" : Convert.ToString(getLastUpdUserid()))) + "##";
				// OfficeId is trimmed, so trailing spaces do not survive a round trip.
				tempString = tempString + objDtoEncryptDecrypt.stringEncryption((Convert.ToString(OfficeId) == null ? "":OfficeId.Trim())) + "##";
				tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getSuppNbr())) + "##";
				tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(VehicleId)) + "##";
				tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(OrigAdmFeeM)) + "##";
                // WaiveFlag is trimmed here and again in setObject, so a value such as "Y " comes
                // back as "Y".
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((WaiveFlag == null ? "" : WaiveFlag.Trim())) + "##";
				tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";


			} catch (Exception exp) {
				// Any failure is logged as fatal with the exception, then rethrown to the caller.
				logger.fatal("Exception - VehSuppFeeDto.getString() : " + exp.Message, exp);
				throw exp;
			}
			logger.debug("end - VehSuppFeeDto.getString()");
			return tempString;
		}


		/// <summary> 
		/// This function is used to set all the values of VehicleSuppFeeDto from a string 
		/// </summary> 
		/// <param name="tempString"></param>
		public void setObject( string tempString) {
            // This count is passed to stringDecryption to size the array of decrypted fields.
            int iTotalFields = 15;
			string[] fieldArray = new string[iTotalFields];
			DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
			try {
				int infoIndex = 0;
				//Internal Communication Decryption
				fieldArray = objDtoEncryptDecrypt.stringDecryption(tempString, iTotalFields);
				// For numeric fields, a null slot converts to 0, but an empty or non-numeric slot
				// makes Convert throw. That exception reaches the catch below.
				AccountNbr = Convert.ToInt32(fieldArray[infoIndex++]);
				AdmFeeM = Convert.ToDecimal(fieldArray[infoIndex++]);
				AdmFeeType = fieldArray[infoIndex++];
				FltExpCcyy = Convert.ToInt16(fieldArray[infoIndex++]);
				FltExpMm = Convert.ToInt16(fieldArray[infoIndex++]);
				FltNbr = Convert.ToInt16(fieldArray[infoIndex++]);
				// The same slot is read twice in this line, so the index is only advanced on the
				// next line.
				LastUpdTs = (StringUtil.ConvertToDateTime(fieldArray[infoIndex]).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(fieldArray[infoIndex]));
				infoIndex++;
				LastUpdUserid = fieldArray[infoIndex++];
				OfficeId = fieldArray[infoIndex++];
				SuppNbr = Convert.ToInt16(fieldArray[infoIndex++]);
				VehicleId = Convert.ToInt32(fieldArray[infoIndex++]);
				// This assigns the backing field directly, which has the same effect as going
				// through the OrigAdmFeeM property.
				origAdmFeeM= Convert.ToDecimal(fieldArray[infoIndex++]);
				WaiveFlag = fieldArray[infoIndex++].ToString().Trim();
				WorkStationId = fieldArray[infoIndex++];

			} catch (Exception exp) {
				// The exception is passed on to the caller without logging, unlike in getString.
				throw exp;
			}
		}

	}

}
