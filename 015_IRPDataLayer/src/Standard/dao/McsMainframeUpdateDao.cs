/*
 * Declares a single read that returns a list of McsMainframeUpdateDto records for a given rwcDate.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
namespace IRPDataLayer.Standard.Dao
{
    public interface McsMainframeUpdateDao
    {

        List<McsMainframeUpdateDto> getAllMcsMainframeUpdateDto(DateTime rwcDate);

    }
}
