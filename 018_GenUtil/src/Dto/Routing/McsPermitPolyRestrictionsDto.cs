/*
 * Holds one row of polygon-restriction data as twenty-nine fields with matching get/set
 * properties, and converts that row to and from a single string. getString trims or blanks each
 * value, runs it through DtoEncryptDecrypt.stringEncryption and adds "##" after it. setObject
 * passes the string and the count 29 to stringDecryption and reads the returned array back by
 * position. Unlike McsPermitPointRestrictionsDto, this layout starts with Areaname, holds
 * Constatus as an int and has no X or Y, so its tokens sit at different indexes. Field order and
 * the count are the only contract between the two methods.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.Routing {
	/// 
	/// Purpose: Transfer data for MCS_PERMIT_POLY_RESTRICTIONS table
	///
	public class McsPermitPolyRestrictionsDto {
		#region Private Properties
		/// <summary>
		/// Index 0 of the serialized form. A null value comes back as "" after a round trip through
		/// getString and setObject.
		/// </summary>
		private string areaname;
		/// <summary>
		/// An int here, so it is written with Convert.ToString and read with Convert.ToInt32. A
		/// token that is not a whole number makes setObject throw FormatException.
		/// </summary>
		private int constatus;
		private string contactinfo;
		/// <summary>
		/// DateTime.MinValue, the default, marks an unset date and travels as an empty token. Other
		/// values depend on StringUtil.DateTimeToString and StringUtil.ConvertToDateTime using one
		/// format.
		/// </summary>
		private DateTime createTs;
		private string createUserid;
		private string description;
		private string direction;
		/// <summary>
		/// Written and parsed under the current culture. A value such as 3.75 round-trips only if
		/// both sides use the same decimal separator.
		/// </summary>
		private double gvw;
		private double height;
		private string highwayname;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private double length;
		private int manualreview;
		private int objectid;
		private string officeId;
		private string reason;
		private string region;
		private int restrictionAdded;
		private DateTime restrictionEffDt;
		private DateTime restrictionExpDt;
		private int routeUid;
		private int shape;
		private string status;
		private int totallanes;
		private int warning;
		private string warningmsg;
		private double width;
		private int routeSeqNbr;
		#endregion Private Properties

		#region Constructors
		/// 
		/// Default Constructor
		///
		public McsPermitPolyRestrictionsDto() {
		}
		/// <summary>
		/// Assigns all twenty-nine fields from the source's properties. A null argument raises
		/// NullReferenceException on the first read.
		/// </summary>
		public McsPermitPolyRestrictionsDto(McsPermitPolyRestrictionsDto mcsPermitPolyRestrictions) {
			areaname = mcsPermitPolyRestrictions.Areaname;
			constatus = mcsPermitPolyRestrictions.Constatus;
			contactinfo = mcsPermitPolyRestrictions.Contactinfo;
			createTs = mcsPermitPolyRestrictions.CreateTs;
			createUserid = mcsPermitPolyRestrictions.CreateUserid;
			description = mcsPermitPolyRestrictions.Description;
			direction = mcsPermitPolyRestrictions.Direction;
			gvw = mcsPermitPolyRestrictions.Gvw;
			height = mcsPermitPolyRestrictions.Height;
			highwayname = mcsPermitPolyRestrictions.Highwayname;
			lastUpdTs = mcsPermitPolyRestrictions.LastUpdTs;
			lastUpdUserid = mcsPermitPolyRestrictions.LastUpdUserid;
			length = mcsPermitPolyRestrictions.Length;
			manualreview = mcsPermitPolyRestrictions.Manualreview;
			objectid = mcsPermitPolyRestrictions.Objectid;
			officeId = mcsPermitPolyRestrictions.OfficeId;
			reason = mcsPermitPolyRestrictions.Reason;
			region = mcsPermitPolyRestrictions.Region;
			restrictionAdded = mcsPermitPolyRestrictions.RestrictionAdded;
			restrictionEffDt = mcsPermitPolyRestrictions.RestrictionEffDt;
			restrictionExpDt = mcsPermitPolyRestrictions.RestrictionExpDt;
			routeUid = mcsPermitPolyRestrictions.RouteUid;
			shape = mcsPermitPolyRestrictions.Shape;
			status = mcsPermitPolyRestrictions.Status;
			totallanes = mcsPermitPolyRestrictions.Totallanes;
			warning = mcsPermitPolyRestrictions.Warning;
			warningmsg = mcsPermitPolyRestrictions.Warningmsg;
			width = mcsPermitPolyRestrictions.Width;
			routeSeqNbr = mcsPermitPolyRestrictions.RouteSeqNbr;
		}
		#endregion Constructors

		#region Public Properties
		public string Areaname {
			get { return areaname; }
			set { areaname = value; }
		}

		public int Constatus {
			get { return constatus; }
			set { constatus = value; }
		}

		public string Contactinfo {
			get { return contactinfo; }
			set { contactinfo = value; }
		}

		public DateTime CreateTs {
			get { return createTs; }
			set { createTs = value; }
		}

		public string CreateUserid {
			get { return createUserid; }
			set { createUserid = value; }
		}

		public string Description {
			get { return description; }
			set { description = value; }
		}

		public string Direction {
			get { return direction; }
			set { direction = value; }
		}

		public double Gvw {
			get { return gvw; }
			set { gvw = value; }
		}

		public double Height {
			get { return height; }
			set { height = value; }
		}

		public string Highwayname {
			get { return highwayname; }
			set { highwayname = value; }
		}

		public DateTime LastUpdTs {
			get { return lastUpdTs; }
			set { lastUpdTs = value; }
		}

		public string LastUpdUserid {
			get { return lastUpdUserid; }
			set { lastUpdUserid = value; }
		}

		public double Length {
			get { return length; }
			set { length = value; }
		}

		public int Manualreview {
			get { return manualreview; }
			set { manualreview = value; }
		}

		public int Objectid {
			get { return objectid; }
			set { objectid = value; }
		}

		public string OfficeId {
			get { return officeId; }
			set { officeId = value; }
		}

		public string Reason {
			get { return reason; }
			set { reason = value; }
		}

		public string Region {
			get { return region; }
			set { region = value; }
		}

		public int RestrictionAdded {
			get { return restrictionAdded; }
			set { restrictionAdded = value; }
		}

		public DateTime RestrictionEffDt {
			get { return restrictionEffDt; }
			set { restrictionEffDt = value; }
		}

		public DateTime RestrictionExpDt {
			get { return restrictionExpDt; }
			set { restrictionExpDt = value; }
		}

		public int RouteUid {
			get { return routeUid; }
			set { routeUid = value; }
		}

		public int Shape {
			get { return shape; }
			set { shape = value; }
		}

		public string Status {
			get { return status; }
			set { status = value; }
		}

		public int Totallanes {
			get { return totallanes; }
			set { totallanes = value; }
		}

		public int Warning {
			get { return warning; }
			set { warning = value; }
		}

		public string Warningmsg {
			get { return warningmsg; }
			set { warningmsg = value; }
		}

		public double Width {
			get { return width; }
			set { width = value; }
		}

		public int RouteSeqNbr {
			get { return routeSeqNbr; }
			set { routeSeqNbr = value; }
		}
		#endregion Public Properties

		#region Encryption/Decryption
		/// 
		/// Method Header : public String getString()
		/// Objective : This method is used to pass the data from the DTO through URLs/ Hidden variable to the
		/// 			destination page in secured way
		/// Return type : String - It returns string of concatenated data from the DTO object
		/// 
		public String getString() {
			// Grows by concatenation to twenty-nine tokens, each followed by "##", so the result
			// ends with the separator.
			string tempString = "";
			DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
			try {
				// Null strings become "" and others are trimmed, so an Areaname of " ab " is
				// restored by setObject as "ab".
				tempString += dtoEncDec.stringEncryption(Areaname == null ? "" : Areaname.Trim()) + "##";
				// Constatus has no null check because an int always has a value; 0 is sent as "0".
				tempString += dtoEncDec.stringEncryption(Convert.ToString(Constatus)) + "##";
				tempString += dtoEncDec.stringEncryption(Contactinfo == null ? "" : Contactinfo.Trim()) + "##";
				// An unset date, DateTime.MinValue, is sent as an empty token, which setObject
				// maps straight back to MinValue.
				tempString += dtoEncDec.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
				tempString += dtoEncDec.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
				tempString += dtoEncDec.stringEncryption(Description == null ? "" : Description.Trim()) + "##";
				tempString += dtoEncDec.stringEncryption(Direction == null ? "" : Direction.Trim()) + "##";
				tempString += dtoEncDec.stringEncryption(Convert.ToString(Gvw)) + "##";
				tempString += dtoEncDec.stringEncryption(Convert.ToString(Height)) + "##";
				tempString += dtoEncDec.stringEncryption(Highwayname == null ? "" : Highwayname.Trim()) + "##";
				tempString += dtoEncDec.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
				tempString += dtoEncDec.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				tempString += dtoEncDec.stringEncryption(Convert.ToString(Length)) + "##";
				tempString += dtoEncDec.stringEncryption(Convert.ToString(Manualreview)) + "##";
				tempString += dtoEncDec.stringEncryption(Convert.ToString(Objectid)) + "##";
				tempString += dtoEncDec.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
				tempString += dtoEncDec.stringEncryption(Reason == null ? "" : Reason.Trim()) + "##";
				tempString += dtoEncDec.stringEncryption(Region == null ? "" : Region.Trim()) + "##";
				tempString += dtoEncDec.stringEncryption(Convert.ToString(RestrictionAdded)) + "##";
				tempString += dtoEncDec.stringEncryption(RestrictionEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RestrictionEffDt)) + "##";
				tempString += dtoEncDec.stringEncryption(RestrictionExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RestrictionExpDt)) + "##";
				tempString += dtoEncDec.stringEncryption(Convert.ToString(RouteUid)) + "##";
				tempString += dtoEncDec.stringEncryption(Convert.ToString(Shape)) + "##";
				tempString += dtoEncDec.stringEncryption(Status == null ? "" : Status.Trim()) + "##";
				tempString += dtoEncDec.stringEncryption(Convert.ToString(Totallanes)) + "##";
				tempString += dtoEncDec.stringEncryption(Convert.ToString(Warning)) + "##";
				tempString += dtoEncDec.stringEncryption(Warningmsg == null ? "" : Warningmsg.Trim()) + "##";
				tempString += dtoEncDec.stringEncryption(Convert.ToString(Width)) + "##";
				// RouteSeqNbr is the twenty-ninth token, read by setObject at index 28; with no X
				// and Y it sits two places earlier than in the point layout.
				tempString += dtoEncDec.stringEncryption(Convert.ToString(RouteSeqNbr)) + "##";
			} catch (Exception exception) {
				throw exception;
			}
			return tempString;
		}


		/// 
		/// Method Header : public Void setObject(String tempString)
		/// Objective : This method is used to pass the data to the DTO from the retrieved data from the
		/// 			URLs/ Hidden variable in secured way
		/// Return type : Void
		/// 
		public void setObject(String tempString) {
			// Must match the twenty-nine tokens getString produces.
			int size = 29;
			String[] data = new String[size];
			DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
			int i = 0;
			try {
				// stringDecryption gets the full string and the expected count. The assignments
				// below consume its result in exactly getString's order, one slot each.
				data = dtoEncDec.stringDecryption(tempString, size);
				// String slots take the token unchanged, so a value that was null before
				// serializing comes back as "".
				Areaname = data[i++];
				// Convert.ToInt32 gives 0 for a null token but throws FormatException for "" or
				// for non-digits.
				Constatus = Convert.ToInt32(data[i++]);
				Contactinfo = data[i++];
				// The Equals test consumes the token through i++, so data[i - 1] reparses that
				// same slot. CreateTs tests data[3], moves i to 4, then parses data[3]. An empty
				// token yields MinValue; a null token would make Equals throw.
				CreateTs = data[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[i - 1]);
				CreateUserid = data[i++];
				Description = data[i++];
				Direction = data[i++];
				// As with every double slot, a null token gives 0 and an empty one throws
				// FormatException.
				Gvw = Convert.ToDouble(data[i++]);
				Height = Convert.ToDouble(data[i++]);
				Highwayname = data[i++];
				LastUpdTs = data[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[i - 1]);
				LastUpdUserid = data[i++];
				Length = Convert.ToDouble(data[i++]);
				Manualreview = Convert.ToInt32(data[i++]);
				Objectid = Convert.ToInt32(data[i++]);
				OfficeId = data[i++];
				Reason = data[i++];
				Region = data[i++];
				RestrictionAdded = Convert.ToInt32(data[i++]);
				RestrictionEffDt = data[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[i - 1]);
				RestrictionExpDt = data[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[i - 1]);
				RouteUid = Convert.ToInt32(data[i++]);
				Shape = Convert.ToInt32(data[i++]);
				Status = data[i++];
				Totallanes = Convert.ToInt32(data[i++]);
				Warning = Convert.ToInt32(data[i++]);
				Warningmsg = data[i++];
				Width = Convert.ToDouble(data[i++]);
				// A null final token sets RouteSeqNbr to 0; otherwise the token must parse as an
				// int.
				RouteSeqNbr = data[i++]!=null?Convert.ToInt32(data[i - 1]):0;
			} catch (Exception exception) {
				throw exception;
			}
		}
		#endregion of Encryption/Decryption
	}
}
