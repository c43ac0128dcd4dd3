/*
 * Declares create, read, update and delete operations for McsPermitDefDocDto records, whose reads
 * are keyed on base jurisdiction, permit code and permit sequence number.
 */
#region

using System.Collections.Generic;
using GenUtil.Dto.OO;

#endregion

namespace PermitServiceLayer.Service
{
    public interface McsPermitDefDocService
    {
        void insertMcsPermitDefDocDto(McsPermitDefDocDto mcsPermitDefDocDto);

        List<McsPermitDefDocDto> getMcsPermitDefDocDto(string baseJur, string permitCd, int permitSeqNbr);

        List<McsPermitDefDocDto> getMcsPermitDefDocDtoMax(string baseJur, string permitCd, int permitSeqNbr,
            string transType);

        void updateMcsPermitDefDocDto(McsPermitDefDocDto mcsPermitDefDocDto);

        /// <summary>
        /// Deletion also takes a docId, so it names one record, while both reads return lists.
        /// </summary>
        void deleteMcsPermitDefDocDto(string baseJur, int docId, string permitCd, int permitSeqNbr);
    }
}
