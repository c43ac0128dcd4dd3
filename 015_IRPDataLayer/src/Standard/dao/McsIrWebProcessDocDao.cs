/*
 * Declares data access for McsIrWebProcessDocDto document records attached to an account, fleet
 * expiry year and month, fleet number and supplement, optionally narrowed by doc type, uid1 and
 * VIN. Besides insert, two updates, delete and a uid1 sequence getter, it offers several list
 * queries over that supplement key. It also has three queries keyed only by a serviceLocation
 * string, two of which return WidgetsVO lists.
 */
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface McsIrWebProcessDocDao
    {
        void insertMcsIrWebProcessDocDto(McsIrWebProcessDocDto mcsIrWebProcessDocDto);
        /// <summary>
        /// IsFromSubmitScreen defaults to false when omitted.
        /// </summary>
        List<McsIrWebProcessDocDto> getMcsIrWebProcessDocDtos(int accountNbr, string docType, short flExpCcyy, short flExpMm, short flNbr, short supNbr, int uid1, string vinId, bool IsFromSubmitScreen = false);
        List<McsIrWebProcessDocDto> getMcsIrWebProcessVehDocDtos(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr, string docType);
        List<McsIrWebProcessDocDto> getMcsIrWebProcessFleetDocDtos(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr);
        /// <summary>
        /// Both this and updateMcsIrWebProcessDocDto take the whole DTO, so only the method name
        /// tells a call site which update it uses.
        /// </summary>
        void updateMcsIrWebProcessDocStatusDto(McsIrWebProcessDocDto mcsIrWebProcessDocDto);
        void updateMcsIrWebProcessDocDto(McsIrWebProcessDocDto mcsIrWebProcessDocDto);
        void deleteMcsIrWebProcessDocDto(int accountNbr, string docType, short flExpCcyy, short flExpMm, short flNbr, short supNbr, int uid1, string vinId);
        int getUID1Seq();
        /// <summary>
        /// Has the same parameter list as getMcsIrWebProcessVehDocDtos, so calling one in place of
        /// the other compiles without error.
        /// </summary>
        List<McsIrWebProcessDocDto> fetchMcsIrWebProcessVehDocDtos(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr, string docType);
        List<McsIrWebProcessDocDto> fetchMcsIrpWebProcessDocForALLDocument(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr);
        /// <summary>
        /// Parameters run docType, flExpCcyy, flNbr, supNbr, uid1 and only then flExpMm, unlike the
        /// year-then-month order of the other queries; shorts passed in the usual order compile but
        /// land in the wrong slots. isFromSubmitScreen defaults to false.
        /// </summary>
        List<McsIrWebProcessDocDto> getMcsIrWebProcessFleetSupportDocDtos(int accountNbr, string docType, short flExpCcyy, short flNbr, short supNbr, int uid1, short flExpMm, string vinId, bool isFromSubmitScreen = false);

        List<McsIrWebProcessDocDto> getMcsIrWebProcessMetricsCount(string serviceLocation);
        List<WidgetsVO> getRenewalSubmissionMonthlyCount(string serviceLocation);
        List<WidgetsVO> getTransactionDistributionDto(string serviceLocation);
    }
}
