/*
 * Declares lookups that return web process document records as lists of McsIrWebProcessDocDto,
 * keyed by account, fleet expiry and fleet and supplement numbers, plus a maximum uid query.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Enterprise.Service.IQuery
{
    public interface IMcsIrWebProcessDocQueryService
    {
        int getMaxUid();
        /// <summary>
        /// IsFromSubmitScreen defaults to false, so callers may omit it.
        /// </summary>
        List<McsIrWebProcessDocDto> getMcsIrWebProcessDocDtos(int accountNbr, short flExpCcyy, short flNbr, short supNbr, int uid1, string docType, short flExpMm, string vin, bool IsFromSubmitScreen = false);
        List<McsIrWebProcessDocDto> getMcsIrWebProcessVehDocDtos(int accountNbr, short flExpCcyy, short flNbr, short supNbr, short flExpMm, string docType);
        List<McsIrWebProcessDocDto> getMcsIrWebProcessFleetDocDtos(int accountNbr, short flExpCcyy, short flNbr, short supNbr, short flExpMm);
    }
}
