/*
 * Declares insert, lookup and list operations for CdPermitDefinitionDto, keyed by base
 * jurisdiction, permit code, property id and permit sequence number. It also declares a max
 * sequence query and a backout that takes only a permit code and sequence number. The two
 * single-record getters differ in whether a sequence number is supplied.
 */
using System.Collections.Generic;
using System.Data.OleDb;

using GenUtil;

namespace PermitDataLayer.Dao
{
	public interface CdPermitDefinitionDao
	{
        void insertCdPermitDefinition(CdPermitDefinitionDto cdPermitDefinitionDto);
        int getMaxPermitDefSeqNbr(string baseJuris, string permitCode, int permitSeqNbr, int propertyId);
        List<CdPermitDefinitionDto> getCdPermitDefinitionDtoList(string baseJuris, string permitCode, int permitSeqNbr);
        CdPermitDefinitionDto getCdPermitDefinitionDto(string baseJuris, string permitCode, int propId, int PermitSeqNbr);
        CdPermitDefinitionDto getCdPermitDefDto(string baseJuris, string permitCode, int propId);
        void backoutPermitDefinition(string permitCd, int seqNbr);
	}
}
