/*
 * Declares how web process document records are stored and read, and how dashboard counts are
 * built for a service location. Records are keyed by account, fleet expiry year and month, fleet
 * number, supplement number and document type. Inserts take one record or a list. The delete and
 * the support-document query narrow further by uid1 and VIN.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Enterprise.Service.ICommand
{
    public  interface IMcsIrWebProcessDocCommandService
    {
        void insertMcsIrWebProcessDocDto(McsIrWebProcessDocDto McsIrWebProcessDocDto);
        void updateMcsIrWebProcessDocStatusDto(McsIrWebProcessDocDto McsIrWebProcessDocDto);
        void updateMcsIrWebProcessDocDto(McsIrWebProcessDocDto McsIrWebProcessDocDto);
        void insertMcsIrWebProcessDocDtos(List<McsIrWebProcessDocDto> McsIrWebProcessDocDtos);
        void deleteMcsIrWebProcessDocDto(int accountNbr, string docType, short flExpCcyy,
            short flExpMm, short flNbr, short supNbr, int uid1, string vinId);

        List<McsIrWebProcessDocDto> fetchMcsIrWebProcessVehDocDtos(int accountNbr, short flExpCcyy,
            short flExpMm, short flNbr, short supNbr, string docType);
        List<McsIrWebProcessDocDto> fetchMcsIrpWebProcessDocForALLDocument(int accountNbr, short flExpCcyy,
          short flExpMm, short flNbr, short supNbr);
        /// <summary>
        /// isFromSubmitScreen defaults to false, so callers that omit it get the plain query.
        /// Unlike deleteMcsIrWebProcessDocDto, this method takes flExpMm after uid1, so positional
        /// arguments must follow that order.
        /// </summary>
        List<McsIrWebProcessDocDto> getMcsIrWebProcessFleetSupportDocDtos(int accountNbr, string docType,
            short flExpCcyy, short flNbr, short supNbr, int uid1, short flExpMm, string vinId,bool isFromSubmitScreen=false);

        List<McsIrWebProcessDocDto> getMcsIrWebProcessMetricsCount(String serviceLocation);

        List<WidgetsVO> getRenewalSubmissionMonthlyCount(string serviceLocation);

        List<WidgetsVO> getTransactionDistributionDto(string serviceLocation);
    }
}
