/*
 * Declares clearing-house queries: customer and fee lookups per supplement, error lists, building
 * a customer history record, uploading a clearing-house file, and a paged search. The upload
 * returns a BatchResponse and also reports its details through ref lists.
 */
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Collections.Generic;
using System.Data;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IClearingHouseQueryService
    {
        McsIrClrCustDto getMcsIrClrCustDto(string base_jur, int ChAccount);        
        List<ClearFeeDto> getClearFeeDtosBySupNJur(int CRSAccountNo, short fleetNo, short fltExpCCYY, short fltExpMM, short suppNo, DateTime paymentDate);        
        List<McsIrClrErrorsDto> getMcsIrClrErrorsDtos(int CRSaccountNo, short fleetNo, short fltExpCCYY, short suppNbr, DateTime payDate);
        McsIrClrCustHistDto SetCustomerHistoryInformation(McsIrClrCustDto mcsIrClrCustDto, SessionContext sessionContext);
        /// <summary>
        /// totalDetail and exception_40000_Dtos are ref, so the implementation may replace the
        /// caller's list objects, not just add to them. Each detail row is a seven-field tuple.
        /// </summary>
        BatchResponse uploadClearingHouseFile(string filePath, SessionContext batchContext, BatchLogger logger, BatchResponse batchResponse, ref List<Tuple<int, short, string, string, string, string, string>> totalDetail,ref List<Exception_40000_Dto> exception_40000_Dtos);
        /// <summary>
        /// Paging uses currentindex and count, and ref totalCount returns the full match count
        /// alongside the DataSet page.
        /// </summary>
        DataSet getCHUploadSearchtDS(int month, int year, string recordStatus, string errCode, string base_jur, int CHAccount, int CRSAccount, int tin, int usdotno, 
           int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
    }
}
