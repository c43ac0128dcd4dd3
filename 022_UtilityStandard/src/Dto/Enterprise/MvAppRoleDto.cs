/*
 * Holds an application-role record and converts it to and from one delimited string. getString
 * runs each value through DtoEncryptDecrypt.stringEncryption and appends "##" after each, and
 * setObject decodes with stringDecryption and assigns the pieces by index. Ten values are written
 * in this order: application, created timestamp and user, fee-over flag, last-update timestamp and
 * user, override flag, role, workstation, office. MvAppRoleHistDto derives from this class and
 * reuses getString, so adding or moving a field here also changes that class's string layout.
 */
namespace Utility.Standard.Dto.Enterprise
{
    using Utility.Standard.Util;

    /// <summary>
    /// MvAppRoleDto object.
    /// </summary>
    public class MvAppRoleDto
    {
        /// <summary>
        /// Private fields
        /// </summary>
        private string appId;
        private System.DateTime createTs;
        private string createUserid;
        private string feeOverAllowedF;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private string ovrAllowedF;
        private int roleId;
        /// <summary>
        /// Defaults to "0", so a freshly built instance has an office value before one is assigned;
        /// the copy constructor and setObject overwrite it.
        /// </summary>
        private string _officeId = "0";
        private string workstationId;

        /// <summary>
        /// Construct an empty instance of the MvAppRoleDto.
        /// </summary>
        public MvAppRoleDto()
        {
        }

        /// <summary>
        /// Construct an instance of the MvAppRoleDto and take whatever values 
        /// that already exist in a previous MvAppRoleDto object.
        /// </summary>
        /// <param name="mvAppRole">MvAppRoleDto</param>
        /// <returns>constructor</returns>
        public MvAppRoleDto(MvAppRoleDto mvAppRole)
		{
			appId =  mvAppRole.AppId;
			createTs =  mvAppRole.CreateTs;
			createUserid =  mvAppRole.CreateUserid;
			feeOverAllowedF =  mvAppRole.FeeOverAllowedF;
			lastUpdTs =  mvAppRole.LastUpdTs;
			lastUpdUserid =  mvAppRole.LastUpdUserid;
			ovrAllowedF =  mvAppRole.OvrAllowedF;
			roleId =  mvAppRole.RoleId;
			workstationId =  mvAppRole.WorkstationId;
            // Goes through the property rather than the field; the setter only stores the value,
            // so the effect is the same as the direct field copies above.
            this.OfficeId = mvAppRole.OfficeId;

		}

		#region Accessor methods
		
        public string AppId
		{
		    get{ return appId; }
		    set{ appId = value; }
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

		public string FeeOverAllowedF
		{
		    get{ return feeOverAllowedF; }
		    set{ feeOverAllowedF = value; }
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

		public string OvrAllowedF
		{
		    get{ return ovrAllowedF; }
		    set{ ovrAllowedF = value; }
		}

		public int RoleId
		{
		    get{ return roleId; }
		    set{ roleId = value; }
		}

		public string WorkstationId
		{
		    get{ return workstationId; }
		    set{ workstationId = value; }
		}

        public string OfficeId
        {
            get { return _officeId; }
            set { _officeId = value; }
        }
        #endregion

        #region toString methods

		public string getString() 
		{
			string tempString = ""; 
			DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();

			try
			{
				tempString = tempString + dtoED.stringEncryption((AppId == null) ? "" : AppId.Trim()) + "##";
				// Default MinValue timestamps are written as empty fields; other dates use the
				// culture-dependent DateTime.ToString() format.
				tempString = tempString + dtoED.stringEncryption((CreateTs == System.DateTime.MinValue) ? "" : CreateTs.ToString()) + "##";
				tempString = tempString + dtoED.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
				tempString = tempString + dtoED.stringEncryption((FeeOverAllowedF == null) ? "" : FeeOverAllowedF.Trim()) + "##";
				tempString = tempString + dtoED.stringEncryption((LastUpdTs == System.DateTime.MinValue) ? "" : LastUpdTs.ToString()) + "##";
				tempString = tempString + dtoED.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
				tempString = tempString + dtoED.stringEncryption((OvrAllowedF == null) ? "" : OvrAllowedF.Trim()) + "##";
				// RoleId is always written as a number, so a role of 0 becomes "0" rather than an
				// empty field.
				tempString = tempString + dtoED.stringEncryption(System.Convert.ToString(RoleId)) + "##";
				tempString = tempString + dtoED.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
				// Unlike the other strings, OfficeId is passed as stored, without a null check or
				// Trim, so surrounding spaces survive a round trip.
				tempString = tempString + dtoED.stringEncryption(OfficeId) + "##";
			}
			catch (System.Exception e)
			{
				// Rethrows whatever the encryption helper raised, so no partial string is
				// returned.
				throw e;
			}

			return tempString;
		}

		public void setObject(string tempString) 
		{
            int numFields = 11;
			string[] dtoFields = new string[numFields];
			DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();

			try
			{
				int dtofieldCntr = 0;
				// The field count is handed to stringDecryption with the input, and the array it
				// returns replaces the one allocated above.
				dtoFields = dtoED.stringDecryption(tempString, numFields);
				// Reads strictly in the order getString wrote; each dtofieldCntr++ moves to the
				// next piece, so this sequence and the one in getString must change together.
				AppId = dtoFields[dtofieldCntr++];
                CreateTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(dtoFields[dtofieldCntr++]);
				CreateUserid = dtoFields[dtofieldCntr++];
				FeeOverAllowedF = dtoFields[dtofieldCntr++];
                LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(dtoFields[dtofieldCntr++]);
				LastUpdUserid = dtoFields[dtofieldCntr++];
				OvrAllowedF = dtoFields[dtofieldCntr++];
				// Convert.ToInt32 throws FormatException on an empty or non-numeric piece; the
				// catch rethrows it, and fields assigned earlier keep their new values.
				RoleId = System.Convert.ToInt32(dtoFields[dtofieldCntr++]);
				WorkstationId = dtoFields[dtofieldCntr++];
				OfficeId = dtoFields[dtofieldCntr++];
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}

		#endregion
	}
}
