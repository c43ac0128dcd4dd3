/*
 * Holds one carrier record as a set of settable values: BUS and VIN, carrier name and status
 * fields, physical and mailing addresses, contact numbers, status and level dates, tax identifiers
 * and a FromCView boolean. Every property except MAIL_COUNTRY reads and writes a private backing
 * field declared at the end of the class. Those fields start as empty strings, DateTime.MinValue,
 * 0 or false, so a new object returns "" rather than null until a caller assigns null. There is no
 * validation, conversion or encryption here; callers fill and read the properties directly.
 */
namespace Utility.Standard.Dto.OO
{
	/// <summary>
	/// The class has only properties and their backing fields, with no constructor or methods, so
	/// the field initializers at the bottom alone define a default object.
	/// </summary>
	public class CViewDto
	{
		public string BUS
		{
			get
			{
				return bus;
			}
			set
			{
				bus = value;
			}
		}

		public string VIN
		{
			get
			{
				return vin;
			}
			set
			{
				vin = value;
			}
		}
		public string ValidationFlag
		{
			get
			{
				return validationFlag;
			}
			set
			{
				validationFlag = value;
			}
		}
		public string CarrierStatus
		{
			get
			{
				return carrierStatus;
			}
			set
			{
				carrierStatus = value;
			}
		}
		public string CARRIER_HAZMAT_PLACARDED
		{
			get
			{
				return carrier_hazmat_placarded;
			}
			set
			{
				carrier_hazmat_placarded = value;
			}
		}
		public string CARRIER_ID_NUMBER
		{
			get
			{
				return carrier_id_number;
			}
			set
			{
				carrier_id_number = value;
			}
		}
		public string CARRIER_INTERSTATE
		{
			get
			{
				return carrier_interstate;
			}
			set
			{
				carrier_interstate = value;
			}
		}
		public string CARRIER_INTRASTATE_HM
		{
			get
			{
				return carrier_intrastate_hm;
			}
			set
			{
				carrier_intrastate_hm = value;
			}
		}
		public string CARRIER_INTRASTATE_NHM
		{
			get
			{
				return carrier_intrastate_nhm;
			}
			set
			{
				carrier_intrastate_nhm = value;
			}
		}
		public string CARRIER_NAME
		{
			get
			{
				return carrier_name;
			}
			set
			{
				carrier_name = value;
			}
		}
		public string CITY
		{
			get
			{
				return city;
			}
			set
			{
				city = value;
			}
		}
		public string COUNTRY
		{
			get
			{
				return country;
			}
			set
			{
				country = value;
			}
		}
		public string COUNTY_CODE
		{
			get
			{
				return county_code;
			}
			set
			{
				county_code = value;
			}
		}
		/// <summary>
		/// Date properties hold DateTime.MinValue until set; because DateTime cannot be null,
		/// callers that need "no date" should test for MinValue.
		/// </summary>
		public System.DateTime DATE_ADDED
		{
			get
			{
				return date_added;
			}
			set
			{
				date_added = value;
			}
		}
		public string DBA_NAME
		{
			get
			{
				return dba_name;
			}
			set
			{
				dba_name = value;
			}
		}
		public string EMAIL_ADDRESS
		{
			get
			{
				return email_address;
			}
			set
			{
				email_address = value;
			}
		}
		public string ENTITY_TYPE
		{
			get
			{
				return entity_type;
			}
			set
			{
				entity_type = value;
			}
		}
		public string FAX_NUMBER
		{
			get
			{
				return fax_number;
			}
			set
			{
				fax_number = value;
			}
		}
		public System.DateTime FILE_CREATE_DATE
		{
			get
			{
				return file_create_date;
			}
			set
			{
				file_create_date = value;
			}
		}
		/// <summary>
		/// This property reads and writes the field last_udpate_date.
		/// </summary>
		public System.DateTime LAST_UPDATE_DATE
		{
			get
			{
				return last_udpate_date;
			}
			set
			{
				last_udpate_date = value;
			}
		}
		public string LAST_UPDATE_USERID
		{
			get
			{
				return last_update_userid;
			}
			set
			{
				last_update_userid = value;
			}
		}
		public string MAIL_CITY
		{
			get
			{
				return mail_city;
			}
			set
			{
				mail_city = value;
			}
		}
		public string MAIL_COUNTY_CODE
		{
			get
			{
				return mail_county_code;
			}
			set
			{
				mail_county_code = value;
			}
		}
		/// <summary>
		/// MAIL_COUNTRY is the only auto-implemented property, so it has no initializer and returns
		/// null, not "", until it is assigned.
		/// </summary>
		public string MAIL_COUNTRY { get; set; }
		public string MAIL_STATE
		{
			get
			{
				return mail_state;
			}
			set
			{
				mail_state = value;
			}
		}
		/// <summary>
		/// The backing field is mai_street, not a field named after the property, so renaming
		/// either side must keep the pair in step.
		/// </summary>
		public string MAIL_STREET
		{
			get
			{
				return mai_street;
			}
			set
			{
				mai_street = value;
			}
		}
		public string MAIL_ZIP_CODE
		{
			get
			{
				return mail_zip_code;
			}
			set
			{
				mail_zip_code = value;
			}
		}
		public string MCMIS_STATUS
		{
			get
			{
				return mcmis_status;
			}
			set
			{
				mcmis_status = value;
			}
		}
		public System.DateTime MCMIS_STATUS_DATE
		{
			get
			{
				return mcmis_status_date;
			}
			set
			{
				mcmis_status_date = value;
			}
		}
		public System.DateTime MCSIP_ENTRY_DATE
		{
			get
			{
				return mcsip_entry_date;
			}
			set
			{
				mcsip_entry_date = value;
			}
		}
		public string MCSIP_LEVEL
		{
			get
			{
				return mcsip_level;
			}
			set
			{
				mcsip_level = value;
			}
		}
		public System.DateTime MCSIP_LEVEL_DATE
		{
			get
			{
				return mcsip_level_date;
			}
			set
			{
				mcsip_level_date = value;
			}
		}
		/// <summary>
		/// Stored as an int, so it defaults to 0, holds only values from -2,147,483,648 to
		/// 2,147,483,647 and keeps no leading zeros; TAX_ID_TYPE beside it is a separate string.
		/// </summary>
		public int TAX_ID_NUMBER
		{
			get
			{
				return tax_id_number;
			}
			set
			{
				tax_id_number = value;
			}
		}
		public string TARGET_HIST_IND
		{
			get
			{
				return target_hist_ind;
			}
			set
			{
				target_hist_ind = value;
			}
		}
		/// <summary>
		/// Defaults to false through the fromCView field; nothing in this class sets it, so it is
		/// true only when a caller assigns it.
		/// </summary>
		public bool FromCView
		{
			get
			{
				return fromCView;
			}
			set
			{
				fromCView = value;
			}
		}
		public string TAX_ID_TYPE
		{
			get
			{
				return tax_id_type;
			}
			set
			{
				tax_id_type = value;
			}
		}
		public string STREET
		{
			get
			{
				return street;
			}
			set
			{
				street = value;
			}
		}
		public string STATE
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}
		public string ZIP_CODE
		{
			get
			{
				return zip_code;
			}
			set
			{
				zip_code = value;
			}
		}
		public string PHONE_NO
		{
			get
			{
				return phone_no;
			}
			set
			{
				phone_no = value;
			}
		}

