/*
 * Carries one user's profile record as plain properties and turns it into a single string and
 * back. getString encrypts each value in a fixed order with DtoEncryptDecrypt.stringEncryption and
 * puts "##" after each one. setObject hands the whole string to stringDecryption with a count of
 * 32 and assigns the returned pieces in that same order. The two field lists must stay aligned
 * position by position, so adding, removing or reordering a field needs the same change in both
 * methods and in the count. The copy constructor duplicates the full field set, including values
 * the string form leaves out.
 */
namespace GenUtil.Dto.Enterprise
{
	using System;
	
	public class MvUserDto	{
		
		#region Private Variables
		/// <summary>
		/// Backing fields for the properties below; each property is a plain get/set with no
		/// checks, so null or any other value is stored as given.
		/// </summary>
		private string addrLine1;
		private string addrLine2;
		private string city;
		private string cntyCd;
		private string cnty;
		private string country;
		/// <summary>
		/// DateTime fields start at DateTime.MinValue, which getString treats as unset and writes
		/// as an empty value instead of a date.
		/// </summary>
		private System.DateTime createTs;
		private string createUserid;
		private string defaultPrinter;
		private string jur;
		private System.DateTime lastUpdTs;
		private string lastUpdUserid;
		private string postCd;
		private System.DateTime userBeginDt;
		private string userEmail;
		private System.DateTime userEndDt;
		private string userId;
		private string userName;
		private string userPrefer;
		private string userStatusInd;
		private System.DateTime userStatusTs;
		private string userType;
		private string workstationId;
		private string roleName;
		private string userLanguagePreference;
		/// <summary>
		/// Numeric fields start at 0 and getString writes them as their number, so they have no
		/// empty or unset form in the string.
		/// </summary>
		private int loginAttemptCount;
		private string isFirstLoginInd;
		private string officeId;
		private int accountNo;
		private string userExistsF;
		private string user_profile_image;
		private string permitIssue;
		private string defaultLocation;
		/// <summary>
		/// These two start as string.Empty rather than null. getString passes them to
		/// stringEncryption without a null check or Trim, so the empty default is what it receives
		/// when nothing was set.
		/// </summary>
		private string _reportingServiceId=string.Empty;
		private string _mainframeUserId= string.Empty;
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public MvUserDto()
		{
		}
		
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="mvUser"></param>
		public MvUserDto(MvUserDto mvUser)
		{
			// Copies member by member from mvUser, which must not be null, and the copy shares the
			// source's string instances. Some lines assign fields and some assign properties, with
			// the same effect, since every property here only reads or writes its field. Cnty,
			// RoleName and User_Profile_Image are copied here even though getString does not carry
			// them.
			addrLine1 = mvUser.AddrLine1;
			addrLine2 = mvUser.AddrLine2;
			city = mvUser.City;
			cntyCd = mvUser.CntyCd;
			cnty = mvUser.Cnty;
			country = mvUser.Country;
			createTs = mvUser.CreateTs;
			createUserid = mvUser.CreateUserid;
			defaultPrinter = mvUser.DefaultPrinter;
			jur = mvUser.Jur;
			lastUpdTs = mvUser.LastUpdTs;
			lastUpdUserid = mvUser.LastUpdUserid;
			postCd = mvUser.PostCd;
			userBeginDt = mvUser.UserBeginDt;
			userEmail = mvUser.UserEmail;
			userEndDt = mvUser.UserEndDt;
			userId = mvUser.UserId;
			userName = mvUser.UserName;
			userPrefer = mvUser.UserPrefer;
			userStatusInd = mvUser.UserStatusInd;
			userStatusTs = mvUser.UserStatusTs;
			userType = mvUser.UserType;
			workstationId = mvUser.WorkstationId;
			roleName = mvUser.RoleName;
			UserLanguagePreference = mvUser.UserLanguagePreference;
			loginAttemptCount = mvUser.LoginAttemptCount;
			ReportingServiceId = mvUser.ReportingServiceId;
			MainframeUserId = mvUser.MainframeUserId;
			OfficeId = mvUser.OfficeId;
			IsFirstLoginInd = mvUser.IsFirstLoginInd;
			AccountNo = mvUser.AccountNo;
			UserExistsF = mvUser.UserExistsF;
			permitIssue = mvUser.PermitIssue;
			defaultLocation = mvUser.DefaultLocation;
			User_Profile_Image = mvUser.User_Profile_Image;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Properties pass straight through to the fields above; trimming and null-to-empty
		/// handling happen only in getString, not on set.
		/// </summary>
		public string AddrLine1
		{
			get
			{
				return addrLine1;
			}
			set
			{
				addrLine1 = value;
			}
		}
		public string AddrLine2
		{
			get
			{
				return addrLine2;
			}
			set
			{
				addrLine2 = value;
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
				city = value;
			}
		}
		public string CntyCd
		{
			get
			{
				return cntyCd;
			}
			set
			{
				cntyCd = value;
			}
		}
		public string Cnty
		{
			get
			{
				return cnty;
			}
			set
			{
				cnty = value;
			}
		}
		public string Country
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
		/// <summary>
		/// A value of DateTime.MinValue here is what getString reads as unset.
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
		public string CreateUserid
		{
			get
			{
				return createUserid;
			}
			set
			{
				createUserid = value;
			}
		}
		public string DefaultPrinter
		{
			get
			{
				return defaultPrinter;
			}
			set
			{
				defaultPrinter = value;
			}
		}
		public string Jur
		{
			get
			{
				return jur;
			}
			set
			{
				jur = value;
			}
		}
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
		public string PostCd
		{
			get
			{
				return postCd;
			}
			set
			{
				postCd = value;
			}
		}
		public System.DateTime UserBeginDt
		{
			get
			{
				return userBeginDt;
			}
			set
			{
				userBeginDt = value;
			}
		}
		public string UserEmail
		{
			get
			{
				return userEmail;
			}
			set
			{
				userEmail = value;
			}
		}
		public System.DateTime UserEndDt
		{
			get
			{
				return userEndDt;
			}
			set
			{
				userEndDt = value;
			}
		}
		public string UserId
		{
			get
			{
				return userId;
			}
			set
			{
				userId = value;
			}
		}
		public string UserName
		{
			get
			{
				return userName;
			}
			set
			{
				userName = value;
			}
		}
		public string UserPrefer
		{
			get
			{
				return userPrefer;
			}
			set
			{
				userPrefer = value;
			}
		}
		public string UserStatusInd
		{
			get
			{
				return userStatusInd;
			}
			set
			{
				userStatusInd = value;
			}
		}
		public System.DateTime UserStatusTs
		{
			get
			{
				return userStatusTs;
			}
			set
			{
				userStatusTs = value;
			}
		}
		public string UserType
		{
			get
			{
				return userType;
			}
			set
			{
				userType = value;
			}
		}
		public string WorkstationId
		{
			get
			{
				return workstationId;
			}
			set
			{
				workstationId = value;
			}
		}
		public string RoleName
		{
			get
			{
				return roleName;
			}
			set
			{
				roleName = value;
			}
		}
		public string UserLanguagePreference
		{
			get
			{
				return userLanguagePreference;
			}
			set
			{
				userLanguagePreference = value;
			}
		}
		public int LoginAttemptCount
		{
			get
			{
				return loginAttemptCount;
			}
			set
			{
				loginAttemptCount = value;
			}
		}

		/// <summary>
		/// Service ID for the base reporting services
		/// </summary>
		public string ReportingServiceId
		{
			get
			{
				return _reportingServiceId;
			}
			set
			{
				_reportingServiceId = value;
			}
		}

		/// <summary>
		/// Mainframe user id
		/// </summary>
		public string MainframeUserId
		{
			get
			{
				return _mainframeUserId;
			}
			set
			{
				_mainframeUserId = value;
			}
		}
		public string IsFirstLoginInd
		{
			get
			{
				return isFirstLoginInd;
			}
			set
			{
				isFirstLoginInd = value;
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
				officeId = value;
			}
		}
		public int AccountNo
		{
			get
			{
				return accountNo;
			}
			set
			{
				accountNo = value;
			}
		}
		public string UserExistsF
		{
			get
			{
				return userExistsF;
			}
			set
			{
				userExistsF = value;
			}
		}
		public string User_Profile_Image
		{
			get
			{
				return user_profile_image;
			}
			set
			{
				user_profile_image = value;
			}
		}
		public string PermitIssue
		{
			get
			{
				return permitIssue;
			}
			set
			{
				permitIssue = value;
			}
		}
        public string DefaultLocation
        {
            get
            {
                return defaultLocation;
            }
            set
            {
                defaultLocation = value;
            }
        }

        #endregion

        #region Object Serialization

        /// <summary>
        /// This method serializes this object into a string.
        /// </summary>
        public string getString()
        {
            // Built by repeated concatenation: each step appends one encrypted value followed by
            // "##", so a fully built string holds 32 such markers, the last one at the very end.
            string tempString="";
			// One helper instance serves every field of this call.
			GenUtil.Util.DtoEncryptDecrypt getStringUtil = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // Strings are trimmed, and null becomes "" before encryption. For example,
                // AddrLine1 "  Unit 4 " is encrypted as "Unit 4", so surrounding spaces do not
                // survive a round trip.
                tempString = tempString + getStringUtil.stringEncryption(AddrLine1==null?"":AddrLine1.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(AddrLine2==null?"" :AddrLine2.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(City==null?"":City.Trim()) + "##";
                // CntyCd goes through Convert.ToString without Trim, so its spaces are kept. Cnty
                // is not written at all, and the next value is Country.
                tempString = tempString + getStringUtil.stringEncryption(Convert.ToString(CntyCd)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(Country==null?"" :Country.Trim()) + "##";
                // An unset date (DateTime.MinValue) becomes "". Other dates use
                // DateTime.ToString(), whose format follows the current culture, and setObject
                // reads them back with StringUtil.ConvertToDateTime.
                tempString = tempString + getStringUtil.stringEncryption(CreateTs==DateTime.MinValue ?"" :CreateTs.ToString()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(CreateUserid==null?"" :CreateUserid.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(DefaultPrinter==null?"" :DefaultPrinter.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(Jur==null?"" :Jur.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(LastUpdTs ==DateTime.MinValue?"" :LastUpdTs.ToString()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(LastUpdUserid==null?"" :LastUpdUserid.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(PostCd==null?"" :PostCd.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserBeginDt ==DateTime.MinValue ?"" :UserBeginDt.ToString()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserEmail==null?"" :UserEmail.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserEndDt ==DateTime.MinValue ?"" :UserEndDt.ToString()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserId==null?"" :UserId.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserName==null?"" :UserName.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserPrefer==null?"" :UserPrefer.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserStatusInd==null?"" :UserStatusInd.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserStatusTs==DateTime.MinValue ?"" :UserStatusTs.ToString()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserType==null?"" :UserType.Trim()) + "##";
                // RoleName is not written between WorkstationId and UserLanguagePreference, so
                // setObject has no piece to restore it from.
                tempString = tempString + getStringUtil.stringEncryption(WorkstationId==null?"" :WorkstationId.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserLanguagePreference==null?"" :UserLanguagePreference.Trim()) + "##";
                // Written as the count's decimal digits, e.g. 3 becomes "3", and read back with
                // Convert.ToInt32.
                tempString = tempString + getStringUtil.stringEncryption(Convert.ToString(LoginAttemptCount)) + "##";
                // From here on, values are passed without a null check or Trim. ReportingServiceId
                // and MainframeUserId default to string.Empty, but OfficeId, IsFirstLoginInd and
                // UserExistsF can still be null when they reach stringEncryption.
                tempString = tempString + getStringUtil.stringEncryption(ReportingServiceId) + "##";
                tempString = tempString + getStringUtil.stringEncryption(MainframeUserId) + "##";
                tempString = tempString + getStringUtil.stringEncryption(OfficeId) + "##";
                tempString = tempString + getStringUtil.stringEncryption(IsFirstLoginInd) + "##";
                // AccountNo is written as its digits through int.ToString, e.g. 1042 becomes
                // "1042".
                tempString = tempString + getStringUtil.stringEncryption(AccountNo.ToString()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserExistsF) + "##";
                // The field permitIssue is read directly rather than through PermitIssue, which
                // returns the same value. User_Profile_Image is not written, so this value and
                // DefaultLocation close the record at 32 values.
                tempString = tempString + getStringUtil.stringEncryption(Convert.ToString(permitIssue)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(Convert.ToString(DefaultLocation)) + "##";
            }
            catch (Exception exp)
            {
                // Rethrows the caught exception to the caller; getString only reads the object, so
                // nothing on it has changed.
                throw exp;
            }
            return tempString;
        }

        /// <summary>
        /// This method deserializes a string into this object.
        /// </summary>
        /// <param name="tempString"></param>
        public void setObject(string tempString)
        {
            // Must equal the number of values getString writes (32) and the number of assignments
            // below. The array created next is replaced by whatever stringDecryption returns.
            int returnedSize = 32;
            string[] returnedString = new string[returnedSize];
            GenUtil.Util.DtoEncryptDecrypt setObjectUtil = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // m walks the returned array in getString's order, from 0 for AddrLine1 to 31 for
                // DefaultLocation. An assignment's position therefore decides which piece it
                // receives; for example, index 5 feeds CreateTs.
                int m = 0;

                returnedString = setObjectUtil.stringDecryption(tempString, returnedSize);

                // String pieces are assigned as returned, with no Trim or null check here.
                AddrLine1 = returnedString[m++];
                AddrLine2 = returnedString[m++];
                City = returnedString[m++];
                CntyCd = returnedString[m++];
                Country = returnedString[m++];
                // Dates are parsed by StringUtil.ConvertToDateTime from the text getString
                // produced with DateTime.ToString(), or from the empty piece written for
                // DateTime.MinValue.
                CreateTs = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
                CreateUserid = returnedString[m++];
                DefaultPrinter = returnedString[m++];
                Jur = returnedString[m++];
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
                LastUpdUserid = returnedString[m++];
                PostCd = returnedString[m++];
                UserBeginDt = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
                UserEmail = returnedString[m++];
                UserEndDt = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
                UserId = returnedString[m++];
                UserName = returnedString[m++];
                UserPrefer = returnedString[m++];
                UserStatusInd = returnedString[m++];
                UserStatusTs = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
                UserType = returnedString[m++];
                WorkstationId = returnedString[m++];
                UserLanguagePreference = returnedString[m++];
                // Convert.ToInt32 gives 0 for a null string and throws FormatException for "" or
                // non-digits, which the catch below passes on.
                LoginAttemptCount = Convert.ToInt32(returnedString[m++]);
                ReportingServiceId = returnedString[m++];
                MainframeUserId = returnedString[m++];
                OfficeId = returnedString[m++];
                IsFirstLoginInd = returnedString[m++];
                AccountNo =Convert.ToInt32(returnedString[m++]);
                UserExistsF = returnedString[m++];
                PermitIssue = returnedString[m++];
                // DefaultLocation is the 32nd and last piece. Cnty, RoleName and
                // User_Profile_Image are not assigned and keep whatever they held before the call.
                DefaultLocation = returnedString[m++];
            }
            catch (Exception exp)
            {
                // Rethrows to the caller. Properties assigned before the failing step keep their
                // new values, so the object may be left partly filled.
                throw exp;
            }
        }
        #endregion
	}
}
