/*
 * Declares definition documents for a base jurisdiction, permit code and sequence number, with
 * docId added for delete and a max doc id query over the same three values.
 */
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsPermitDefDocDao
    {
        void insertMcsPermitDefDocDto(McsPermitDefDocDto mcsPermitDefDocDto);
        List<McsPermitDefDocDto> getMcsPermitDefDocDto(string baseJur, string permitCd, int permitSeqNbr);
        /// <summary>
        /// Takes the same three arguments as getMcsPermitDefDocDto and also returns a List.
        /// </summary>
        List<McsPermitDefDocDto> getMcsPermitDefDocDtoMax(String baseJur, string permitCd, int permitSeNbr);
        void updateMcsPermitDefDocDto(McsPermitDefDocDto mcsPermitDefDocDto);
        /// <summary>
        /// Delete puts docId between baseJur and permitCd.
        /// </summary>
        void deleteMcsPermitDefDocDto(String baseJur, int docId, string permitCd, int permitSeqNbr);
        int getMaxDocID(string baseJuris, string permitCode, int permitSeqNbr);
    }
}
