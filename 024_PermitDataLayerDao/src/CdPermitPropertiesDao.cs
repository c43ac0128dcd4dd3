/*
 * Declares insert, update and lookup by integer property id for CdPermitPropertiesDto records.
 */
using System.Data.OleDb;

using GenUtil;
using PermitGenUtil;

namespace PermitDataLayer.Dao
{
	public interface CdPermitPropertiesDao
	{
        void insertCdPermitPropertiesDto(CdPermitPropertiesDto cdPermitPropertiesDto);
        CdPermitPropertiesDto getCdPermitPropertiesDto(int propertyId);
        void updateCdPermitPropertiesDto(CdPermitPropertiesDto cdPermitPropertiesDto);
	}
}
