/*
 * Holds one business-day record for a location, with start and end timestamps, a status, two
 * amounts and audit data. It converts the record to and from a single delimited string. getString
 * runs fourteen values through DtoEncryptDecrypt.stringEncryption, each followed by "##", and
 * setObject decodes with stringDecryption and assigns the pieces back by position. Because the
 * reading is index-based, both methods must keep an identical field order; inserting a field in
 * one without the other shifts every value after it.
 */
namespace Utility.Standard.Dto.Enterprise
{
    using Utility.Standard.Util;

    /// <summary>
    /// MvBusinessDayDto object.
    /// </summary>
    public class MvBusinessDayDto
    {
		/// <summary>
        /// Private fields
        /// </summary>
        private System.DateTime busDt;
        private decimal busFlAmt;
        private decimal usBusFlAmt;
        private System.DateTime createTs;
        private string createUserid;
        private System.DateTime endTs;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private string locId;
        private System.DateTime startTs;
        private string statusInd;
        private string _locName;
        private string _officeId;
        private string workStationId;

		/// <summary>
		/// Construct an empty instance of the MvBusinessDayDto.
		/// </summary>
        public MvBusinessDayDto()
        {
        }
       
        /// <summary>
        /// Construct an instance of the MvBusinessDayDto and take whatever values 
        /// that already exist in a previous MvBusinessDayDto object.
        /// </summary>
        /// <param name="mvBusinessDay">MvBusinessDayDto</param>
        /// <returns>constructor</returns>
        public MvBusinessDayDto(MvBusinessDayDto mvBusinessDay)
		{
			busDt =  mvBusinessDay.BusDt;
			busFlAmt =  mvBusinessDay.BusFlAmt;
            // Reads the source's private field directly, which C# allows within the same class;
            // the value is the same one UsBusFlAmt returns.
            usBusFlAmt = mvBusinessDay.usBusFlAmt;
			createTs =  mvBusinessDay.CreateTs;
			createUserid =  mvBusinessDay.CreateUserid;
			endTs =  mvBusinessDay.EndTs;
			lastUpdTs =  mvBusinessDay.LastUpdTs;
			lastUpdUserid =  mvBusinessDay.LastUpdUserid;
			locId =  mvBusinessDay.LocId;
			startTs =  mvBusinessDay.StartTs;
			statusInd =  mvBusinessDay.StatusInd;
            // LocName and OfficeId are set through their properties; the setters only store the
            // value, so this matches the direct field copies around them.
            LocName = mvBusinessDay.LocName;
            OfficeId = mvBusinessDay.OfficeId;
			workStationId =  mvBusinessDay.WorkStationId;
		}

		#region Accessor methods
		
		public System.DateTime BusDt
		{
		    get{ return busDt; }
		    set{ busDt = value; }
		}

		public decimal BusFlAmt
		{
		    get{ return busFlAmt; }
		    set{ busFlAmt = value; }
		}

        public decimal UsBusFlAmt
        {
            get { return usBusFlAmt; }
            set { usBusFlAmt = value; }
        }

        public System.DateTime CreateTs
		{
		    get{ return createTs; }
		    set{ createTs = value; }
		}

		public string CreateUserid
		{
		    get{ return createUserid; }
		    set{ createUserid = value; }
		}

		public System.DateTime EndTs
		{
		    get{ return endTs; }
		    set{ endTs = value; }
		}

		public System.DateTime LastUpdTs
		{
		    get{ return lastUpdTs; }
		    set{ lastUpdTs = value; }
		}

		public string LastUpdUserid
		{
		    get{ return lastUpdUserid; }
		    set{ lastUpdUserid = value; }
		}

		public string LocId
		{
		    get{ return locId; }
		    set{ locId = value; }
		}

		public System.DateTime StartTs
		{
		    get{ return startTs; }
		    set{ startTs = value; }
		}

		public string StatusInd
		{
		    get{ return statusInd; }
		    set{ statusInd = value; }
		}

	    public string LocName
		{
		    get{ return _locName; }
		    set{ _locName = value; }
		}

	    public string OfficeId
		{
		    get{ return _officeId; }
		    set{ _officeId = value; }
		}

		public string WorkStationId
		{
		    get{ return workStationId; }
		    set{ workStationId = value; }
		}
		#endregion

        #region toString methods

