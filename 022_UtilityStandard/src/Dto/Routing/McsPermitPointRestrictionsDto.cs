/*
 * Adds a route identifier and a route sequence number to the point restriction record and carries
 * the record as one encrypted string with "##" delimiters. getString appends the two route values,
 * each encrypted, after the base record's string. setObject decrypts the string into 51 positional
 * slots: the base fields take slots 0 to 48 and the route values take the last two. The order of
 * the reads in setObject has to match the order in which the string was built.
 */
using System;

using Utility.Standard.Util;


namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// RouteUid and RouteSeqNbr are the only members declared here; the other properties assigned
    /// in setObject come from the base class.
    /// </summary>
    public class McsPermitPointRestrictionsDto : ONPointRestrictionsDto
    {
        #region constructors
        public McsPermitPointRestrictionsDto() { }

        /// <summary>
        /// The base fields are copied by the base copy constructor, and the two ints are copied
        /// here.
        /// </summary>
        public McsPermitPointRestrictionsDto(McsPermitPointRestrictionsDto mcsPermitPointRestrictions) : base(mcsPermitPointRestrictions)
        {
            RouteUid = mcsPermitPointRestrictions.RouteUid;
            RouteSeqNbr = mcsPermitPointRestrictions.RouteSeqNbr;
        }
        #endregion

        #region properties

        /// <summary>
        /// Written second to last by getString and read from slot 49 by setObject.
        /// </summary>
        public int RouteUid
        {
            get;
            set;
        }

        /// <summary>
        /// Written last by getString and read from slot 50 by setObject.
        /// </summary>
        public int RouteSeqNbr
        {
            get;
            set;
        }

        #endregion

        #region methods

        /// <summary>
        /// Builds the string by concatenation: the base string, then each route value converted to
        /// text, encrypted and followed by "##". For example, RouteSeqNbr 0 is written as the
        /// encryption of "0".
        /// </summary>
        public string getString()
        {
            string restrictionString = "";

            DtoEncryptDecrypt deyryptor = new DtoEncryptDecrypt();

            try
            {
                restrictionString = restrictionString + base.getString();
                restrictionString = restrictionString + deyryptor.stringEncryption(Convert.ToString(RouteUid)) + "##";
                restrictionString = restrictionString + deyryptor.stringEncryption(Convert.ToString(RouteSeqNbr)) + "##";
            }
            catch (Exception ex)
            {
                // Errors from the base string or from the encryptor go to the caller, and nothing
                // partial is returned.
                throw ex;
            }
            return restrictionString;
        }

        public void setObject(string tempString)
        {
            // 51 slots: the base fields with a single location block, plus the two route values.
            int count = 51;
            string[] strArray = new string[count];
            DtoEncryptDecrypt deyryptor = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                // i advances one slot per assignment, so each property takes the position it has
                // in the decrypted array.
                strArray = deyryptor.stringDecryption(tempString, count);
                ObjectID = Convert.ToInt32(strArray[i++]);
                Catagory = strArray[i++];
                Reason = strArray[i++];
                ReasonOther = strArray[i++];
                ScheduleF = strArray[i++];
                // The slot is tested with i++ and reread with i - 1, so both refer to the same
                // slot; an empty date becomes DateTime.MinValue rather than being parsed.
                RestrictionEffDt = strArray[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[i - 1]);
                RestrictionExpDt = strArray[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[i - 1]);
                Direction = strArray[i++];
                LaneType = strArray[i++];
                LanesTotal = strArray[i++];
                LanesBlockCount = strArray[i++];
                LanesOpen = strArray[i++];
                LanesBlock = strArray[i++];
                Height = Convert.ToDouble(strArray[i++]);
                Width = Convert.ToDouble(strArray[i++]);
                Length = Convert.ToDouble(strArray[i++]);
                Weight = Convert.ToDouble(strArray[i++]);
                HighwayName = strArray[i++];
                Location = strArray[i++];
                Comments = strArray[i++];
                CommentsPublic = strArray[i++];
                RestrictionSource = strArray[i++];
                RestrictionSourceID = strArray[i++];
                DetourID = strArray[i++];
                DetourInfo = strArray[i++];
                Status = strArray[i++];
                ContactInfo = strArray[i++];
                RoadIds = strArray[i++];
                JsonData = strArray[i++];
                // The only location block, X_1 to State_1, sits in slots 29 to 40, and Jur follows
                // directly in slot 41.
                X_1 = Convert.ToInt32(strArray[i++]);
                Y_1 = Convert.ToInt32(strArray[i++]);
                Lattitude_1 = Convert.ToInt32(strArray[i++]);
                Longitude_1 = Convert.ToInt32(strArray[i++]);
                MileMarker_1 = strArray[i++];
                ExitNumber_1 = strArray[i++];
                Landmark_1 = strArray[i++];
                District_1 = strArray[i++];
                Zip5_1 = strArray[i++];
                CityTown_1 = strArray[i++];
                County_1 = strArray[i++];
                State_1 = strArray[i++];
                Jur = strArray[i++];
                // Empty audit timestamps become DateTime.MinValue, as the restriction dates do.
                CreateTs = strArray[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[i - 1]);
                CreateUserid = strArray[i++];
                LastUpdTs = strArray[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[i - 1]);
                LastUpdUserid = strArray[i++];
                WorkstationID = strArray[i++];
                SupportUserID = strArray[i++];
                OfficeId = strArray[i++];
                // RouteUid is in slot 49 and RouteSeqNbr in slot 50, which matches the order of
                // the appends in getString.
                RouteUid = Convert.ToInt32(strArray[i++]);

                // If the last slot is null the result is 0; otherwise it is parsed as an int.
                RouteSeqNbr = (strArray[i++] == null) ? 0 : Convert.ToInt32(strArray[i - 1]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
