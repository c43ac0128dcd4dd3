/*
 * Holds one permit record as private fields and turns it into a single delimited string and back
 * again. Each field has a C# property, and most also have Java-style get/set methods, all reading
 * and writing the same field. getString encrypts 47 of the values one at a time with
 * DtoEncryptDecrypt, in a fixed order, and ends each with "##". setObject hands such a string to
 * stringDecryption, expecting 47 entries, and assigns them back by position. The two methods must
 * list fields in the same order: adding, removing or reordering a field means changing both
 * methods and the size constant in step.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	public class PermitDto
	{
		/// <summary>
		/// One logger per instance; getString and setObject write debug lines on entry and exit and
		/// a fatal line on failure.
		/// </summary>
		AppLogger logger = new AppLogger(typeof(PermitDto));

		/// <summary>
		/// The order of these fields is not the wire order; the index positions in getString and
		/// setObject define that. Make, UnitNbr, PlateNbr, VinId, UnladenWeight and Owner are never
		/// written by getString or read by setObject, so a round trip leaves them at whatever the
		/// receiving object already held.
		/// </summary>
		private string permitNbr;
		private string permitType;
		private int can;
		private int fleetNbr;
		private int fleetExpCcyy;
		private int supNo;
		private int permitYear;
		private string make;
		private int invoiceNbr;
		private string unitNbr;
		private string plateNbr;
		private string vinId;
		private int unladenWeight;
		private System.DateTime permitIssueTs;
		private string requestor;
		private System.DateTime permitEffDate;
		private System.DateTime permitExpDate;
		private string lessor;
		private string owner;
		private System.DateTime createTs;
		private System.DateTime lastUpdTs;
		private string lastUpdUserId;
		private string createUserId;
		private string officeId;
		private string idViewed;
		private string identificationDetails;
		/// <summary>
		/// The explicit 0 matches the int default; setObject overwrites it from index 20 with
		/// Convert.ToInt32.
		/// </summary>
		private int disabledVehID = 0;
		private string workStationId;
		private int usdotNo;
		private string emailAddr;
		private string fax;
		private string origin;
		private string destination;
		private string duration;
		private int numberOfPermits;
		private string handIssuedF;
		private string handIssuedNbr;
		private string exemtionType;
		private string commodity;
		private string citationNbr;
		private string driverName;
		/// <summary>
		/// Starts at 0 and is restored from index 35 through StringUtil.ConvertToInt rather than
		/// Convert.ToInt32.
		/// </summary>
		private int overWeightAmt = 0;
		private string overWeightType;
		private string permitStatus;
		private string previousPermitNbr;
		private string manifestNbr;
		private string epaNbr;
		private string shippingName;
		private string supplementType;
		private int badgeNbr;
		private int permitLocId;
		private string vendorF;
		private int wgtIncreasedTo;

		/// <summary>
		/// The property and getPermitNbr/setPermitNbr below are two routes to the same field, so
		/// either one updates the value that getString writes at index 0, trimmed.
		/// </summary>
		public string PermitNbr
		{
			get
			{
				return permitNbr;
			}
			set
			{
				permitNbr = value;
			}
		}

		public string getPermitNbr()
		{
			return permitNbr;
		}

		public void setPermitNbr(string value)
		{
			permitNbr = value;
		}

		public string PermitType
		{
			get
			{
				return permitType;
			}
			set
			{
				permitType = value;
			}
		}

		public string getPermitType()
		{
			return permitType;
		}

		public void setPermitType(string value)
		{
			permitType = value;
		}

		/// <summary>
		/// Written at index 2 as its decimal text, for example 1234 becomes "1234" before
		/// encryption, and parsed back with Convert.ToInt32.
		/// </summary>
		public int Can
		{
			get
			{
				return can;
			}
			set
			{
				can = value;
			}
		}

		public int getCan()
		{
			return can;
		}

		public void setCan(int value)
		{
			can = value;
		}

		public int FleetNbr
		{
			get
			{
				return fleetNbr;
			}
			set
			{
				fleetNbr = value;
			}
		}

		public int getFleetNbr()
		{
			return fleetNbr;
		}

		public void setFleetNbr(int value)
		{
			fleetNbr = value;
		}

		/// <summary>
		/// Stored as a plain int at index 4; no range or format check is applied on either side of
		/// the round trip.
		/// </summary>
		public int FleetExpCcyy
		{
			get
			{
				return fleetExpCcyy;
			}
			set
			{
				fleetExpCcyy = value;
			}
		}

		public int getFleetExpCcyy()
		{
			return fleetExpCcyy;
		}

		public void setFleetExpCcyy(int value)
		{
			fleetExpCcyy = value;
		}

		public int SupNo
		{
			get
			{
				return supNo;
			}
			set
			{
				supNo = value;
			}
		}

		public int getSupNo()
		{
			return supNo;
		}

		public void setSupNo(int value)
		{
			supNo = value;
		}

		public int PermitYear
		{
			get
			{
				return permitYear;
			}
			set
			{
				permitYear = value;
			}
		}

		public int getPermitYear()
		{
			return permitYear;
		}

		public void setPermitYear(int value)
		{
			permitYear = value;
		}

		/// <summary>
		/// Not part of the encoded string, so a value set here does not survive getString followed
		/// by setObject on another instance.
		/// </summary>
		public string Make
		{
			get
			{
				return make;
			}
			set
			{
				make = value;
			}
		}

		public string getMake()
		{
			return make;
		}

		public void setMake(string value)
		{
			make = value;
		}

		public int InvoiceNbr
		{
			get
			{
				return invoiceNbr;
			}
			set
			{
				invoiceNbr = value;
			}
		}

		public int getInvoiceNbr()
		{
			return invoiceNbr;
		}

		public void setInvoiceNbr(int value)
		{
			invoiceNbr = value;
		}

		public string UnitNbr
		{
			get
			{
				return unitNbr;
			}
			set
			{
				unitNbr = value;
			}
		}

		public string getUnitNbr()
		{
			return unitNbr;
		}

		public void setUnitNbr(string value)
		{
			unitNbr = value;
		}

		public string PlateNbr
		{
			get
			{
				return plateNbr;
			}
			set
			{
				plateNbr = value;
			}
		}

		public string getPlateNbr()
		{
			return plateNbr;
		}

		public void setPlateNbr(string value)
		{
			plateNbr = value;
		}

		public string VinId
		{
			get
			{
				return vinId;
			}
			set
			{
				vinId = value;
			}
		}

		public string getVinId()
		{
			return vinId;
		}

		public void setVinId(string value)
		{
			vinId = value;
		}

		public int UnladenWeight
		{
			get
			{
				return unladenWeight;
			}
			set
			{
				unladenWeight = value;
			}
		}

		public int getUnladenWeight()
		{
			return unladenWeight;
		}

		public void setUnladenWeight(int value)
		{
			unladenWeight = value;
		}

		/// <summary>
		/// DateTime.MinValue, the default for an unset DateTime, is the "no value" marker:
		/// getString writes it as an empty entry at index 8, and setObject turns an empty entry
		/// back into MinValue.
		/// </summary>
		public System.DateTime PermitIssueTs
		{
			get
			{
				return permitIssueTs;
			}
			set
			{
				permitIssueTs = value;
			}
		}

		public System.DateTime getPermitIssueTs()
		{
			return permitIssueTs;
		}

		public void setPermitIssueTs(System.DateTime value)
		{
			permitIssueTs = value;
		}

		public string Requestor
		{
			get
			{
				return requestor;
			}
			set
			{
				requestor = value;
			}
		}

		public string getRequestor()
		{
			return requestor;
		}

		public void setRequestor(string value)
		{
			requestor = value;
		}

		/// <summary>
		/// Same MinValue-to-empty rule as PermitIssueTs, at index 10.
		/// </summary>
		public System.DateTime PermitEffDate
		{
			get
			{
				return permitEffDate;
			}
			set
			{
				permitEffDate = value;
			}
		}

		public System.DateTime getPermitEffDate()
		{
			return permitEffDate;
		}

		public void setPermitEffDate(System.DateTime value)
		{
			permitEffDate = value;
		}

		/// <summary>
		/// Same MinValue-to-empty rule, at index 11.
		/// </summary>
		public System.DateTime PermitExpDate
		{
			get
			{
				return permitExpDate;
			}
			set
			{
				permitExpDate = value;
			}
		}

		public System.DateTime getPermitExpDate()
		{
			return permitExpDate;
		}

		public void setPermitExpDate(System.DateTime value)
		{
			permitExpDate = value;
		}

		public string Lessor
		{
			get
			{
				return lessor;
			}
			set
			{
				lessor = value;
			}
		}

		public string getLessor()
		{
			return lessor;
		}

		public void setLessor(string value)
		{
			lessor = value;
		}

		/// <summary>
		/// Like Make, this value is not carried by getString or setObject.
		/// </summary>
		public string Owner
		{
			get
			{
				return owner;
			}
			set
			{
				owner = value;
			}
		}

		public string getOwner()
		{
			return owner;
		}

		public void setOwner(string value)
		{
			owner = value;
		}

		/// <summary>
		/// Index 13; MinValue is written as an empty entry.
		/// </summary>
		public System.DateTime CreateTs
		{
			get
			{
				return createTs;
			}
			set
			{
				createTs = value;
			}
		}

		public System.DateTime getCreateTs()
		{
			return createTs;
		}

		public void setCreateTs(System.DateTime value)
		{
			createTs = value;
		}

		/// <summary>
		/// Index 14; MinValue is written as an empty entry.
		/// </summary>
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

		public System.DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		public void setLastUpdTs(System.DateTime value)
		{
			lastUpdTs = value;
		}

		/// <summary>
		/// A null value is written as an empty entry at index 15; unlike PermitNbr it is not
		/// trimmed.
		/// </summary>
		public string LastUpdUserId
		{
			get
			{
				return lastUpdUserId;
			}
			set
			{
				lastUpdUserId = value;
			}
		}

		public string getLastUpdUserId()
		{
			return lastUpdUserId;
		}

		public void setLastUpdUserId(string value)
		{
			lastUpdUserId = value;
		}

		public string CreateUserId
		{
			get
			{
				return createUserId;
			}
			set
			{
				createUserId = value;
			}
		}

		public string getCreateUserId()
		{
			return createUserId;
		}

		public void setCreateUserId(string value)
		{
			createUserId = value;
		}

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

		public string getOfficeId()
		{
			return officeId;
		}

		public void setOfficeId(string value)
		{
			officeId = value;
		}

		public string IdViewed
		{
			get
			{
				return idViewed;
			}
			set
			{
				idViewed = value;
			}
		}

		public string getIdViewed()
		{
			return idViewed;
		}

		public void setIdViewed(string value)
		{
			idViewed = value;
		}

		/// <summary>
		/// Has no get/set method pair; getString and setObject use the property, at index 19.
		/// </summary>
		public string IdentificationDetails
		{
			get
			{
				return identificationDetails;
			}
			set
			{
				identificationDetails = value;
			}
		}

		/// <summary>
		/// Index 20; an entry that is not numeric text makes Convert.ToInt32 throw inside
		/// setObject.
		/// </summary>
		public int DisabledVehID
		{
			get
			{
				return disabledVehID;
			}
			set
			{
				disabledVehID = value;
			}
		}

		/// <summary>
		/// From here on getString passes values through Convert.ToString without the null-to-empty
		/// substitution used for earlier string fields; index 21.
		/// </summary>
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
		/// getString reads the usdotNo field directly rather than through this property; setObject
		/// assigns it from index 22 with Convert.ToInt32.
		/// </summary>
		public int UsdotNo
		{
			get
			{
				return usdotNo;
			}
			set
			{
				usdotNo = value;
			}
		}

		public string EmailAddr
		{
			get
			{
				return emailAddr;
			}
			set
			{
				emailAddr = value;
			}
		}

		public string Fax
		{
			get
			{
				return fax;
			}
			set
			{
				fax = value;
			}
		}

		/// <summary>
		/// Origin, Destination and Duration are written at indices 25 to 27 without trimming or
		/// null substitution.
		/// </summary>
		public string Origin
		{
			get
			{
				return origin;
			}
			set
			{
				origin = value;
			}
		}

		public string getOrigin()
		{
			return origin;
		}

		public void setOrigin(string value)
		{
			origin = value;
		}

		public string Destination
		{
			get
			{
				return destination;
			}
			set
			{
				destination = value;
			}
		}

		public string getDestination()
		{
			return destination;
		}

		public void setDestination(string value)
		{
			destination = value;
		}

		public string Duration
		{
			get
			{
				return duration;
			}
			set
			{
				duration = value;
			}
		}

		public string getDuration()
		{
			return duration;
		}

		public void setDuration(string value)
		{
			duration = value;
		}

		/// <summary>
		/// Restored from index 28 through StringUtil.ConvertToInt.
		/// </summary>
		public int NumberOfPermits
		{
			get
			{
				return numberOfPermits;
			}
			set
			{
				numberOfPermits = value;
			}
		}

		public int getNumberOfPermits()
		{
			return numberOfPermits;
		}

		public void setNumberOfPermits(int value)
		{
			numberOfPermits = value;
		}

		public string HandIssuedF
		{
			get
			{
				return handIssuedF;
			}
			set
			{
				handIssuedF = value;
			}
		}

		public string getHandIssuedF()
		{
			return handIssuedF;
		}

		public void setHandIssuedF(string value)
		{
			handIssuedF = value;
		}

		public string HandIssuedNbr
		{
			get
			{
				return handIssuedNbr;
			}
			set
			{
				handIssuedNbr = value;
			}
		}

		public string getHandIssuedNbr()
		{
			return handIssuedNbr;
		}

		public void setHandIssuedNbr(string value)
		{
			handIssuedNbr = value;
		}

		public string ExemtionType
		{
			get
			{
				return exemtionType;
			}
			set
			{
				exemtionType = value;
			}
		}

		public string getExemtionType()
		{
			return exemtionType;
		}

		public void setExemtionType(string value)
		{
			exemtionType = value;
		}

		public string Commodity
		{
			get
			{
				return commodity;
			}
			set
			{
				commodity = value;
			}
		}

		public string getCommodity()
		{
			return commodity;
		}

		public void setCommodity(string value)
		{
			commodity = value;
		}

		public string CitationNbr
		{
			get
			{
				return citationNbr;
			}
			set
			{
				citationNbr = value;
			}
		}

		public string getCitationNbr()
		{
			return citationNbr;
		}

		public void setCitationNbr(string value)
		{
			citationNbr = value;
		}

		public string DriverName
		{
			get
			{
				return driverName;
			}
			set
			{
				driverName = value;
			}
		}

		public string getDriverName()
		{
			return driverName;
		}

		public void setDriverName(string value)
		{
			driverName = value;
		}

		/// <summary>
		/// Index 35 in the encoded string.
		/// </summary>
		public int OverWeightAmt
		{
			get
			{
				return overWeightAmt;
			}
			set
			{
				overWeightAmt = value;
			}
		}

		public int getOverWeightAmt()
		{
			return overWeightAmt;
		}

		public void setOverWeightAmt(int value)
		{
			overWeightAmt = value;
		}

		public string OverWeightType
		{
			get
			{
				return overWeightType;
			}
			set
			{
				overWeightType = value;
			}
		}

		public string getOverWeightType()
		{
			return overWeightType;
		}

		public void setOverWeightType(string value)
		{
			overWeightType = value;
		}

		public string PermitStatus
		{
			get
			{
				return permitStatus;
			}
			set
			{
				permitStatus = value;
			}
		}

		public string getPermitStatus()
		{
			return permitStatus;
		}

		public void setPermitStatus(string value)
		{
			permitStatus = value;
		}

		public string PreviousPermitNbr
		{
			get
			{
				return previousPermitNbr;
			}
			set
			{
				previousPermitNbr = value;
			}
		}

		public string getPreviousPermitNbr()
		{
			return previousPermitNbr;
		}

		public void setPreviousPermitNbr(string value)
		{
			previousPermitNbr = value;
		}

		public string ManifestNbr
		{
			get
			{
				return manifestNbr;
			}
			set
			{
				manifestNbr = value;
			}
		}

		public string getManifestNbr()
		{
			return manifestNbr;
		}

		public void setManifestNbr(string value)
		{
			manifestNbr = value;
		}

		public string EpaNbr
		{
			get
			{
				return epaNbr;
			}
			set
			{
				epaNbr = value;
			}
		}

		public string getEpaNbr()
		{
			return epaNbr;
		}

		public void setEpaNbr(string value)
		{
			epaNbr = value;
		}

		public string ShippingName
		{
			get
			{
				return shippingName;
			}
			set
			{
				shippingName = value;
			}
		}

		public string getShippingName()
		{
			return shippingName;
		}

		public void setShippingName(string value)
		{
			shippingName = value;
		}

		public string SupplementType
		{
			get
			{
				return supplementType;
			}
			set
			{
				supplementType = value;
			}
		}

		public string getSupplementType()
		{
			return supplementType;
		}

		public void setSupplementType(string value)
		{
			supplementType = value;
		}

		/// <summary>
		/// Stored as an int here and restored from index 43 through StringUtil.ConvertToInt.
		/// </summary>
		public int BadgeNbr
		{
			get
			{
				return badgeNbr;
			}
			set
			{
				badgeNbr = value;
			}
		}

		public int PermitLocId
		{
			get
			{
				return permitLocId;
			}
			set
			{
				permitLocId = value;
			}
		}

		public string VendorF
		{
			get
			{
				return vendorF;
			}
			set
			{
				vendorF = value;
			}
		}

		/// <summary>
		/// Last encoded value, at index 46; it is followed by a final "##" like every other entry.
		/// </summary>
		public int WgtIncreasedTo
		{
			get
			{
				return wgtIncreasedTo;
			}
			set
			{
				wgtIncreasedTo = value;
			}
		}

		public int getWgtIncreasedTo()
		{
			return wgtIncreasedTo;
		}

		public void setWgtIncreasedTo(int value)
		{
			wgtIncreasedTo = value;
		}

		/// <summary>
		/// Builds the encoded form by appending 47 segments of the shape encrypt(value) + "##".
		/// Only the value text is encrypted, not the separator. For example, with PermitNbr " AB12
		/// " and PermitType null, the string starts with encrypt("AB12") + "##" + encrypt("") +
		/// "##". Any exception is logged as fatal and rethrown, so the caller gets no partial
		/// string.
		/// </summary>
		public string getString()
		{
			// Each step builds a new string, so the 47 appends create 47 intermediate strings.
			string permitString = "";
			// A fresh encryptor for every call; nothing is shared with setObject or other
			// instances.
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			logger.debug("start - PermitDto.getString()");
			try
			{
				// A null value becomes "" and others are trimmed, so surrounding spaces are lost
				// on a round trip: " AB12 " comes back as "AB12".
				permitString = permitString + dtoEncryptDecrypt.stringEncryption((getPermitNbr() == null ? "" : getPermitNbr().Trim())) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption((getPermitType() == null ? "" : getPermitType().Trim())) + "##";
				// Int fields are always written, with 0 for unset values, so an int entry cannot
				// be empty unless the value was changed after encoding.
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getCan())) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getFleetNbr())) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getFleetExpCcyy())) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getSupNo())) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getPermitYear())) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getInvoiceNbr())) + "##";
				// The MinValue check keeps unset timestamps empty; other values are formatted by
				// StringUtil.DateTimeToString, whose format must match what
				// StringUtil.ConvertToDateTime parses in setObject.
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(getPermitIssueTs() == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(getPermitIssueTs())) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(getRequestor() == null ? "" : getRequestor().Trim()) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(getPermitEffDate() == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(getPermitEffDate())) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(getPermitExpDate() == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(getPermitExpDate())) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(getLessor() == null ? "" : getLessor().Trim()) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(getCreateTs() == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(getCreateTs())) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
				// Null becomes "", but the value is not trimmed, which differs from the fields
				// above.
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(getLastUpdUserId() == null ? "" : System.Convert.ToString(getLastUpdUserId())) + "##";
				// CreateUserId through OfficeId, IdViewed and IdentificationDetails use the
				// properties; the behavior matches the getter-based lines.
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(CreateUserId == null ? "" : System.Convert.ToString(CreateUserId)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : System.Convert.ToString(OfficeId)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(IdViewed == null ? "" : System.Convert.ToString(IdViewed)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(IdentificationDetails == null ? "" : System.Convert.ToString(IdentificationDetails)) + "##";
				// DisabledVehID is an int, so this entry is never empty.
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(DisabledVehID)) + "##";
				// A null WorkStationId reaches stringEncryption as null here, because
				// Convert.ToString of a null string returns null.
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(WorkStationId)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(usdotNo.ToString())) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(EmailAddr)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(Fax)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(Origin)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(Destination)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(Duration)) + "##";
				// Written as decimal text and read back through StringUtil.ConvertToInt at index
				// 28.
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(NumberOfPermits)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(HandIssuedF)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(HandIssuedNbr)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(ExemtionType)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(Commodity)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(CitationNbr)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(DriverName)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(OverWeightAmt)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(OverWeightType)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(PermitStatus)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(PreviousPermitNbr)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(ManifestNbr)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(EpaNbr)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(ShippingName)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(SupplementType)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(BadgeNbr)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(PermitLocId)) + "##";
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(VendorF)) + "##";
				// The trailing "##" means the finished string ends with a separator after the 47th
				// value.
				permitString = permitString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(WgtIncreasedTo)) + "##";
			}
			catch (System.Exception e)
			{
				// Logs the innermost exception text along with the exception, then rethrows so
				// callers still see the failure.
				logger.fatal("Exception - PermitDto.getString() : " + e.GetBaseException()?.ToString(), e);
				throw e;
			}
			logger.debug("end - PermitDto.getString()");
			// Reached only when all 47 appends succeed.
			return permitString;
		}

		/// <summary>
		/// Reverses getString: decrypts the input into 47 positional entries and assigns each to
		/// its field by index. Assignments happen one at a time, so if a later conversion throws,
		/// for example Convert.ToInt32 on non-numeric text at index 20, the fields set before it
		/// keep their new values and the rest keep their old ones. The exception is then logged and
		/// rethrown.
		/// </summary>
		public void setObject(string permitString)
		{
			// Must equal the number of entries getString writes (47, indices 0 to 46).
			int STRING_AR_SIZE = 47;
			// This allocation is replaced by the array that stringDecryption returns on the next
			// call.
			string[] permitStringAr = new string[STRING_AR_SIZE];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			logger.debug("start - PermitDto.setObject()");
			try
			{
				// Indexing below assumes the returned array has at least 47 entries in getString's
				// order; a shorter array throws IndexOutOfRangeException, which the catch logs and
				// rethrows.
				permitStringAr = dtoEncryptDecrypt.stringDecryption(permitString, STRING_AR_SIZE);
				setPermitNbr(permitStringAr[0]);
				setPermitType(permitStringAr[1]);
				// Indices 2 to 7 use Convert.ToInt32, which throws FormatException on an empty or
				// non-numeric entry.
				setCan(System.Convert.ToInt32(permitStringAr[2]));
				setFleetNbr(System.Convert.ToInt32(permitStringAr[3]));
				setFleetExpCcyy(System.Convert.ToInt32(permitStringAr[4]));
				setSupNo(System.Convert.ToInt32(permitStringAr[5]));
				setPermitYear(System.Convert.ToInt32(permitStringAr[6]));
				setInvoiceNbr(System.Convert.ToInt32(permitStringAr[7]));
				// An empty entry restores DateTime.MinValue, the same marker getString wrote for
				// an unset timestamp; other entries go through StringUtil.ConvertToDateTime.
				setPermitIssueTs(permitStringAr[8].Equals("") ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(permitStringAr[8]));
				setRequestor(permitStringAr[9]);
				setPermitEffDate(permitStringAr[10].Equals("") ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(permitStringAr[10]));
				setPermitExpDate(permitStringAr[11].Equals("") ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(permitStringAr[11]));
				setLessor(permitStringAr[12]);
				setCreateTs(permitStringAr[13].Equals("") ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(permitStringAr[13]));
				setLastUpdTs(permitStringAr[14].Equals("") ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(permitStringAr[14]));
				// String entries are assigned as decrypted, with no trimming or null mapping.
				setLastUpdUserId(permitStringAr[15]);
				setCreateUserId(permitStringAr[16]);
				// From here the method assigns through properties instead of set methods; both
				// write the same fields.
				OfficeId = permitStringAr[17];
				IdViewed = permitStringAr[18];
				IdentificationDetails = permitStringAr[19];
				// Convert.ToInt32 here, like indices 2 to 7.
				DisabledVehID = System.Convert.ToInt32(permitStringAr[20]);
				WorkStationId = permitStringAr[21];
				UsdotNo = System.Convert.ToInt32(permitStringAr[22]);
				EmailAddr = permitStringAr[23];
				Fax = permitStringAr[24];
				Origin = permitStringAr[25];
				Destination = permitStringAr[26];
				Duration = permitStringAr[27];
				// Indices 28, 35, 43, 44 and 46 use StringUtil.ConvertToInt instead of
				// Convert.ToInt32.
				NumberOfPermits = StringUtil.ConvertToInt(permitStringAr[28]);
				HandIssuedF = permitStringAr[29];
				HandIssuedNbr = permitStringAr[30];
				ExemtionType = permitStringAr[31];
				Commodity = permitStringAr[32];
				CitationNbr = permitStringAr[33];
				DriverName = permitStringAr[34];
				OverWeightAmt = StringUtil.ConvertToInt(permitStringAr[35]);
				OverWeightType = permitStringAr[36];
				PermitStatus = permitStringAr[37];
				PreviousPermitNbr = permitStringAr[38];
				ManifestNbr = permitStringAr[39];
				EpaNbr = permitStringAr[40];
				ShippingName = permitStringAr[41];
				SupplementType = permitStringAr[42];
				BadgeNbr = StringUtil.ConvertToInt(permitStringAr[43]);
				PermitLocId = StringUtil.ConvertToInt(permitStringAr[44]);
				VendorF = permitStringAr[45];
				// The last index, 46, matches STRING_AR_SIZE minus one.
				WgtIncreasedTo = StringUtil.ConvertToInt(permitStringAr[46]);
			}
			catch (System.Exception e)
			{
				// The message names setObject; the exception is rethrown after logging.
				logger.fatal("Exception - PermitDto.setObject() : " + e.GetBaseException()?.ToString(), e);
				throw e;
			}
			// Logged only when every field has been assigned.
			logger.debug("end - PermitDto.setObject()");
		}
	}
}
