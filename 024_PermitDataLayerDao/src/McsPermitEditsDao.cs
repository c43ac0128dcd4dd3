/*
 * Declares permit edits keyed by editId and editVersion, with id sequence and max version queries,
 * delete and List lookup by permit, and two queries named for parameter use in edits.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsPermitEditsDao
    {
        void insertMcsPermitEditsDto(McsPermitEditsDto mcsPermitEditsDto);
        McsPermitEditsDto getMcsPermitEditsDto(int editId, int editVersion);
        void updateMcsPermitEditsDto(McsPermitEditsDto mcsPermitEditsDto);
        int GetPermitEditIdSequence();
        int getMaxVersion(int editid);
        void DeleteMcsPermitEditsByPermit(String PermitCode, int PermitSequenceNo);
        /// <summary>
        /// Takes a String array of edit types and a screen id along with the permit code and
        /// sequence.
        /// </summary>
        List<PermitEditsDtoVo> GetMcsPermitEditsDtoByPermit(String permitCode, int permitSeqNbr, String[] edittype, int screenid);
        Boolean isParameterisUsedinEdits(String parameterName, int permitDefSeqNbr, String permitCode);
        /// <summary>
        /// Takes the same arguments as isParameterisUsedinEdits but returns a List of
        /// PermitEditsDtoVo instead of a Boolean.
        /// </summary>
        List<PermitEditsDtoVo> isParameterisUsedinEditsofAdvancedOption(String parameterName, int permitDefSeqNbr, String permitCode);

    }
}
