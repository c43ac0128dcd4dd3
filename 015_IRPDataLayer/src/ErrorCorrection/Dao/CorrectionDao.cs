/*
 * Declares the data access contract for correction records keyed by account, fleet number, fleet
 * expiry year and month and correction id. It covers insert, update, delete, single and array
 * lookups, a refund update and an inquiry search that returns a DataSet. getCorUid takes no
 * arguments and returns an int, while other lookups address a correction by its correction id
 * alone, by invoice number, or by the key plus a supplement number.
 */
using System; 
using System.Data;
using Utility.Standard.Dto.Errorcorrection;  
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.ErrorCorrection.Dao
{
public interface CorrectionDao
{ 
    void insert(CorrectionDto correctionDto);

    void update(CorrectionDto correctionDto);

    void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);

    CorrectionDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);

    int getCorUid();

    CorrectionDto[] searchErrorCorrection(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,
        int corUid);

    /// <summary>
    /// The inquiry search takes a payment date range, a paging window (currentindex, count) and a
    /// sort column and direction; totalCount is passed by ref so an implementation can hand a
    /// second result back alongside the DataSet.
    /// </summary>
    DataSet searchErrorCorrectionInquiry(int accountNbr, short fltNbr, short fltExpCcYy, short flExpMM, DateTime paymentDtFrm,
    DateTime paymentDtTo, int corUID, int currentindex, string sortExpression, SortDirection SortDirection, int count, 
        ref int totalCount);

    CorrectionDto getCorDetails(int corUid);

    void updateRefund(CorrectionDto correctionDto);

    CorrectionDto[] getForMultipleInvoice(int accountNbr, short fltNbr, short fltExpCcYy);
                
    CorrectionDto getCorrectionDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm); 

    CorrectionDto getCorrectionDetailsForTransmittal(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,
        short corSupNbr);   
  
    CorrectionDto fetchAuditDetailsWithInvoice(int invoiceNbr);
}
}
