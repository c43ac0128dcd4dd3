/*
 * Declares axle weight and bridge formula work for permits. It reads axle weights by axleUid,
 * turns a PermitAxleWgtDtoVo list into axle summary and axle group lists, and computes bridge
 * formula summary results from them. The results can then be turned into a McsPermitBridgeCalcDto.
 * The two Boolean flags for reduced and exceptional loads are passed to each compute step.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using System;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface McsPermitAxleWgtService
    {
        List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid);
        /// <summary>
        /// Takes both the axle summaries and the axle weights with the two load flags, and returns
        /// a new list of summary results.
        /// </summary>
        List<BridgeFormulaSummaryCalcVo> computeNewBridgeFormula(List<BridgeFormulaAxleSummaryVo> BridgeFormulaAxleSummaryVos,
             List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos, Boolean chkAllowReduceLoad, Boolean chkAllowExceptionalLoad);
        List<BridgeFormulaAxleSummaryVo> getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos,Boolean IsBindFromDataBase);
        /// <summary>
        /// The summary and group lists are passed by ref, so the implementation can replace the
        /// caller's lists as well as return the summary results.
        /// </summary>
        List<BridgeFormulaSummaryCalcVo> setBridgeFormulaUpdatedPermitAxleWgtDtoVos(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos,
         Boolean chkAllowReduceLoad, Boolean chkAllowExceptionalLoad, ref List<BridgeFormulaAxleSummaryVo> BridgeFormulaAxleSummaryVos, ref List<BridgeFormulaAxleGroupVo> BridgeFormulaAxleGroupVos);
        McsPermitBridgeCalcDto GetBridgeCalcResultDtoFromBridgeFormulaSummaryCalcVos(List<BridgeFormulaSummaryCalcVo> bridgeFormulaSummaryCalcVos);
        List<BridgeFormulaAxleGroupVo> getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos, Boolean IsBindFromDataBase);
        /// <summary>
        /// Returns nothing, so its results can reach the caller only through the objects in the
        /// list or through other state.
        /// </summary>
        void computeAxleGroupRatio(List<BridgeFormulaAxleGroupVo> bridgeFormulaAxleGroupVos);
        List<PermitAxleWgtDtoVo> getExistingWeightDetails(String VCENbr, String WeightType, ODSupplementDto oDSupplementDto, Boolean withingHtaF);
        String GetAxlesDescription(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos, String sLoadType, String LoadCategory);
    }
}
