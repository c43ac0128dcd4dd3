/*
 * Holds one permit route as a data contract and also converts it to and from an encrypted string
 * delimited by "##". Each property wraps a private field, and every property carries DataMember so
 * that DataContractSerializer uses it. getString writes all 31 values in a fixed order, each
 * encrypted and followed by "##". setObject decrypts into 31 slots and assigns them back in the
 * same order. The field list, the copy constructor, getString and setObject all name the same 31
 * values, so a new property has to be added to all four.
 */
using System;
using System.Runtime.Serialization;

using Utility.Standard.Util;


namespace Utility.Standard.Dto.Routing
{
    [Serializable, DataContract]
    public class McsPermitRouteDto
    {
        #region fields

        /// <summary>
        /// Backing fields for the properties below; with DataContract the serializer goes through
        /// the DataMember properties rather than through these names.
        /// </summary>
        private string etr407F;
        private string bridges;
        /// <summary>
        /// The three DateTime fields default to DateTime.MinValue, which getString writes as an
        /// empty value.
        /// </summary>
        private DateTime createTs;
        private string createUserid;
        private string destination;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string muncipalityList;
        private string officeId;
        private string origin;
        private string routeDetails;
        private string routeDirection;
        private string routeReason;
        private string routeStatus;
        /// <summary>
        /// routeUid and seqNbr are the only int fields; getString writes them with Convert.ToString
        /// and setObject parses them with Convert.ToInt32.
        /// </summary>
        private int routeUid;
        private int seqNbr;
        private string tempBarriers;
        /// <summary>
        /// Kept as text, so getString only trims it and never parses it.
        /// </summary>
        private string totalDist; 
        private string tractorPlateNbr;
        private string trailerPlateNbr1;
        private string trailerPlateNbr2;
        private string trailerPlateNbr3;
        private string transponderNbr;
        private string viaPoints;
        private string warnings;
        private string borderCrossingF;
        private string travelGTAF;
        private DateTime routeStatusDate;
        private string viaRouteStops;
        private string laneType;
        private string viaRoutesReplaced;

        #endregion

        #region constructors

        /// <summary>
        /// Strings start as null, ints as 0 and dates as DateTime.MinValue.
        /// </summary>
        public McsPermitRouteDto()
        {
        }

        /// <summary>
        /// Copies all 31 values from the source; a null source throws NullReferenceException on the
        /// first read. Strings are immutable, so sharing their references does not link the two
        /// objects.
        /// </summary>
        public McsPermitRouteDto(McsPermitRouteDto mcsPermitRoute)
        {
            // Reads the other instance's private field directly, which C# allows within the same
            // class; the result is the same as reading Etr407F.
            etr407F = mcsPermitRoute.etr407F;
            bridges = mcsPermitRoute.Bridges;
            createTs = mcsPermitRoute.CreateTs;
            createUserid = mcsPermitRoute.CreateUserid;
            destination = mcsPermitRoute.Destination;
            lastUpdTs = mcsPermitRoute.LastUpdTs;
            lastUpdUserid = mcsPermitRoute.LastUpdUserid;
            muncipalityList = mcsPermitRoute.MuncipalityList;
            officeId = mcsPermitRoute.OfficeId;
            origin = mcsPermitRoute.Origin;
            routeDetails = mcsPermitRoute.RouteDetails;
            routeDirection = mcsPermitRoute.RouteDirection;
            routeReason = mcsPermitRoute.RouteReason;
            routeStatus = mcsPermitRoute.RouteStatus;
            routeUid = mcsPermitRoute.RouteUid;
            seqNbr = mcsPermitRoute.SeqNbr;
            tempBarriers = mcsPermitRoute.TempBarriers;
            totalDist = mcsPermitRoute.TotalDist;
            tractorPlateNbr = mcsPermitRoute.TractorPlateNbr;
            trailerPlateNbr1 = mcsPermitRoute.TrailerPlateNbr1;
            trailerPlateNbr2 = mcsPermitRoute.TrailerPlateNbr2;
            trailerPlateNbr3 = mcsPermitRoute.TrailerPlateNbr3;
            transponderNbr = mcsPermitRoute.TransponderNbr;
            viaPoints = mcsPermitRoute.ViaPoints;
            warnings = mcsPermitRoute.Warnings;
            borderCrossingF = mcsPermitRoute.BorderCrossingF;
            travelGTAF = mcsPermitRoute.TravelGTAF;
            routeStatusDate = mcsPermitRoute.RouteStatusDate;
            viaRouteStops = mcsPermitRoute.ViaRouteStops;
            // Assigns through the property rather than the field; the setter only stores the
            // value, so the effect is the same.
            LaneType = mcsPermitRoute.LaneType;
            viaRoutesReplaced = mcsPermitRoute.ViaRoutesReplaced;
        }

