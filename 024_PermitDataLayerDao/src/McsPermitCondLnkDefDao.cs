/*
 * Declares condition link definitions keyed by condition id and version, permit code and sequence,
 * and ruleset id and version.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsPermitCondLnkDefDao
    {
        void insertMcsPermitCondLnkDefDto(McsPermitCondLnkDefDto mcsPermitCondLnkDefDto);
        /// <summary>
        /// Five of the six key values are int, so the compiler does not catch a wrong argument
        /// order.
        /// </summary>
        McsPermitCondLnkDefDto getMcsPermitCondLnkDefDto(int condId, int condVersion, string permitCd, int permitSeqNbr, int rulesetId, int rulesetVersion);
        /// <summary>
        /// Overload that takes only permitCd and permitSeqNbr and returns a List;
        /// deleteMcsPermitCondLnkDefByPermit takes the same pair.
        /// </summary>
        List<McsPermitCondLnkDefDto> getMcsPermitCondLnkDefDto(string permitCd, int permitSeqNbr);
        void updateMcsPermitCondLnkDefDto(McsPermitCondLnkDefDto mcsPermitCondLnkDefDto);
        void deleteMcsPermitCondLnkDefDto(int condId, int condVersion, string permitCd, int permitSeqNbr, int rulesetId, int rulesetVersion);
        void deleteMcsPermitCondLnkDefByPermit(string permitCd, int permitSeqNbr);
    }
}
