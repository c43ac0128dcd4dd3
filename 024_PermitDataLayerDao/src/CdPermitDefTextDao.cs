/*
 * Declares storage for CdPermitDefTextDto entries: an insert, a maximum sequence lookup keyed by
 * jurisdiction, permit code, permit sequence and property id, and two list queries.
 */
using System.Collections.Generic;
using System.Data.OleDb;

using GenUtil;
using PermitGenUtil;

namespace PermitDataLayer.Dao
{
	public interface CdPermitDefTextDao
	{
        void insertCdPermitDefText(CdPermitDefTextDto cdPermitDefTextDto);
        int getMaxPermitDefTextSeqNbr(string baseJuris, string permitCode, int permitSeqNbr, int propertyId);
        List<CdPermitDefTextDto> getPermitSPConditionDtoList(string baseJuris, string permitCode, int permitSeqNbr);
        List<CdPermitDefTextDto> getAllPermitSPConditions(string baseJuris);
	}
}
