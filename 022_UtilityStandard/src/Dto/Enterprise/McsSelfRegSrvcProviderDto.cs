/*
 * Holds one link between a self-registration and a service provider, with audit columns, and turns
 * it to and from a single text string. getString encrypts each field on its own with
 * DtoEncryptDecrypt and ends every field with "##". setObject passes such a string to
 * stringDecryption and assigns the pieces back in the same order. Both methods hard-code the same
 * nine-field order, so a field added to one must be added to the other at the same position.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.Enterprise {
    public class McsSelfRegSrvcProviderDto {
        public McsSelfRegSrvcProviderDto() { }
        /// <summary>
        /// Copies the nine values that getString writes, one by one. Name is not copied, so the new
        /// object has a null Name.
        /// </summary>
        public McsSelfRegSrvcProviderDto(McsSelfRegSrvcProviderDto mcsSelfRegSrvcProvider) {
            Uid1 = mcsSelfRegSrvcProvider.Uid1;
            SelfRegUid1 = mcsSelfRegSrvcProvider.SelfRegUid1;
            SrvcPrvdrId = mcsSelfRegSrvcProvider.SrvcPrvdrId;
            CreateTs = mcsSelfRegSrvcProvider.CreateTs;
            CreateUserid = mcsSelfRegSrvcProvider.CreateUserid;
            LastUpdTs = mcsSelfRegSrvcProvider.LastUpdTs;
            LastUpdUserid = mcsSelfRegSrvcProvider.LastUpdUserid;
            OfficeId = mcsSelfRegSrvcProvider.OfficeId;
            WorkstationId = mcsSelfRegSrvcProvider.WorkstationId;
        }
        #region "Properties"
        public int Uid1 { get; set; }
        public int SelfRegUid1 { get; set; }
        public int SrvcPrvdrId { get; set; }
        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string OfficeId { get; set; }
        public string WorkstationId { get; set; }
        /// <summary>
        /// Name is not part of getString or setObject, so it does not survive a round trip through
        /// the string.
        /// </summary>
        public string Name { get; set; }
        #endregion
        #region "Member variables"
        #endregion
        #region "Public Methods"
        /// <summary>
        /// Example: Uid1 = 42 gives the encrypted text of "42" followed by "##". A
        /// DateTime.MinValue timestamp is written as an empty field instead of a formatted date. A
        /// null string becomes the same empty field as "", and other strings are trimmed first.
        /// </summary>
        public string getString() {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Uid1)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SelfRegUid1)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SrvcPrvdrId)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
            } catch (Exception ex) {
                throw ex;
            }
            return tempString;
        }
        public void setObject(string tempString) {
            int tempArrayLength = 9;
            string[] tempArray = new string[tempArrayLength];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
                int arrCnt = 0;
                // The second argument is the number of pieces to return. Indexes 0 to 8 below
                // match the write order in getString.
                tempArray = dtoEncryptDecrypt.stringDecryption(tempString, tempArrayLength);
                // Convert.ToInt32 throws FormatException for a non-numeric piece. The catch
                // rethrows it, and properties assigned before the failing piece keep their new
                // values.
                Uid1 = Convert.ToInt32(tempArray[arrCnt++]);
                SelfRegUid1 = Convert.ToInt32(tempArray[arrCnt++]);
                SrvcPrvdrId = Convert.ToInt32(tempArray[arrCnt++]);
                CreateTs = StringUtil.ConvertToDateTime(tempArray[arrCnt++]);
                CreateUserid = tempArray[arrCnt++];
                LastUpdTs = StringUtil.ConvertToDateTime(tempArray[arrCnt++]);
                LastUpdUserid = tempArray[arrCnt++];
                OfficeId = tempArray[arrCnt++];
                WorkstationId = tempArray[arrCnt++];
            } catch (Exception ex) {
                throw ex;
            }
        }
        #endregion
    }
}
