/*
 * Declares data-access operations for correction supplement fee records as
 * CorrectionSupplementFeeDto, keyed by account, fleet, expiration year and month, uid, supplement
 * number and admFeeType. Unlike insert, update and deleteAllSupplementFee return an int. One
 * method returns a decimal for an admFeeType over a date range.
 */
using System;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionSupplementFeeDao
    {
        void insert(CorrectionSupplementFeeDto correctionSupplementFeeDto);
        int update(CorrectionSupplementFeeDto correctionSupplementFeeDto);
        void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int uid, short suppNbr, string admFeeType);
        CorrectionSupplementFeeDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int uid, short suppNbr, string admFeeType);
        CorrectionSupplementFeeDto[] getSupplementFeeDetail(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int uid);
        void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int uid);
        /// <summary>
        /// The two getSuppFee overloads differ only by uid, which this first one does not take at
        /// all.
        /// </summary>
        CorrectionSupplementFeeDto getSuppFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string feeType);
        CorrectionSupplementFeeDto getSuppFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int uid, string feeType);
        /// <summary>
        /// The getSuppFeeFor overloads differ by the supplement number, which the second one leaves
        /// out.
        /// </summary>
        CorrectionSupplementFeeDto[] getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int corUid);
        CorrectionSupplementFeeDto[] getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, int corUid);
        /// <summary>
        /// Takes no uid, while deleteAllCorSupplementFee below adds uid and keeps the supplement
        /// number.
        /// </summary>
        int deleteAllSupplementFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// The only filters are the fee type and a fromDate to toDate window, with no account or
        /// fleet key.
        /// </summary>
        decimal getAuditSuppFeeByFeeType(string admFeeType, DateTime fromDate, DateTime toDate);
        void deleteAllCorSupplementFee(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int uid, short suppNbr);
    }
}
