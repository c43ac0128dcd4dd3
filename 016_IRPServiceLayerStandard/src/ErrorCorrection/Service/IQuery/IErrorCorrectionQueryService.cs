/*
 * Declares error-correction queries. Open-edit and future-supplement checks take a SessionContext
 * and a path and return AppErrors. Other members look up corrections and supplements by fleet key
 * or correction uid. Two paged searches return a DataSet; they take a start index, a sort
 * expression and direction and a page size, and pass the full match count back through a ref int.
 */
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery
{
    public interface IErrorCorrectionQueryService
    {

        AppErrors checkOpenEditForErrorCorrection(SessionContext irpSessionContext, string path);
        AppErrors checkCorrectionOpenEdit(SessionContext irpSessionContext, string path, string baseJuris);
        AppErrors validate(CorrectionDto correctionDto);
        AppErrors checkFutureSupp(SessionContext irpSessionContext, int vehId, string path, string baseJuris);
        SupplementDto[] fetchSupplementForErrorCorrection(int accountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm, short SuppNo);
        CorrectionDto[] serchErrorCorrection(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        CorrectionDto getCorDetails(int corUid);

        /// <summary>
        /// totalCount is ref, so the caller must assign it before the call; it carries the total
        /// back alongside the one page held in the DataSet.
        /// </summary>
        DataSet searchErrorCorrectionInquiry(
            int accountNbr, 
            short fltNbr,
            short fltExpCcYy, 
            short flExpMM,
            DateTime paymentDtFrm, 
            DateTime paymentDtTo, 
            int corUid,
            int currentindex,
            string sortExpression, 
            SortDirection SortDirection, 
            int count, 
            ref int totalCount);
        CorrectionDto getCorrectionDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm);

        /// <summary>
        /// Returns a single AppError, not the AppErrors collection the other checks use.
        /// </summary>
        AppError checkForXFFSupplement(SessionContext irpSessionContext);
        #region Added as part of IRP-883;

        /// <summary>
        /// Parameter order differs from the inquiry search above: block size comes before ref
        /// totalCount, and the current index comes last.
        /// </summary>
        System.Data.DataSet fetchSupplementForErrorCorrectionWithPaging(
             int accountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm, short SuppNo,
             string operationLevel, string sortExpression, SortDirection sortDirection, int blockSize, ref int totalCount,
             int currentIndex);

        #endregion
        #region Added as part of IRP-883;

        /// <summary>
        /// Looks up by invoice number alone, with no fleet key.
        /// </summary>
        CorrectionDto fetchAuditDetailsWithInvoice(int invoiceNbr);

        #endregion
    }

}
