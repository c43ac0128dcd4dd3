/*
 * Declares the work-queue operations: paged and counted searches, reading and updating queue
 * entries and their cycle, inserting into the queue, approval, held-queue lookups, reassignment
 * and the building and sending of notification e-mails. The e-mail methods share EmailVo, which
 * one method returns and the others take and return. Queue insertion reports a reviewer back
 * through ref strings, and the notification method takes a reviewer name and e-mail as strings.
 */
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.Dto.vo;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;

namespace PermitServiceLayer.Service
{
    public interface ODWorkQueueService
    {
        /// <summary>
        /// totalCount is ref and must be assigned by the caller. isTimeOut is out, so
        /// implementations always set it on a normal return.
        /// </summary>
        DataSet getDsForWorkQueue(int pageindex, int pagesize, string sortexpression, SortDirection direction,  ref int totalCount, int accNo,
            int cvor, String NSCNo, string legalName, string dbaName, int appNo, DateTime appSubmitFromDate, DateTime appSubmitToDate,
            string permitVCENbr, DateTime permitFromEffDate, DateTime permitToEffDate, string createUser, string userType,
            string srvcloc, string PermitType, string applStatus, string WorkGroup, string PrimaryUser, string Approvalchk, string queuePriority, string queueType, bool viewallrecordsinQueue, bool ViewRecordsAssignedtoTheirWorkgrp, bool ViewRecordsAssignedtoThem, String tagname, out bool isTimeOut);

        int getWorkQueueDtosCountForInquiry(int accno, int applno, int cvor, String legalName, String srvcLoc, DateTime applDate, string applStatus,
                   string qPriority, string qtype, String permitType, String primWrkgrp, String primUser, string createUser, string NscNo, string Approvalchk, bool viewallrecordsinQueue, List<string> availableQTypes, List<string> defaultwrkgrp , bool ViewRecordsAssignedtoTheirWorkgrp, bool ViewRecordsAssignedtoThem);

        ODWorkQueueDto getWorkQueueDto(int queueId);
        List<string> getUsersInQueue(int queueId);
        //To Update Work queue
        AppErrors updateWorkQueue(SessionContext context, ODWorkQueueDto workQueueDto);

        int getNewWorkQueueCycle(int queueId);

        ODWorkQueueDto setWorkQueueDto(SessionContext context);

        /// <summary>
        /// reviewerName and reviewerEmailId are ref, so callers must initialise both and read them
        /// back after the call along with the Boolean result.
        /// </summary>
        Boolean insertinMcsWorkQueue(SessionContext context, WorkflowParamVo workflowParamVo, List<GenUtil.dto.McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos, bool QueueHoldDays_F, bool isElegibleForQueue, ODPermitDto odPermitDtoCurrent, ref string reviewerName, ref string reviewerEmailId);

        /// <summary>
        /// Takes both a list of assignments and a separate deleteList, so one call carries the
        /// assignments to keep and those to remove.
        /// </summary>
        void InserQueueAppoval(ODWorkQueueDto workQueueDto, McsWorkQueueAssignDto primaryMcsWorkQueueAssignDto, ODPermitDto permitDto, List<CommentDtoVO> commentList, List<McsWorkQueueAssignDto> mcsWorkQueueAssignDtos, List<McsWorkQueueAssignDto> deleteList, string primaryEmailid);

        List<int> getHoldedQueueIdForApproval(DateTime date);

        /// <summary>
        /// Unlike getHoldedQueueIdForApproval, this takes a list of queue ids to leave out of the
        /// result.
        /// </summary>
        List<int> getHoldedQueueIdForSubmit(DateTime date, List<int> ExcludeQueueids);

        EmailVo generateEmailVoForQueue(ODSupplementDto odsupplementdto, ODPermitDto odPermitDtoCurrent, SessionContext context);
        string generateAxleDesForEmailVo(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVosTemp, List<PermitAxleWgtDtoVo> PrevPermitAxleWgtDtoVos, bool isHighlight);
        string generateLoadDesForEmailVoForAnnaulProj(List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos, List<PermitLoadChartValDtoVo> PrevpermitLoadChartValDtoVos, bool isHighlight, string panelType);
        /// <summary>
        /// Takes an EmailVo, the type generateEmailVoForQueue returns, together with a reviewer
        /// name and e-mail string of the kind insertinMcsWorkQueue hands back by ref.
        /// </summary>
        void SendWorkQueueNotificationForNewPermitAssign(SessionContext context, EmailVo emailVo, ODSupplementDto odsupplementdto, string reviewerName, string emailId);

        /// <summary>
        /// applNbrs is a single string, whereas getWorkQueueDtoFromApplicationNbrs takes
        /// application numbers as a List&lt;int&gt;.
        /// </summary>
        AppErrors modifyWorkQueueAssignment(SessionContext context, string applNbrs, string assignToGroup, string assignToUser);

        List<ODWorkQueueDto> getWorkQueueDtoFromApplicationNbrs(List<int> applicationNbrs);

        /// <summary>
        /// Takes an EmailVo and returns one, so callers should use the returned instance.
        /// </summary>
        EmailVo setCommentsInEmailVo(ODSupplementDto odsupplementdto, EmailVo emailVo, McsPermitRouteDto mcsPermitRouteDto);
    }
}
