/*
 * Holds one road restriction with a single group of location fields (the _1 properties) and turns
 * 49 of its 52 data-contract properties into one delimited string in which each field is encrypted
 * on its own. The copy constructor duplicates an instance property by property. getString reads
 * the properties in a fixed wire order that differs from their declaration order. Along the way it
 * turns null strings and unset dates into empty text, trims strings, encrypts each value with one
 * DtoEncryptDecrypt instance and appends "##" after it. Shape, StopFrom and StopTo are skipped by
 * getString. Nothing is cached, so every call reflects the current property values.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// A restriction of the road network as the routing service holds it. getString writes the 49
    /// fields, each encrypted and followed by "##", in the order the derived classes' setObject
    /// reads them.
    /// </summary>
    [DataContract]
    public class ONPointRestrictionsDto
    {
        /// <summary>
        /// Leaves every string null, every number 0 and every DateTime at DateTime.MinValue.
        /// getString then writes the dates and null strings as empty fields but writes ObjectID and
        /// the doubles as "0".
        /// </summary>
        public ONPointRestrictionsDto()
        {
        }

        /// <summary>Copies every field.</summary>
        public ONPointRestrictionsDto(ONPointRestrictionsDto other)
        {
            // other must not be null, since reading other.Catagory would throw
            // NullReferenceException before anything is assigned. Strings are shared by reference,
            // but because they are immutable, assigning a property on either object later leaves
            // the other unchanged; the int, double and DateTime values are copied outright.
            Catagory = other.Catagory;
            CityTown_1 = other.CityTown_1;
            Comments = other.Comments;
            CommentsPublic = other.CommentsPublic;
            ContactInfo = other.ContactInfo;
            County_1 = other.County_1;
            CreateTs = other.CreateTs;
            CreateUserid = other.CreateUserid;
            DetourID = other.DetourID;
            DetourInfo = other.DetourInfo;
            Direction = other.Direction;
            District_1 = other.District_1;
            ExitNumber_1 = other.ExitNumber_1;
            Height = other.Height;
            HighwayName = other.HighwayName;
            JsonData = other.JsonData;
            Jur = other.Jur;
            Landmark_1 = other.Landmark_1;
            LaneType = other.LaneType;
            LanesBlock = other.LanesBlock;
            LanesBlockCount = other.LanesBlockCount;
            LanesOpen = other.LanesOpen;
            LanesTotal = other.LanesTotal;
            LastUpdTs = other.LastUpdTs;
            LastUpdUserid = other.LastUpdUserid;
            Lattitude_1 = other.Lattitude_1;
            Length = other.Length;
            Location = other.Location;
            Longitude_1 = other.Longitude_1;
            MileMarker_1 = other.MileMarker_1;
            ObjectID = other.ObjectID;
            OfficeId = other.OfficeId;
            Reason = other.Reason;
            ReasonOther = other.ReasonOther;
            RestrictionEffDt = other.RestrictionEffDt;
            RestrictionExpDt = other.RestrictionExpDt;
            RestrictionSource = other.RestrictionSource;
            RestrictionSourceID = other.RestrictionSourceID;
            RoadIds = other.RoadIds;
            ScheduleF = other.ScheduleF;
            // Shape, StopFrom and StopTo are copied here even though getString does not write
            // them, so a copy keeps them while the encoded string does not carry them.
            Shape = other.Shape;
            State_1 = other.State_1;
            Status = other.Status;
            StopFrom = other.StopFrom;
            StopTo = other.StopTo;
            SupportUserID = other.SupportUserID;
            Weight = other.Weight;
            Width = other.Width;
            WorkstationID = other.WorkstationID;
            X_1 = other.X_1;
            Y_1 = other.Y_1;
            Zip5_1 = other.Zip5_1;
        }

        /// <summary>
        /// DataContractSerializer writes only members marked [DataMember], and every property here
        /// is marked. They therefore travel by name under that serializer, independent of the
        /// positional order getString uses.
        /// </summary>
        [DataMember]
        public string Catagory { get; set; }

        [DataMember]
        public string CityTown_1 { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public string CommentsPublic { get; set; }

        [DataMember]
        public string ContactInfo { get; set; }

        [DataMember]
        public string County_1 { get; set; }

        /// <summary>
        /// DateTime.MinValue, the default, acts as the unset marker: getString writes it as an
        /// empty field instead of passing it to StringUtil.DateTimeToString.
        /// </summary>
        [DataMember]
        public DateTime CreateTs { get; set; }

        [DataMember]
        public string CreateUserid { get; set; }

        [DataMember]
        public string DetourID { get; set; }

        [DataMember]
        public string DetourInfo { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public string District_1 { get; set; }

        [DataMember]
        public string ExitNumber_1 { get; set; }

        /// <summary>
        /// The doubles have no unset marker: the default 0 is written as "0", so the encoded string
        /// cannot tell zero from never set.
        /// </summary>
        [DataMember]
        public double Height { get; set; }

        [DataMember]
        public string HighwayName { get; set; }

        [DataMember]
        public string JsonData { get; set; }

        [DataMember]
        public string Jur { get; set; }

        [DataMember]
        public string Landmark_1 { get; set; }

        [DataMember]
        public string LaneType { get; set; }

        [DataMember]
        public string LanesBlock { get; set; }

        /// <summary>
        /// Lane counts are kept as text, so getString passes them on trimmed but not parsed; "3", "
        /// 3 " and "three" are all written without complaint.
        /// </summary>
        [DataMember]
        public string LanesBlockCount { get; set; }

        [DataMember]
        public string LanesOpen { get; set; }

        [DataMember]
        public string LanesTotal { get; set; }

        [DataMember]
        public DateTime LastUpdTs { get; set; }

        [DataMember]
        public string LastUpdUserid { get; set; }

        [DataMember]
        public double Lattitude_1 { get; set; }

        [DataMember]
        public double Length { get; set; }

        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public double Longitude_1 { get; set; }

        [DataMember]
        public string MileMarker_1 { get; set; }

        /// <summary>
        /// ObjectID is the first field of the getString output; its default 0 is written as "0",
        /// not as an empty field.
        /// </summary>
        [DataMember]
        public int ObjectID { get; set; }

        [DataMember]
        public string OfficeId { get; set; }

        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public string ReasonOther { get; set; }

        [DataMember]
        public DateTime RestrictionEffDt { get; set; }

        [DataMember]
        public DateTime RestrictionExpDt { get; set; }

        [DataMember]
        public string RestrictionSource { get; set; }

        [DataMember]
        public string RestrictionSourceID { get; set; }

        [DataMember]
        public string RoadIds { get; set; }

        [DataMember]
        public string ScheduleF { get; set; }

        /// <summary>
        /// Shape, StopFrom and StopTo are data members but are not written by getString, so they
        /// leave this object only through data-contract serialization or the copy constructor.
        /// </summary>
        [DataMember]
        public string Shape { get; set; }

        [DataMember]
        public string State_1 { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string StopFrom { get; set; }

        [DataMember]
        public string StopTo { get; set; }

        [DataMember]
        public string SupportUserID { get; set; }

        [DataMember]
        public double Weight { get; set; }

        [DataMember]
        public double Width { get; set; }

        [DataMember]
        public string WorkstationID { get; set; }

        [DataMember]
        public double X_1 { get; set; }

        [DataMember]
        public double Y_1 { get; set; }

        [DataMember]
        public string Zip5_1 { get; set; }

        /// <summary>
        /// Builds the result field by field. For each value it picks a plain-text form, encrypts
        /// that form alone and appends the cipher text plus "##". The separators stay outside the
        /// encryption, so a reader has to split first and decrypt each piece. Any change in the
        /// order of these lines changes every later field's position.
        /// </summary>
        public string getString()
        {
            string restrictionString = "";
            // One encryptor instance serves all 49 fields; each field is encrypted separately
            // rather than the record as a whole.
            DtoEncryptDecrypt encryptor = new DtoEncryptDecrypt();
                // Convert.ToString on the int gives plain digits, e.g. ObjectID 42 becomes "42"
                // before encryption.
                restrictionString = restrictionString + encryptor.stringEncryption(Convert.ToString(ObjectID)) + "##";
                // Null becomes "" and anything else is trimmed, so null, "" and "   " all encode
                // alike, and "  Closed " is sent as "Closed".
                restrictionString = restrictionString + encryptor.stringEncryption((Catagory == null) ? "" : Catagory.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((Reason == null) ? "" : Reason.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((ReasonOther == null) ? "" : ReasonOther.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((ScheduleF == null) ? "" : ScheduleF.Trim()) + "##";
                // Dates equal to DateTime.MinValue become ""; any other value is formatted by
                // StringUtil.DateTimeToString before encryption.
                restrictionString = restrictionString + encryptor.stringEncryption((RestrictionEffDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(RestrictionEffDt)) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((RestrictionExpDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(RestrictionExpDt)) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((Direction == null) ? "" : Direction.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((LaneType == null) ? "" : LaneType.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((LanesTotal == null) ? "" : LanesTotal.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((LanesBlockCount == null) ? "" : LanesBlockCount.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((LanesOpen == null) ? "" : LanesOpen.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((LanesBlock == null) ? "" : LanesBlock.Trim()) + "##";
                // Convert.ToString(double) formats with the thread's current culture, so a Height
                // of 12.5 comes out as "12.5" under en-US but "12,5" under de-DE.
                restrictionString = restrictionString + encryptor.stringEncryption(Convert.ToString(Height)) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption(Convert.ToString(Width)) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption(Convert.ToString(Length)) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption(Convert.ToString(Weight)) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((HighwayName == null) ? "" : HighwayName.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((Location == null) ? "" : Location.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((Comments == null) ? "" : Comments.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((CommentsPublic == null) ? "" : CommentsPublic.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((RestrictionSource == null) ? "" : RestrictionSource.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((RestrictionSourceID == null) ? "" : RestrictionSourceID.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((DetourID == null) ? "" : DetourID.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((DetourInfo == null) ? "" : DetourInfo.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((Status == null) ? "" : Status.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((ContactInfo == null) ? "" : ContactInfo.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((RoadIds == null) ? "" : RoadIds.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((JsonData == null) ? "" : JsonData.Trim()) + "##";
                // The _1 location group fills output positions 30 (X_1) to 41 (State_1); the
                // coordinates use the same culture-dependent double formatting.
                restrictionString = restrictionString + encryptor.stringEncryption(Convert.ToString(X_1)) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption(Convert.ToString(Y_1)) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption(Convert.ToString(Lattitude_1)) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption(Convert.ToString(Longitude_1)) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((MileMarker_1 == null) ? "" : MileMarker_1.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((ExitNumber_1 == null) ? "" : ExitNumber_1.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((Landmark_1 == null) ? "" : Landmark_1.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((District_1 == null) ? "" : District_1.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((Zip5_1 == null) ? "" : Zip5_1.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((CityTown_1 == null) ? "" : CityTown_1.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((County_1 == null) ? "" : County_1.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((State_1 == null) ? "" : State_1.Trim()) + "##";
                // Jur is field 42; the audit fields after it close the record, with OfficeId as
                // field 49.
                restrictionString = restrictionString + encryptor.stringEncryption((Jur == null) ? "" : Jur.Trim()) + "##";
                // CreateTs and LastUpdTs follow the same rule as the restriction dates:
                // DateTime.MinValue becomes an empty field.
                restrictionString = restrictionString + encryptor.stringEncryption((CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((WorkstationID == null) ? "" : WorkstationID.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((SupportUserID == null) ? "" : SupportUserID.Trim()) + "##";
                restrictionString = restrictionString + encryptor.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
            // The result always ends with "##". If no cipher text contains "##", splitting on it
            // yields 49 values followed by one empty entry.
            return restrictionString;
        }
    }
}
