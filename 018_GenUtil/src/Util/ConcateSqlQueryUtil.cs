/*
 * Builds SQL text fragments by appending conditions and sort columns to an existing clause string.
 * It also builds a parameterized WHERE clause on effective and expiry date columns that fills a
 * caller-supplied parameter dictionary. The concatenation helpers choose between starting a clause
 * and extending one by whether the existing string is null or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace GenUtil.Util
{
    public class ConcateSqlQueryUtil
    {
        public static String concateSqlQuery(String queryConcate1, String queryConcate2)
        {
            String query = queryConcate1;
            // Example: ("WHERE A = 1", "B = 2") gives "WHERE A = 1 AND B = 2"; (null, "B = 2")
            // gives " WHERE B = 2" because concatenating null adds nothing.
            if (queryConcate1 != null && !queryConcate1.Equals("", StringComparison.OrdinalIgnoreCase))
            {
                query = query + " AND " + queryConcate2;
            }
            else if (queryConcate1 == null || queryConcate1.Equals("", StringComparison.OrdinalIgnoreCase))
            {
                query = query + " WHERE " + queryConcate2;
            }
            return query;
        }

        public static String concateSqlOrderBy(String queryConcate1, String queryConcate2)
        {
            String query = queryConcate1;
            if (queryConcate1 != null && !queryConcate1.Equals("", StringComparison.OrdinalIgnoreCase))
            {
                query = query + ", " + queryConcate2;
            }
            else if (queryConcate1 == null || queryConcate1.Equals("", StringComparison.OrdinalIgnoreCase))
            {
                // Here the null or empty first string is discarded, so the result is just " ORDER
                // BY " plus the column list.
                query = " ORDER BY " + queryConcate2;
            }
            return query;
        }

        public static String generateWhereClause_CdTable(DateTime cdEffDt, DateTime cdExpDt, Dictionary<string, DateTime> outparam)
        {
            System.Text.StringBuilder sqlQuery = new System.Text.StringBuilder();

            // With a real effective date, both date filters may apply; with DateTime.MinValue,
            // only the expiry filter is written and cdExpDt is not consulted.
            if (cdEffDt != DateTime.MinValue)
            {
                sqlQuery.Append(" WHERE CD_EFF_DT <= @CD_EFF_DT ");
                outparam.Add("CD_EFF_DT", cdEffDt);
            }
            if (cdEffDt == DateTime.MinValue)
            {
                sqlQuery.Append(" WHERE CD_EXP_DT >= @CD_EXP_DT OR CD_EXP_DT IS NULL ");
                outparam.Add("CD_EXP_DT", cdEffDt);//Passing cdEffDt here, this is intentional
            }
            // When both dates are set, both CD_EFF_DT and CD_EXP_DT end up in outparam and both
            // get cdEffDt; outparam.Add throws if the caller's dictionary already holds either
            // key.
            if (cdExpDt != DateTime.MinValue && cdEffDt != DateTime.MinValue)
            {
                sqlQuery.Append(" AND (CD_EXP_DT >= @CD_EXP_DT OR CD_EXP_DT IS NULL) ");
                outparam.Add("CD_EXP_DT", cdEffDt);
            }
               
            return sqlQuery.ToString();
        }

    }
}
