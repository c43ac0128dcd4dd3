/*
 * Holds one user-to-role assignment record and converts it to and from an encrypted string with
 * "##" after each value. getString writes the ten values in field order through
 * DtoEncryptDecrypt.stringEncryption. setObject asks stringDecryption for ten pieces and assigns
 * them back in that same order, so both lists and the count of 10 must change together. The copy
 * constructor copies all ten fields.
 */
namespace GenUtil.Dto.Enterprise
{
	using System;
	
	public class MvUserRoleDto	{
		
		#region Private Variables
		/// <summary>
		/// DateTime fields default to DateTime.MinValue, which getString writes as an empty value
		/// rather than a date.
		/// </summary>
		private System.DateTime cdEffDt;
		private System.DateTime createTs;
		private string createUserid;
		private System.DateTime lastUpdTs;
		private string lastUpdUserid;
		private string locId;
		/// <summary>
		/// RoleId is an int, so getString writes it as a number and never as an empty value.
		/// </summary>
		private int roleId;
		private string userId;
		private string workstationId;
		private string officeId;
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public MvUserRoleDto()
		{
		}
		
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="mvUserRole"></param>
		public MvUserRoleDto(MvUserRoleDto mvUserRole)
		{
			// Copies each field from mvUserRole, which must not be null. OfficeId goes through its
			// property, with the same result as assigning the field.
			cdEffDt = mvUserRole.CdEffDt;
			createTs = mvUserRole.CreateTs;
			createUserid = mvUserRole.CreateUserid;
			lastUpdTs = mvUserRole.LastUpdTs;
			lastUpdUserid = mvUserRole.LastUpdUserid;
			locId = mvUserRole.LocId;
			roleId = mvUserRole.RoleId;
			userId = mvUserRole.UserId;
			workstationId = mvUserRole.WorkstationId;
            OfficeId = mvUserRole.OfficeId;
		}
		#endregion

		#region Public Properties
		public System.DateTime CdEffDt
		{
			get
			{
				return cdEffDt;
			}
			set
			{
				cdEffDt = value;
			}
		}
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
		public string LocId
		{
			get
			{
				return locId;
			}
			set
			{
				locId = value;
			}
		}
		public int RoleId
		{
			get
			{
				return roleId;
			}
			set
			{
				roleId = value;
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

        #endregion

        #region Object Serialization

        /// <summary>
        /// This method serializes this object into a string.
        /// </summary>
        public string getString()
        {
            // Each value is appended encrypted and followed by "##", giving ten markers for ten
            // fields.
            string tempString="";
			GenUtil.Util.DtoEncryptDecrypt getStringUtil = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // The dates in this record all go through StringUtil.DateTimeToString.
                tempString = tempString + getStringUtil.stringEncryption(CdEffDt == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(CdEffDt)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(CreateTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(CreateUserid==null?"" :CreateUserid.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(LastUpdTs ==DateTime.MinValue?"" :GenUtil.Util.StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(LastUpdUserid==null?"" :LastUpdUserid.Trim()) + "##";
                // LocId uses Convert.ToString without Trim, so unlike the user ids it keeps any
                // surrounding spaces.
                tempString = tempString + getStringUtil.stringEncryption(Convert.ToString(LocId)) + "##";
                // RoleId becomes its decimal digits, e.g. 7 becomes "7", which setObject turns
                // back with Convert.ToInt32.
                tempString = tempString + getStringUtil.stringEncryption(Convert.ToString(RoleId)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserId==null?"" :UserId.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(WorkstationId==null?"" :WorkstationId.Trim()) + "##";
                // OfficeId is passed without a null check or Trim.
                tempString = tempString + getStringUtil.stringEncryption(OfficeId) + "##";
            }
            catch (Exception exp)
            {
                // Rethrows to the caller; getString changes no state on the object.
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
            // Must match the ten values getString writes. The array created next is replaced by
            // stringDecryption's result.
            int returnedSize = 10;
            string[] returnedString = new string[returnedSize];
            GenUtil.Util.DtoEncryptDecrypt setObjectUtil = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                int m = 0;

                returnedString = setObjectUtil.stringDecryption(tempString, returnedSize);

                // m runs from 0 to 9 in getString's order. Dates are parsed by
                // StringUtil.ConvertToDateTime, including the empty piece written for
                // DateTime.MinValue.
                CdEffDt = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
                CreateTs = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
                CreateUserid = returnedString[m++];
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
                LastUpdUserid = returnedString[m++];
                LocId = returnedString[m++];
                // Convert.ToInt32 returns 0 for a null piece and throws FormatException for an
                // empty or non-numeric one.
                RoleId = Convert.ToInt32(returnedString[m++]);
                UserId = returnedString[m++];
                WorkstationId = returnedString[m++];
                OfficeId = returnedString[m++];
            }
            catch (Exception exp)
            {
                // Rethrows to the caller; properties already assigned keep their new values.
                throw exp;
            }
        }
        #endregion
	}
}