		public string getString() 
		{
			string tempString = ""; 
			DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();

			try
			{
				// An unset (MinValue) business date becomes an empty field; any other date is
				// written with DateTime.ToString() in the current culture.
				tempString = tempString + dtoED.stringEncryption((BusDt == System.DateTime.MinValue) ? "" : BusDt.ToString()) + "##";
				// Decimals are formatted with the current culture, so 1234.5 may become "1234.5"
				// or "1234,5". Convert.ToDecimal in setObject also parses with the current
				// culture, so both ends need the same culture setting.
				tempString = tempString + dtoED.stringEncryption(System.Convert.ToString(BusFlAmt)) + "##";
				tempString = tempString + dtoED.stringEncryption(System.Convert.ToString(UsBusFlAmt)) + "##";
				tempString = tempString + dtoED.stringEncryption((CreateTs == System.DateTime.MinValue) ? "" : CreateTs.ToString()) + "##";
				tempString = tempString + dtoED.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
				tempString = tempString + dtoED.stringEncryption((EndTs == System.DateTime.MinValue) ? "" : EndTs.ToString()) + "##";
				tempString = tempString + dtoED.stringEncryption((LastUpdTs == System.DateTime.MinValue) ? "" : LastUpdTs.ToString()) + "##";
				tempString = tempString + dtoED.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
				// LocId goes through Convert.ToString without a null check or Trim, unlike most
				// strings here, so it is written exactly as stored.
				tempString = tempString + dtoED.stringEncryption(System.Convert.ToString(LocId)) + "##";
				tempString = tempString + dtoED.stringEncryption((StartTs == System.DateTime.MinValue) ? "" : StartTs.ToString()) + "##";
				tempString = tempString + dtoED.stringEncryption((StatusInd == null) ? "" : StatusInd.Trim()) + "##";
                tempString = tempString + dtoED.stringEncryption((LocName == null) ? "" : LocName.Trim()) + "##";
                tempString = tempString + dtoED.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
				// WorkStationId is likewise written as stored, untrimmed, as the last of the
				// fourteen fields.
				tempString = tempString + dtoED.stringEncryption(System.Convert.ToString(WorkStationId)) + "##";

			}
			catch (System.Exception e)
			{
				// Rethrows whatever the encryption helper raised, so the caller gets no partial
				// string.
				throw e;
			}

			return tempString;
		}

		public void setObject(string tempString) 
		{
            // Fourteen matches the number of values getString writes; it goes to stringDecryption,
            // and the array it returns replaces the one allocated below.
            int numFields = 14;
			string[] dtoFields = new string[numFields];
			DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();

			try
			{
				int dtofieldCntr = 0;
				dtoFields = dtoED.stringDecryption(tempString, numFields);
                // Timestamps are parsed through StringUtil.ConvertToDateTime; the five DateTime
                // fields sit at positions 0, 3, 5, 6 and 9 of the decoded array, matching their
                // positions in getString.
                BusDt = Utility.Standard.Util.StringUtil.ConvertToDateTime(dtoFields[dtofieldCntr++]);
				// Convert.ToDecimal throws FormatException on an empty or malformed piece; the
				// catch rethrows it, and properties assigned earlier, such as BusDt, keep their
				// new values.
				BusFlAmt = System.Convert.ToDecimal(dtoFields[dtofieldCntr++]);
				UsBusFlAmt = System.Convert.ToDecimal(dtoFields[dtofieldCntr++]);
                CreateTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(dtoFields[dtofieldCntr++]);
				CreateUserid = dtoFields[dtofieldCntr++];
                EndTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(dtoFields[dtofieldCntr++]);
                LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(dtoFields[dtofieldCntr++]);
				LastUpdUserid = dtoFields[dtofieldCntr++];
				// Index 8 holds LocId, which sits between LastUpdUserid and StartTs exactly as in
				// getString.
				LocId = dtoFields[dtofieldCntr++];
                StartTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(dtoFields[dtofieldCntr++]);
				StatusInd = dtoFields[dtofieldCntr++];
				LocName = dtoFields[dtofieldCntr++];
                OfficeId = dtoFields[dtofieldCntr++];
				WorkStationId = dtoFields[dtofieldCntr++];
            }
			catch (System.Exception e)
			{
				// Rethrows the parsing or decoding failure to the caller, leaving the object
				// partly updated.
				throw e;
			}
		}
		#endregion
    }
}