		/// <summary>
		/// These initializers give every string property an empty-string default, so string checks
		/// on a new object see "" rather than null.
		/// </summary>
		private string bus = "";
		private string vin = "";
		private string validationFlag = "";
		private string carrierStatus = "";
		private string carrier_hazmat_placarded = "";
		private string carrier_id_number = "";
		private string carrier_interstate = "";
		private string carrier_intrastate_hm = "";
		private string carrier_intrastate_nhm = "";
		private string carrier_name = "";
		private string city = "";
		private string country = "";
		private string county_code = "";
		/// <summary>
		/// The DateTime fields are set explicitly to MinValue, which is the same value they would
		/// have by default.
		/// </summary>
		private System.DateTime date_added = System.DateTime.MinValue;
		private string dba_name = "";
		private string email_address = "";
		private string entity_type = "";
		private string fax_number = "";
		private System.DateTime file_create_date = System.DateTime.MinValue;
		private System.DateTime last_udpate_date = System.DateTime.MinValue;
		private string last_update_userid = "";
		private string mail_city = "";
		private string mail_county_code = "";
		private string mail_state = "";
		private string mai_street = "";
		private string mail_zip_code = "";
		private string mcmis_status = "";
		private System.DateTime mcmis_status_date = System.DateTime.MinValue;
		private System.DateTime mcsip_entry_date = System.DateTime.MinValue;
		private string mcsip_level = "";
		private System.DateTime mcsip_level_date = System.DateTime.MinValue;
		private int tax_id_number = 0;
		private string target_hist_ind = "";
		private bool fromCView = false;
		private string tax_id_type = "";
		private string street = "";
		private string state = "";
		private string zip_code = "";
		private string phone_no = "";
	}
}
