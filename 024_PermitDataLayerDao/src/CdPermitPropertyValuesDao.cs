/*
 * Declares insert, update and a single lookup for CdPermitPropertyValuesDto, where the lookup is
 * keyed by permit code, property id and sequence number together.
 */
using System;
using System.Data.OleDb;

using GenUtil;
using PermitGenUtil;

namespace PermitDataLayer.Dao
{
	public interface CdPermitPropertyValuesDao
	{
        void insertCdPermitPropertyValuesDto(CdPermitPropertyValuesDto cdPermitPropertyValuesDto);
        CdPermitPropertyValuesDto getCdPermitPropertyValuesDto(String permitCd, int propertyId, int seqNbr);
        void updateCdPermitPropertyValuesDto(CdPermitPropertyValuesDto cdPermitPropertyValuesDto);
	}
}
