/*
 * Holds one route record and moves it across three channels. The copy constructor clones an
 * instance, and the attributes serve data-contract and field-based serializers. getString and
 * setObject turn the record into text and back. getString runs every value through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each; setObject hands the whole text
 * and a count of 31 to stringDecryption and assigns the returned entries by position. The two
 * methods share no state and stay compatible only because both walk the 31 values in
 * field-declaration order, so adding, removing or reordering a value means changing the field
 * list, getString, setObject and columnCount together.
 */
using GenUtil.Util;
using System;
using System.Runtime.Serialization;

namespace GenUtil.Dto.Routing
{
    /// <summary>
    /// [Serializable] lets field-based serializers copy the private fields directly, while
    /// [DataContract] limits DataContractSerializer to the properties marked [DataMember]; a new
    /// value that should travel by both routes needs a field and a marked property.
    /// </summary>
    [Serializable]
    [DataContract]
    public class McsPermitRouteDto
    {

        /// <summary>
        /// Fields are declared in the same order that getString writes and setObject reads them,
        /// which makes the text layout easy to check against the class.
        /// </summary>
        string etr407F;
        string bridges;
        /// <summary>
        /// DateTime fields start at DateTime.MinValue, which getString treats as no date and writes
        /// as empty text.
        /// </summary>
        DateTime createTs;
        string createUserid;
        string destination;
        DateTime lastUpdTs;
        string lastUpdUserid;
        string muncipalityList;
        string officeId;
        string origin;

        string routeDetails;
        string routeDirection;
        string routeReason;
        string routeStatus;
        /// <summary>
        /// RouteUid and SeqNbr are the only integers; they travel as decimal text and must parse
        /// back with Convert.ToInt32.
        /// </summary>
        int routeUid;
        int seqNbr;
        string tempBarriers;
        /// <summary>
        /// Distance is kept as text, so this class never parses or formats it.
        /// </summary>
        string totalDist;
        string tractorPlateNbr;
        string trailerPlateNbr1;
        string trailerPlateNbr2;
        string trailerPlateNbr3;
        string transponderNbr;
        string viaPoints;
        string warnings;
        string borderCrossingF;
        string travelGTAF;
        DateTime routeStatusDate;

        string viaRouteStops;
        string laneType;
        string viaRoutesReplaced;
        public McsPermitRouteDto()
        {

        }

        /// <summary>
        /// Copies each of the 31 values from another instance; all are strings, integers or
        /// DateTime values, so the copy shares nothing mutable with the source. A null argument
        /// throws NullReferenceException on the first read.
        /// </summary>
        public McsPermitRouteDto(McsPermitRouteDto mcsPermitRoute)
        {
            // Reads the source's private field directly, which is allowed because the source is
            // the same class; the result equals going through Etr407F.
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
            // LaneType is set through its property and viaRoutesReplaced through its field; both
            // setters only store the value, so either route gives the same copy.
            this.LaneType = mcsPermitRoute.LaneType;
            this.viaRoutesReplaced = mcsPermitRoute.ViaRoutesReplaced;
        }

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
        [DataMember]
        public int RouteUid
        {
            get { return routeUid; }
            set { routeUid = value; }
        }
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
        [DataMember]
        public string ViaRoutesReplaced
        {
            get { return viaRoutesReplaced; }
            set { viaRoutesReplaced = value; }
        }



