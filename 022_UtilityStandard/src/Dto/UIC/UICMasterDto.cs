/*
 * Holds a record of twelve values: id, interface type, operation, request and response text,
 * return status, failure code and reason, last-update time and user, workstation and office. Each
 * property passes straight through to a private field. The copy constructor moves all twelve, so a
 * new field must be copied there as well or copies will silently lose it.
 */
using System;

namespace Utility.Standard.Dto.UIC
{
    public class UICMasterDto
    {
        private long uid;
        private string interfaceType;
        private string operation;
        private string requestXml;
        private string returnStatus;
        private string failureCode;
        private string failureReason;
        private string responseXml;
        private DateTime lastupdts;
        private string lastupduser;
        private string workstation;
        private string officeId;


        public long UID
        {
            get { return uid; }
            set { uid = value; }
        }

        public string InterfaceType
        {
            get { return interfaceType; }
            set { interfaceType = value; }
        }

        public string Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        public string RequestXml
        {
            get { return requestXml; }
            set { requestXml = value; }
        }

        public string ReturnStatus
        {
            get { return returnStatus; }
            set { returnStatus = value; }
        }

        public string FailureCode
        {
            get { return failureCode; }
            set { failureCode = value; }
        }

        public string FailureReason
        {
            get { return failureReason; }
            set { failureReason = value; }
        }

        public string ResponseXml
        {
            get { return responseXml; }
            set { responseXml = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastupdts; }
            set { lastupdts = value; }
        }

        public string LastUpdUser
        {
            get { return lastupduser; }
            set { lastupduser = value; }
        }

        public string WorkStation
        {
            get { return workstation; }
            set { workstation = value; }
        }

        /// <summary>
        /// Leaves every string null, UID at 0 and LastUpdTs at DateTime.MinValue.
        /// </summary>
        public UICMasterDto()
        {
            
        }
        /// <summary>
        /// Copies each of the twelve properties from uicMasterDto. Strings are immutable and
        /// DateTime is a value type, so later changes to one object never show through the other. A
        /// null argument throws NullReferenceException on the first read.
        /// </summary>
        public UICMasterDto(UICMasterDto uicMasterDto)
        {
            FailureCode = uicMasterDto.FailureCode;
            FailureReason = uicMasterDto.FailureReason;
            InterfaceType = uicMasterDto.InterfaceType;
            LastUpdTs = uicMasterDto.LastUpdTs;
            LastUpdUser = uicMasterDto.LastUpdUser;
            OfficeId = uicMasterDto.OfficeId;
            Operation = uicMasterDto.Operation;
            RequestXml = uicMasterDto.RequestXml;
            ResponseXml = uicMasterDto.ResponseXml;
            ReturnStatus = uicMasterDto.ReturnStatus;
            UID = uicMasterDto.UID;
            WorkStation = uicMasterDto.WorkStation;
        }

        /// <summary>
        /// Declared after the constructors but still copied there, like the other eleven values.
        /// </summary>
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
    }
}