        #endregion

        #region properties

        [DataMember]
        public string Etr407F
        {
            get { return etr407F; }
            set { etr407F = value; }
        }

        [DataMember]
        public string Bridges
        {
            get { return bridges; }
            set { bridges = value; }
        }

        /// <summary>
        /// If this is DateTime.MinValue, getString writes an empty value for it.
        /// </summary>
        [DataMember]
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        [DataMember]
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }


        [DataMember]
        public string Destination
        {
            get { return destination; }
            set { destination = value; }
        }

        [DataMember]
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        [DataMember]
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        [DataMember]
        public string MuncipalityList
        {
            get { return muncipalityList; }
            set { muncipalityList = value; }
        }

        [DataMember]
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        [DataMember]
        public string Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        [DataMember]
        public string RouteDetails
        {
            get { return routeDetails; }
            set { routeDetails = value; }
        }

        [DataMember]
        public string RouteDirection
        {
            get { return routeDirection; }
            set { routeDirection = value; }
        }

        [DataMember]
        public string RouteReason
        {
            get { return routeReason; }
            set { routeReason = value; }
        }

        [DataMember]
        public string RouteStatus
        {
            get { return routeStatus; }
            set { routeStatus = value; }
        }

        /// <summary>
        /// Written as zero-based slot 14 of the string.
        /// </summary>
        [DataMember]
        public int RouteUid
        {
            get { return routeUid; }
            set { routeUid = value; }
        }

        /// <summary>
        /// Written as slot 15, directly after RouteUid.
        /// </summary>
        [DataMember]
        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

        [DataMember]
        public string TempBarriers
        {
            get { return tempBarriers; }
            set { tempBarriers = value; }
        }

        [DataMember]
        public string TotalDist
        {
            get { return totalDist; }
            set { totalDist = value; }
        }

        [DataMember]
        public string TractorPlateNbr
        {
            get { return tractorPlateNbr; }
            set { tractorPlateNbr = value; }
        }

        [DataMember]
        public string TrailerPlateNbr1
        {
            get { return trailerPlateNbr1; }
            set { trailerPlateNbr1 = value; }
        }

        [DataMember]
        public string TrailerPlateNbr2
        {
            get { return trailerPlateNbr2; }
            set { trailerPlateNbr2 = value; }
        }

        [DataMember]
        public string TrailerPlateNbr3
        {
            get { return trailerPlateNbr3; }
            set { trailerPlateNbr3 = value; }
        }


        [DataMember]
        public string TransponderNbr
        {
            get { return transponderNbr; }
            set { transponderNbr = value; }
        }

        [DataMember]
        public string ViaPoints
        {
            get { return viaPoints; }
            set { viaPoints = value; }
        }

        [DataMember]
        public string Warnings
        {
            get { return warnings; }
            set { warnings = value; }
        }

        [DataMember]
        public string BorderCrossingF
        {
            get { return borderCrossingF; }
            set { borderCrossingF = value; }
        }

        [DataMember]
        public string TravelGTAF
        {
            get { return travelGTAF; }
            set { travelGTAF = value; }
        }

        /// <summary>
        /// Slot 27 of the string; DateTime.MinValue is written as empty.
        /// </summary>
        [DataMember]
        public DateTime RouteStatusDate
        {
            get { return routeStatusDate; }
            set { routeStatusDate = value; }
        }

        [DataMember]
        public string ViaRouteStops
        {
            get { return viaRouteStops; }
            set { viaRouteStops = value; }
        }

        [DataMember]
        public string LaneType
        {
            get { return laneType; }
            set { laneType = value; }
        }

        /// <summary>
        /// Last value in both getString and setObject, so a new value would go after it in both.
        /// </summary>
        [DataMember]
        public string ViaRoutesReplaced
        {
            get { return viaRoutesReplaced; }
            set { viaRoutesReplaced = value; }
        }

        #endregion

        #region methods

