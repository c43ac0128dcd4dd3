/*
 * Turns a road-restriction record into one delimited string and back. getString passes 63 of the
 * properties, in a fixed order, through DtoEncryptDecrypt.stringEncryption and ends each one with
 * "##". setObject hands a whole string and the count 63 to stringDecryption and assigns the
 * returned elements back by position. The two methods share no state, so their field order and
 * count must be changed together. Shape is copied by the copy constructor but is left out of the
 * string form.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// A plain property bag with no validation; it holds two location groups (the _1 and _2
    /// suffixed properties), the restriction details, and the audit fields CreateTs through
    /// OfficeId.
    /// </summary>
    public class ONLineRestrictionsDto
    {
        #region ONLineRestrictions

        //============================================================
        public ONLineRestrictionsDto()
        { }

        //============================================================
        public ONLineRestrictionsDto(ONLineRestrictionsDto onLineRestrictions)
        {
            // Copies every property one by one, Shape included, so the new object starts equal to
            // the source. String properties end up referring to the same string instances. Passing
            // null throws NullReferenceException on this first line, and no property has been set
            // by then.
            this.ObjectID = onLineRestrictions.ObjectID;
            this.Catagory = onLineRestrictions.Catagory;
            this.Reason = onLineRestrictions.Reason;
            this.ReasonOther = onLineRestrictions.ReasonOther;
            this.ScheduleF = onLineRestrictions.ScheduleF;
            this.RestrictionEffDt = onLineRestrictions.RestrictionEffDt;
            this.RestrictionExpDt = onLineRestrictions.RestrictionExpDt;
            this.Direction = onLineRestrictions.Direction;
            this.LaneType = onLineRestrictions.LaneType;
            this.LanesTotal = onLineRestrictions.LanesTotal;
            this.LanesBlockCount = onLineRestrictions.LanesBlockCount;
            this.LanesOpen = onLineRestrictions.LanesOpen;
            this.LanesBlock = onLineRestrictions.LanesBlock;
            this.Height = onLineRestrictions.Height;
            this.Width = onLineRestrictions.Width;
            this.Length = onLineRestrictions.Length;
            this.Weight = onLineRestrictions.Weight;
            this.HighwayName = onLineRestrictions.HighwayName;
            this.Location = onLineRestrictions.Location;
            this.Comments = onLineRestrictions.Comments;
            this.CommentsPublic = onLineRestrictions.CommentsPublic;
            this.RestrictionSource = onLineRestrictions.RestrictionSource;
            this.RestrictionSourceID = onLineRestrictions.RestrictionSourceID;
            this.DetourID = onLineRestrictions.DetourID;
            this.DetourInfo = onLineRestrictions.DetourInfo;
            this.Status = onLineRestrictions.Status;
            this.ContactInfo = onLineRestrictions.ContactInfo;
            this.RoadIds = onLineRestrictions.RoadIds;
            this.StopFrom = onLineRestrictions.StopFrom;
            this.StopTo = onLineRestrictions.StopTo;
            this.JsonData = onLineRestrictions.JsonData;
            this.X_1 = onLineRestrictions.X_1;
            this.Y_1 = onLineRestrictions.Y_1;
            this.Lattitude_1 = onLineRestrictions.Lattitude_1;
            this.Longitude_1 = onLineRestrictions.Longitude_1;
            this.MileMarker_1 = onLineRestrictions.MileMarker_1;
            this.ExitNumber_1 = onLineRestrictions.ExitNumber_1;
            this.Landmark_1 = onLineRestrictions.Landmark_1;
            this.District_1 = onLineRestrictions.District_1;
            this.Zip5_1 = onLineRestrictions.Zip5_1;
            this.CityTown_1 = onLineRestrictions.CityTown_1;
            this.County_1 = onLineRestrictions.County_1;
            this.State_1 = onLineRestrictions.State_1;
            this.X_2 = onLineRestrictions.X_2;
            this.Y_2 = onLineRestrictions.Y_2;
            this.Lattitude_2 = onLineRestrictions.Lattitude_2;
            this.Longitude_2 = onLineRestrictions.Longitude_2;
            this.MileMarker_2 = onLineRestrictions.MileMarker_2;
            this.ExitNumber_2 = onLineRestrictions.ExitNumber_2;
            this.Landmark_2 = onLineRestrictions.Landmark_2;
            this.District_2 = onLineRestrictions.District_2;
            this.Zip5_2 = onLineRestrictions.Zip5_2;
            this.CityTown_2 = onLineRestrictions.CityTown_2;
            this.County_2 = onLineRestrictions.County_2;
            this.State_2 = onLineRestrictions.State_2;
            this.Jur = onLineRestrictions.Jur;
            this.CreateTs = onLineRestrictions.CreateTs;
            this.CreateUserid = onLineRestrictions.CreateUserid;
            this.LastUpdTs = onLineRestrictions.LastUpdTs;
            this.LastUpdUserid = onLineRestrictions.LastUpdUserid;
            this.WorkstationID = onLineRestrictions.WorkstationID;
            this.SupportUserID = onLineRestrictions.SupportUserID;
            this.OfficeId = onLineRestrictions.OfficeId;
            // This is the only member of the class that carries Shape over; a getString and
            // setObject round trip leaves Shape at whatever value the target object already had.
            this.Shape = onLineRestrictions.Shape;
        }

        //============================================================
        public int ObjectID
        {
            // In the string form this is index 0. It is written with Convert.ToString and read
            // back with Convert.ToInt32, so that element must be integer text; an empty element
            // makes setObject throw.
            get;
            set;
        }
        //============================================================
        public String Catagory
        {
            get;
            set;
        }
        //============================================================
        public String Reason
        {
            get;
            set;
        }
        //============================================================
        public String ReasonOther
        {
            get;
            set;
        }
        //============================================================
        public String ScheduleF
        {
            get;
            set;
        }
        //============================================================
        public DateTime RestrictionEffDt
        {
            // DateTime.MinValue, the default for a new object, means the date is not set.
            // getString writes it as an empty field, and setObject turns an empty element back
            // into MinValue.
            get;
            set;
        }
        //============================================================
        public DateTime RestrictionExpDt
        {
            get;
            set;
        }
        //============================================================
        public String Direction
        {
            get;
            set;
        }
        //============================================================
        public String LaneType
        {
            get;
            set;
        }
        //============================================================
        public String LanesTotal
        {
            // The lane counts are kept as text, not numbers. They are only trimmed in getString
            // and are never parsed, so any text round-trips.
            get;
            set;
        }
        //============================================================
        public String LanesBlockCount
        {
            get;
            set;
        }
        //============================================================
        public String LanesOpen
        {
            get;
            set;
        }
        //============================================================
        public String LanesBlock
        {
            get;
            set;
        }
        //============================================================
        public double Height
        {
            get;
            set;
        }
        //============================================================
        public double Width
        {
            get;
            set;
        }
        //============================================================
        public double Length
        {
            get;
            set;
        }
        //============================================================
        public double Weight
        {
            get;
            set;
        }
        //============================================================
        public String HighwayName
        {
            get;
            set;
        }
        //============================================================
        public String Location
        {
            get;
            set;
        }
        //============================================================
        public String Comments
        {
            get;
            set;
        }
        //============================================================
        public String CommentsPublic
        {
            get;
            set;
        }
        //============================================================
        public String RestrictionSource
        {
            get;
            set;
        }
        //============================================================
        public String RestrictionSourceID
        {
            get;
            set;
        }
        //============================================================
        public String DetourID
        {
            get;
            set;
        }
        //============================================================
        public String DetourInfo
        {
            get;
            set;
        }
        //============================================================
        public String Status
        {
            get;
            set;
        }
        //============================================================
        public String ContactInfo
        {
            get;
            set;
        }
        //============================================================
        public String RoadIds
        {
            get;
            set;
        }
        //============================================================
        public String StopFrom
        {
            get;
            set;
        }
        //============================================================
        public String StopTo
        {
            get;
            set;
        }
        //============================================================
        public String JsonData
        {
            // The whole JSON text is trimmed and stored as a single field at index 30. No JSON
            // parsing happens in this class.
            get;
            set;
        }
        //============================================================
        // START ONLineRestrictionsStartAndEnd

        //============================================================
        public double X_1
        {
            // The _1 group (X_1 through State_1) takes indexes 31 to 42 in the string form. Its
            // four doubles come first, then eight trimmed strings.
            get;
            set;
        }
        //============================================================
        public double Y_1
        {
            get;
            set;
        }
        //============================================================
        public double Lattitude_1
        {
            get;
            set;
        }
        //============================================================
        public double Longitude_1
        {
            get;
            set;
        }
        //============================================================
        public String MileMarker_1
        {
            get;
            set;
        }
        //============================================================
        public String ExitNumber_1
        {
            get;
            set;
        }
        //============================================================
        public String Landmark_1
        {
            get;
            set;
        }
        //============================================================
        public String District_1
        {
            get;
            set;
        }
        //============================================================
        public String Zip5_1
        {
            get;
            set;
        }
        //============================================================
        public String CityTown_1
        {
            get;
            set;
        }
        //============================================================
        public String County_1
        {
            get;
            set;
        }
        //============================================================
        public String State_1
        {
            get;
            set;
        }
        //============================================================
        public double X_2
        {
            // The _2 group mirrors the _1 group at indexes 43 to 54, in the same member order.
            get;
            set;
        }
        //============================================================
        public double Y_2
        {
            get;
            set;
        }
        //============================================================
        public double Lattitude_2
        {
            get;
            set;
        }
        //============================================================
        public double Longitude_2
        {
            get;
            set;
        }
        //============================================================
        public String MileMarker_2
        {
            get;
            set;
        }
        //============================================================
        public String ExitNumber_2
        {
            get;
            set;
        }
        //============================================================
        public String Landmark_2
        {
            get;
            set;
        }
        //============================================================
        public String District_2
        {
            get;
            set;
        }
        //============================================================
        public String Zip5_2
        {
            get;
            set;
        }
        //============================================================
        public String CityTown_2
        {
            get;
            set;
        }
        //============================================================
        public String County_2
        {
            get;
            set;
        }
        //============================================================
        public String State_2
        {
            get;
            set;
        }
        //============================================================
        public String Jur
        {
            get;
            set;
        }
        //============================================================
        public DateTime CreateTs
        {
            // Uses the same empty-means-MinValue rule as the restriction dates; this field sits at
            // index 56 of the string form.
            get;
            set;
        }
        //============================================================
        public String CreateUserid
        {
            get;
            set;
        }
        //============================================================
        public DateTime LastUpdTs
        {
            get;
            set;
        }
        //============================================================
        public String LastUpdUserid
        {
            get;
            set;
        }
        //============================================================
        public String WorkstationID
        {
            get;
            set;
        }
        //============================================================
        public String SupportUserID
        {
            get;
            set;
        }
        //============================================================
        public String OfficeId
        {
            get;
            set;
        }
        //============================================================
        // END ONLineRestrictionsStartAndEnd
        //============================================================
        public String Shape
        {
            // Shape has no position in the string produced by getString, and setObject never
            // assigns it.
            get;
            set;
        }
        //============================================================
        public String getString()
        {
            // Builds the result by appending one processed value plus "##" per field, 63 times, in
            // the order setObject reads them back. A fresh DtoEncryptDecrypt is created on each
            // call, so calls share no helper state.
            string tempString = "";
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {

                // Each field is passed to stringEncryption on its own and then followed by "##".
                // Because the last field also gets "##", the result always ends with the
                // delimiter.
                tempString += encDec.stringEncryption(Convert.ToString(this.ObjectID)) + "##";
                // A null string is written the same way as an empty one, so the string form cannot
                // tell null from empty. Surrounding whitespace is removed before the value is
                // written: for example, "  Bridge work " is written as "Bridge work".
                tempString += encDec.stringEncryption((this.Catagory == null) ? "" : this.Catagory.Trim()) + "##";
                tempString += encDec.stringEncryption((this.Reason == null) ? "" : this.Reason.Trim()) + "##";
                tempString += encDec.stringEncryption((this.ReasonOther == null) ? "" : this.ReasonOther.Trim()) + "##";
                tempString += encDec.stringEncryption((this.ScheduleF == null) ? "" : this.ScheduleF.Trim()) + "##";
                // A set date is formatted by StringUtil.DateTimeToString. That format must be one
                // that StringUtil.ConvertToDateTime in setObject accepts, or the round trip fails.
                tempString += encDec.stringEncryption((this.RestrictionEffDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(RestrictionEffDt)) + "##";
                tempString += encDec.stringEncryption((this.RestrictionExpDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(RestrictionExpDt)) + "##";
                tempString += encDec.stringEncryption((this.Direction == null) ? "" : Direction.Trim()) + "##";
                tempString += encDec.stringEncryption((this.LaneType == null) ? "" : this.LaneType.Trim()) + "##";
                tempString += encDec.stringEncryption((this.LanesTotal == null) ? "" : this.LanesTotal.Trim()) + "##";
                tempString += encDec.stringEncryption((this.LanesBlockCount == null) ? "" : this.LanesBlockCount.Trim()) + "##";
                tempString += encDec.stringEncryption((this.LanesOpen == null) ? "" : this.LanesOpen.Trim()) + "##";
                tempString += encDec.stringEncryption((this.LanesBlock == null) ? "" : this.LanesBlock.Trim()) + "##";
                // Convert.ToString(double) follows the current culture. For example, 13.5 is
                // written as "13.5" under a culture with a dot decimal mark and as "13,5" under
                // one with a comma.
                tempString += encDec.stringEncryption(Convert.ToString(this.Height)) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.Width)) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.Length)) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.Weight)) + "##";
                tempString += encDec.stringEncryption((this.HighwayName == null) ? "" : this.HighwayName.Trim()) + "##";
                tempString += encDec.stringEncryption((this.Location == null) ? "" : Location.Trim()) + "##";
                tempString += encDec.stringEncryption((this.Comments == null) ? "" : this.Comments.Trim()) + "##";
                tempString += encDec.stringEncryption((this.CommentsPublic == null) ? "" : CommentsPublic.Trim()) + "##";
                tempString += encDec.stringEncryption((this.RestrictionSource == null) ? "" : this.RestrictionSource.Trim()) + "##";
                tempString += encDec.stringEncryption((this.RestrictionSourceID == null) ? "" : this.RestrictionSourceID.Trim()) + "##";
                tempString += encDec.stringEncryption((this.DetourID == null) ? "" : this.DetourID.Trim()) + "##";
                tempString += encDec.stringEncryption((this.DetourInfo == null) ? "" : this.DetourInfo.Trim()) + "##";
                tempString += encDec.stringEncryption((this.Status == null) ? "" : this.Status.Trim()) + "##";
                tempString += encDec.stringEncryption((this.ContactInfo == null) ? "" : this.ContactInfo.Trim()) + "##";
                tempString += encDec.stringEncryption((this.RoadIds == null) ? "" : this.RoadIds.Trim()) + "##";
                tempString += encDec.stringEncryption((this.StopFrom == null) ? "" : this.StopFrom.Trim()) + "##";
                tempString += encDec.stringEncryption((this.StopTo == null) ? "" : this.StopTo.Trim()) + "##";
                tempString += encDec.stringEncryption((this.JsonData == null) ? "" : this.JsonData.Trim()) + "##";
                // Coordinates are never written as empty. An unset coordinate keeps its default of
                // 0 and is written as "0", so setObject reads back 0.
                tempString += encDec.stringEncryption(Convert.ToString(this.X_1)) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.Y_1)) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.Lattitude_1)) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.Longitude_1)) + "##";
                tempString += encDec.stringEncryption((this.MileMarker_1 == null) ? "" : this.MileMarker_1.Trim()) + "##";
                tempString += encDec.stringEncryption((this.ExitNumber_1 == null) ? "" : this.ExitNumber_1.Trim()) + "##";
                tempString += encDec.stringEncryption((this.Landmark_1 == null) ? "" : this.Landmark_1.Trim()) + "##";
                tempString += encDec.stringEncryption((this.District_1 == null) ? "" : this.District_1.Trim()) + "##";
                tempString += encDec.stringEncryption((this.Zip5_1 == null) ? "" : this.Zip5_1.Trim()) + "##";
                tempString += encDec.stringEncryption((this.CityTown_1 == null) ? "" : this.CityTown_1.Trim()) + "##";
                tempString += encDec.stringEncryption((this.County_1 == null) ? "" : this.County_1.Trim()) + "##";
                tempString += encDec.stringEncryption((this.State_1 == null) ? "" : this.State_1.Trim()) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.X_2)) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.Y_2)) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.Lattitude_2)) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.Longitude_2)) + "##";
                tempString += encDec.stringEncryption((this.MileMarker_2 == null) ? "" : this.MileMarker_2.Trim()) + "##";
                tempString += encDec.stringEncryption((this.ExitNumber_2 == null) ? "" : this.ExitNumber_2.Trim()) + "##";
                tempString += encDec.stringEncryption((this.Landmark_2 == null) ? "" : this.Landmark_2.Trim()) + "##";
                tempString += encDec.stringEncryption((this.District_2 == null) ? "" : this.District_2.Trim()) + "##";
                tempString += encDec.stringEncryption((this.Zip5_2 == null) ? "" : this.Zip5_2.Trim()) + "##";
                tempString += encDec.stringEncryption((this.CityTown_2 == null) ? "" : this.CityTown_2.Trim()) + "##";
                tempString += encDec.stringEncryption((this.County_2 == null) ? "" : this.County_2.Trim()) + "##";
                tempString += encDec.stringEncryption((this.State_2 == null) ? "" : this.State_2.Trim()) + "##";
                // Jur is the last field before the audit block, at index 55.
                tempString += encDec.stringEncryption((this.Jur == null) ? "" : this.Jur.Trim()) + "##";
                tempString += encDec.stringEncryption((this.CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString += encDec.stringEncryption((this.CreateUserid == null) ? "" : this.CreateUserid.Trim()) + "##";
                tempString += encDec.stringEncryption((this.LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += encDec.stringEncryption((this.LastUpdUserid == null) ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString += encDec.stringEncryption((this.WorkstationID == null) ? "" : this.WorkstationID.Trim()) + "##";
                tempString += encDec.stringEncryption((this.SupportUserID == null) ? "" : this.SupportUserID.Trim()) + "##";
                // This is the 63rd field (index 62). setObject expects exactly this count, so a
                // new property must be added here, in setObject at the same position, and in
                // noOfFields.
                tempString += encDec.stringEncryption((this.OfficeId == null) ? "" : this.OfficeId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller unchanged in type; rethrowing with
                // "throw ex" makes the stack trace start in this method.
                throw ex;
            }
            // If no exception occurs, the result always holds 63 "##"-terminated segments.
            return tempString;
        }
        //============================================================
        public void setObject(string tempString)
        {
            // Refills this object from a string made by getString. The count 63 is passed to
            // stringDecryption and must equal the number of fields getString writes.
            int noOfFields = 63;
            string[] elements = new string[noOfFields];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                int inc = 0;
                // The returned array is read strictly by position from index 0 to 62. If it has
                // fewer than 63 elements, an IndexOutOfRangeException is thrown partway through.
                // Elements past index 62 are ignored.
                elements = encDec.stringDecryption(tempString, noOfFields);
                // Convert.ToInt32 throws a FormatException for empty or non-integer text. A null
                // element would instead give 0.
                this.ObjectID = Convert.ToInt32(elements[inc++]);
                // String elements are assigned as returned, with no trimming or null check. So a
                // value that was null when written comes back as whatever stringDecryption yields
                // for that empty field.
                this.Catagory = elements[inc++];
                this.Reason = elements[inc++];
                this.ReasonOther = elements[inc++];
                this.ScheduleF = elements[inc++];
                // The condition uses inc++ to read the element, so inc - 1 refers to that same
                // element in the conversion. Example: inc is 5, the check reads elements[5], inc
                // becomes 6, and ConvertToDateTime gets elements[5]. An empty element gives
                // MinValue.
                this.RestrictionEffDt = elements[inc++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(elements[inc - 1]);
                this.RestrictionExpDt = elements[inc++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(elements[inc - 1]);
                this.Direction = elements[inc++];
                this.LaneType = elements[inc++];
                this.LanesTotal = elements[inc++];
                this.LanesBlockCount = elements[inc++];
                this.LanesOpen = elements[inc++];
                this.LanesBlock = elements[inc++];
                this.Height = Convert.ToDouble(elements[inc++]);
                this.Width = Convert.ToDouble(elements[inc++]);
                this.Length = Convert.ToDouble(elements[inc++]);
                this.Weight = Convert.ToDouble(elements[inc++]);
                this.HighwayName = elements[inc++];
                this.Location = elements[inc++];
                this.Comments = elements[inc++];
                this.CommentsPublic = elements[inc++];
                this.RestrictionSource = elements[inc++];
                this.RestrictionSourceID = elements[inc++];
                this.DetourID = elements[inc++];
                this.DetourInfo = elements[inc++];
                this.Status = elements[inc++];
                this.ContactInfo = elements[inc++];
                this.RoadIds = elements[inc++];
                this.StopFrom = elements[inc++];
                this.StopTo = elements[inc++];
                this.JsonData = elements[inc++];
                // Coordinates X_1 to Longitude_1 are at indexes 31 to 34; getString never writes
                // them as empty, so a string from getString parses here.
                this.X_1 = Convert.ToDouble(elements[inc++]);
                this.Y_1 = Convert.ToDouble(elements[inc++]);
                this.Lattitude_1 = Convert.ToDouble(elements[inc++]);
                this.Longitude_1 = Convert.ToDouble(elements[inc++]);
                this.MileMarker_1 = elements[inc++];
                this.ExitNumber_1 = elements[inc++];
                this.Landmark_1 = elements[inc++];
                this.District_1 = elements[inc++];
                this.Zip5_1 = elements[inc++];
                this.CityTown_1 = elements[inc++];
                this.County_1 = elements[inc++];
                this.State_1 = elements[inc++];
                this.X_2 = Convert.ToDouble(elements[inc++]);
                this.Y_2 = Convert.ToDouble(elements[inc++]);
                this.Lattitude_2 = Convert.ToDouble(elements[inc++]);
                this.Longitude_2 = Convert.ToDouble(elements[inc++]);
                this.MileMarker_2 = elements[inc++];
                this.ExitNumber_2 = elements[inc++];
                this.Landmark_2 = elements[inc++];
                this.District_2 = elements[inc++];
                this.Zip5_2 = elements[inc++];
                this.CityTown_2 = elements[inc++];
                this.County_2 = elements[inc++];
                this.State_2 = elements[inc++];
                this.Jur = elements[inc++];
                // CreateTs is at index 56 and LastUpdTs at index 58. Both follow the same inc - 1
                // pattern and the same empty-means-MinValue rule as the restriction dates.
                this.CreateTs=elements[inc++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(elements[inc - 1]);
                this.CreateUserid = elements[inc++];
                this.LastUpdTs = elements[inc++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(elements[inc - 1]);
                this.LastUpdUserid = elements[inc++];
                this.WorkstationID = elements[inc++];
                this.SupportUserID = elements[inc++];
                // OfficeId is the last element read (index 62), which leaves inc at 63, equal to
                // noOfFields.
                this.OfficeId = elements[inc++];
            }
            catch (Exception ex)
            {
                // Properties are assigned one at a time, so if a conversion fails, the ones before
                // it already hold new values and the rest keep their old values.
                throw ex;
            }
        }

        #endregion ONLineRestrictions
    }
}
