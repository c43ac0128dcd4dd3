/*
 * Declares insert of a CdDistFactorDto and a parameterless read of all of them as a list.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
namespace IRPDataLayer.Standard.Dao
{
    public interface CdDistFactorDao
    {
        void insertCdDistFactorSrvcTypeDto(CdDistFactorDto cdDistFactorDto);
        List<CdDistFactorDto> getCdDistFactorList();

    }
}
