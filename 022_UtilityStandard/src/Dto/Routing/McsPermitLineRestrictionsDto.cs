/*
 * Extends the line restriction record with a route identifier and a route sequence number, and
 * converts the whole record to one encrypted, delimited string and back. getString takes the base
 * record's string and appends the two route values, each encrypted and followed by "##". setObject
 * goes the other way: it decrypts the string into 63 slots and assigns them by position, so the
 * base fields fill the first 61 slots and the route values fill the last two. A change to the
 * field order on one side has to be made on the other side as well.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// Only RouteUid and RouteSeqNbr are declared here; every other property that setObject assigns
    /// belongs to the base class.
    /// </summary>
    public class McsPermitLineRestrictionsDto : ONLineRestrictionsDto
    {
        #region constructors

        public McsPermitLineRestrictionsDto() { }

        /// <summary>
        /// The base copy constructor copies the base fields, and then the two route values are
        /// copied here; both are ints, so the copy does not share them.
        /// </summary>
        public McsPermitLineRestrictionsDto(McsPermitLineRestrictionsDto mcsPermitLineRestrictions) : base(mcsPermitLineRestrictions)
        {
            RouteUid = mcsPermitLineRestrictions.RouteUid;
            RouteSeqNbr = mcsPermitLineRestrictions.RouteSeqNbr;
        }

        #endregion

        #region properties

        /// <summary>
        /// getString writes this as the second to last value, and setObject reads it back from
        /// zero-based slot 61.
        /// </summary>
        public int RouteUid
        {
            get;
            set;
        }

        /// <summary>
        /// getString writes this as the last value, and setObject reads it from slot 62.
        /// </summary>
        public int RouteSeqNbr
        {
            get;
            set;
        }

        #endregion

        #region methods

        /// <summary>
        /// The base output comes first, then RouteUid and RouteSeqNbr as text, each passed through
        /// stringEncryption with "##" after it, so the result ends with the delimiter. For example,
        /// RouteUid 12 and RouteSeqNbr 3 append the encrypted forms of "12" and "3".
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
                // A failure in the base string or in the encryptor reaches the caller, and no
                // partial string is returned.
                throw ex;
            }
            return restrictionString;
        }

        public void setObject(string tempString)
        {
            // 63 slots: 61 for the base fields plus one each for RouteUid and RouteSeqNbr; this
            // must equal the number of reads below.
            int count = 63;
            string[] strArray = new string[count];
            DtoEncryptDecrypt deyryptor = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                // The decryptor is given the expected field count, and i then walks the array one
                // slot per property in the order of the string.
                strArray = deyryptor.stringDecryption(tempString, count);
                ObjectID = Convert.ToInt32(strArray[i++]);
                Catagory = strArray[i++];
                Reason = strArray[i++];
                ReasonOther = strArray[i++];
                ScheduleF = strArray[i++];
                // strArray[i++] tests the slot and advances i, so i - 1 points back to the same
                // slot for the conversion; an empty slot becomes DateTime.MinValue instead of
                // being parsed. Example: with i at 5, slot 5 is tested, i becomes 6 and slot 5 is
                // converted.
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
                // The first location block runs from X_1 to State_1 in slots 29 to 40.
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
                // The second location block runs from X_2 to State_2 in slots 41 to 52.
                X_2 = Convert.ToInt32(strArray[i++]);
                Y_2 = Convert.ToInt32(strArray[i++]);
                Lattitude_2 = Convert.ToInt32(strArray[i++]);
                Longitude_2 = Convert.ToInt32(strArray[i++]);
                MileMarker_2 = strArray[i++];
                ExitNumber_2 = strArray[i++];
                Landmark_2 = strArray[i++];
                District_2 = strArray[i++];
                Zip5_2 = strArray[i++];
                CityTown_2 = strArray[i++];
                County_2 = strArray[i++];
                State_2 = strArray[i++];
                Jur = strArray[i++];
                // The audit timestamps follow the same rule as the restriction dates: an empty
                // slot gives DateTime.MinValue.
                CreateTs = strArray[i++].Equals("") ? DateTime.MinValue: StringUtil.ConvertToDateTime(strArray[i - 1]);
                CreateUserid = strArray[i++];
                LastUpdTs = strArray[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[i - 1]);
                LastUpdUserid = strArray[i++];
                WorkstationID = strArray[i++];
                SupportUserID = strArray[i++];
                OfficeId = strArray[i++];
                // Slots 61 and 62 hold the two values that getString appends after the base
                // string.
                RouteUid = Convert.ToInt32(strArray[i++]);

                // A null last slot gives 0; any other value is converted in the same way as
                // RouteUid.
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
