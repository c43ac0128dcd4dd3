/*
 * Declares storage operations for special field values of one permit, identified by account
 * number, permit code, permit year, sequence number, supplement number and permit month as
 * separate arguments. Lookups narrow by screen and user control, and the single fetch adds field
 * id and row id; delete takes a field id but no screen or row id.
 */
using GenUtil.Dto.OO.Vo;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface PermitSpecialFieldValueDao
    {
        void insertMcsPermitSpecialFieldValueDto(McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValueDto);

        void updateMcsPermitSpecialFieldValueDto(McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValueDto);

        /// <summary>
        /// Permit month follows the screen, field and row filters in every method, before only the
        /// trailing definition sequence number of getPermitSpecialFieldValueVo.
        /// </summary>
        List<McsPermitSpecialFieldValueDto> getPermitSpecialFieldValueList(int accountNbr, string permitCD, Int16 permitYear, int seqNbr, Int16 suppNbr, int screenid, int usercontrolid, Int16 permitMm);

        List<McsPermitSpecialFieldValueDto> getPermitSpecialFieldValueList(int accountNbr, string permitCD, Int16 permitYear, int seqNbr, Int16 suppNbr, Int16 permitMm);

        McsPermitSpecialFieldValueDto getPermitSpecialFieldValueDto(int accountNbr, string permitCD, Int16 permitYear, int seqNbr, Int16 suppNbr, int screenid, int usercontrolid, int fieldId, int rowid, Int16 permitMm);

        void deletePermitSPFieldValueDto(int accountNbr, string permitCD, Int16 permitYear, int seqNbr, Int16 suppNbr, int fieldId, Int16 permitMm);

        List<McsPermitSpecialFieldValueDtoVo> getPermitSpecialFieldValueVo(int accountNbr, string permitCD, Int16 permitYear, int seqNbr, Int16 suppNbr, int screenid, int usercontrolid, Int16 permitMm, int permitDefSeqNbr);
    }
}
