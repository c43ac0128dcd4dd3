/*
 * Collapses an ordered list of per-axle weight entries into groups, appending one summary entry
 * per group to the caller's list and adding every axle's requested and reduced weights to the two
 * running totals passed by reference. Consecutive axles with the same EquipType share a group: the
 * summary's AxleNbr counts its axles and its weights are the sums of theirs.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;


namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {

        #region CR for Car Carrier Permit

        /// <summary>
        /// The totals are added to, not reset, so callers must initialise them; an empty input list
        /// adds nothing. The passed-in temp object is replaced on the first entry, and since it is
        /// not a ref parameter the caller's variable is left unchanged.
        /// </summary>
        public void getAxlesforAll(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos, PermitAxleWgtDtoVo PermitAxleWgtDtoVoTemp, ref int totalAxleWgt, ref int totalAxleWgtReduced, List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVosTemp, int NbrOfPowerUnit, SessionContext context)
        {
            for (int i = 0; i < PermitAxleWgtDtoVos.Count; i++)
            {
                PermitAxleWgtDtoVo PermitAxleWgtDtoVoEach = PermitAxleWgtDtoVos[i];
                // The first entry always opens a new group.
                if (i == 0)
                {
                    PermitAxleWgtDtoVoTemp = new PermitAxleWgtDtoVo();
                    PermitAxleWgtDtoVoTemp.EquipType = PermitAxleWgtDtoVoEach.EquipType;
                    PermitAxleWgtDtoVoTemp.AxleNbr = 1;
                    PermitAxleWgtDtoVoTemp.ReqWgtPerAxle = PermitAxleWgtDtoVoEach.ReqWgtPerAxle;
                    PermitAxleWgtDtoVoTemp.ReducedLoad = PermitAxleWgtDtoVoEach.ReducedLoad;
                  
                    // Every entry adds to both totals in each branch, so the totals never depend
                    // on how axles are grouped.
                    totalAxleWgt = totalAxleWgt + PermitAxleWgtDtoVoEach.ReqWgtPerAxle;
                    totalAxleWgtReduced = totalAxleWgtReduced + PermitAxleWgtDtoVoEach.ReducedLoad;
                    PermitAxleWgtDtoVosTemp.Add(PermitAxleWgtDtoVoTemp);
                }
                else
                {
                    PermitAxleWgtDtoVo PermitAxleWgtDtoVoPrev = PermitAxleWgtDtoVos[i - 1];
                    // When the panel type is OPT-1 or the category is the certificate one, axles
                    // at indexes below NbrOfPowerUnit join the current group even when their
                    // EquipType changes; the category is only read if the panel test fails.
                    if (PermitAxleWgtDtoVoEach.EquipType == PermitAxleWgtDtoVoPrev.EquipType || 
                        ((StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1") ||
                        StringUtil.equalsIgnoreCase(context.PermitCategory.Trim(), ODOWConstants.PermitCategory.CERTIFICATE )) && 
                        i< NbrOfPowerUnit))
                    {

                        totalAxleWgt = totalAxleWgt + PermitAxleWgtDtoVoEach.ReqWgtPerAxle;
                        totalAxleWgtReduced = totalAxleWgtReduced + PermitAxleWgtDtoVoEach.ReducedLoad;
                        // For example, with types A, A, B and no override, the A summary reaches
                        // AxleNbr 2 with both weights summed, and B then opens a second group.
                        PermitAxleWgtDtoVoTemp.AxleNbr++;
                        PermitAxleWgtDtoVoTemp.ReqWgtPerAxle = PermitAxleWgtDtoVoTemp.ReqWgtPerAxle + PermitAxleWgtDtoVoEach.ReqWgtPerAxle;
                        PermitAxleWgtDtoVoTemp.ReducedLoad = PermitAxleWgtDtoVoTemp.ReducedLoad + PermitAxleWgtDtoVoEach.ReducedLoad;
                    }
                    else
                    {
                        // The new summary is added to the output list at once, and later axles of
                        // the same group update it in place through this reference.
                        PermitAxleWgtDtoVoTemp = new PermitAxleWgtDtoVo();
                        PermitAxleWgtDtoVoTemp.EquipType = PermitAxleWgtDtoVoEach.EquipType;
                        PermitAxleWgtDtoVoTemp.AxleNbr = 1;
                        totalAxleWgt = totalAxleWgt + PermitAxleWgtDtoVoEach.ReqWgtPerAxle;
                        totalAxleWgtReduced = totalAxleWgtReduced + PermitAxleWgtDtoVoEach.ReducedLoad;
                        PermitAxleWgtDtoVoTemp.ReqWgtPerAxle = PermitAxleWgtDtoVoEach.ReqWgtPerAxle;
                        PermitAxleWgtDtoVoTemp.ReducedLoad = PermitAxleWgtDtoVoEach.ReducedLoad;
                        PermitAxleWgtDtoVosTemp.Add(PermitAxleWgtDtoVoTemp);
                    }
                }

            }
        }

        #endregion
        
    }

}
