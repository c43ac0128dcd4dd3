using System;
using GenUtil.Util;
namespace GenUtil.Dto.Enterprise
{
	/// <summary>BusinessClientDto is a holder of business client info. </summary>
	[System.Runtime.Serialization.DataContract]
	public class BusinessClientDto
	{
		/// <summary> static string variables(override, overload, get and sets) begins </summary>
		[System.Runtime.Serialization.DataMember]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		// defect 8329 
		private int _uid;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string busShortName
		{
			get { return _busShortName; }
			set { _busShortName = value; }
		}
		// defect 8329 
		private string _busShortName;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string busType
		{
			get { return _busType; }
			set { _busType = value; }
		}
		// defect 8329 
		private string _busType;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string contactName
		{
			get { return _contactName; }
			set { _contactName = value; }
		}
		// defect 8329 
		private string _contactName;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string emailId
		{
			get { return _emailId; }
			set { _emailId = value; }
		}
		// defect 8329 
		private string _emailId;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string busPhone
		{
			get { return _busPhone; }
			set { _busPhone = value; }
		}
		// defect 8329 
		private string _busPhone;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string busPhoneExt
		{
			get { return _busPhoneExt; }
			set { _busPhoneExt = value; }
		}
		// defect 8329 
		private string _busPhoneExt;
		// defect 6154 
		[System.Runtime.Serialization.DataMember]
		public string MobileIND
		{
			get { return mobileIND; }
			set { mobileIND = value; }
		}
		// defect 8329 
		private string mobileIND;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string busFax
		{
			get { return _busFax; }
			set { _busFax = value; }
		}
		// defect 8329 
		private string _busFax;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public int srvcProviderId
		{
			get { return _srvcProviderId; }
			set { _srvcProviderId = value; }
		}
		// defect 8329 
		private int _srvcProviderId;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public System.DateTime lastUpdTs
		{
			get { return _lastUpdTs; }
			set { _lastUpdTs = value; }
		}
		// defect 8329 
		private System.DateTime _lastUpdTs;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string lastUpdUserId
		{
			get { return _lastUpdUserId; }
			set { _lastUpdUserId = value; }
		}
		// defect 8329 
		private string _lastUpdUserId;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string dbaName
		{
			get { return _dbaName; }
			set { _dbaName = value; }
		}
		// defect 8329 
		private string _dbaName;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string cellNo
		{
			get { return _cellNo; }
			set { _cellNo = value; }
		}
		// defect 8329 
		private string _cellNo;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string BussName
		{
			get { return busName; }
			set { busName = value; }
		}
		// defect 8329 
		private string busName;
		// defect 8329 
		// defect 6154 
		// Created from BusinessClient.Demographics 
		[System.Runtime.Serialization.DataMember]
		public string FirstName
		{
			get { return firstName; }
			set { firstName = value; }
		}
		// defect 8329 
		private string firstName;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string MiddleName
		{
			get { return middleName; }
			set { middleName = value; }
		}
		// defect 8329 
		private string middleName;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string LastName
		{
			get { return lastName; }
			set { lastName = value; }
		}
		// defect 8329 
		private string lastName;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string NameSuffix
		{
			get { return nameSuffix; }
			set { nameSuffix = value; }
		}
		// defect 8329 
		private string nameSuffix;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public System.DateTime Dob
		{
			get { return _dob; }
			set { _dob = value; }
		}
		// defect 8329 
		private System.DateTime _dob;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string gender
		{
			get { return _gender; }
			set { _gender = value; }
		}
		// defect 8329 
		private string _gender;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string Ncc
		{
			get { return _ncc; }
			set { _ncc = value; }
		}
		// defect 8329 
		private string _ncc;
		// defect 8329 
		// defect 6154 
		// Added attribute for Transaction History. 
		[System.Runtime.Serialization.DataMember]
		public int Can
		{
			get { return can; }
			set { can = value; }
		}
		// defect 8329 
		private int can;
		// defect 8329 
		// defect 6154 
		/// <summary>Added Cell Phone Carrier.</summary>
		[System.Runtime.Serialization.DataMember]
		public string CellPhoneCarrier
		{
			get { return cellPhoneCarrier; }
			set { cellPhoneCarrier = value; }
		}
		// defect 8329 
		private string cellPhoneCarrier;
		// defect 8329 
		/// <summary>Office id.</summary>
		[System.Runtime.Serialization.DataMember]
		public string OfficeId
		{
			get { return officeId; }
			set { officeId = value; }
		}
		// defect 8329 
		private string officeId;
		// defect 8329 
		/// <summary>Added eFiler indicator field</summary>
		[System.Runtime.Serialization.DataMember]
		public string EFiler
		{
			get { return Efiler; }
			set { Efiler = value; }
		}
		// defect 8329 
		private string Efiler;
		// defect 8329 
		/// <summary>
		/// Returns the eFiler flag. 
		/// </summary>
		/// <returns> String </returns>
		public string getEfiler()
		{
			return Efiler;
		}
		// getEfiler
		/// <summary>
		/// Sets the EFiler flag. 
		/// </summary>
		/// <param name="value"></param>
		public void setEfiler(string value)
		{
			Efiler = value;
		}
		// setEfiler
		/// <summary>
		/// Returns the busFax. 
		/// </summary>
		/// <returns> String </returns>
		public string getBusFax()
		{
			return _busFax;
		}
		// getBusFax
		/// <summary>
		/// Returns the busName. 
		/// </summary>
		/// <returns> String </returns>
		public string getBusName()
		{
			return busName;
		}
		// getBusName
		/// <summary> Return DOB </summary>
		/// <returns> DateTime </returns>
		public DateTime getDob()
		{
			return _dob;
		}
		// getDob
		/// <summary> Return the NCC </summary>
		/// <returns> String </returns>
		public string getNcc()
		{
			return _ncc;
		}
		// getNcc
		/// <summary> Set the NCC </summary>
		/// <param name="value"> NCC</param>
		public void setNcc(string value)
		{
			_ncc = value;
		}
		// setNcc
		/// <summary>
		/// Returns the busPhone. 
		/// </summary>
		/// <returns> String </returns>
		public string getBusPhone()
		{
			return _busPhone;
		}
		// getBusPhone
		/// <summary>
		/// Returns the busPhoneExt. 
		/// </summary>
		/// <returns> String </returns>
		public string getBusPhoneExt()
		{
			return _busPhoneExt;
		}
		// getBusPhoneExt
		/// <summary>
		/// Returns the mobileIND. 
		/// </summary>
		/// <returns> String </returns>
		public string getMobileIND()
		{
			return mobileIND;
		}
		// getMobileIND
		/// <summary>
		/// Returns the busShortName. 
		/// </summary>
		/// <returns> String </returns>
		public string getBusShortName()
		{
			return _busShortName;
		}
		// getBusShortName
		/// <summary>
		/// Returns the busType. 
		/// </summary>
		/// <returns> String </returns>
		public string getBusType()
		{
			return _busType;
		}
		// getBusType
		/// <summary>
		/// Returns the contactName. 
		/// </summary>
		/// <returns> String </returns>
		public string getContactName()
		{
			return _contactName;
		}
		// getContactName
		/// <summary>
		/// Returns the emailId. 
		/// </summary>
		/// <returns> String </returns>
		public string getEmailId()
		{
			return _emailId;
		}
		// getEmailId
		/// <summary>
		/// Returns the lastUpdTs. 
		/// </summary>
		/// <returns> Timestamp </returns>
		public System.DateTime getLastUpdTs()
		{
			return _lastUpdTs;
		}
		// getLastUpdTs
		/// <summary>
		/// Returns the lastUpdUserId. 
		/// </summary>
		/// <returns> String </returns>
		public string getLastUpdUserId()
		{
			return _lastUpdUserId;
		}
		// getLastUpdUserId
		/// <summary>
		/// Returns the uid. 
		/// </summary>
		/// <returns> Integer </returns>
		public int getUid()
		{
			return _uid;
		}
		// getUid
		/// <summary>
		/// Returns the srvcProviderId. 
		/// </summary>
		/// <returns> Integer </returns>
		public int getSrvcProviderId()
		{
			return _srvcProviderId;
		}
		// getSrvcProviderId
		/// <summary>
		/// Sets the busFax.
		/// <param name="value">an String representation of BusFax</param>
		/// </summary>
		public void setBusFax(string value)
		{
			_busFax = value;
		}
		// setBusFax
		/// <summary>
		/// Sets the busName.
		/// <param name="value">a String representation of BusName</param>
		/// </summary>
		public void setBusName(string value)
		{
			busName = value;
		}
		// setBusName
		/// <summary>
		/// Sets the DOB. 
		/// </summary>
		/// <param name="value"> DateTime </param>
		public void setDob(DateTime value)
		{
			_dob = value;
		}
		// setDob
		/// <summary>
		/// Sets the busPhone.
		/// <param name="value">an String representation of BusPhone</param>
		/// </summary>
		public void setBusPhone(string value)
		{
			_busPhone = value;
		}
		// setBusPhone
		/// <summary>
		/// Sets the busPhoneExt.
		/// <param name="value">an String representation of BusPhoneExt</param>
		/// </summary>
		public void setBusPhoneExt(string value)
		{
			_busPhoneExt = value;
		}
		// setBusPhoneExt
		public void setMobileIND(string value)
		{
			mobileIND = value;
		}
		// setMobileIND
		/// <summary>
		/// Sets the busShortName.
		/// <param name="value">an String representation of BusShortName</param>
		/// </summary>
		public void setBusShortName(string value)
		{
			_busShortName = value;
		}
		// setBusShortName
		/// <summary>
		/// Sets the busType.
		/// <param name="value">an String representation of BusType</param>
		/// </summary>
		public void setBusType(string value)
		{
			_busType = value;
		}
		// setBusType
		/// <summary>
		/// Sets the contactName.
		/// <param name="value">an String representation of ContactName</param>
		/// </summary>
		public void setContactName(string value)
		{
			_contactName = value;
		}
		// setContactName
		/// <summary>
		/// Sets the emailId.
		/// <param name="value">a String representation of EmailId</param>
		/// </summary>
		public void setEmailId(string value)
		{
			_emailId = value;
		}
		// setEmailId
		/// <summary>
		/// Sets the lastUpdTs.
		/// <param name="timestamp">a Date representation of LastUpdTs</param>
		/// </summary>
		public void setLastUpdTs(DateTime timestamp)
		{
			_lastUpdTs = timestamp;
		}
		// setLastUpdTs
		/// <summary>
		/// Sets the lastUpdUserId. 
		/// <param name="value">a String representation of LastUpdUserId</param>
		/// </summary>
		public void setLastUpdUserId(string value)
		{
			_lastUpdUserId = value;
		}
		// setLastUpdUserId
		/// <summary>
		/// Sets the uid.
		/// <param name="i">an int representation of uid</param>
		/// </summary>
		public void setUid(int i)
		{
			_uid = i;
		}
		// setUid
		/// <summary>
		/// Sets the srvcProviderId.
		/// <param name="i">an int representation of SrvcProviderId</param>
		/// </summary>
		public void setSrvcProviderId(int i)
		{
			_srvcProviderId = i;
		}
		// setSrvcProviderId
		/// <summary>
		/// Returns can. 
		/// </summary>
		/// <returns> int </returns>
		public int getCan()
		{
			return can;
		}
		// getCan
		/// <summary>
		/// Sets can.
		/// </summary>
		/// <param name="i">int</param>
		public void setCan(int i)
		{
			can = i;
		}
		// setCan
		// defect 6154 
		// Created from BusinessClient.Demographics 
		[System.Runtime.Serialization.DataMember]
		public string DbaShortName
		{
			get { return dbaShortName; }
			set { dbaShortName = value; }
		}
		// defect 8329 
		private string dbaShortName;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string DocsCollected
		{
			get { return _DocsCollected; }
			set { _DocsCollected = value; }
		}
		// defect 8329 
		private string _DocsCollected;
		// defect 8329 
		/// <summary> Return DocsCollected </summary>
		/// <returns> String </returns>
		public string getDocsCollected()
		{
			return _DocsCollected;
		}
		// getDocsCollected
		/// <summary> Set the DocsCollected </summary>
		/// <param name="value">
		/// </param>
		public void setDocsCollected(System.String value)
		{
			_DocsCollected = value;
		}
		// setDocsCollected
		/// <summary>
		/// Workstation ID
		/// </summary>
		/// <returns>string</returns>
		[System.Runtime.Serialization.DataMember]
		public string WorkStationId
		{
			get { return workStationId; }
			set { workStationId = value; }
		}
		// defect 8329 
		private string workStationId;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string ApVendorId
		{
			get { return apVendorId; }
			set { apVendorId = value; }
		}
		// defect 8329 
		private string apVendorId;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public int ApVendorAddr
		{
			get { return apVendorAddr; }
			set { apVendorAddr = value; }
		}
		// defect 8329 
		private int apVendorAddr;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string IrpJur
		{
			get { return irpJur; }
			set { irpJur = value; }
		}
		// defect 8329 
		private string irpJur;
		// defect 8329 
		[System.Runtime.Serialization.DataMember]
		public string IftaJur
		{
			get { return iftaJur; }
			set { iftaJur = value; }
		}
		// defect 8329 
		private string iftaJur;
		/// <summary>
		/// Builds a "##"-separated string of 30 encrypted fields, each followed by "##", so the
		/// string also ends with "##". The order here must match the indexes read back in
		/// setObject; adding, removing or moving a field means changing both methods and noOfField
		/// there together.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			GenUtil.Util.DtoEncryptDecrypt encryptDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
				// Business Client model
				tempString = encryptDecrypt.stringEncryption(System.Convert.ToString(getCan())) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(getUid())) + "##";
				// Null strings are written as empty text so each slot still exists and the field
				// count stays at 30. When read back, an empty slot becomes "" and not null, except
				// contactName at index 5.
				tempString = tempString + encryptDecrypt.stringEncryption((getBusName() == null ? "" : getBusName())) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption((getBusShortName() == null ? "" : getBusShortName())) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption((getBusType() == null ? "" : getBusType())) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption((getContactName() == null ? "" : getContactName())) + "##";
				// Convert.ToString on a null string returns null rather than "". What
				// stringEncryption does with null is not shown here, which is why the other fields
				// test for null first.
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(getEmailId())) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption((getBusPhone() == null ? "" : getBusPhone())) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(getBusPhoneExt())) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(getBusFax())) + "##";
				// The return value of this call is discarded, so the call has no effect on the
				// output.
				getLastUpdTs();
				// The timestamp is written with the current culture's default format. setObject
				// parses it back with Convert.ToDateTime, so the write and the read must run under
				// the same culture.
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(getLastUpdTs())) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption((getLastUpdUserId() == null ? "" : getLastUpdUserId())) + "##";
				// Index 12 through index 15 read the private fields directly. This gives the same
				// values as the properties.
				tempString = tempString + encryptDecrypt.stringEncryption(cellPhoneCarrier == null ? "" : cellPhoneCarrier) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(officeId == null ? "" : officeId) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(dbaShortName == null ? "" : dbaShortName) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(_gender == null ? "" : _gender) + "##";
				// business table 
				tempString = tempString + encryptDecrypt.stringEncryption(GenUtil.Util.StringUtil.DateTimeToString(_dob)) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(Ncc == null ? "" : Ncc) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(FirstName == null ? System.String.Empty : FirstName) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(MiddleName == null ? System.String.Empty : MiddleName) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(dbaName == null ? System.String.Empty : dbaName) + "##";
				// Index 21: the ToString() here only runs after the null test, so it never sees
				// null.
				tempString = tempString + encryptDecrypt.stringEncryption(_DocsCollected == null ? "" : getDocsCollected().ToString()) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(LastName == null ? "" : LastName) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(NameSuffix == null ? "" : NameSuffix) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(WorkStationId)) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(ApVendorId)) + "##";
				// ApVendorAddr is an int, so this slot always holds a number. setObject depends on
				// that, because it calls Convert.ToInt32 on index 26.
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(ApVendorAddr)) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(IrpJur)) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(IftaJur)) + "##";
				// Index 29, the last slot. cellNo, EFiler and srvcProviderId are not written, so
				// they do not survive a round trip through getString and setObject.
				tempString = tempString + encryptDecrypt.stringEncryption((getMobileIND() == null ? System.String.Empty : getMobileIND())) + "##";
			}
			catch (System.Exception e)
			{
				// Rethrowing with "throw e" resets the exception's stack trace to this line.
				throw e;
			}
			return tempString;
		}
		/// <summary>
		/// This is a case-insensitive, whitespace-trimmed comparison of the listed fields. Null and
		/// blank strings count as equal. It is a separate method named "equals" and does not
		/// override Object.Equals, so collections and == ignore it.
		/// </summary>
		public bool equals(System.Object o)
		{
			bool objectEquals = false;
			// The exact type must match, so an instance of a subclass never compares equal.
			if (o != null && o.GetType() == typeof(BusinessClientDto))
			{
				BusinessClientDto entBusinessClientDataToBeCompared = (BusinessClientDto)o;
				// uid, Can, lastUpdTs, lastUpdUserId, officeId, dbaShortName, WorkStationId, the
				// vendor fields and the jurisdiction fields are not compared. Two records that
				// differ only in those fields count as equal.
				if ((StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getBusName()), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.getBusName())))
									&& ((StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getBusShortName()), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.getBusShortName()))))
									&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getBusType()), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.getBusType())))
									&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getContactName()), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.getContactName())))
									&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getEmailId()), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.getEmailId())))
									&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getBusPhone()), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.getBusPhone())))
									&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getBusPhoneExt()), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.getBusPhoneExt())))
									&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getBusFax()), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.getBusFax()))))
				{
					// srvcProviderId is compared exactly. It is the only non-string field
					// compared, apart from Dob.
					if ((getSrvcProviderId().Equals(entBusinessClientDataToBeCompared.getSrvcProviderId()))
						&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getEfiler()), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.getEfiler())))
						&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(cellNo), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.cellNo)))
						&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(cellPhoneCarrier), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.cellPhoneCarrier)))
						&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(_gender), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared._gender))))
					{
						// Dob is compared through its culture-formatted string rather than as a
						// DateTime value.
						if ((StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(Dob.ToString()), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.Dob.ToString())))
																				&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(Ncc), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.Ncc)))
																				&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(FirstName), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.FirstName)))
																				&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(MiddleName), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.MiddleName)))
																				&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(dbaName), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.dbaName)))
																				&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(_DocsCollected), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared._DocsCollected)))
																				&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(LastName), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.LastName)))
																				&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(NameSuffix), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.nameSuffix)))
																				&& (StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(getMobileIND()), StringUtil.trimToEmpty(entBusinessClientDataToBeCompared.getMobileIND()))))
						{
							objectEquals = true;
						}
					}
				}
			}
			return objectEquals;
		}
		/// <summary>
		/// Rebuilds this object from a string made by getString. The positions 0 to 29 must follow
		/// the same order as the writes there. Values are assigned in order, so if a conversion
		/// throws partway through, the fields set before it keep their new values.
		/// </summary>
		public void setObject(System.String EntClientString)
		{
			// This count must equal the number of "##"-terminated slots that getString writes.
			int noOfField = 30;
			System.String[] clientData = new System.String[noOfField];
			GenUtil.Util.DtoEncryptDecrypt encryptDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
				clientData = encryptDecrypt.stringDecryption(EntClientString, noOfField);
				// Convert.ToInt32 throws on text that is not a number. It returns 0 for null.
				setCan(System.Convert.ToInt32(clientData[0]));
				setUid(System.Convert.ToInt32(clientData[1]));
				setBusName(clientData[2]);
				setBusShortName(clientData[3]);
				setBusType(clientData[4]);
				// Only contactName maps an empty slot back to null. Every other string field keeps
				// "".
				setContactName(clientData[5].Equals("") ? null : clientData[5]);
				setEmailId(clientData[6]);
				setBusPhone((clientData[7]));
				setBusPhoneExt((clientData[8]));
				setBusFax((clientData[9]));
				// An empty timestamp becomes DateTime.MinValue. Any other text is parsed with the
				// current culture.
				setLastUpdTs(clientData[10].Equals("") ? System.DateTime.MinValue : System.Convert.ToDateTime(clientData[10]));
				setLastUpdUserId(clientData[11]);
				cellPhoneCarrier = clientData[12];
				officeId = clientData[13];
				dbaShortName = clientData[14];
				_gender = clientData[15];
				// Index 16 uses the same helper that setObject in the other DTOs uses for date
				// slots.
				_dob = GenUtil.Util.StringUtil.ConvertToDateTime(clientData[16]);
				Ncc = clientData[17];
				FirstName = clientData[18];
				MiddleName = clientData[19];  
				dbaName = clientData[20];
				_DocsCollected = clientData[21];
				LastName = clientData[22];
				NameSuffix = clientData[23];
				WorkStationId = clientData[24];
				ApVendorId = clientData[25];
				// Index 26 must be numeric, which it always is when it comes from getString.
				ApVendorAddr = System.Convert.ToInt32(clientData[26]);
				IrpJur = clientData[27];
				IftaJur = clientData[28];
				setMobileIND(clientData[29]);
			}
			catch (System.Exception e)
			{
				// Rethrowing with "throw e" resets the stack trace here as well.
				throw e;
			}
		}
	}
}
