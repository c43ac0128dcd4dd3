/*
 * Declares one query that returns a list of McsMainframeUpdateDto records for a given rwcDate.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
   public interface McsMainframeUpdateDao
    {  
         List<McsMainframeUpdateDto> getAllMcsMainframeUpdateDto(DateTime rwcDate);
    
    } // interface MCS_MAINFRAME_UPDATEDao
}
