/*
 * Declares document lookups and document-management operations. It fetches document records and
 * their relation rows for Irp, Cpars and Ifta keys, and checks whether documents exist for a fleet
 * supplement or vehicle. It also searches documents in paged DataSets and builds redirection URLs
 * for scan, view, upload and download. The DMS members return AppErrors and hand their main result
 * back through out or ref parameters, so a caller checks the AppErrors and then reads the URL,
 * reference number or lists. The four getDmsRedirectionUrlForScanUsingWebService overloads differ
 * in which lists they take by ref, and one of them also drops appType, module and moduleKey.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IDocumentQueryService
    {   
        
        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoList(int accountNbr, short FltNbr, short suppNbr ,short fltExpYear, short fltExpMonth,string moduleName);

        McsDocumentDto getMcsDocumentDto(int docNbr);

        /// <summary>
        /// queueId is taken as Int64, unlike the int docNbr of the lookup above.
        /// </summary>
        McsDocumentDto getMcsDocumentDtoByQueueId(Int64 queueId);

        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithVehId(int accountNbr, int fltNbr,int year,int month,int suppNbr,int vehId,string moduleName);

        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListForDelVeh(int accountNbr, int fltNbr, int year, int month, int suppNbr, int vehId, string moduleName);

         /// <summary>
         /// Returns Boolean; suppType and requiredDocStatus add filters beyond the fleet supplement
         /// key.
         /// </summary>
         Boolean checkForDocuments(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn,string moduleName,string suppType,string requiredDocStatus);

         List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(int accountNbr,int year,string permitCd,int seqNbr,int suppNbr,string permitNo,short permitMm, string moduleName);

         Boolean CheckDocumentForCredential(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn);

         McsDocumentRelIrpDto getMcsDocumentRelIrpDto(int docNbr);

         List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListForAccount(int accountNbr, string moduleName);

         List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListForFleet(int accountNbr, short FltNbr, short fltExpYear, short fltExpMonth, string moduleName);

         Boolean CheckDocumentForCredentialForVehicle(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn, int vehId);

         List<McsCommentRelIrpDto> getDocumentListForInvoice(int accNo, short flNo, short flExpYr, short supNo, int vehId);

         Boolean CheckDocumentOutStandingForCredential(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn);

         /// <summary>
         /// A paged list rather than a DataSet: pageNbr and pageSize select the page, and
         /// totalCount is passed by ref.
         /// </summary>
         List<McsDocumentTrackingVO> getMcsDocumentTrackingVos(int accountNbr, int fltNbr, int year, int month, int suppNbr, int vehId, string documentStatus, string SortExpression, SortDirection SortDirection, int pageNbr, int pageSize ,ref int totalCount);

         List<McsDocumentRelIrpDto> getMcsDocumentRelIrpLastUpdateDtoList(int accountNbr, int FltNbr, int fltExpYear, int fltExpMonth, int vehicleID, string documentType);

         /// <summary>
         /// accountNbr and applicationNbr are nullable ints, so null is a valid argument. The
         /// overload below adds dbaName and the paging arguments.
         /// </summary>
         DataSet getDataSetForDocumentUpdateSearch(int? accountNbr, string permitCd, int? applicationNbr, string legalName);

         DataSet getDataSetForDocumentUpdateSearch(int? accountNbr, string permitCd, int? applicationNbr, string legalName, string dbaName, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);

         /// <summary>
         /// dmsRedirectionUrl is an out parameter, so an implementation must assign it on every
         /// normal return path, including those that report errors through AppErrors.
         /// </summary>
         AppErrors getDmsRedirectionUrlForScan(SessionContext context, List<McsDocumentDto> documents, string appType, string module, string moduleKey, out string dmsRedirectionUrl);

         /// <summary>
         /// This overload passes its documents by ref as DocumentsVo; the overloads below take
         /// McsDocument lists by ref instead. Because the lists are passed by ref, an
         /// implementation can both read and replace the caller's list.
         /// </summary>
         AppErrors getDmsRedirectionUrlForScanUsingWebService(SessionContext context, string appType, string module, string moduleKey, out string dmsRedirectionUrl, ref List<DocumentsVo> documents);

         AppErrors getDmsRedirectionUrlForScanUsingWebService(SessionContext context, string appType, string module, string moduleKey, out string dmsRedirectionUrl, ref List<McsDocumentDto> mcsDocumentDtoList, ref List<McsDocumentRelIrpDto> mcsDocumentRelIRPDtoList);

         AppErrors getDmsRedirectionUrlForScanUsingWebService(SessionContext context, out string dmsRedirectionUrl, ref List<McsDocumentTrackingVO> mcsDocumentTrackingVOList);

         AppErrors getDmsRedirectionUrlForScanUsingWebService(SessionContext context, string appType, string module, string moduleKey, out string dmsRedirectionUrl, ref List<McsDocumentDto> mcsDocumentDtoList, ref List<McsDocumentRelIftaDto> mcsDocumentRelIftaDtoList);

         AppErrors getDmsRedirectionUrlForView(SessionContext context, Int64 documentNo, out string dmsRedirectionUrl);

         string getDMSUrlPopup(string fromWeb, string uId, string userLocationId, string pId, string opr, string[] queueIdArray, string documentNo);

         /// <summary>
         /// docRefNo comes back through out as an Int64 alongside the AppErrors; queueId and
         /// linkedQueueId are both Int64.
         /// </summary>
         AppErrors uploadFileToDMSUsingWebService(SessionContext context, string filePath, Int64 queueId, Int64 linkedQueueId, out Int64 docRefNo);

         McsDocumentRelIftaDto getMcsDocumentRelIftaDtoByDocNbr(int DocumentNbr);

         List<McsDocumentRelIftaDto> getMcsDocumentRelIftaDtoByTaxReturn(int can, int fleetNbr, int returnYear, int returnQtr, int amendmentNbr, string FuelType, string moduleName);

         List<McsDocumentRelIftaDto> getMcsDocumentRelIftaDtoBySupplement(int can, int fleetNbr, int flExpCCyy, int supplementNbr, string moduleName);

         DataSet getDataSetForDocumentUpdateSearchBySupplement(int can, int fleetNo, int flExpCcyy, int supNo, int tin, string outstandingOnlyF, string sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount);

         List<DocumentsVo> getDocumentsVosForAuditTracking(int accountNbr, int vehId);

         List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListForSeparateDoc(int accountNbr, int fltNbr, int year, int month, int suppNbr, string docType, string DocStatus, string moduleName);

         /// <summary>
         /// pathList is an out list, so the implementation assigns it before returning.
         /// </summary>
         AppErrors downloadFileFromDMS(SessionContext context, string documentNbr,out List<string> pathList);

    }
}
