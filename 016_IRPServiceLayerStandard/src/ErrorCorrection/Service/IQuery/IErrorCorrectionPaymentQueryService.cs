/*
 * Declares payment and fee queries for corrections, keyed mostly by account, fleet number, expiry
 * year and month and a correction uid. Some also take a base jurisdiction string. Results come
 * back as DTO arrays or lists, as decimals for interest and admin fee, and as AppErrors from the
 * two validation methods.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery
{
        public interface IErrorCorrectionPaymentQueryService
        {
        CorrectionSupplementFeeDto[]  getSuppFeeFor(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth, int corUid);

                CodeTableDto getCodeTableDesc(string tableName, string tableCd);

                CorrectionVehicleFeeDto[] getJurisFees(int accountNbr, short fleetNbr, short fltExpCcYy, short fltExpMm, int corUid, string baseJuris);
                /// <summary>
                /// The key order here is account, fleet, month, year, the reverse of getJurisFees
                /// above, and a receipt date is also passed.
                /// </summary>
                decimal getInterest(int accountNbr, short fleetNbr, short fleetExpMm, short fleetExpYear, int corUid, System.DateTime reciptDt);

                /// <summary>
                /// Keyed by supplement number instead of a correction uid, with year before month.
                /// </summary>
                EntInvoiceDto getInvoiceDetails(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);

                SupplementDto[] searchNotPaidSupplements
                (int accountNbr, short fleetNo, short fleetExpCcyy, short suppNo);
                /// <summary>
                /// Takes an untyped ArrayList, so its element types are not checked at compile
                /// time, along with a decimal difference.
                /// </summary>
                AppErrors validate(PaymentDto paymentDto, System.Collections.ArrayList list, decimal difference);

         /// <summary>
         /// getPayment and getPaymentRefID share the same int parameter and PaymentDto return type,
         /// so only their names tell them apart.
         /// </summary>
         PaymentDto getPayment(int i);
         PaymentDto getPaymentRefID(int i);
         AppErrors validatePostPayment(SupplementDto supplementDto,SessionContext irpSessionContext);
         VehicleFeeDto[] getJurisFeesWithFinancialTransId(int financialTrans, string baseJuris);
        int getNewPayRefId();
        string getTvrNo(CorrectionRegistrantDto registrantDto, CorrectionVehicleSupplementDto vehicleSupplementDto);
        decimal getAdminFee(SessionContext irpSessionContext);
        /// <summary>
        /// Takes the same parameters as getJurisFees and returns the same element type.
        /// </summary>
        CorrectionVehicleFeeDto[] getJurisFeesFromORI(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid,string baseJuris);
        System.Collections.Generic.List<McsIrCorSupFeeUsdDto> getMcsIrCorSupFeeUsdDtos(int accountNbr, string admFeeType, short flExpCcyy, short flExpMm, short flNbr, int uid);
        System.Collections.Generic.List<CorrectionBaseVehFeesDto> getCorBaseVehFee(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid);
        System.Collections.Generic.List<CorrectionBaseVehFeesDto> getCorOriBaseVehFee(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid);
        /// <summary>
        /// Month comes before year here, and both a supplement number and a correction uid are
        /// taken.
        /// </summary>
        VehicleFeeDto getJurisFeesForErrorCorrection(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, short suppNbr, string juris,int corUid);

    }
}
