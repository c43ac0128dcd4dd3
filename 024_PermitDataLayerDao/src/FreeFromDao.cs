/*
 * Declares one query that takes raw SQL, the field labels to read, named parameter values and a
 * result dictionary of the same type it returns.
 */
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface FreeFromDao
    {
        Dictionary<String, List<Object>> fetchNonFreeFormFieldValues(String sql, List<String> fieldLabelsToBeFetchedFromSQL, Dictionary<String, Object> fieldLabelsParameter, Dictionary<String, List<Object>> result);
    }
}
