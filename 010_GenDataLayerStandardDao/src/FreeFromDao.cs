/*
 * Declares one method that takes SQL text, field labels, parameter pairs and a result dictionary,
 * and returns lists of values keyed by string.
 */
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace GenDataLayer.Standard.Dao
{
    public interface FreeFromDao
    {
        Dictionary<string, List<object>> fetchNonFreeFormFieldValues(string sql, List<string> fieldLabelsToBeFetchedFromSQL, Dictionary<string, string> fieldLabelsParameter, Dictionary<string, List<object>> result);
    }
}
