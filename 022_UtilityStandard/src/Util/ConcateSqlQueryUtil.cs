/*
 * Builds SQL text by joining strings. Two helpers extend an existing fragment with a condition or
 * a sort column, choosing the leading keyword by whether that fragment is empty. A third builds a
 * date filter over CD_EFF_DT and CD_EXP_DT and stores the matching parameter values in a
 * dictionary that the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Utility.Standard.Util
{
    public class ConcateSqlQueryUtil
    {
       
        public static String concateSqlQuery(string queryConcate1, string queryConcate2)
        {
            string concateSqlQuery = queryConcate1;

            // A non-empty fragment gets " AND " and the new condition. A null or empty one gets "
            // WHERE " instead: null concatenates as empty, so null with "A = 1" gives " WHERE A =
            // 1".
            if (queryConcate1 != null && !queryConcate1.Equals("", StringComparison.OrdinalIgnoreCase))
            {
                concateSqlQuery = concateSqlQuery + " AND " + queryConcate2;
            }
            else if (queryConcate1 == null || queryConcate1.Equals("", StringComparison.OrdinalIgnoreCase))
            {
                concateSqlQuery = concateSqlQuery + " WHERE " + queryConcate2;
            }
            return (concateSqlQuery);
        }


        public static String concateSqlOrderBy(string queryConcate1, string queryConcate2)
        {            
            string concateSqlQuery = queryConcate1;

            if (queryConcate1 != null && !queryConcate1.Equals("", StringComparison.OrdinalIgnoreCase))
            {
                concateSqlQuery = concateSqlQuery + ", " + queryConcate2;
            }
            else if (queryConcate1 == null || queryConcate1.Equals("", StringComparison.OrdinalIgnoreCase))
            {
                // This branch discards queryConcate1: "X" and "Y" give "X, Y", while "" and "Y"
                // give " ORDER BY Y".
                concateSqlQuery = " ORDER BY " + queryConcate2;
            }
            return (concateSqlQuery);
        }

        public static string generateWhereClause_CdTable(DateTime cdEffDt, DateTime cdExpDt, Dictionary<string, DateTime> outparam)
        {
            StringBuilder whereClause = new StringBuilder();

            // DateTime.MinValue marks a date as unset. Dictionary.Add throws if the key already
            // exists, so outparam must not already hold CD_EFF_DT or CD_EXP_DT.
            if (cdEffDt != DateTime.MinValue)
            {
                whereClause.Append(" WHERE CD_EFF_DT <= @CD_EFF_DT ");
                outparam.Add("CD_EFF_DT", cdEffDt);
            }

            // With no effective date, the expiry filter is added even when cdExpDt is also
            // MinValue.
            if (cdEffDt == DateTime.MinValue)
            {
                whereClause.Append(" WHERE CD_EXP_DT >= @CD_EXP_DT OR CD_EXP_DT IS NULL ");
                outparam.Add("CD_EXP_DT", cdExpDt);
            }

            // When both dates are set, the output is " WHERE CD_EFF_DT <= @CD_EFF_DT  AND (...)"
            // and both keys are added. With only cdEffDt set, the expiry check is omitted.
            if (cdExpDt != DateTime.MinValue && cdEffDt != DateTime.MinValue)
            {
                whereClause.Append(" AND (CD_EXP_DT >= @CD_EXP_DT OR CD_EXP_DT IS NULL) ");
                outparam.Add("CD_EXP_DT", cdExpDt);
            }

            return whereClause.ToString();
        }
    }
}
