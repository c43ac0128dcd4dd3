/*
 * Holds one inventory-range record as eleven plain fields and converts it to and from a single
 * text string for transport. getString trims each value, encrypts it on its own with
 * DtoEncryptDecrypt and ends each piece with "##". setObject passes such a string to the
 * decryption routine, asks for eleven pieces and assigns them back by position, so both methods
 * must list the fields in the same order. The copy constructor produces a second object holding
 * the same values.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{	
	public class CdInventoryDto
	{
        private string appType;
        /// <summary>
        /// BaseYear and YearInterval are the only int fields. getString always writes their decimal
        /// text, so 0 is sent as "0" rather than as an empty field.
        /// </summary>
        private int baseYear;
        private string endRange;
        private string inventoryType;
		/// <summary>
		/// The default DateTime.MinValue means "not set" and is written as an empty field.
		/// </summary>
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string prefixDisableF;
		private string prefixRegex;
		private string startRange;
		private string suffixRegex;
		private int yearInterval;

		public CdInventoryDto()
		{		
		}

		/// <summary>
		/// Copies all eleven fields from the source. Each is a string or a value type, so setting a
		/// property on one object later does not change the other. A null argument throws
		/// NullReferenceException.
		/// </summary>
		public CdInventoryDto( CdInventoryDto cdInventory)
		{
            appType = cdInventory.AppType;
            baseYear = cdInventory.BaseYear;
            endRange = cdInventory.EndRange;
            inventoryType = cdInventory.InventoryType;
            lastUpdTs = cdInventory.LastUpdTs;
            lastUpdUserid = cdInventory.LastUpdUserid;
            prefixDisableF = cdInventory.PrefixDisableF;
            prefixRegex = cdInventory.PrefixRegex;
            startRange = cdInventory.StartRange;
            suffixRegex = cdInventory.SuffixRegex;
            yearInterval = cdInventory.YearInterval;
		}

        public string AppType
        {
            get { return appType; }
            set { appType = value; }
        }

        public int BaseYear
        {
            get { return baseYear; }
            set { baseYear = value; }
        }

        public string EndRange
        {
            get { return endRange; }
            set { endRange = value; }
        }

        public string InventoryType
        {
            get { return inventoryType; }
            set { inventoryType = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public string PrefixDisableF
        {
            get { return prefixDisableF; }
            set { prefixDisableF = value; }
        }

        public string PrefixRegex
        {
            get { return prefixRegex; }
            set { prefixRegex = value; }
        }

        public string StartRange
        {
            get { return startRange; }
            set { startRange = value; }
        }

        public string SuffixRegex
        {
            get { return suffixRegex; }
            set { suffixRegex = value; }
        }

        public int YearInterval
        {
            get { return yearInterval; }
            set { yearInterval = value; }
        }

		//To String function for Dto
		public String getString()
		{
			String tempString="";
			DtoEncryptDecrypt enc=new DtoEncryptDecrypt();

			try
			{   
				// Null becomes empty and other text is trimmed before encryption, so the reader
				// cannot tell null from empty. For example, AppType " X " and BaseYear 2020 begin
				// the result as enc("X")##enc("2020")##, and the remaining nine fields follow,
				// each ending in "##".
				tempString  =tempString + enc.stringEncryption(AppType==null ? "" : AppType.Trim())+"##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(BaseYear)) + "##";
				tempString  =tempString + enc.stringEncryption(EndRange==null ? "" : EndRange.Trim())+"##";
				tempString  =tempString + enc.stringEncryption(InventoryType==null ? "" : InventoryType.Trim())+"##";
				// ToString uses the current culture's default format and drops fractional seconds.
				// The text is parsed back by StringUtil.ConvertToDateTime, so both sides need to
				// agree on that format.
				tempString  =tempString + enc.stringEncryption(LastUpdTs == DateTime.MinValue? "" : LastUpdTs.ToString())+"##";
				tempString  =tempString + enc.stringEncryption(LastUpdUserid==null ? "" : LastUpdUserid.Trim())+"##";
				tempString  =tempString + enc.stringEncryption(PrefixDisableF==null ? "" : PrefixDisableF.Trim())+"##";
				tempString  =tempString + enc.stringEncryption(PrefixRegex==null ? "" : PrefixRegex.Trim())+"##";
				tempString  =tempString + enc.stringEncryption(StartRange==null ? "" : StartRange.Trim())+"##";
				tempString  =tempString + enc.stringEncryption(SuffixRegex==null ? "" : SuffixRegex.Trim())+"##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(YearInterval)) + "##";
			}
			catch(Exception e)
			{
				throw e;
			}
			return tempString;
		}

		//Create a Dto from the request dto string
		public void setObject(String tempString)
		{
			// Must equal the count of fields getString writes (11), because the decryption call is
			// told how many pieces to return.
			int numberOfFields=11;
			String[] st=new String[numberOfFields];
			DtoEncryptDecrypt enc=new DtoEncryptDecrypt();

			try
			{					
				int j=0;				
				st = enc.stringDecryption(tempString, numberOfFields);
				// Reads the values in exactly the order getString writes them, with j advancing
				// one slot per assignment. Adding or moving a field needs the same change here, in
				// getString and in numberOfFields. If a later conversion throws, the properties
				// already assigned keep their new values.
				AppType = st[j++];
                // Convert.ToInt32 throws FormatException for text that is not a whole number, such
                // as an empty field.
                BaseYear = Convert.ToInt32(st[j++]);
				EndRange = st[j++];
				InventoryType = st[j++];
				LastUpdTs = StringUtil.ConvertToDateTime(st[j++]);
				LastUpdUserid = st[j++];
				PrefixDisableF = st[j++];
				PrefixRegex = st[j++];
				StartRange = st[j++];
				SuffixRegex = st[j++];
                YearInterval = Convert.ToInt32(st[j++]);
			}
			catch(Exception e)
			{
				throw e;
			}
		}
	}
}