        /// <summary>
        /// This method retruns object as a String. Used while Dto passed to Remote Services
        /// </summary>
        /// <returns></returns>
        public string getString()
        {
            // Built by repeated concatenation: each of the 31 values adds its encrypted text plus
            // "##", so the result always ends with the delimiter. For example, with only Bridges
            // set to " B1 ", every other string and date field contributes the encryption of empty
            // text, Bridges contributes the encryption of "B1", and RouteUid and SeqNbr each
            // contribute the encryption of "0".
            string tempString = "";

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Null and empty strings are written identically, so the receiving side cannot
                // tell them apart, and Trim drops leading and trailing whitespace before
                // encryption.
                tempString += dtoEncryptDecrypt.stringEncryption(Etr407F == null ? "" : Etr407F.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Bridges == null ? "" : Bridges.Trim()) + "##";
                // An unset date (DateTime.MinValue) goes out as empty text instead of a formatted
                // timestamp; any other value is formatted by StringUtil.DateTimeToString.
                tempString += dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Destination == null ? "" : Destination.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(MuncipalityList == null ? "" : MuncipalityList.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Origin == null ? "" : Origin.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(RouteDetails == null ? "" : RouteDetails.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(RouteDirection == null ? "" : RouteDirection.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(RouteReason == null ? "" : RouteReason.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(RouteStatus == null ? "" : RouteStatus.Trim()) + "##";
                // Integers are always written, so zero is sent as "0" rather than as empty text,
                // unlike an unset date.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RouteUid)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(SeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(TempBarriers == null ? "" : TempBarriers.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(TotalDist == null ? "" : TotalDist.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(TractorPlateNbr == null ? "" : TractorPlateNbr.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(TrailerPlateNbr1 == null ? "" : TrailerPlateNbr1.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(TrailerPlateNbr2 == null ? "" : TrailerPlateNbr2.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(TrailerPlateNbr3 == null ? "" : TrailerPlateNbr3.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(TransponderNbr == null ? "" : TransponderNbr.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(ViaPoints == null ? "" : ViaPoints.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Warnings == null ? "" : Warnings.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(BorderCrossingF == null ? "" : BorderCrossingF.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(TravelGTAF == null ? "" : TravelGTAF.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(RouteStatusDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RouteStatusDate)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(ViaRouteStops == null ? "" : ViaRouteStops.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LaneType == null ? "" : LaneType.Trim()) + "##";
                // Last of the 31 values; it too is followed by "##", so the delimiter count equals
                // the value count.
                tempString += dtoEncryptDecrypt.stringEncryption(ViaRoutesReplaced == null ? "" : ViaRoutesReplaced.Trim()) + "##";
                
            }
            catch (Exception exception)
            {
                // Rethrows whatever stringEncryption or the date formatting raised; no partial
                // text is returned.
                throw exception;
            }
            return tempString;
        }//End of getString()

        /// <summary>
        /// This method accepts object as string, which comes from Remote Services
        /// </summary>
        public void setObject(string tempString)
        {

            // Must equal the number of values getString writes (31); stringDecryption receives it
            // along with the text.
            int columnCount = 31;

            string[] strArr = new string[columnCount];

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int count = 0;

                // setObject relies on the returned array holding at least 31 entries in
                // getString's order; a shorter array throws IndexOutOfRangeException partway
                // through, after the earlier properties have already been overwritten.
                strArr = dtoEncryptDecrypt.stringDecryption(tempString, columnCount);

                // count advances by one per assignment, so each line takes the next position;
                // moving a line changes which value lands in which property.
                Etr407F = strArr[count++];
                Bridges = strArr[count++];
                // An empty date field, as getString writes for DateTime.MinValue, goes straight to
                // StringUtil.ConvertToDateTime here, so what it becomes depends on that method;
                // the restrictions record checks for empty text first.
                CreateTs = StringUtil.ConvertToDateTime(strArr[count++]);
                CreateUserid = strArr[count++];
                Destination = strArr[count++];
                LastUpdTs = StringUtil.ConvertToDateTime(strArr[count++]);
                LastUpdUserid = strArr[count++];
                MuncipalityList = strArr[count++];
                OfficeId = strArr[count++];
                Origin = strArr[count++];
                RouteDetails = strArr[count++];
                RouteDirection = strArr[count++];
                RouteReason = strArr[count++];
                RouteStatus = strArr[count++];
                // Convert.ToInt32 throws FormatException on empty or non-numeric text, which would
                // stop the assignments at this field.
                RouteUid = Convert.ToInt32(strArr[count++]);
                SeqNbr = Convert.ToInt32(strArr[count++]);
                TempBarriers = strArr[count++];
                TotalDist = strArr[count++];
                TractorPlateNbr = strArr[count++];
                TrailerPlateNbr1 = strArr[count++];
                TrailerPlateNbr2 = strArr[count++];
                TrailerPlateNbr3 = strArr[count++];
                TransponderNbr = strArr[count++];
                ViaPoints = strArr[count++];
                Warnings = strArr[count++];
                BorderCrossingF = strArr[count++];
                TravelGTAF = strArr[count++];
                RouteStatusDate = StringUtil.ConvertToDateTime(strArr[count++]);
                ViaRouteStops = strArr[count++];
                LaneType = strArr[count++];
                // After this line count is 31, matching columnCount.
                ViaRoutesReplaced = strArr[count++];
                
            }
            catch (Exception exception)
            {
                // Any exception from decryption or parsing propagates, and properties assigned
                // before the failure keep their new values.
                throw exception;
            }
        }



    }
}
