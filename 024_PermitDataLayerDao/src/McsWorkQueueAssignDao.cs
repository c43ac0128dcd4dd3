/*
 * Declares storage and paging for work queue assignments as McsWorkQueueAssignDto, mostly scoped
 * by an int queue id. A single assignment is addressed by the pair of queue id and assign id. Grid
 * queries return a DataSet page and report the full row count through a ref int argument, and
 * separate count methods return a total directly.
 */
using System.Collections.Generic;
using System.Data;
using GenUtil.Dto.OO;
using System.Web.UI.WebControls;

namespace PermitDataLayer.Dao
{
    public interface McsWorkQueueAssignDao
    {
        int getMaxAssignId();
        void insertWorkQueueAssign(McsWorkQueueAssignDto mcsWorkQueueAssignDto);
        /// <summary>
        /// Both this and getWorkQueueAssignDto return a list for one queue id, while
        /// getPrimaryWorkQueueAssignDto returns a single DTO.
        /// </summary>
        List<McsWorkQueueAssignDto> getWorkAdditionalQueueAssignDtos(int queueId);
        List<McsWorkQueueAssignDto> getWorkQueueAssignDto(int queueId);
        McsWorkQueueAssignDto getPrimaryWorkQueueAssignDto(int queueId);
        void updateWorkQueueAssign(McsWorkQueueAssignDto mcsWorkQueueAssignDto);
        int getWorkQueueDtosCountForInquiry(int queueId);
        /// <summary>
        /// Takes a page index, page size, sort column and System.Web SortDirection; because
        /// totalCount is ref, the callee can write the full count back into the caller's variable.
        /// </summary>
        DataSet getWorkQueueAssignDtos(int pageindex, int pagesize, string sortexpression, SortDirection direction,
            ref int totalCount, int queueId);
        /// <summary>
        /// Same paging shape as getWorkQueueAssignDtos but with no queue id, and paired with the
        /// argument-free getDashBoardCount.
        /// </summary>
        DataSet getDashBoardAssignDtos(int pageindex, int pagesize, string sortexpression, SortDirection direction,
           ref int totalCount);
        /// <summary>
        /// Takes the whole DTO, whereas deleteWorkQueueAssignDto below takes only the (queueId,
        /// assignId) key pair.
        /// </summary>
        void deleteWorkQueueAssignLogically(McsWorkQueueAssignDto mcsWorkQueueAssignDto);
        int getDashBoardCount();
        List<string> getUsersInQueue(int queueId);
        McsWorkQueueAssignDto getWorkQueueAssignDto(int queueId, int assignId);
        void deleteWorkQueueAssignDto(int queueId, int assignId);
    }
}
