/*
 * Declares handling of McsPermitOdowCondDto conditions: bulk insert with session, caller address
 * and program group, reads for one supplement or across all supplements, substitution, and
 * rule-driven default selection.
 */
#region

using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;

#endregion

namespace PermitServiceLayer.Service
{
    public interface McsPermitOdowCondService
    {
        void insertMcsPermitOdowCondDtos(List<McsPermitOdowCondDto> mcsPermitOdowCondDtoVos, SessionContext context,
            string remoteAddress, string programGrpInd);

        List<McsPermitOdowCondDtoVo> getMcsPermitOdowCondDtos(int accountNbr, int permitCcyy, string permitCd,
            int seqNbr, int supNbr, short permitMM, int permitSeqNbr);

        int getcondiIdForSingleTrip(string prismcondId);

        /// <summary>
        /// Returns void and takes the list itself, so any substitution shows up in the passed
        /// list's items.
        /// </summary>
        void substituteCond(List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos, int fixNbrOfCond);

        List<McsPermitOdowCondDtoVo> getMcsPermitOdowCondDtoVosForAllSup(int accountNbr, short permitCcyy,
            string permitCd,
            int seqNbr, short permitMm, short supNbr);

        /// <summary>
        /// Hands back four results through ref parameters: standard, non-standard and ad hoc
        /// condition lists plus a row sequence number. Each caller variable must be definitely
        /// assigned before the call, as ref requires.
        /// </summary>
        void executeRuleForDefaultCondSelection(SessionContext context, bool Async,List<McsPermitOdowCondDtoVo> AdHocConds, string condCategory, ODSupplementDto odSupplementDto, ref List<McsPermitOdowCondDtoVo>McsPermitOdowCondDtosStandardForReturn, ref List<McsPermitOdowCondDtoVo> McsPermitOdowCondDtosNonStandardForReturn, ref List<McsPermitOdowCondDtoVo> McsPermitOdowCondDtosAdHocForReturn, ref int rowSeqNbrForReturn);
    }
}
