/*
 * Holds one line restriction history record as a flat set of properties and converts it to and
 * from a single delimited string. Instances are built empty, copied from another history record,
 * or filled from an ONLineRestrictionsDto, whose ObjectID becomes this record's ID. getString
 * passes each of 64 values through DtoEncryptDecrypt.stringEncryption in a fixed order and appends
 * "##" after each one. setObject hands a string to stringDecryption and reads the returned array
 * back into the properties by position. Both methods share one field order, so a change to either
 * needs the same change in the other, and Shape is not part of that string.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// Every backing field is plain storage with no validation: strings start null, numbers start
    /// at 0 and dates start at DateTime.MinValue, and getString writes that MinValue as an empty
    /// field.
    /// </summary>
    public class LineRestrictionHistoryDto
    {
        /// <summary>
        /// Written at index 0 of the string; the constructor taking an ONLineRestrictionsDto leaves
        /// it at 0 and puts the source's ObjectID into iD instead.
        /// </summary>
        private int objectID;
        private int iD;
        /// <summary>
        /// String fields like this one are trimmed by getString and written as an empty value when
        /// null, so surrounding spaces and the difference between null and empty do not survive a
        /// round trip through getString and setObject.
        /// </summary>
        private string catagory;
        private string reason;
        private string reasonOther;
        private string scheduleF;
        /// <summary>
        /// DateTime.MinValue means no date here: getString writes it as an empty field and
        /// setObject turns an empty field back into MinValue; restrictionExpDt, createTs and
        /// lastUpdTs follow the same rule.
        /// </summary>
        private DateTime restrictionEffDt;
        private DateTime restrictionExpDt;
        private string direction;
        private string laneType;
        /// <summary>
        /// Lane values are kept as strings, so getString writes them trimmed without any numeric
        /// conversion and setObject assigns them back without parsing.
        /// </summary>
        private string lanesTotal;
        private string lanesBlockCount;
        private string lanesOpen;
        private string lanesBlock;
        private double height;
        private double width;
        private double length;
        private double weight;
        private string highwayName;
        private string location;
        private string comments;
        private string commentsPublic;
        private string restrictionSource;
        private string restrictionSourceID;
        private string detourID;
        private string detourInfo;
        private string status;
        private string contactInfo;
        private string roadIds;
        private string stopFrom;
        private string stopTo;
        /// <summary>
        /// Kept and written as an opaque string; nothing in this class parses its content.
        /// </summary>
        private string jsonData;
        /// <summary>
        /// Starts the first location group, written at indexes 32 to 43; the _2 group at indexes 44
        /// to 55 has the same members in the same order.
        /// </summary>
        private double x_1;
        private double y_1;
        private double lattitude_1;
        private double longitude_1;
        private string mileMarker_1;
        private string exitNumber_1;
        private string landmark_1;
        private string district_1;
        private string zip5_1;
        private string cityTown_1;
        private string county_1;
        private string state_1;
        private double x_2;
        private double y_2;
        private double lattitude_2;
        private double longitude_2;
        private string mileMarker_2;
        private string exitNumber_2;
        private string landmark_2;
        private string district_2;
        private string zip5_2;
        private string cityTown_2;
        private string county_2;
        private string state_2;
        private string jur;
        /// <summary>
        /// Written at index 57 and treated as unset when it equals DateTime.MinValue, like the
        /// restriction dates.
        /// </summary>
        private DateTime createTs;
        private string createUserid;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string workstationID;
        private string supportUserID;
        /// <summary>
        /// Last field of the string format, at index 63; a new field must be appended after this
        /// one in getString, read after this one in setObject, and counted in setObject's count.
        /// </summary>
        private string officeId;

        /// <summary>
        /// Leaves every field at its type default; setObject can then fill the object from a
        /// string.
        /// </summary>
        public LineRestrictionHistoryDto()
        {
        }
        /// <summary>
        /// Copies each of the 64 properties of the source through its setter, in the same order as
        /// the string format; Shape is not copied and stays null. Strings are immutable and the
        /// other members are value types, so later property changes on either object do not affect
        /// the other. A null argument throws NullReferenceException at the first read.
        /// </summary>
        public LineRestrictionHistoryDto(LineRestrictionHistoryDto lineRestrictionHistory)
        {
            this.ObjectID = lineRestrictionHistory.ObjectID;
            this.ID = lineRestrictionHistory.ID;
            this.Catagory = lineRestrictionHistory.Catagory;
            this.Reason = lineRestrictionHistory.Reason;
            this.ReasonOther = lineRestrictionHistory.ReasonOther;
            this.ScheduleF = lineRestrictionHistory.ScheduleF;
            this.RestrictionEffDt = lineRestrictionHistory.RestrictionEffDt;
            this.RestrictionExpDt = lineRestrictionHistory.RestrictionExpDt;
            this.Direction = lineRestrictionHistory.Direction;
            this.LaneType = lineRestrictionHistory.LaneType;
            this.LanesTotal = lineRestrictionHistory.LanesTotal;
            this.LanesBlockCount = lineRestrictionHistory.LanesBlockCount;
            this.LanesOpen = lineRestrictionHistory.LanesOpen;
            this.LanesBlock = lineRestrictionHistory.LanesBlock;
            this.Height = lineRestrictionHistory.Height;
            this.Width = lineRestrictionHistory.Width;
            this.Length = lineRestrictionHistory.Length;
            this.Weight = lineRestrictionHistory.Weight;
            this.HighwayName = lineRestrictionHistory.HighwayName;

            this.Location = lineRestrictionHistory.Location;
            this.Comments = lineRestrictionHistory.Comments;
            this.CommentsPublic = lineRestrictionHistory.CommentsPublic;
            this.RestrictionSource = lineRestrictionHistory.RestrictionSource;
            this.RestrictionSourceID = lineRestrictionHistory.RestrictionSourceID;

            this.DetourID = lineRestrictionHistory.DetourID;
            this.DetourInfo = lineRestrictionHistory.DetourInfo;
            this.Status = lineRestrictionHistory.Status;
            this.ContactInfo = lineRestrictionHistory.ContactInfo;
            this.RoadIds = lineRestrictionHistory.RoadIds;
            this.StopFrom = lineRestrictionHistory.StopFrom;
            this.StopTo = lineRestrictionHistory.StopTo;
            this.JsonData = lineRestrictionHistory.JsonData;
            this.X_1 = lineRestrictionHistory.X_1;
            this.Y_1 = lineRestrictionHistory.Y_1;
            this.Lattitude_1 = lineRestrictionHistory.Lattitude_1;
            this.Longitude_1 = lineRestrictionHistory.Longitude_1;
            this.MileMarker_1 = lineRestrictionHistory.MileMarker_1;
            this.ExitNumber_1 = lineRestrictionHistory.ExitNumber_1;
            this.Landmark_1 = lineRestrictionHistory.Landmark_1;
            this.District_1 = lineRestrictionHistory.District_1;
            this.Zip5_1 = lineRestrictionHistory.Zip5_1;
            this.CityTown_1 = lineRestrictionHistory.CityTown_1;
            this.County_1 = lineRestrictionHistory.County_1;
            this.State_1 = lineRestrictionHistory.State_1;
            this.X_2 = lineRestrictionHistory.X_2;
            this.Y_2 = lineRestrictionHistory.Y_2;
            this.Lattitude_2 = lineRestrictionHistory.Lattitude_2;
            this.Longitude_2 = lineRestrictionHistory.Longitude_2;
            this.MileMarker_2 = lineRestrictionHistory.MileMarker_2;
            this.ExitNumber_2 = lineRestrictionHistory.ExitNumber_2;
            this.Landmark_2 = lineRestrictionHistory.Landmark_2;
            this.District_2 = lineRestrictionHistory.District_2;
            this.Zip5_2 = lineRestrictionHistory.Zip5_2;
            this.CityTown_2 = lineRestrictionHistory.CityTown_2;
            this.County_2 = lineRestrictionHistory.County_2;
            this.State_2 = lineRestrictionHistory.State_2;
            this.Jur = lineRestrictionHistory.Jur;
            this.CreateTs = lineRestrictionHistory.CreateTs;
            this.CreateUserid = lineRestrictionHistory.CreateUserid;
            this.LastUpdTs = lineRestrictionHistory.LastUpdTs;
            this.LastUpdUserid = lineRestrictionHistory.LastUpdUserid;
            this.WorkstationID = lineRestrictionHistory.WorkstationID;
            this.SupportUserID = lineRestrictionHistory.SupportUserID;
            this.OfficeId = lineRestrictionHistory.OfficeId;
            
        }

        /// <summary>
        /// Maps an ONLineRestrictionsDto onto a history record: the source's ObjectID is stored in
        /// ID, this record's ObjectID stays 0, and every other property from Catagory to OfficeId
        /// is copied by the same name. Shape stays null, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public LineRestrictionHistoryDto(ONLineRestrictionsDto oNLineRestrictionsDto)
        {
            // Because ObjectID is not set here, getString writes "0" at index 0 for records built
            // this way until a caller assigns it.
            this.ID = oNLineRestrictionsDto.ObjectID;
            this.Catagory = oNLineRestrictionsDto.Catagory;
            this.Reason = oNLineRestrictionsDto.Reason;
            this.ReasonOther = oNLineRestrictionsDto.ReasonOther;
            this.ScheduleF = oNLineRestrictionsDto.ScheduleF;
            this.RestrictionEffDt = oNLineRestrictionsDto.RestrictionEffDt;
            this.RestrictionExpDt = oNLineRestrictionsDto.RestrictionExpDt;
            this.Direction = oNLineRestrictionsDto.Direction;
            this.LaneType = oNLineRestrictionsDto.LaneType;
            this.LanesTotal = oNLineRestrictionsDto.LanesTotal;
            this.LanesBlockCount = oNLineRestrictionsDto.LanesBlockCount;
            this.LanesOpen = oNLineRestrictionsDto.LanesOpen;
            this.LanesBlock = oNLineRestrictionsDto.LanesBlock;
            this.Height = oNLineRestrictionsDto.Height;
            this.Width = oNLineRestrictionsDto.Width;
            this.Length = oNLineRestrictionsDto.Length;
            this.Weight = oNLineRestrictionsDto.Weight;
            this.HighwayName = oNLineRestrictionsDto.HighwayName;
            this.Location = oNLineRestrictionsDto.Location;
            this.Comments = oNLineRestrictionsDto.Comments;
            this.CommentsPublic = oNLineRestrictionsDto.CommentsPublic;
            this.RestrictionSource = oNLineRestrictionsDto.RestrictionSource;
            this.RestrictionSourceID = oNLineRestrictionsDto.RestrictionSourceID;

            this.DetourID = oNLineRestrictionsDto.DetourID;
            this.DetourInfo = oNLineRestrictionsDto.DetourInfo;
            this.Status = oNLineRestrictionsDto.Status;
            this.ContactInfo = oNLineRestrictionsDto.ContactInfo;
            this.RoadIds = oNLineRestrictionsDto.RoadIds;
            this.StopFrom = oNLineRestrictionsDto.StopFrom;
            this.StopTo = oNLineRestrictionsDto.StopTo;
            this.JsonData = oNLineRestrictionsDto.JsonData;
            this.X_1 = oNLineRestrictionsDto.X_1;
            this.Y_1 = oNLineRestrictionsDto.Y_1;
            this.Lattitude_1 = oNLineRestrictionsDto.Lattitude_1;
            this.Longitude_1 = oNLineRestrictionsDto.Longitude_1;
            this.MileMarker_1 = oNLineRestrictionsDto.MileMarker_1;
            this.ExitNumber_1 = oNLineRestrictionsDto.ExitNumber_1;
            this.Landmark_1 = oNLineRestrictionsDto.Landmark_1;
            this.District_1 = oNLineRestrictionsDto.District_1;
            this.Zip5_1 = oNLineRestrictionsDto.Zip5_1;
            this.CityTown_1 = oNLineRestrictionsDto.CityTown_1;
            this.County_1 = oNLineRestrictionsDto.County_1;
            this.State_1 = oNLineRestrictionsDto.State_1;
            this.X_2 = oNLineRestrictionsDto.X_2;
            this.Y_2 = oNLineRestrictionsDto.Y_2;
            this.Lattitude_2 = oNLineRestrictionsDto.Lattitude_2;
            this.Longitude_2 = oNLineRestrictionsDto.Longitude_2;
            this.MileMarker_2 = oNLineRestrictionsDto.MileMarker_2;
            this.ExitNumber_2 = oNLineRestrictionsDto.ExitNumber_2;
            this.Landmark_2 = oNLineRestrictionsDto.Landmark_2;
            this.District_2 = oNLineRestrictionsDto.District_2;
            this.Zip5_2 = oNLineRestrictionsDto.Zip5_2;
            this.CityTown_2 = oNLineRestrictionsDto.CityTown_2;
            this.County_2 = oNLineRestrictionsDto.County_2;
            this.State_2 = oNLineRestrictionsDto.State_2;
            this.Jur = oNLineRestrictionsDto.Jur;
            this.CreateTs = oNLineRestrictionsDto.CreateTs;
            this.CreateUserid = oNLineRestrictionsDto.CreateUserid;
            this.LastUpdTs = oNLineRestrictionsDto.LastUpdTs;
            this.LastUpdUserid = oNLineRestrictionsDto.LastUpdUserid;
            this.WorkstationID = oNLineRestrictionsDto.WorkstationID;
            this.SupportUserID = oNLineRestrictionsDto.SupportUserID;
            this.OfficeId = oNLineRestrictionsDto.OfficeId;

        }
        public int ObjectID
        {
            get
            {
                return objectID;
            }
            set
            {
                objectID = value;
            }
        }
        public int ID
        {
            get
            {
                return iD;
            }
            set
            {
                iD = value;
            }
        }
        public string Catagory
        {
            get
            {
                return catagory;
            }
            set
            {
                catagory = value;
            }
        }
        public string Reason
        {
            get
            {
                return reason;
            }
            set
            {
                reason = value;
            }
        }
        public string ReasonOther
        {
            get
            {
                return reasonOther;
            }
            set
            {
                reasonOther = value;
            }
        }
        public string ScheduleF
        {
            get
            {
                return scheduleF;
            }
            set
            {
                scheduleF = value;
            }
        }
        /// <summary>
        /// Any DateTime is accepted; nothing checks that it comes before RestrictionExpDt.
        /// </summary>
        public DateTime RestrictionEffDt
        {
            get
            {
                return restrictionEffDt;
            }
            set
            {
                restrictionEffDt = value;
            }
        }
        public DateTime RestrictionExpDt
        {
            get
            {
                return restrictionExpDt;
            }
            set
            {
                restrictionExpDt = value;
            }
        }
        public string Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }
        public string LaneType
        {
            get
            {
                return laneType;
            }
            set
            {
                laneType = value;
            }
        }
        public string LanesTotal
        {
            get
            {
                return lanesTotal;
            }
            set
            {
                lanesTotal = value;
            }
        }
        public string LanesBlockCount
        {
            get
            {
                return lanesBlockCount;
            }
            set
            {
                lanesBlockCount = value;
            }
        }
        public string LanesOpen
        {
            get
            {
                return lanesOpen;
            }
            set
            {
                lanesOpen = value;
            }
        }
        public string LanesBlock
        {
            get
            {
                return lanesBlock;
            }
            set
            {
                lanesBlock = value;
            }
        }
        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }
        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
        public double Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }
        public double Weight
        {
            get
            {
                return weight;
            }
            set
            {
                weight = value;
            }
        }
        public string HighwayName
        {
            get
            {
                return highwayName;
            }
            set
            {
                highwayName = value;
            }
        }
        public string Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }
        public string Comments
        {
            get
            {
                return comments;
            }
            set
            {
                comments = value;
            }
        }
        public string CommentsPublic
        {
            get
            {
                return commentsPublic;
            }
            set
            {
                commentsPublic = value;
            }
        }
        public string RestrictionSource
        {
            get
            {
                return restrictionSource;
            }
            set
            {
                restrictionSource = value;
            }
        }
        public string RestrictionSourceID
        {
            get
            {
                return restrictionSourceID;
            }
            set
            {
                restrictionSourceID = value;
            }
        }
        public string DetourID
        {
            get
            {
                return detourID;
            }
            set
            {
                detourID = value;
            }
        }
        public string DetourInfo
        {
            get
            {
                return detourInfo;
            }
            set
            {
                detourInfo = value;
            }
        }
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
        public string ContactInfo
        {
            get
            {
                return contactInfo;
            }
            set
            {
                contactInfo = value;
            }
        }

        public string RoadIds
        {
            get
            {
                return roadIds;
            }
            set
            {
                roadIds = value;
            }
        }

        public string StopFrom
        {
            get
            {
                return stopFrom;
            }
            set
            {
                stopFrom = value;
            }
        }

        public string StopTo
        {
            get
            {
                return stopTo;
            }
            set
            {
                stopTo = value;
            }
        }

        public string JsonData
        {
            get
            {
                return jsonData;
            }
            set
            {
                jsonData = value;
            }
        }

        public double X_1
        {
            get
            {
                return x_1;
            }
            set
            {
                x_1 = value;
            }
        }
        public double Y_1
        {
            get
            {
                return y_1;
            }
            set
            {
                y_1 = value;
            }
        }
        public double Lattitude_1
        {
            get
            {
                return lattitude_1;
            }
            set
            {
                lattitude_1 = value;
            }
        }
        public double Longitude_1
        {
            get
            {
                return longitude_1;
            }
            set
            {
                longitude_1 = value;
            }
        }
        public string MileMarker_1
        {
            get
            {
                return mileMarker_1;
            }
            set
            {
                mileMarker_1 = value;
            }
        }
        public string ExitNumber_1
        {
            get
            {
                return exitNumber_1;
            }
            set
            {
                exitNumber_1 = value;
            }
        }
        public string Landmark_1
        {
            get
            {
                return landmark_1;
            }
            set
            {
                landmark_1 = value;
            }
        }
        public string District_1
        {
            get
            {
                return district_1;
            }
            set
            {
                district_1 = value;
            }
        }
        public string Zip5_1
        {
            get
            {
                return zip5_1;
            }
            set
            {
                zip5_1 = value;
            }
        }
        public string CityTown_1
        {
            get
            {
                return cityTown_1;
            }
            set
            {
                cityTown_1 = value;
            }
        }
        public string County_1
        {
            get
            {
                return county_1;
            }
            set
            {
                county_1 = value;
            }
        }
        public string State_1
        {
            get
            {
                return state_1;
            }
            set
            {
                state_1 = value;
            }
        }
        public double X_2
        {
            get
            {
                return x_2;
            }
            set
            {
                x_2 = value;
            }
        }
        public double Y_2
        {
            get
            {
                return y_2;
            }
            set
            {
                y_2 = value;
            }
        }
        public double Lattitude_2
        {
            get
            {
                return lattitude_2;
            }
            set
            {
                lattitude_2 = value;
            }
        }
        public double Longitude_2
        {
            get
            {
                return longitude_2;
            }
            set
            {
                longitude_2 = value;
            }
        }
        public string MileMarker_2
        {
            get
            {
                return mileMarker_2;
            }
            set
            {
                mileMarker_2 = value;
            }
        }
        public string ExitNumber_2
        {
            get
            {
                return exitNumber_2;
            }
            set
            {
                exitNumber_2 = value;
            }
        }
        public string Landmark_2
        {
            get
            {
                return landmark_2;
            }
            set
            {
                landmark_2 = value;
            }
        }
        public string District_2
        {
            get
            {
                return district_2;
            }
            set
            {
                district_2 = value;
            }
        }
        public string Zip5_2
        {
            get
            {
                return zip5_2;
            }
            set
            {
                zip5_2 = value;
            }
        }
        public string CityTown_2
        {
            get
            {
                return cityTown_2;
            }
            set
            {
                cityTown_2 = value;
            }
        }
        public string County_2
        {
            get
            {
                return county_2;
            }
            set
            {
                county_2 = value;
            }
        }
        public string State_2
        {
            get
            {
                return state_2;
            }
            set
            {
                state_2 = value;
            }
        }
        public string Jur
        {
            get
            {
                return jur;
            }
            set
            {
                jur = value;
            }
        }
        public DateTime CreateTs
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
        public DateTime LastUpdTs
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
        public string WorkstationID
        {
            get
            {
                return workstationID;
            }
            set
            {
                workstationID = value;
            }
        }
        public string SupportUserID
        {
            get
            {
                return supportUserID;
            }
            set
            {
                supportUserID = value;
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

        /// <summary>
        /// Auto-property outside the string format: neither getString, setObject nor either
        /// constructor reads or writes it, so callers must carry it separately.
        /// </summary>
        public string Shape { get; set; }
        /// <summary>
        /// Builds the string by concatenation in index order 0 to 63, encrypting each value
        /// separately with one DtoEncryptDecrypt instance and placing "##" after every encrypted
        /// value, the last one included. Null strings become "" and others are trimmed before
        /// encryption, MinValue dates become "", and ints and doubles go through Convert.ToString.
        /// Any exception from the encryption or formatting calls reaches the caller.
        /// </summary>
        public string getString()
        {
            // Starts empty; each of the 64 steps below appends one encrypted value and one "##",
            // so 64 separators are appended in total.
            string stringValue = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Index 0: an int always converts to a non-empty string of digits, with a leading
                // minus sign for negatives, which setObject's Convert.ToInt32 can read back.
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(ObjectID)) + "##";//0
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(ID)) + "##";//1
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((Catagory == null ? "" : Catagory.Trim())) + "##";//2
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((Reason == null ? "" : Reason.Trim())) + "##";//3
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((ReasonOther == null ? "" : ReasonOther.Trim())) + "##";//4
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((ScheduleF == null ? "" : ScheduleF.Trim())) + "##";//5
                // Index 6: a date still at DateTime.MinValue becomes an empty field instead of
                // being formatted by StringUtil.DateTimeToString, and setObject mirrors this by
                // mapping "" back to MinValue.
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((RestrictionEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RestrictionEffDt))) + "##";//6
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((RestrictionExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RestrictionExpDt))) + "##";//7
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((Direction == null ? "" : Direction.Trim())) + "##";//8
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((LaneType == null ? "" : LaneType.Trim())) + "##";//9
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((LanesTotal == null ? "" : LanesTotal.Trim())) + "##";//10
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((LanesBlockCount == null ? "" : LanesBlockCount.Trim())) + "##";//11
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((LanesOpen == null ? "" : LanesOpen.Trim())) + "##";//12
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((LanesBlock == null ? "" : LanesBlock.Trim())) + "##";//13
                // Index 14: for example a Height of 13.5 is written as "13.5" under a culture that
                // uses a period and as "13,5" under one that uses a comma, before encryption.
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Height)) + "##";//14
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Width)) + "##";//15
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Length)) + "##";//16
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Weight)) + "##";//17
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((HighwayName == null ? "" : HighwayName.Trim())) + "##";//18
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((Location == null ? "" : Location.Trim())) + "##";//19
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((Comments == null ? "" : Comments.Trim())) + "##";//20
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((CommentsPublic == null ? "" : CommentsPublic.Trim())) + "##";//21
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((RestrictionSource == null ? "" : RestrictionSource.Trim())) + "##";//22
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((RestrictionSourceID == null ? "" : RestrictionSourceID.Trim())) + "##";//23

                // Index 24 follows index 23 directly; the blank line above leaves no gap in the
                // numbering.
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((DetourID == null ? "" : DetourID.Trim())) + "##";//24
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((DetourInfo == null ? "" : DetourInfo.Trim())) + "##";//25
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((Status == null ? "" : Status.Trim())) + "##";//26
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((ContactInfo == null ? "" : ContactInfo.Trim())) + "##";//27
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((RoadIds == null ? "" : RoadIds.Trim())) + "##";//28
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((StopFrom == null ? "" : StopFrom.Trim())) + "##";//29
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((StopTo == null ? "" : StopTo.Trim())) + "##";//30
                // Index 31: the JSON text is trimmed and encrypted like any other string value.
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((JsonData == null ? "" : JsonData.Trim())) + "##";//31
                // Indexes 32 to 35 are doubles, written without a null check since value types
                // cannot be null.
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(X_1)) + "##";//32
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Y_1)) + "##";//33
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Lattitude_1)) + "##";//34
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Longitude_1)) + "##";//35
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((MileMarker_1 == null ? "" : MileMarker_1.Trim())) + "##";//36
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((ExitNumber_1 == null ? "" : ExitNumber_1.Trim())) + "##";//37
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((Landmark_1 == null ? "" : Landmark_1.Trim())) + "##";//38
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((District_1 == null ? "" : District_1.Trim())) + "##";//39
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((Zip5_1 == null ? "" : Zip5_1.Trim())) + "##";//40
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((CityTown_1 == null ? "" : CityTown_1.Trim())) + "##";//41
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((County_1 == null ? "" : County_1.Trim())) + "##";//42
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((State_1 == null ? "" : State_1.Trim())) + "##";//43
                // Indexes 44 to 55 repeat the layout of indexes 32 to 43 for the second location
                // group.
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(X_2)) + "##";//44
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Y_2)) + "##";//45
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Lattitude_2)) + "##";//46
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Longitude_2)) + "##";//47
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((MileMarker_2 == null ? "" : MileMarker_2.Trim())) + "##";//48
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((ExitNumber_2 == null ? "" : ExitNumber_2.Trim())) + "##";//49
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((Landmark_2 == null ? "" : Landmark_2.Trim())) + "##";//50
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((District_2 == null ? "" : District_2.Trim())) + "##";//51
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((Zip5_2 == null ? "" : Zip5_2.Trim())) + "##";//52
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((CityTown_2 == null ? "" : CityTown_2.Trim())) + "##";//53
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((County_2 == null ? "" : County_2.Trim())) + "##";//54
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((State_2 == null ? "" : State_2.Trim())) + "##";//55
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((Jur == null ? "" : Jur.Trim())) + "##";//56
                // Index 57 uses the same MinValue-to-empty rule as index 6, and index 59 does the
                // same for LastUpdTs.
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs))) + "##";//57
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + "##";//58
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs))) + "##";//59
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((LastUpdUserid == null ? "" : LastUpdUserid.Trim())) + "##";//60
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((WorkstationID == null ? "" : WorkstationID.Trim())) + "##";//61
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((SupportUserID == null ? "" : SupportUserID.Trim())) + "##";//62
                // Index 63 is the last field, matching count = 64 in setObject.
                stringValue = stringValue + dtoEncryptDecrypt.stringEncryption((OfficeId == null ? "" : OfficeId.Trim())) + "##";//63
            }
            catch (Exception expObj)
            {
                throw expObj;
            }
            // Reached only when all 64 appends succeed, so no partly built string is returned.
            return stringValue;
        }


        /// <summary>
        /// Fills this object from a string in getString's format: stringDecryption receives the
        /// whole string and count, and its result is read as an array with index i advancing by one
        /// per property from 0 to 63. Properties assigned before a failing conversion keep their
        /// new values, so an exception leaves the object partly updated. Shape is not changed.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the number of fields getString writes; if getString gains a field and
            // this stays 64, the new field is never read.
            int count = 64;
            string[] tempStringRow = new string[count];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The returned array needs at least 64 elements, otherwise one of the reads below
                // throws IndexOutOfRangeException.
                tempStringRow = dtoEncryptDecrypt.stringDecryption(tempString, count);
                // Convert.ToInt32 returns 0 for a null element but throws FormatException for ""
                // or non-numeric text.
                ObjectID = Convert.ToInt32(tempStringRow[i++]);//0
                ID = Convert.ToInt32(tempStringRow[i++]);//1
                // String properties take the element as it is, with no trimming and no null
                // conversion.
                Catagory = tempStringRow[i++];//2
                Reason = tempStringRow[i++];//3
                ReasonOther = tempStringRow[i++];//4
                ScheduleF = tempStringRow[i++];//5
                // The i++ in the condition runs before either branch, so tempStringRow[i - 1]
                // reads the element just tested: with i at 6, the test reads element 6, i becomes
                // 7, and the conversion reads element 7 - 1 = 6. An empty element gives
                // DateTime.MinValue, and a null element throws NullReferenceException from Equals.
                RestrictionEffDt = tempStringRow[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempStringRow[i - 1]);//6
                RestrictionExpDt = tempStringRow[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempStringRow[i - 1]);//7
                Direction = tempStringRow[i++];//8
                LaneType = tempStringRow[i++];//9
                LanesTotal = tempStringRow[i++];//10
                LanesBlockCount = tempStringRow[i++];//11
                LanesOpen = tempStringRow[i++];//12
                LanesBlock = tempStringRow[i++];//13
                Height = Convert.ToDouble(tempStringRow[i++]);//14
                Width = Convert.ToDouble(tempStringRow[i++]);//15
                Length = Convert.ToDouble(tempStringRow[i++]);//16
                Weight = Convert.ToDouble(tempStringRow[i++]);//17
                HighwayName = tempStringRow[i++];//18
                Location = tempStringRow[i++];//19
                Comments = tempStringRow[i++];//20
                CommentsPublic = tempStringRow[i++];//21
                RestrictionSource = tempStringRow[i++];//22
                RestrictionSourceID = tempStringRow[i++];//23

                DetourID = tempStringRow[i++];//24
                DetourInfo = tempStringRow[i++];//25
                Status = tempStringRow[i++];//26
                ContactInfo = tempStringRow[i++];//27
                RoadIds = tempStringRow[i++];//28
                StopFrom = tempStringRow[i++];//29
                StopTo = tempStringRow[i++];//30
                JsonData = tempStringRow[i++];//31
                // The coordinates follow the same double parsing rule as indexes 14 to 17.
                X_1 = Convert.ToDouble(tempStringRow[i++]);//32
                Y_1 = Convert.ToDouble(tempStringRow[i++]);//33
                Lattitude_1 = Convert.ToDouble(tempStringRow[i++]);//34
                Longitude_1 = Convert.ToDouble(tempStringRow[i++]);//35
                MileMarker_1 = tempStringRow[i++];//36
                ExitNumber_1 = tempStringRow[i++];//37
                Landmark_1 = tempStringRow[i++];//38
                District_1 = tempStringRow[i++];//39
                Zip5_1 = tempStringRow[i++];//40
                CityTown_1 = tempStringRow[i++];//41
                County_1 = tempStringRow[i++];//42
                State_1 = tempStringRow[i++];//43
                // The second location group, indexes 44 to 55, is read in the same order as the
                // first.
                X_2 = Convert.ToDouble(tempStringRow[i++]);//44
                Y_2 = Convert.ToDouble(tempStringRow[i++]);//45
                Lattitude_2 = Convert.ToDouble(tempStringRow[i++]);//46
                Longitude_2 = Convert.ToDouble(tempStringRow[i++]);//47
                MileMarker_2 = tempStringRow[i++];//48
                ExitNumber_2 = tempStringRow[i++];//49
                Landmark_2 = tempStringRow[i++];//50
                District_2 = tempStringRow[i++];//51
                Zip5_2 = tempStringRow[i++];//52
                CityTown_2 = tempStringRow[i++];//53
                County_2 = tempStringRow[i++];//54
                State_2 = tempStringRow[i++];//55
                Jur = tempStringRow[i++];//56
                // Same empty-to-MinValue rule as indexes 6 and 7, applied here to index 57 and
                // below to index 59.
                CreateTs = tempStringRow[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempStringRow[i - 1]);//57
                CreateUserid = tempStringRow[i++];//58
                LastUpdTs = tempStringRow[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempStringRow[i - 1]);//59
                LastUpdUserid = tempStringRow[i++];//60
                WorkstationID = tempStringRow[i++];//61
                SupportUserID = tempStringRow[i++];//62
                // Index 63 is the last one read; any further elements in the array are ignored.
                OfficeId = tempStringRow[i++];//63
                
            }
            catch (Exception expObj)
            {
                throw expObj;
            }
        }
    }
}
