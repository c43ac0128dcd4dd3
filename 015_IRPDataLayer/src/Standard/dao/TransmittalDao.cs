/*
 * Declares the transmittal data operations. It inserts and updates header, detail, mileage and
 * vehicle records. It looks them up by jurisdiction or by supplement and computes summary totals.
 * It also clears and refills recap data for a date range. Many members take the same key of
 * account number, fleet number, fleet expiry year and month, supplement number and a jurisdiction
 * code, so rows read through one member can be matched with rows read through another. Two members
 * take a whole DataTable for bulk loading instead of one DTO at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;


namespace IRPDataLayer.Standard.Dao
{
    public interface TransmittalDao
    {
        Int32 insertTrasmittalHeader(TransmittalHeaderDetailDto transmittalHeaderDto);


        /// <summary>
        /// Overloaded with the next member: this one takes the combined TransmittalHeaderDetailDto
        /// and the other takes a TransmittalDetailDto, so the compile-time type of the argument
        /// decides which one runs.
        /// </summary>
        Int32 insertTransmittalDetail(TransmittalHeaderDetailDto transmittalDetailDto);

        Int32 insertTransmittalDetail(TransmittalDetailDto transmittalDetailDto);


        Int32 insertTransmittalMileageDetail(TransmittalMileageDto transmittalMileageDto);


        Int32 insertTransmittalVehicleDetail(TransmittalVehicleDto transmittalVehicleDto);

        string getJurisdictionName(string jurisCode);

        UniformTransmittalNoticeDto[] getUniformTransmittalNoticeDetailsByJur(string juris);

        TransmittalDetailDto[] getTransmittalDetailsByJur(string juris);

        /// <summary>
        /// The expiry parameters are spelled fleetExpyr and fleetExpMnth here, but they hold the
        /// same positions as in the neighbouring members: year before month, all Int16, so a
        /// swapped pair still compiles.
        /// </summary>
        Int32 getTotNoOfVehForCurrSupp(Int32 accountNo, Int16 fleetNo, Int16 fleetExpyr, Int16 fleetExpMnth, Int16 supNo, string juris);

        Decimal getTotMileageForCurrSupp(Int32 accountNo, Int16 fleetNo, Int16 fleetExpYr, Int16 fleetExpMnth, Int16 supNo, string juris);

        TransmittalHeaderDetailDto[] getHeaderDetailsByJur(string juris, Char actionCode);

        TransmittalHeaderDetailDto[] getHeaderDetailsByMaxJur(Char actionCode);

        TransmittalMileageDto[] getMileageDetailsForCurrentSupp(Int32 accountNo, Int16 fleetNo, Int16 fleetExpYr, Int16 fleetExpMnth, Int16 supNo, string juris);

        TransmittalVehicleDto[] getVehicleDetailsForCurrentSupp(Int32 accountNo, Int16 fleetNo, Int16 fleetExpYr, Int16 fleetExpMnth, Int16 supNo, string juris);

        TransmittalHeaderDetailDto[] getDistinctJur();

        Decimal getDetailsForSummaryReport(Char actionCode, string juris);

        /// <summary>
        /// Takes two jurisdiction strings: juris in the usual key position and detailJuris after
        /// it. Both are strings, so passing them in the wrong order compiles without any error.
        /// </summary>
        Decimal getTotCreditAmtForCurrDetailJuris(Int32 accountNo, Int16 fleetNo, Int16 fleetExpyr, Int16 fleetExpMnth, Int16 supNo, string juris, string detailJuris);

        /// <summary>
        /// Unlike the credit-amount member above, this one takes only detailJuris and has no juris
        /// parameter.
        /// </summary>
        Decimal getDiffAuditedFeeAndOriginalFees(Int32 accountNo, Int16 fleetNo, Int16 fleetExpyr, Int16 fleetExpMnth, Int16 supNo, string detailJuris);

        UniformTransmittalNoticeDto[] getAuditUniformTransmittalNoticeDetailsByJur(string juris);

        TransmittalHeaderDetailDto[] getDistinctAccountsForRemittedBatch();

        void deleteRecapDetail();

        void deleteRecapHeader();

        void deleteRecapMlg();

        void deleteRecapVeh();

        void insertRecapDetailforAudit(DateTime fromdate, DateTime todate);

        void insertRecapDetailforErrorCorrection(DateTime fromdate, DateTime todate);

        Dictionary<string, DateTime> getFromToDate();

        TransmittalHeaderDetailDto getTransmittalHeaderDetailDto(Int32 accountNbr, Int16 fltNbr, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, string jur);

        TransmittalDetailDto getTransmittalDetailDto(Int32 accountNbr, Int16 fltNbr, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, string jur);

        /// <summary>
        /// Takes detailJur before jur, the reverse of the order in
        /// getTotCreditAmtForCurrDetailJuris. Check the order when copying a call from one to the
        /// other.
        /// </summary>
        TransmittalMileageDto getTransmittalMileageDto(Int32 accountNbr, Int16 fltNbr, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, string detailJur, string jur);

        /// <summary>
        /// Adds vehId to the supplement key. getTransmittalVehicleDtos below takes the same key
        /// without vehId and returns a List instead of one DTO.
        /// </summary>
        TransmittalVehicleDto getTransmittalVehicleDto(Int32 accountNbr, Int16 fltNbr, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, string jur, int vehId);

        void updateTransmittalDetailDto(TransmittalDetailDto transmittalHeaderDto);

        void updateTransmittalMileageDto(TransmittalMileageDto transmittalMileageDto);

        void updateTransmittalVehicleDto(TransmittalVehicleDto transmittalVehicleDto);

        List<TransmittalVehicleDto> getTransmittalVehicleDtos(Int32 accountNbr, Int16 fltNbr, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, string jur);

        List<SupplementDto> getDistinctsSupplement();

        List<TransmittalHeaderDetailDto> getDetailsForNonIRPJurSummaryReportForAP(string[] nonclearingHouseJur);

        /// <summary>
        /// These two bulk members take a prepared DataTable rather than DTOs. Nothing in the
        /// signature checks its columns, so the table has to be built with the columns the
        /// implementation reads.
        /// </summary>
        void bulkinsertTransmitalMilage(DataTable transmittalMileageDto);
        void bulkinsertTransmitalVehicle(DataTable transmittalVehicleDto);
    }
}
