/*
 * Reads permit data from SQL Server tables for restriction notices, counts of identical or earlier
 * permits, the highest permit sequence number and supplement lists, with one method per query.
 * Each method follows the same path: getDatabaseConnection opens a connection, CreateDBCommand
 * wraps the SQL text, CreateDBParameter and PopulateDBParameter bind named values, and the rows
 * are read with a data reader or filled into a DataSet. The command and connection are released in
 * finally. Errors are logged at fatal level and rethrown wrapped: as DaoException everywhere
 * except GetRestrictionNotificationVo, which throws a plain Exception. Nothing is kept between
 * calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing.VO;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Class ODPermitDaoSql. Methods for support in sql server. 
    /// This class has the methods to get info about the permit
    /// This class implements the methods in the interface ODPermitDao
    /// </summary>
    public partial class ODPermitDaoSql : BasicDaoSql, ODPermitDao
    {
        /// <summary>
        /// Collects every issued permit whose validity window overlaps the restriction window and
        /// whose expiry is still in the future. It runs two queries on one command and appends
        /// their rows to a single list: project-category permits first, then single-trip permits
        /// and certificates. Both queries return the same column names, so one mapper,
        /// rsToRestrictionNotificationVo, builds each item. An empty list is returned when neither
        /// query matches.
        /// </summary>
        public List<RestrictionNotificationVo> GetRestrictionNotificationVo(DateTime restrictionEffDate, DateTime restrictionEndDate)
        {
            const string method = "ODPermitDaoSql.GetRestrictionNotificationVo()";
            logger.debug("Entering " + method);
            var restrictionNotificationVoList = new List<RestrictionNotificationVo>();
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader rdr = null;
            try
            {
                // The CTE mytab2 reduces each load chart to one set of allowed dimensions. For
                // height, length and two-lane width, a chart with any zero entry is raised to at
                // least the matching HTA value; otherwise the chart's maximum is used. For
                // example, heights 0 and 4.1 with HTA_HEIGHT 4.15 give min 0, so the threshold is
                // 4.15, and 4.1 is not greater, so the result is 4.15. Heights 4.2 and 4.3 give
                // threshold 0 and result 4.3. Multi-lane width is always the plain maximum.
                string query = @";with mytab2(LOAD_CHART_UID,ALLWD_HEIGHT,ALLWD_LENGTH,ALLWD_WIDTH_TWO_LANE,ALLWD_WIDTH_MULTI_LANE)
as (
select LOAD_CHART_UID ,(case when MAX(ALLWD_HEIGHT) > (case when  min(ALLWD_HEIGHT) = 0 then @HTA_HEIGHT else 0 end) then MAX(ALLWD_HEIGHT) else (case when  min(ALLWD_HEIGHT) = 0 then @HTA_HEIGHT else 0 end) end) as ALLWD_HEIGHT ,
					   (case when MAX(ALLWD_LENGTH) > (case when  min(ALLWD_LENGTH) = 0 then @HTA_LENGTH else 0 end) then MAX(ALLWD_LENGTH) else (case when  min(ALLWD_LENGTH) = 0 then @HTA_LENGTH else 0 end) end) as ALLWD_LENGTH ,
					   (case when MAX(ALLWD_WIDTH_TWO_LANE) > (case when  min(ALLWD_WIDTH_TWO_LANE) = 0 then @HTA_WIDTH else 0 end) then MAX(ALLWD_WIDTH_TWO_LANE) else (case when  min(ALLWD_WIDTH_TWO_LANE) = 0 then @HTA_WIDTH else 0 end) end) as ALLWD_WIDTH_TWO_LANE ,
						MAX(ALLWD_WIDTH_MULTI_LANE) as ALLWD_WIDTH_MULTI_LANE from coo.MCS_PERMIT_LOAD_CHART_VAL
	 group by LOAD_CHART_UID
	 )     
 select odld.*,mytab2.ALLWD_HEIGHT,mytab2.ALLWD_LENGTH,mytab2.ALLWD_WIDTH_TWO_LANE,mytab2.ALLWD_WIDTH_MULTI_LANE from (
	 select ld.LOAD_CHART_UID,ld.GROUP_WGT, s.* from 
	 (SELECT 
	 odow.AC_UID,odow.ACCOUNT_NBR ,odow.PERMIT_EFF_DT, odow.PERMIT_EXP_DT AS PERMIT_EXPIRY_DATE
	 ,sup.PERMIT_CD,sup.PERMIT_CCYY,sup.PERMIT_MM,sup.SEQ_NBR,sup.SUP_NBR,sup.PERMIT_NBR
	  ,sup.LD_UID,sup.ROUTE_UID,sup.APPLICATION_NBR,sup.SUP_TYPE_IND,sup.QUEUE_ID
	  ,pt.PERMIT_NAME,pt.PERMIT_NAME_F
	  FROM coo.[MCS_PERMIT_ODOW] odow
  inner join coo.[MCS_PERMIT_ODOW_SUP] sup
  on odow.ACCOUNT_NBR = sup.ACCOUNT_NBR 
  and odow.PERMIT_CD =sup.PERMIT_CD and odow.PERMIT_CCYY = sup.PERMIT_CCYY
  and odow.PERMIT_MM = sup.PERMIT_MM and odow.SEQ_NBR = sup.SEQ_NBR 
  and sup.SUP_NBR = (
					select MAX(SUP_NBR) from coo.[MCS_PERMIT_ODOW_SUP] s 
where  s.ACCOUNT_NBR = odow.ACCOUNT_NBR and s.PERMIT_CD = odow.PERMIT_CD  and s.PERMIT_CCYY = odow.PERMIT_CCYY and s.PERMIT_MM = odow.PERMIT_MM and s.SEQ_NBR = odow.SEQ_NBR 
)
inner join coo.CD_PERMIT_TYPE  pt on sup.PERMIT_CD = pt.PERMIT_CD and sup.PERMIT_SEQ_NBR=pt.PERMIT_SEQ_NBR 
 where odow.PERMIT_STATUS='I' and SUP_STAT_IND ='C'
  and ( odow.PERMIT_EXP_DT > GETDATE() AND ((@restrictionEndDate >= odow.PERMIT_EFF_DT AND @restrictionEndDate <= odow.PERMIT_EXP_DT) OR (@restrictionEffDate >= odow.PERMIT_EFF_DT AND @restrictionEffDate <= odow.PERMIT_EXP_DT)
											OR (odow.PERMIT_EFF_DT >= @restrictionEffDate AND odow.PERMIT_EXP_DT <= @restrictionEndDate)) )
	 and odow.PERMIT_CD in (
	 select distinct PERMIT_CD from coo.CD_PERMIT_DEF
	 where  PROP_VAL = '" + ODOWConstants.PermitCategory.PROJECT + @"' and PROP_ID =101)
	 ) s
	 inner join coo.MCS_PERMIT_ODOW_LOAD_DIM ld
	 on s.LD_UID = ld.LD_UID) as  odld
	 inner join mytab2 on odld.LOAD_CHART_UID = mytab2.LOAD_CHART_UID";
                // The single-trip query has no load chart, so it returns LOAD_CHART_UID and
                // two-lane width as 0. It takes the allowed dimensions from the load dimension's
                // overall height, length and width. The effective expiry is PERMIT_EXP_DT3 when
                // set, else PERMIT_EXP_DT2, else PERMIT_EXP_DT, and that same expression is
                // repeated in every date test. Like the first query, it keeps only the latest
                // supplement (MAX SUP_NBR) with status 'I' and supplement status 'C'. Permit codes
                // come from CD_PERMIT_DEF property 101: either the single category, or the
                // certificate value for the configured batch certificate code.
                string query2 = @"select 0 as LOAD_CHART_UID,ld.OVER_ALL_HEIGHT as ALLWD_HEIGHT, ld.OVER_ALL_LENGTH as ALLWD_LENGTH,ld.OVER_ALL_WIDTH as ALLWD_WIDTH_MULTI_LANE , 0 as ALLWD_WIDTH_TWO_LANE,ld.GROUP_WGT, s.* from (  
	  SELECT 
	  odow.AC_UID,odow.ACCOUNT_NBR ,odow.PERMIT_EFF_DT, CASE WHEN odow.PERMIT_EXP_DT3 IS NULL THEN (CASE WHEN odow.PERMIT_EXP_DT2 IS NULL THEN odow.PERMIT_EXP_DT ELSE odow.PERMIT_EXP_DT2 END) else odow.PERMIT_EXP_DT3 END AS PERMIT_EXPIRY_DATE
	 ,sup.PERMIT_CD,sup.PERMIT_CCYY,sup.PERMIT_MM,sup.SEQ_NBR,sup.SUP_NBR,sup.PERMIT_NBR
	  ,sup.LD_UID,sup.ROUTE_UID,sup.APPLICATION_NBR,sup.SUP_TYPE_IND,sup.QUEUE_ID
	  ,pt.PERMIT_NAME,pt.PERMIT_NAME_F
  FROM coo.[MCS_PERMIT_ODOW] odow
  inner join coo.[MCS_PERMIT_ODOW_SUP] sup
  on odow.ACCOUNT_NBR = sup.ACCOUNT_NBR and odow.PERMIT_CD =sup.PERMIT_CD and odow.PERMIT_CCYY = sup.PERMIT_CCYY
  and odow.PERMIT_MM = sup.PERMIT_MM and odow.SEQ_NBR = sup.SEQ_NBR and sup.SUP_NBR = (select MAX(SUP_NBR) from coo.[MCS_PERMIT_ODOW_SUP] s where  s.ACCOUNT_NBR = odow.ACCOUNT_NBR and s.PERMIT_CD = odow.PERMIT_CD  and s.PERMIT_CCYY = odow.PERMIT_CCYY and s.PERMIT_MM = odow.PERMIT_MM and s.SEQ_NBR = odow.SEQ_NBR )
  inner join coo.CD_PERMIT_TYPE  pt on sup.PERMIT_CD = pt.PERMIT_CD and sup.PERMIT_SEQ_NBR=pt.PERMIT_SEQ_NBR 
  where odow.PERMIT_STATUS='I' and SUP_STAT_IND ='C'
  AND ( CASE WHEN odow.PERMIT_EXP_DT3 IS NULL THEN (CASE WHEN odow.PERMIT_EXP_DT2 IS NULL THEN odow.PERMIT_EXP_DT ELSE odow.PERMIT_EXP_DT2 END) else odow.PERMIT_EXP_DT3 END > GETDATE() AND ((@restrictionEndDate >= odow.PERMIT_EFF_DT AND @restrictionEndDate <= CASE WHEN odow.PERMIT_EXP_DT3 IS NULL THEN (CASE WHEN odow.PERMIT_EXP_DT2 IS NULL THEN odow.PERMIT_EXP_DT ELSE odow.PERMIT_EXP_DT2 END) else odow.PERMIT_EXP_DT3 END) 
											OR (@restrictionEffDate >= odow.PERMIT_EFF_DT AND @restrictionEffDate <= CASE WHEN odow.PERMIT_EXP_DT3 IS NULL THEN (CASE WHEN odow.PERMIT_EXP_DT2 IS NULL THEN odow.PERMIT_EXP_DT ELSE odow.PERMIT_EXP_DT2 END) else odow.PERMIT_EXP_DT3 END)
											OR (odow.PERMIT_EFF_DT >= @restrictionEffDate AND (CASE WHEN odow.PERMIT_EXP_DT3 IS NULL THEN (CASE WHEN odow.PERMIT_EXP_DT2 IS NULL THEN odow.PERMIT_EXP_DT ELSE odow.PERMIT_EXP_DT2 END) else odow.PERMIT_EXP_DT3 END) <= @restrictionEndDate)) )
	 and odow.PERMIT_CD in (select distinct PERMIT_CD from coo.CD_PERMIT_DEF
	 where  (PROP_VAL = '" + ODOWConstants.PermitCategory.SINGLE + @"' and PROP_ID =101) or (PROP_VAL ='certificate' and PERMIT_CD='" + ODOWSettings.SingleTripBatchCertificates + @"' and PROP_ID =101)) )as s
	 inner join coo.MCS_PERMIT_ODOW_LOAD_DIM ld
	 on s.LD_UID = ld.LD_UID";
                // One connection and one command serve both queries, so the parameters bound below
                // are shared by both.
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, query);
                // Five slots are created. The two restriction dates are used by both queries; the
                // three HTA values are used only by the load-chart CTE, and the second query
                // leaves them bound but unused.
                var parameters = CreateDBParameter(dbCommand, 5);
                PopulateDBParameter(parameters[0], "restrictionEffDate", restrictionEffDate);
                PopulateDBParameter(parameters[1], "restrictionEndDate", restrictionEndDate);
                // The HTA settings are converted to decimal so they compare numerically with the
                // chart values. A setting that cannot be converted throws here and is wrapped by
                // the catch below.
                PopulateDBParameter(parameters[2], "HTA_HEIGHT",
                    Convert.ToDecimal(ODOWSettings.HTA_HEIGHT));
                PopulateDBParameter(parameters[3], "HTA_WIDTH",
                    Convert.ToDecimal(ODOWSettings.HTA_WIDTH));
                PopulateDBParameter(parameters[4], "HTA_LENGTH",
                    Convert.ToDecimal(ODOWSettings.HTA_LENGTH));
                dbCommand.Parameters.AddRange(parameters);
                rdr = dbCommand.ExecuteReader();
                // Each row of the project query becomes one list item, in the order the server
                // returns them.
                while (rdr.Read())
                {
                    var restrictionNotificationVo = rsToRestrictionNotificationVo(rdr);
                    restrictionNotificationVoList.Add(restrictionNotificationVo);
                }
                // The first reader must be closed before the same command runs again, because the
                // connection allows only one open reader at a time.
                rdr.Close();
                // Only the command text changes, and the existing parameter collection is reused
                // as is.
                dbCommand.CommandText = query2;
                rdr = dbCommand.ExecuteReader();
                while (rdr.Read())
                {
                    var restrictionNotificationVo = rsToRestrictionNotificationVo(rdr);
                    restrictionNotificationVoList.Add(restrictionNotificationVo);
                }
            }
            catch (Exception ex)
            {
                // The full exception text goes to the log, while the rethrown Exception keeps only
                // the message and holds the original as its inner exception.
                logger.fatal("Exception in " + method + ":" + ex.ToString());
                throw new Exception("Exception in " + method + ":" + ex.Message, ex);
            }
            finally
            {
                // rdr still refers to the second reader if it was opened, or to the closed first
                // one. Closing an already closed reader is harmless.
                if (rdr != null)
                {
                    rdr.Close();
                }
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting " + method);
            return restrictionNotificationVoList;
        }

        /// <summary>
        /// Maps each invoice number to the count in NBR_OF_IDENTICAL_PERMIT, using one
        /// parameterised IN list. invoiceNos must not be null, because it is read before the try
        /// block, so a null list fails outside the DaoException wrapping.
        /// </summary>
        public Dictionary<int, int> getNoOfIdenticalPermit(List<int> invoiceNos)
        {
            logger.debug("Entering ODPermitDaoSql.getNoOfIdenticalPermit()");
            var m_dictinfo = new Dictionary<string, object>();
            m_dictinfo.Add("invoiceNos", invoiceNos.ToString());
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader rdr = null;
            var invoiceIdenticalMap = new Dictionary<int, int>();
            try
            {
                dbConnection = getDatabaseConnection();
                // The constant is followed directly by "AND", so its text must end at a point
                // where another condition can follow, with a trailing space. Each invoice number
                // is bound as its own parameter.
                var names = new List<string>();
                // One placeholder is made per invoice, numbered by list position.
                for (int i = 0; i < invoiceNos.Count; i++)
                {
                    names.Add("@INVOICE_NBR" + i);
                }
                // An empty list would produce "in ()", which is invalid SQL. "in (NULL)" is valid
                // but matches no row, so the result is an empty dictionary.
                if (names.Count == 0)
                {
                    names.Add("NULL");
                }
                // For example, invoiceNos [5, 9] give "...AND S.INVOICE_NBR in
                // (@INVOICE_NBR0,@INVOICE_NBR1)".
                String sql = SQL_GET_NO_OF_IDENTICAL_PERMIT + "AND S.INVOICE_NBR in (" + String.Join(",", names.ToArray()) + ")";
                dbCommand = CreateDBCommand(dbConnection, sql);
                // The parameter count equals the list count, so with the NULL placeholder no
                // parameters are bound.
                DbParameter[] parameters = CreateDBParameter(dbCommand, invoiceNos.Count);
                for (int i = 0; i < invoiceNos.Count; i++)
                {
                    // Parameter i carries invoiceNos[i] under the name of placeholder i, so the
                    // list order and the names stay aligned.
                    PopulateDBParameter(parameters[i], "INVOICE_NBR" + i, invoiceNos[i]);
                }
                dbCommand.Parameters.AddRange(parameters);
                rdr = dbCommand.ExecuteReader();
                while (rdr.Read())
                {
                    // Dictionary.Add throws if the query returns the same invoice number twice,
                    // and that error surfaces as DaoException.
                    invoiceIdenticalMap.Add(getIntValue(rdr, "INVOICE_NBR"), getIntValue(rdr, "NBR_OF_IDENTICAL_PERMIT"));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODPermitDaoSql.getNoOfIdenticalPermit()-Data[" + StringUtil.GiveStringOfParas(m_dictinfo) + "]" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.getNoOfIdenticalPermit(): " + e.Message, e);
            }
            finally
            {
                // The reader is not closed here; cancelling the command and closing the connection
                // end it.
                if (dbCommand != null)
                {
                    dbCommand.Cancel();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting ODPermitDaoSql.getNoOfIdenticalPermit()");
            return invoiceIdenticalMap;
        }

        /// <summary>
        /// Method return nbr of permit.
        /// </summary>
        /// <param name="permitCode"></param>
        /// <param name="accountNo"></param>
        /// <param name="createdTs"></param>
        /// <param name="mappingPermitCode"></param>
        /// <returns>returns nbr of permit purchased previously</returns>
        public short getPreviousNbrOfPermitPurchased(String permitCode, int accountNo,
         DateTime createdTs, String mappingPermitCode)
        {
            // Returns the PRV_NBR_PUR_PERMIT value from the first row of
            // SQL_GET_PRV_NBR_PUR_PERMIT for the account, permit code, creation time and mapping
            // code.
            logger.debug("Entering ODPermitDaoSql.getPreviousNbrOfPermitPurchased()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader rdr = null;
            // It stays 0 when the query returns no row.
            short result = 0;
            var m_dictinfo = new Dictionary<string, object>();
            m_dictinfo.Add("accountNo", accountNo);
            m_dictinfo.Add("permitCode", permitCode);
            m_dictinfo.Add("createdTs", createdTs);
            // The logged LD_MAP entry mirrors the fixed value bound below, not a caller input.
            m_dictinfo.Add("ldMap", "LD_MAP");
            m_dictinfo.Add("mappingPermitCode", mappingPermitCode);
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_PRV_NBR_PUR_PERMIT);
                DbParameter[] parameters = CreateDBParameter(dbCommand, 5);
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(parameters[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(parameters[2], "CREATE_TS", createdTs);
                // The LD_MAP parameter is always the literal text "LD_MAP", not a caller value.
                PopulateDBParameter(parameters[3], "LD_MAP", "LD_MAP");
                PopulateDBParameter(parameters[4], "MAPPING_PERMIT_CD", mappingPermitCode);
                dbCommand.Parameters.AddRange(parameters);
                rdr = dbCommand.ExecuteReader();
                // Only the first row is read; any further rows are ignored.
                if (rdr.Read())
                {
                    result = getShortValue(rdr, "PRV_NBR_PUR_PERMIT");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODPermitDaoSql.getPreviousNbrOfPermitPurchased()-Data[" + StringUtil.GiveStringOfParas(m_dictinfo) + "]" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.getPreviousNbrOfPermitPurchased() : " + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Cancel();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting ODPermitDaoSql.getPreviousNbrOfPermitPurchased()");
            return result;
        }

        /// <summary>
        /// return number of permit ued for a ceertain period.
        /// </summary>
        /// <param name="permitCode"></param>
        /// <param name="accountNo"></param>
        /// <param name="createdTs"></param>
        /// <param name="mappingPermitCode"></param>
        /// <returns>return nbr of permit</returns>
        public short getNbrOfActivePermitsCreatedInPrev12Months(String permitCode,
            int accountNo, DateTime createdTs, String mappingPermitCode)
        {
            // Reads NO_ACTIVE_PERMIT_CREATED from the first row of SQL_GET_NBR_ACTIVE_PERMIT. It
            // binds the same five parameters as getPreviousNbrOfPermitPurchased, in the same
            // order.
            logger.debug("Entering ODPermitDaoSql.getNbrOfActivePermitsCreatedInPrev12Months()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader rdr = null;
            // Returned as 0 when no row comes back.
            short result = 0;
            var m_dictinfo = new Dictionary<string, object>();
            m_dictinfo.Add("accountNo", accountNo);
            m_dictinfo.Add("permitCode", permitCode);
            m_dictinfo.Add("createdTs", createdTs);
            m_dictinfo.Add("ldMap", "LD_MAP");
            m_dictinfo.Add("mappingPermitCode", mappingPermitCode);
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_NBR_ACTIVE_PERMIT);
                DbParameter[] parameters = CreateDBParameter(dbCommand, 5);
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(parameters[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(parameters[2], "CREATE_TS", createdTs);
                // As in the previous method, LD_MAP is bound to its own name as a fixed string.
                PopulateDBParameter(parameters[3], "LD_MAP", "LD_MAP");
                PopulateDBParameter(parameters[4], "MAPPING_PERMIT_CD", mappingPermitCode);
                dbCommand.Parameters.AddRange(parameters);
                rdr = dbCommand.ExecuteReader();
                if (rdr.Read())
                {
                    // Only the first row counts, so the query must put the wanted count there.
                    result = getShortValue(rdr, "NO_ACTIVE_PERMIT_CREATED");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODPermitDaoSql.getNbrOfActivePermitsCreatedInPrev12Months()-Data[" + StringUtil.GiveStringOfParas(m_dictinfo) + "]" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.getNbrOfActivePermitsCreatedInPrev12Months() : " + e.Message, e);

            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Cancel();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting ODPermitDaoSql.getNbrOfActivePermitsCreatedInPrev12Months()");
            return result;
        }

        /// <summary>
        ///getting the max permit sequence number.
        /// </summary>
        /// <param name="baseJuris"></param>
        /// <param name="permitCode"></param>
        /// <returns>return nbr of permit sequence</returns>
        public int getMaxPermitSeqNumber(string baseJuris, string permitCode)
        {
            // It stays 0 when GET_MAX_PERMIT_SEQ_NUMBER returns no row.
            int maxSeqNumber = 0;
            logger.debug("Entering in CdPermitTypesDaoDb2sp.getMaxPermitCode()");
            DbConnection dbConnection = null;
            DbCommand dbCmd = null;
            DbDataReader rdr = null;
            Dictionary<string, object> m_dictinfo = new Dictionary<string, object>();
            m_dictinfo.Add("baseJuris", baseJuris);
            m_dictinfo.Add("permitCode", permitCode);
            try
            {
                // The query is filtered by base jurisdiction and permit code, bound as BASE_JUR
                // and PERMIT_CD.
                string Query = GET_MAX_PERMIT_SEQ_NUMBER;
                dbConnection = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConnection, Query);
                DbParameter[] parameters = CreateDBParameter(dbCmd, 2);
                PopulateDBParameter(parameters[0], "BASE_JUR", baseJuris);
                PopulateDBParameter(parameters[1], "PERMIT_CD", permitCode);
                dbCmd.Parameters.AddRange(parameters);
                rdr = dbCmd.ExecuteReader();
                if (rdr.Read())
                {
                    // The value is read by position, so the sequence must be the first column. A
                    // NULL there makes Convert.ToInt32 throw, and that is rethrown as
                    // DaoException.
                    maxSeqNumber = Convert.ToInt32(rdr[0]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdPermitTypesDaoDb2sp.getMaxPermitCode()-Data[" + StringUtil.GiveStringOfParas(m_dictinfo) + "] " + e, e);
                throw new DaoException("Exception in CdPermitTypesDaoDb2sp.getMaxPermitCode(): " + e.Message, e);
            }
            finally
            {
                // Unlike the count methods, this one closes the reader and disposes the command
                // rather than cancelling it.
                if (rdr != null)
                {
                    rdr.Close();
                }
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Ending of CdPermitTypesDaoDb2sp.getMaxPermitCode()");
            return maxSeqNumber;
        }

        /// <summary>
        /// Permit codes based on account number.
        /// </summary>
        /// <param name="AccNbr"></param>
        /// <param name="PermitCd"></param>
        /// <returns>return data set.</returns>
        public DataSet getPermitDtoListByAccountNbrAndPermitCd(int AccNbr, string PermitCd)
        {
            // Returns every result set of SQL_GET_SUPPS_BY_PERMIT_CD_AND_ACCOUNT_NO as tables in a
            // DataSet, filtered by account number and permit code.
            logger.debug("Entering ODPermitDaoSql.getPermitDtoListByAccountNbrAndPermitCd()");
            Dictionary<string, object> m_dictinfo = new Dictionary<string, object>();
            m_dictinfo.Add("ACCOUNT_NBR", AccNbr);
            m_dictinfo.Add("PERMIT_CD", PermitCd);
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
             
            // When nothing matches, the DataSet is still returned, possibly holding tables with no
            // rows.
            var dataSet = new DataSet();
            m_dictinfo.Add("AccNbr", AccNbr);
            try
            {
                dbConnection = getDatabaseConnection();
                // The adapter comes from the provider factory named by getProviderName, so it
                // matches the connection's provider.
                var dataAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_SUPPS_BY_PERMIT_CD_AND_ACCOUNT_NO);
                DbParameter[] parameters = CreateDBParameter(dbCommand, 2);
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", AccNbr);
                PopulateDBParameter(parameters[1], "PERMIT_CD", PermitCd);
                dbCommand.Parameters.AddRange(parameters);
                dataAdapter.SelectCommand = dbCommand;
                // Fill adds one DataTable for each result set the query returns.
                dataAdapter.Fill(dataSet);
            }
            catch (Exception excp)
            {
                logger.fatal("Excepton : ODPermitDaoSql.getPermitDtoListByAccountNbrAndPermitCd()-Data[" + StringUtil.GiveStringOfParas(m_dictinfo) + "]" + excp.Message, excp);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitDtoListByAccountNbrAndPermitCd() : " + excp.Message, excp);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Cancel();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Ending of ODPermitDaoSql.getPermitDtoListByAccountNbrAndPermitCd()");
            return dataSet;
        }

        /// <summary>
        /// Permit codes based on special field value
        /// </summary>
        /// <param name="Permitnbr"></param>
        /// <param name="CurrentDate"></param>
        /// <returns>return permit list</returns>
        public List<ODSupplementDto> gtPermitDtoListBySpecialFieldValue(string Permitnbr, DateTime CurrentDate)
        {
            // Lists the SUP_TYPE_IND and ACTIVE_SUPPLEMENTS values of each row returned by
            // SQL_GET_SUPPS_BY_SPECIAL_FIELD_VALUE. The caller's permit number is bound as
            // FIELD_VAL and the given date as PERMIT_EXP_DT.
            logger.debug("Entering ODPermitDaoSql.gtPermitDtoListBySpecialFieldValue()");
            Dictionary<string, object> m_dictinfo = new Dictionary<string, object>();
            m_dictinfo.Add("FIELD_VAL", Permitnbr);
            m_dictinfo.Add("PERMIT_EXP_DT", CurrentDate);
            DbDataReader Reader = null;
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            // An empty list is returned when no row matches.
            List<ODSupplementDto> supplementNbrList = new List<ODSupplementDto>();
            try
            {
                dbConnection = getDatabaseConnection();
                var dataAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_SUPPS_BY_SPECIAL_FIELD_VALUE);
                DbParameter[] parameters = CreateDBParameter(dbCommand, 2);
                PopulateDBParameter(parameters[0], "FIELD_VAL", Permitnbr);
                PopulateDBParameter(parameters[1], "PERMIT_EXP_DT", CurrentDate);
                dbCommand.Parameters.AddRange(parameters);
                // Rows are read one at a time, and each one becomes exactly one ODSupplementDto.
                Reader = dbCommand.ExecuteReader();
                while (Reader.Read())
                {
                    ODSupplementDto supplementDto = null;
                    if (Reader != null)
                    {
                        supplementDto = new ODSupplementDto();
                        // Only these two columns are copied; every other ODSupplementDto member
                        // keeps its default value.
                        supplementDto.SuppTypeInd = getStringValue(Reader, "SUP_TYPE_IND");
                        supplementDto.ActiveSupplements = getStringValue(Reader, "ACTIVE_SUPPLEMENTS");
                        supplementNbrList.Add(supplementDto);
                    }
                }
            }
            catch (Exception excp)
            {
                logger.fatal("Excepton : ODPermitDaoSql.gtPermitDtoListBySpecialFieldValue()-Data[" + StringUtil.GiveStringOfParas(m_dictinfo) + "]" + excp.Message, excp);
                throw new DaoException("Exception : ODPermitDaoSql.gtPermitDtoListBySpecialFieldValue() : " + excp.Message, excp);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Cancel();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Ending of ODPermitDaoSql.gtPermitDtoListBySpecialFieldValue()");
            return supplementNbrList;
        }
    }
}
