/*
 * Declares reads of work-queue history: a last-updated DataSet keyed by application number,
 * history DTOs and a paged DataSet keyed by queue id, and a filtered count.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;

namespace PermitServiceLayer.Service
{
    public interface ODWorkQueueHistService
    {
        DataSet getQueueLastUpdatedDT(int applicationNo);
        List<ODWorkQueueHistDto> getWorkQueueHistDto(int queueId);

        /// <summary>
        /// totalCount is ref and must be assigned before the call. Unlike the count method below,
        /// this method filters only by queueid.
        /// </summary>
        DataSet getDsWorkQueueHistForInquiry(int pageindex, int pagesize, string sortexpression, SortDirection direction, ref int totalCount,int queueid);


        int getWorkQueueHistDtosCountForInquiry(int can, int permitNbr, int usdot, string permitStatus,short suppno, string clerkName, string issuedTo,
                                                string platenbr, string titlenbr, string permitDate, int invoiceno, bool viewallrecordsinQueue, List<string> availableQTypes,short permitMm);
    }
}
