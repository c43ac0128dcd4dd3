/*
 * Extends the application-role record with a Uid and keeps the parent's string format, adding one
 * field at the end. getString and setObject hide the base methods rather than override them. Which
 * version runs therefore depends on the declared type of the reference: a call through an
 * MvAppRoleDto variable uses the parent's ten-field form without Uid. The constructor that takes
 * an MvAppRoleDto copies every inherited value and leaves Uid at its default.
 */
namespace Utility.Standard.Dto.Enterprise
{
    using Utility.Standard.Util;

    /// <summary>
    /// MvAppRoleHistDto object.
    /// </summary>
    public class MvAppRoleHistDto : MvAppRoleDto
    {
        /// <summary>
        /// Private fields
        /// </summary>
        private int uid;

        /// <summary>
        /// Construct an empty instance of the MvAppRoleHistDto.
        /// </summary>
        public MvAppRoleHistDto()
        {
        }

        /// <summary>
        /// Construct an instance of the MvAppRoleHistDto and take whatever values 
        /// that already exist in a previous MvAppRoleDto object.
        /// </summary>
        /// <param name="mvAppRole">MvAppRoleDto</param>
        /// <returns>constructor</returns>
        public MvAppRoleHistDto(MvAppRoleDto mvAppRole)
        {
			// The base default constructor runs first and gives OfficeId "0"; these assignments
			// then replace every inherited value, and Uid stays 0 because the source object has
			// none.
			AppId =  mvAppRole.AppId;
			CreateTs =  mvAppRole.CreateTs;
			CreateUserid =  mvAppRole.CreateUserid;
			FeeOverAllowedF =  mvAppRole.FeeOverAllowedF;
			LastUpdTs =  mvAppRole.LastUpdTs;
			LastUpdUserid =  mvAppRole.LastUpdUserid;
			OvrAllowedF =  mvAppRole.OvrAllowedF;
			RoleId =  mvAppRole.RoleId;
			WorkstationId =  mvAppRole.WorkstationId;
            OfficeId = mvAppRole.OfficeId;
        }

		#region Accessor methods
		
        public int Uid
		{
		    get{ return uid; }
		    set{ uid = value; }
		} 
		#endregion

		#region toString methods

		new public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();

            try
            {
                // The parent's output already ends with "##", so Uid is appended directly as the
                // last field; for example, Uid 42 adds one more encoded "42" followed by "##".
                tempString = base.getString() + dtoED.stringEncryption(System.Convert.ToString(Uid)) + "##";
            }
            catch (System.Exception e)
            {
                throw e;
            }

            return tempString;
        }

		new public void setObject(string tempString)
        {
            // The field count passed to stringDecryption is the parent's count plus one for Uid.
            int numFields = 12;
            string[] dtoFields = new string[numFields];
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();

            try
            {
                int dtofieldCntr = 0;
                dtoFields = dtoED.stringDecryption(tempString, numFields);
                // Reads the inherited fields in the same order as MvAppRoleDto.setObject and then
                // Uid last; the sequence is repeated here rather than delegated, so any change to
                // the parent's field order must be mirrored here.
                AppId = dtoFields[dtofieldCntr++];
                CreateTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(dtoFields[dtofieldCntr++]);
                CreateUserid = dtoFields[dtofieldCntr++];
                FeeOverAllowedF = dtoFields[dtofieldCntr++];
                LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(dtoFields[dtofieldCntr++]);
                LastUpdUserid = dtoFields[dtofieldCntr++];
                OvrAllowedF = dtoFields[dtofieldCntr++];
                RoleId = System.Convert.ToInt32(dtoFields[dtofieldCntr++]);
                WorkstationId = dtoFields[dtofieldCntr++];
                OfficeId = dtoFields[dtofieldCntr++];
                // Convert.ToInt32 throws FormatException on an empty or non-numeric Uid piece,
                // after all inherited properties have already been assigned.
                Uid = System.Convert.ToInt32(dtoFields[dtofieldCntr++]);
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
