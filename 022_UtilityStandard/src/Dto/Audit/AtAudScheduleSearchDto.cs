/*
 * Holds a flat set of audit search values as plain get/set properties, with no conversion or
 * validation. Most string fields start as "" and the two dates start as DateTime.MinValue.
 * CaseNbr, OperationType and the two hearing flags have no initializer and start as null, so code
 * reading those four must allow for null.
 */
using System;

namespace Utility.Standard.Dto.Audit
{
    public class AtAudScheduleSearchDto
    {
        private int auditId;
        private int accountNbr;
        private int fleetNbr;
        /// <summary>
        /// The "" initializers mean these strings read as empty, not null, until something is
        /// assigned.
        /// </summary>
        private String accountName = "";
        private String cntyCd = "";
        /// <summary>
        /// DateTime cannot be null, so DateTime.MinValue stands for a date that has not been set.
        /// </summary>
        private DateTime selectionDt = DateTime.MinValue;
        private DateTime assignDt = DateTime.MinValue;
        /// <summary>
        /// Unlike the strings around it, this has no initializer and stays null until set.
        /// </summary>
        private String caseNbr;
        private String auditStatus = "";
        private String auditorName = "";
        private String applicationType = "";
        private String mileage = "";
        private String weight = "";
        private String sizeF = "";

        /// <summary>
        /// These three also have no initializer and default to null.
        /// </summary>
        private string operationType;
        private string frmlHearingReqF;
        private string inFrmlHearingReqF;

        /// <summary>
        /// Starting values come only from the field initializers above.
        /// </summary>
        public AtAudScheduleSearchDto()
        { }
        public int AuditID
        {
            get { return auditId; }
            set { auditId = value; }
        }
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        public int FleetNbr
        {
            get { return fleetNbr; }
            set { fleetNbr = value; }
        }
        public String AccountName
        {
            get { return accountName; }
            set { accountName = value; }
        }
        public String CntyCd
        {
            get { return cntyCd; }
            set { cntyCd = value; }
        }
        public DateTime SelectionDt
        {
            get { return selectionDt; }
            set { selectionDt = value; }
        }
        public DateTime AssignDt
        {
            get { return assignDt; }
            set { assignDt = value; }
        }
        public String CaseNbr
        {
            get { return caseNbr; }
            set { caseNbr = value; }
        }
        public String AuditStatus
        {
            get { return auditStatus; }
            set { auditStatus = value; }
        }
        public String AuditorName
        {
            get { return auditorName; }
            set { auditorName = value; }
        }
        public String ApplicationType
        {
            get { return applicationType; }
            set { applicationType = value; }
        }
        public String Mileage
        {
            get { return mileage; }
            set { mileage = value; }
        }
        public String Weight
        {
            get { return weight; }
            set { weight = value; }
        }
        public String SizeF
        {
            get { return sizeF; }
            set { sizeF = value; }
        }

        public string OperationType
        {
            get
            {
                return operationType;
            }

            set
            {
                operationType = value;
            }
        }

        public string FrmlHearingReqF
        {
            get
            {
                return frmlHearingReqF;
            }

            set
            {
                frmlHearingReqF = value;
            }
        }

        public string InFrmlHearingReqF
        {
            get
            {
                return inFrmlHearingReqF;
            }

            set
            {
                inFrmlHearingReqF = value;
            }
        }
    }
}
