/*
 * Declares work queue assignment operations. Assignments are inserted under a session and read per
 * queue as lists, as single records or as paged DataSets, and they can be updated, bulk deleted,
 * or shown in dashboard and history views. Paged methods take a page index, a page size, a sort
 * expression and a SortDirection, and they return the full row count through a ref parameter.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;

namespace PermitServiceLayer.Service
{
    public interface McsWorkQueueAssignService
    {
        int getMaxAssignId();
        void insertinMcsWorkQueueAssign(SessionContext context, McsWorkQueueAssignDto mcsWorkQueueAssignDto);
        /// <summary>
        /// totalCount is ref, so after the call the caller's variable holds the overall count, not
        /// just the rows on the page.
        /// </summary>
        DataSet getWorkQueueAssignDtos(int pageIndex, int pagesize, string sortExpression, SortDirection direction, ref  int totalCount, int queueId);
        /// <summary>
        /// This method and getWorkQueueAssignDtos below both take only a queue id and return a
        /// list. They differ by name alone, so callers must keep them apart.
        /// </summary>
        List<McsWorkQueueAssignDto> getWorkQueueAssignDto(int queueId);

        // Loads the primary user for the queue.
        McsWorkQueueAssignDto getPrimaryWorkQueueAssignDto(int queueId);

        List<McsWorkQueueAssignDto> getWorkQueueAssignDtos(int queueId);
        void updateWorkQueueAssign(McsWorkQueueAssignDto mcsWorkQueueAssignDto);
        void deleteWorkQueueAssign(List<McsWorkQueueAssignDto> deleteList);

        int getWorkQueueDtosCountForInquiry(int AssignId);
        //for the dashboard
        DataSet getDashBoardAssignDtos(int pageindex, int pagesize, string sortexpression, SortDirection direction, ref int TotalRecordCount, out bool isTimeOut);
        int getDashBoardCount();
        void insertCommentList(List<CommentDtoVO> commentList);

        List<string> getUsersInQueue(int queueId);

        DataSet GetMscWorkQueueAssignHistoryDs(int pageindex, int pagesize, string sortexpression, SortDirection direction, ref  int totalCount, int queueid);

        /// <summary>
        /// Adds assignId to the queue id and returns one DTO, where the single-argument overload
        /// returns a list.
        /// </summary>
        McsWorkQueueAssignDto getWorkQueueAssignDto(int queueId, int assignId);

    }
}
