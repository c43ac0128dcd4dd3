/*
 * Holds one row of point-restriction data as thirty fields with matching get/set properties, and
 * converts that row to and from a single string. getString turns each property into text, passes
 * it through DtoEncryptDecrypt.stringEncryption and appends "##" after it. setObject hands such a
 * string and the count 30 to stringDecryption, then assigns the returned array back to the
 * properties by position. The two methods agree only through field order and that count. Adding,
 * removing or moving a field means changing getString, setObject and the size constant together.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.Routing {
	/// 
	/// Purpose: Transfer data for MCS_PERMIT_POINT_RESTRICTIONS table
	///
	public class McsPermitPointRestrictionsDto {
		#region Private Properties
		/// <summary>
		/// Fields keep the language defaults until set: strings start null, numbers 0 and dates
		/// DateTime.MinValue. getString relies on MinValue to mark a date as unset.
		/// </summary>
		private string constatus;
		private string contactinfo;
		/// <summary>
		/// A MinValue here travels as an empty token and comes back as MinValue. Any other date
		/// goes out through StringUtil.DateTimeToString and back through
		/// StringUtil.ConvertToDateTime, so those two helpers must agree on one format.
		/// </summary>
		private DateTime createTs;
		private string createUserid;
		private string description;
		private string direction;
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
		private double x;
		private double y;
		private int routeSeqNbr;
		#endregion Private Properties

		#region Constructors
		/// 
		/// Default Constructor
		///
		public McsPermitPointRestrictionsDto() {
		}
		/// <summary>
		/// Reads every one of the thirty properties of the source into the matching field. A null
		/// argument raises NullReferenceException on the first read. String fields end up referring
		/// to the same instances as the source, which cannot change because strings are immutable.
		/// </summary>
		public McsPermitPointRestrictionsDto(McsPermitPointRestrictionsDto mcsPermitPointRestrictions) {
			constatus = mcsPermitPointRestrictions.Constatus;
			contactinfo = mcsPermitPointRestrictions.Contactinfo;
			createTs = mcsPermitPointRestrictions.CreateTs;
			createUserid = mcsPermitPointRestrictions.CreateUserid;
			description = mcsPermitPointRestrictions.Description;
			direction = mcsPermitPointRestrictions.Direction;
			gvw = mcsPermitPointRestrictions.Gvw;
			height = mcsPermitPointRestrictions.Height;
			highwayname = mcsPermitPointRestrictions.Highwayname;
			lastUpdTs = mcsPermitPointRestrictions.LastUpdTs;
			lastUpdUserid = mcsPermitPointRestrictions.LastUpdUserid;
			length = mcsPermitPointRestrictions.Length;
			manualreview = mcsPermitPointRestrictions.Manualreview;
			objectid = mcsPermitPointRestrictions.Objectid;
			officeId = mcsPermitPointRestrictions.OfficeId;
			reason = mcsPermitPointRestrictions.Reason;
			region = mcsPermitPointRestrictions.Region;
			restrictionAdded = mcsPermitPointRestrictions.RestrictionAdded;
			restrictionEffDt = mcsPermitPointRestrictions.RestrictionEffDt;
			restrictionExpDt = mcsPermitPointRestrictions.RestrictionExpDt;
			routeUid = mcsPermitPointRestrictions.RouteUid;
			shape = mcsPermitPointRestrictions.Shape;
			status = mcsPermitPointRestrictions.Status;
			totallanes = mcsPermitPointRestrictions.Totallanes;
			warning = mcsPermitPointRestrictions.Warning;
			warningmsg = mcsPermitPointRestrictions.Warningmsg;
			width = mcsPermitPointRestrictions.Width;
			x = mcsPermitPointRestrictions.X;
			y = mcsPermitPointRestrictions.Y;
			routeSeqNbr = mcsPermitPointRestrictions.RouteSeqNbr;
		}
		#endregion Constructors

		#region Public Properties
		public string Constatus {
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

		public double X {
			get { return x; }
			set { x = value; }
		}

		public double Y {
			get { return y; }
			set { y = value; }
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
			// Built by repeated concatenation. Each of the thirty tokens is followed by "##", the
			// last one included, so a non-empty result always ends with the separator.
			string tempString = "";
			DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
			try {
				// Null strings are sent as "" and others are trimmed. A Constatus of " ab "
				// therefore returns from setObject as "ab", and a null one returns as "" rather
				// than null.
				tempString += dtoEncDec.stringEncryption(Constatus == null ? "" : Constatus.Trim()) + "##";
				tempString += dtoEncDec.stringEncryption(Contactinfo == null ? "" : Contactinfo.Trim()) + "##";
				// DateTime.MinValue, the default for a date never set, is sent as an empty token,
				// so setObject can restore it without parsing.
				tempString += dtoEncDec.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
				tempString += dtoEncDec.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
				tempString += dtoEncDec.stringEncryption(Description == null ? "" : Description.Trim()) + "##";
				tempString += dtoEncDec.stringEncryption(Direction == null ? "" : Direction.Trim()) + "##";
				// Numeric properties cannot be null, so they are converted without a check; an int
				// of 0 is written as "0".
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
				tempString += dtoEncDec.stringEncryption(Convert.ToString(X)) + "##";
				tempString += dtoEncDec.stringEncryption(Convert.ToString(Y)) + "##";
				// RouteSeqNbr is the thirtieth and final token, which setObject reads at index 29.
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
			// Must equal the number of tokens getString writes: thirty here.
			int size = 30;
			String[] data = new String[size];
			DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
			int i = 0;
			try {
				// stringDecryption receives the whole string and the expected count. Every
				// assignment below reads its result strictly by position, so slot k must hold the
				// k-th value that getString wrote.
				data = dtoEncDec.stringDecryption(tempString, size);
				// String slots are assigned as they come, so a field that was null before
				// getString now holds "".
				Constatus = data[i++];
				Contactinfo = data[i++];
				// data[i++] tests the token and advances i, so data[i - 1] is that same token. For
				// CreateTs this tests data[2], leaves i at 3, and parses data[2]. An empty token
				// gives MinValue; a null token would make Equals throw, so a missing date has to
				// arrive as "".
				CreateTs = data[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[i - 1]);
				CreateUserid = data[i++];
				Description = data[i++];
				Direction = data[i++];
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
				X = Convert.ToDouble(data[i++]);
				Y = Convert.ToDouble(data[i++]);
				// A null final token sets RouteSeqNbr to 0; any other token must parse as an int
				// or FormatException is thrown.
				RouteSeqNbr = data[i++]!=null?Convert.ToInt32(data[i - 1]):0;
			} catch (Exception exception) {
				throw exception;
			}
		}
		#endregion of Encryption/Decryption
	}
}