        /// <summary>
        /// Each string property is trimmed and a null becomes "", so null and empty give the same
        /// output. A date equal to DateTime.MinValue also becomes "", and any other date goes
        /// through StringUtil.DateTimeToString. Each value is encrypted on its own and followed by
        /// "##", so the output ends with the delimiter.
        /// </summary>
        public string getString()
        {
            string mcsPermitRouteString = "";

            DtoEncryptDecrypt deyryptor = new DtoEncryptDecrypt();

            try
            {
                // Example: an Etr407F of "  Y " is written as the encryption of "Y", and a null
                // Etr407F as the encryption of "".
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(Etr407F == null ? "" : Etr407F.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(Bridges == null ? "" : Bridges.Trim()) + "##";
                // Formatting runs only for dates other than MinValue, so
                // StringUtil.DateTimeToString is never given MinValue here.
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(Destination == null ? "" : Destination.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(MuncipalityList == null ? "" : MuncipalityList.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(Origin == null ? "" : Origin.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(RouteDetails == null ? "" : RouteDetails.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(RouteDirection == null ? "" : RouteDirection.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(RouteReason == null ? "" : RouteReason.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(RouteStatus == null ? "" : RouteStatus.Trim()) + "##";
                // Ints have no null case; 0 is written as "0".
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(Convert.ToString(RouteUid)) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(Convert.ToString(SeqNbr)) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(TempBarriers == null ? "" : TempBarriers.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(TotalDist == null ? "" : TotalDist.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(TractorPlateNbr == null ? "" : TractorPlateNbr.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(TrailerPlateNbr1 == null ? "" : TrailerPlateNbr1.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(TrailerPlateNbr2 == null ? "" : TrailerPlateNbr2.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(TrailerPlateNbr3 == null ? "" : TrailerPlateNbr3.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(TransponderNbr == null ? "" : TransponderNbr.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(ViaPoints == null ? "" : ViaPoints.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(Warnings == null ? "" : Warnings.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(BorderCrossingF == null ? "" : BorderCrossingF.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(TravelGTAF == null ? "" : TravelGTAF.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(RouteStatusDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RouteStatusDate)) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(ViaRouteStops == null ? "" : ViaRouteStops.Trim()) + "##";
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(LaneType == null ? "" : LaneType.Trim()) + "##";
                // Thirty-first and last value; the order of these lines sets the slot that
                // setObject reads for each value.
                mcsPermitRouteString = mcsPermitRouteString + deyryptor.stringEncryption(ViaRoutesReplaced == null ? "" : ViaRoutesReplaced.Trim()) + "##";
            }
            catch (Exception ex)
            {
                // A failure from the encryptor or from date formatting reaches the caller, and no
                // partial string is returned.
                throw ex;
            }
            return mcsPermitRouteString;
        }

        /// <summary>
        /// Assigns slots 0 to 30 in the order getString writes them. The date slots go straight to
        /// StringUtil.ConvertToDateTime, and the string slots are assigned as they come.
        /// </summary>
        public void setObject(string tempString)
        {
            // 31 slots, one for each value that getString writes.
            int count = 31;
            string[] strArray = new string[count];
            DtoEncryptDecrypt deyryptor = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                // The slot count is passed to the decryptor, and i then advances once per
                // property.
                strArray = deyryptor.stringDecryption(tempString, count);
                Etr407F = strArray[i++];
                Bridges = strArray[i++];
                // CreateTs is in slot 2, LastUpdTs in slot 5 and RouteStatusDate in slot 27.
                CreateTs = StringUtil.ConvertToDateTime(strArray[i++]);
                CreateUserid = strArray[i++];
                Destination = strArray[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(strArray[i++]);
                LastUpdUserid = strArray[i++];
                MuncipalityList = strArray[i++];
                OfficeId = strArray[i++];
                Origin = strArray[i++];
                RouteDetails = strArray[i++];
                RouteDirection = strArray[i++];
                RouteReason = strArray[i++];
                RouteStatus = strArray[i++];
                // RouteUid and SeqNbr are in slots 14 and 15; Convert.ToInt32 throws
                // FormatException on an empty or non-numeric slot, which leaves slots 0 to 13
                // already assigned.
                RouteUid = Convert.ToInt32(strArray[i++]);
                SeqNbr = Convert.ToInt32(strArray[i++]);
                TempBarriers = strArray[i++];
                TotalDist = strArray[i++];
                TractorPlateNbr = strArray[i++];
                TrailerPlateNbr1 = strArray[i++];
                TrailerPlateNbr2 = strArray[i++];
                TrailerPlateNbr3 = strArray[i++];
                TransponderNbr = strArray[i++];
                ViaPoints = strArray[i++];
                Warnings = strArray[i++];
                BorderCrossingF = strArray[i++];
                TravelGTAF = strArray[i++];
                RouteStatusDate = StringUtil.ConvertToDateTime(strArray[i++]);
                ViaRouteStops = strArray[i++];
                LaneType = strArray[i++];
                // Slot 30 is the last one read; i ends at 31, which equals count.
                ViaRoutesReplaced = strArray[i++];

            }
            catch (Exception ex)
            {
                // A conversion or decryption failure goes to the caller, and the properties set
                // before it keep their new values.
                throw ex;
            }
        }

        #endregion
    }
}
