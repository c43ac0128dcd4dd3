/*
 * Declares inventory record writes: inserts over start and end indexes, single and bulk updates,
 * deletion, and inventory batch records with their status updates.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using System;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsInventoryCommandService
    {
        /// <summary>
        /// Unlike the plain insert below, the batch variant takes a BatchLogger by ref, a uid and a
        /// SessionContext; the plain insert takes suffix and lenth strings instead.
        /// </summary>
        void insertMcsInventoryDtoForBatch(McsInventoryDto mcsInventoryDto, int startInd, int endInd, string prefix, ref BatchLogger batchlogger, int uidNo, SessionContext context);
        void insertMcsInventoryDto (McsInventoryDto mcsInventoryDto,int startInd,int endInd, string prefix, string suffix, string lenth);
        void updateMcsInventoryDto (McsInventoryDto mcsInventoryDto);
        /// <summary>
        /// Takes every field as a separate argument, with start and end ints alongside prefix and
        /// suffix, plus a groupId.
        /// </summary>
        void updateBulkMcsInventoryDto(String prod_type , int prod_exp_ccyy , String  prefix , String  suffix , int start , int end , String ProdStatusInd , String UserIdInv , String PlateIssueLocInd , DateTime ProdIssueDt , DateTime StatusEffDt , DateTime LastUpdTs , String LastUpdUserid , String workstationId , String appType,int  groupId);
        void deleteMcsInventoryDto(string prodCntlNbr, string prodType);
        void insertMcsInventoryBatch(McsInventoryBatchDto mcsInventoryBatchDto);
        void updateStatusOfMcsInventoryBatch(McsInventoryBatchDto mcsInventoryBatchDto);
        /// <summary>
        /// Sets a batch status from a uid and a status string, where
        /// updateStatusOfMcsInventoryBatch takes a whole McsInventoryBatchDto.
        /// </summary>
        void updateStatusMcsInventoryBatch(int uidNO ,string status, SessionContext context);
    }
}
