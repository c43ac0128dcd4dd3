/*
 * Adds a route identifier and a route sequence number to the polygon restriction record and moves
 * the record to and from one encrypted string delimited by "##". getString encrypts and appends
 * the two route values after the string the base record produces. setObject decrypts the string
 * into 63 slots and assigns them in order: base fields, including two location blocks, in slots 0
 * to 60, then RouteUid and RouteSeqNbr. Reads and writes depend on position alone, so the two
 * sides must list the fields in the same sequence.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// Only the two route properties live here; every other field that setObject fills is
    /// inherited.
    /// </summary>
    public class McsPermitPolyRestrictionsDto : ONPolyRestrictionsDto
    {
        #region constructors

        public McsPermitPolyRestrictionsDto() { }

        /// <summary>
        /// The base part is copied by the base copy constructor, and the two route ints are copied
        /// here.
        /// </summary>
        public McsPermitPolyRestrictionsDto(McsPermitPolyRestrictionsDto mcsPermitPolyRestrictions) : base(mcsPermitPolyRestrictions)
        {
            RouteUid = mcsPermitPolyRestrictions.RouteUid;
            RouteSeqNbr = mcsPermitPolyRestrictions.RouteSeqNbr;
        }

        #endregion

        #region properties

        /// <summary>
        /// Second to last value in the string; setObject reads it from slot 61.
        /// </summary>
        public int RouteUid
        {
            get;
            set;
        }

        /// <summary>
        /// Last value in the string; setObject reads it from slot 62.
        /// </summary>
        public int RouteSeqNbr
        {
            get;
            set;
        }

        #endregion

        #region methods

        /// <summary>
        /// Concatenates the base string with RouteUid and then RouteSeqNbr, each converted to text,
        /// encrypted and closed with "##". For example, RouteUid 40 adds the encryption of "40"
        /// followed by "##".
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
                // A failure from the base class or from the encryptor is passed up, and no partial
                // string is returned.
                throw ex;
            }
            return restrictionString;
        }

        public void setObject(string tempString)
        {
            // 63 slots, which equals the 63 assignments below.
            int count = 63;
            string[] strArray = new string[count];
            DtoEncryptDecrypt deyryptor = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                // The decryptor receives the expected slot count, and i is advanced once per
                // property.
                strArray = deyryptor.stringDecryption(tempString, count);
                // Numeric slots throw FormatException if they are empty or not numeric, which ends
                // the load with only the earlier properties set.
                ObjectID = Convert.ToInt32(strArray[i++]);
                Catagory = strArray[i++];
                Reason = strArray[i++];
                ReasonOther = strArray[i++];
                ScheduleF = strArray[i++];
                // i++ consumes the slot in the test and i - 1 reuses it for parsing; an empty slot
                // gives DateTime.MinValue. Example: with i at 6, slot 6 is checked, i moves to 7
                // and slot 6 is parsed.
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
                // Slots 29 to 40 hold the first location block.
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
                // Slots 41 to 52 hold the second location block; Jur is in slot 53.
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
                // An empty creation or update timestamp becomes DateTime.MinValue.
                CreateTs = strArray[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[i - 1]);
                CreateUserid = strArray[i++];
                LastUpdTs = strArray[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[i - 1]);
                LastUpdUserid = strArray[i++];
                WorkstationID = strArray[i++];
                SupportUserID = strArray[i++];
                OfficeId = strArray[i++];
                // The last two slots, 61 and 62, carry the route values that getString appends.
                RouteUid = Convert.ToInt32(strArray[i++]);

                // A null last slot becomes 0 instead of being converted.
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
