/*
 * Holds one row of the UICMaster table as thirteen private fields, each behind a plain property,
 * with no validation. Besides the empty constructor, a copy constructor builds a second instance
 * from an existing one, property by property. The record pairs a request and a response XML string
 * with status and failure details, plus who last updated it, from where and when.
 */
using System;

namespace GenUtil.Dto
{
	///<summary>
	///This Dto encapsulates the UICMaster Table.
	///The properties of this Dto can be mapped to any of the field in the form.
	///</summary>
	public class UICMasterDto
	{
		private long uid;
		public long UID
		{
			get { return uid; }
			set { uid = value; }
		}
		private string interfaceType;
		public string InterfaceType
		{
			get { return interfaceType; }
			set { interfaceType = value; }
		}
		private string operation;
		public string Operation
		{
			get { return operation; }
			set { operation = value; }
		}
		private string requestXml;
		public string RequestXml
		{
			get { return requestXml; }
			set { requestXml = value; }
		}
		private string returnStatus;
		public string ReturnStatus
		{
			get { return returnStatus; }
			set { returnStatus = value; }
		}
		private string failureCode;
		public string FailureCode
		{
			get { return failureCode; }
			set { failureCode = value; }
		}
		private string failureReason;
		public string FailureReason
		{
			get { return failureReason; }
			set { failureReason = value; }
		}
		private string responseXml;
		public string ResponseXml
		{
			get { return responseXml; }
			set { responseXml = value; }
		}
		/// <summary>
		/// Stays at DateTime.MinValue until set, since it cannot be null.
		/// </summary>
		private DateTime lastupdts;
		public DateTime LastUpdTs
		{
			get { return lastupdts; }
			set { lastupdts = value; }
		}
		private string lastupduser;
		public string LastUpdUser
		{
			get { return lastupduser; }
			set { lastupduser = value; }
		}
		private string workstation;
		public string WorkStation
		{
			get { return workstation; }
			set { workstation = value; }
		}
		private string supportUserId;
		public string SupportUserId
		{
			get { return supportUserId; }
			set { supportUserId = value; }
		}

	    private string officeId;
		public string OfficeId
		{
			get { return officeId; }
			set { officeId = value; }
		}
        

		#region Constructor
		
		public UICMasterDto()
		{
		}

		///<summary>
		///This is a "copy" constructor for UICMasterDto.  Its used to
		///"clone" the UICMasterDto object
		///</summary>    
		public UICMasterDto(UICMasterDto uicMasterDto)
		{
			// Copies all thirteen properties. Because each is a string, long or DateTime, the copy
			// shares no mutable state, and changing it leaves the source untouched. A null
			// argument throws NullReferenceException here. A field added to the class stays at its
			// default in copies until a matching line is added below.
			this.FailureCode = uicMasterDto.FailureCode;
			this.FailureReason = uicMasterDto.FailureReason;
			this.InterfaceType = uicMasterDto.InterfaceType;  			
			this.LastUpdTs = uicMasterDto.LastUpdTs;  			
			this.LastUpdUser = uicMasterDto.LastUpdUser;  			
			this.OfficeId = uicMasterDto.OfficeId;  			
			this.Operation = uicMasterDto.Operation;  			
			this.RequestXml = uicMasterDto.RequestXml;  			
			this.ResponseXml = uicMasterDto.ResponseXml;  			
			this.ReturnStatus = uicMasterDto.ReturnStatus;  			
			this.UID = uicMasterDto.UID;  			
			this.WorkStation = uicMasterDto.WorkStation;  	
			this.SupportUserId = uicMasterDto.SupportUserId;
		}
		#endregion Constructor
	}
}
