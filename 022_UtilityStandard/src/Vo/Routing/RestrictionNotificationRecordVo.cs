/*
 * Wraps a restriction notification record in a view object. The copy constructor moves the
 * record's key, status and audit values from the DTO into the inherited properties. Six further
 * properties hold the restriction type, application number, permit type, permit number, legal name
 * and email, and they are filled in separately. The nested BasicSupplementDetailVo then flattens a
 * populated record into a smaller set of permit key and contact values, so build it only after
 * those extra properties are set.
 */
using System;
using Utility.Standard.Dto.Routing;

namespace Utility.Standard.Vo.Routing
{
    public class RestrictionNotificationRecordVo : McsPrmtRstrNotifRecordDto
    {
        public RestrictionNotificationRecordVo()
        {        
        }
        /// <summary>
        /// Assigns each listed DTO value to the matching inherited property. A null argument throws
        /// NullReferenceException at the first read, and any DTO member not named here keeps its
        /// default on the new object.
        /// </summary>
        public RestrictionNotificationRecordVo(McsPrmtRstrNotifRecordDto mcsPrmtRstrNotifRecordDto)
        {
            UID1 = mcsPrmtRstrNotifRecordDto.UID1;
            RestrictionUpdateUID1 = mcsPrmtRstrNotifRecordDto.RestrictionUpdateUID1;

            AccountNbr = mcsPrmtRstrNotifRecordDto.AccountNbr;
            PermitCd = mcsPrmtRstrNotifRecordDto.PermitCd;
            PermitCcYy = mcsPrmtRstrNotifRecordDto.PermitCcYy;
            PermitMm = mcsPrmtRstrNotifRecordDto.PermitMm;
            SuppNo = mcsPrmtRstrNotifRecordDto.SuppNo;
            SuppSeqNbr = mcsPrmtRstrNotifRecordDto.SuppSeqNbr;
           
            EmailRestrictionInfo = mcsPrmtRstrNotifRecordDto.EmailRestrictionInfo;
            StatusInd = mcsPrmtRstrNotifRecordDto.StatusInd;
            CreateTs = mcsPrmtRstrNotifRecordDto.CreateTs;
            CreateUserId = mcsPrmtRstrNotifRecordDto.CreateUserId;
            LastUpdTs = mcsPrmtRstrNotifRecordDto.LastUpdTs;
            LastUpdUserId = mcsPrmtRstrNotifRecordDto.LastUpdUserId;

            OfficeId = mcsPrmtRstrNotifRecordDto.OfficeId;
            WorkStationId = mcsPrmtRstrNotifRecordDto.WorkStationId;
        }

        #region Class Properties
        /// <summary>
        /// Neither constructor sets this property, and BasicSupplementDetailVo does not carry it
        /// over.
        /// </summary>
        public string RestrictionType
        {
            get;set;
        }
        public int ApplicationNo
        {
            get;set;
        }
        public string PermitType
        {
            get;set;
        }
        public string PermitNbr
        {
            get;set;
        }
        public string LegalName
        {
            get;set;
        }
        public string EmailId
        {
            get;set;
        }
        /// <summary>
        /// A reduced view of one permit supplement that has no link back to the record it was built
        /// from.
        /// </summary>
        public class BasicSupplementDetailVo
        {
            #region Class Properties
            public int AccountNbr { get; set; }
            public string PermitCd { get; set; }
            public Int16 PermitCcYy { get; set; }
            public int SuppSeqNbr { get; set; }
            public Int16 SuppNo { get; set; }
            public Int16 PermitMm { get; set; }
            public int ApplicationNo { get; set; }
            public string PermitType { get; set; }
            public string PermitNbr { get; set; }
            public string LegalName { get; set; }
            public string EmailId { get; set; }
            #endregion

            public BasicSupplementDetailVo() 
            {}
            /// <summary>
            /// Reads the six permit key values inherited from the DTO plus five of the added
            /// properties. Anything not yet set on the source arrives as null or zero, because the
            /// values are read at construction time only.
            /// </summary>
            public BasicSupplementDetailVo(RestrictionNotificationRecordVo restrictionNotifRecordVo)
            {
                AccountNbr = restrictionNotifRecordVo.AccountNbr;
                PermitCd = restrictionNotifRecordVo.PermitCd;
                PermitCcYy = restrictionNotifRecordVo.PermitCcYy;
                PermitMm = restrictionNotifRecordVo.PermitMm;
                SuppNo = restrictionNotifRecordVo.SuppNo;
                SuppSeqNbr = restrictionNotifRecordVo.SuppSeqNbr;
                ApplicationNo = restrictionNotifRecordVo.ApplicationNo;
                EmailId = restrictionNotifRecordVo.EmailId;
                LegalName = restrictionNotifRecordVo.LegalName;
                PermitType = restrictionNotifRecordVo.PermitType;
                PermitNbr = restrictionNotifRecordVo.PermitNbr;
            }
        }
        #endregion
    }
}
