/*
 * Reads and writes vehicle factory prices in the MCS_IR_FACTORY_PRICE table, and reads the
 * MCS_IR_NEW_FACTORY_PRICE table, through an injected IDao that supplies connections, commands,
 * parameters and adapters. Every public method opens its own connection, binds named parameters,
 * runs one statement and then closes the reader, command and connection in a finally block. Any
 * failure is logged as fatal with the input values and rethrown as a new Exception that wraps the
 * original. The count and paged listing methods return one row per year, tagged 'CO' for the first
 * table and 'NV' for the second, for a body style that has at least two axle counts;
 * getfactorypriceinformation reuses a caller-supplied total unless it is passed as -1.
 */
namespace IRPDataLayer.Standard.Dao
{
    using Utility.Standard.DataLayer.Abstract;
    using Utility.Standard.Interface;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Utility.Standard;
    using Utility.Standard.Util;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Vo.Enterprise;

    public class FactoryPriceDaoSql : BasicDao, FactoryPriceDao
    {
        /// <summary>
        /// SQL for FactorypriceDAO
        /// </summary>
        private static String SQL_INS_FACTORY_PRICE_TBL = @"INSERT INTO " + SCHEMA_CD
                                      + @".MCS_IR_FACTORY_PRICE   
                              (AXLES,                                    
                               BODY_STYLE,                               
                               FACTORY_M,                                
                               LAST_UPD_TS,                              
                               LAST_UPD_USERID,                          
                               VEH_CCYY,
                               OFFICE_ID,WORKSTATION_ID)                                 
                        VALUES                                           
                              ( @AXLES,
				@BODY_STYLE,
				@FACTORY_M,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@VEH_CCYY,
                               
@OFFICE_ID, @WORKSTATION_ID)";
        /// <summary>
        /// The subquery finds the latest year, no later than the requested one, that has a row for
        /// this body style and axle count; the outer query then reads FACTORY_M for that year. For
        /// example, with rows for 2015 and 2018 and a requested year of 2019, the subquery yields
        /// 2018. Each placeholder has its own name, so the same value is bound under two names.
        /// </summary>
        private static String SQL_FETCH_FACTORY_PRICE = @"SELECT FACTORY_M FROM " + SCHEMA_CD + @".MCS_IR_FACTORY_PRICE 
                 WHERE BODY_STYLE = @BODY_STYLE_IN 
                    AND VEH_CCYY = 
                           (SELECT MAX(VEH_CCYY) 
                              FROM " + SCHEMA_CD + @".MCS_IR_FACTORY_PRICE
                              WHERE BODY_STYLE = @BODY_STYLE2_IN
                              AND VEH_CCYY <= @VEH_CCYY2_IN
                              AND AXLES = @AXLES2_IN)
                              AND AXLES = @AXLES3_IN";


        /// <summary>
        /// Keeps the IDao used by every query, creates the logger and marks the instance
        /// initialized; no connection is opened until a method runs.
        /// </summary>
        public FactoryPriceDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(FactoryPriceDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// To add factory price
        /// </summary>
        /// <param name="factoryPriceDto"></param>
        public void insertFactoryPrice(FactoryPriceDto factoryPriceDto)
        {
            logger.debug("Entering FactoryPriceDaoSql.insertFactoryPrice()");
            IDbConnection conn = null;
            IDbCommand idbCmd = null;
            IDataReader dataReader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(conn, SQL_INS_FACTORY_PRICE_TBL);
                
                // The array size must match the eight indices filled below, or an index would be
                // out of range or a parameter left unset.
                IDbDataParameter[] idbparas = _daoImpl.CreateIDbDataParameter(idbCmd, 8);
                _daoImpl.PopulateIDbDataParameter(idbparas[0], "BODY_STYLE", factoryPriceDto.getBodyStyle());
                _daoImpl.PopulateIDbDataParameter(idbparas[1], "VEH_CCYY", factoryPriceDto.getVehCcYy());
                _daoImpl.PopulateIDbDataParameter(idbparas[2], "AXLES", factoryPriceDto.getAxlesQ());
                _daoImpl.PopulateIDbDataParameter(idbparas[3], "FACTORY_M", factoryPriceDto.getFactoryM());
                _daoImpl.PopulateIDbDataParameter(idbparas[4], "LAST_UPD_TS", factoryPriceDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(idbparas[5], "LAST_UPD_USERID", factoryPriceDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(idbparas[6], "OFFICE_ID", factoryPriceDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(idbparas[7], "WORKSTATION_ID", factoryPriceDto.WorkStationId);
                // Parameters are attached to the command only here, so this must come after all of
                // them are populated and before the statement runs.
                _daoImpl.AddRange(idbCmd, idbparas);
                idbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The DTO's data goes into the log so the failing row can be identified; the
                // rethrow keeps the original exception as the inner exception.
                logger.fatal(
                "Exception in  FactoryPriceDaoSql.insertFactoryPrice() -" +
                " Data[" + SerializationUtil.InvokeMethods(factoryPriceDto) + "]" + e.Message, e);
                throw new Exception("Exception @ FactoryPriceDaoSql.insertFactoryPrice() @ "
                        + e.Message, e);
            }
            finally
            {
                // Resources are released in reverse order of creation: reader, then command, then
                // connection.
                if (dataReader != null) { dataReader.Close(); }
                if (idbCmd != null) { idbCmd.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("exiting FactoryPriceDaoSql.insertFactoryPrice()");
        }

        /// <summary>
        /// To fetch max factory price.
        /// </summary>
        /// <param name="bodyStyle"></param>
        /// <param name="vehicleYear"></param>
        /// <param name="axles_Q"></param>
        /// <returns></returns>
        public decimal getFactoryPrice(String bodyStyle,
                                            String vehicleYear,
                                            Int16 axles_Q)
        {
            logger.debug("Entering FactoryPriceDaoSql.getFactoryPrice()");
            IDbConnection conn = null;
            IDbCommand idbCmd = null;
            IDataReader dataReader = null;
            // Stays 0 when no row matches, so a caller cannot tell a missing price from a stored
            // price of zero.
            decimal factoryPrice = 0;
            var logParamsMap = new Dictionary<string, object>();
            logParamsMap.Add("bodyStyle", bodyStyle);
            logParamsMap.Add("vehicleYear", vehicleYear);
            logParamsMap.Add("axles_Q", axles_Q);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_FACTORY_PRICE);
                IDbDataParameter[] idbparas = _daoImpl.CreateIDbDataParameter(idbCmd, 5);
                _daoImpl.PopulateIDbDataParameter(idbparas[0], "BODY_STYLE_IN", bodyStyle);
                _daoImpl.PopulateIDbDataParameter(idbparas[1], "BODY_STYLE2_IN", bodyStyle);
                _daoImpl.PopulateIDbDataParameter(idbparas[2], "VEH_CCYY2_IN", vehicleYear);
                _daoImpl.PopulateIDbDataParameter(idbparas[3], "AXLES2_IN", axles_Q);
                _daoImpl.PopulateIDbDataParameter(idbparas[4], "AXLES3_IN", axles_Q);
                _daoImpl.AddRange(idbCmd, idbparas);
                dataReader = idbCmd.ExecuteReader();
                // Only the first row is read; if several rows match the chosen year, the rest are
                // ignored.
                if (dataReader.Read())
                    factoryPrice = _daoImpl.getDecimalValue(dataReader, "FACTORY_M");
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  FactoryPriceDaoSql.getFactoryPrice()" +
                "-Data[" + SerializationUtil.GiveStringOfParas(logParamsMap) + "] "
                + e.Message, e);
                throw new Exception("Exception @ FactoryPriceDaoSql.getFactoryPrice() @ "
                        + e.Message, e);
            }
            finally
            {
                if (dataReader != null) { dataReader.Close(); }
                if (idbCmd != null) { idbCmd.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("exiting FactoryPriceDaoSql.getFactoryPrice()");
            return factoryPrice;
        }

        // Method for fetching factory price information fom database
        public Int32 getfactorypriceinformationcount(string bodystyle)
        {
            // The reader, command and connection start as null so the finally block can tell which
            // of them were actually created.
            IDataReader dataReader = null;
            IDbConnection conn = null;
            IDbCommand idbCmd = null;
            int count = 0;

            logger.debug("Entering  in FactoryPriceDaoSql.getfactorypriceinformationcount()");

            var logParamsMap = new Dictionary<string, object>();
            logParamsMap.Add("bodystyle", bodystyle);
			try
			{
				// The union is wrapped in a common table expression so that one COUNT(*) runs over
				// the combined result.
				string strSql1 = "WITH MYTABLE AS (";
				// FP3 is joined on a higher axle count than FP2, so a year qualifies only when at
				// least two axle counts exist for it. All three aliases read from SCHEMA_CD, as
				// in the paged listing.
				string strSql2 = "SELECT FP1.VEH_CCYY,'CO' AS JUR FROM " + SCHEMA_CD +
							 ".MCS_IR_FACTORY_PRICE FP1," + SCHEMA_CD + ".MCS_IR_FACTORY_PRICE FP2," + SCHEMA_CD +
							 @".MCS_IR_FACTORY_PRICE FP3
                     WHERE FP1.VEH_CCYY = FP2.VEH_CCYY 
                     AND FP2.VEH_CCYY = FP3.VEH_CCYY 
                     AND FP1.BODY_STYLE = FP2.BODY_STYLE 
                     AND FP2.BODY_STYLE = FP3.BODY_STYLE 
                     AND FP1.AXLES = FP2.AXLES   
                     AND FP2.AXLES < FP3.AXLES 
                     AND FP1.BODY_STYLE = @BODY_STYLE";
				// Same self-join as above, on the new factory price table, tagged 'NV'; both
				// halves use the same @BODY_STYLE parameter.
				string strSql3 = "SELECT FP1.VEH_CCYY,'NV' AS JUR FROM " + SCHEMA_CD +
							 ".MCS_IR_NEW_FACTORY_PRICE FP1," + SCHEMA_CD + ".MCS_IR_NEW_FACTORY_PRICE FP2," + SCHEMA_CD +
							 @".MCS_IR_NEW_FACTORY_PRICE FP3
                     WHERE FP1.VEH_CCYY = FP2.VEH_CCYY 
                     AND FP2.VEH_CCYY = FP3.VEH_CCYY 
                     AND FP1.BODY_STYLE = FP2.BODY_STYLE 
                     AND FP2.BODY_STYLE = FP3.BODY_STYLE 
                     AND FP1.AXLES = FP2.AXLES 
                     AND FP2.AXLES < FP3.AXLES 
                     AND FP1.BODY_STYLE = @BODY_STYLE";


				// UNION drops duplicate year and jurisdiction pairs, so a year with several axle
				// pairs counts once for each table. A year found in both tables counts twice,
				// because the JUR tag differs.
				String strSQL = strSql1 + strSql2 + " UNION " + strSql3 + ") Select count(*) AS RecordCount from MYTABLE";
				conn = _daoImpl.getDatabaseConnection();
				idbCmd = _daoImpl.CreateIDbCommand(conn, strSQL);

				IDbDataParameter[] idbparas = _daoImpl.CreateIDbDataParameter(idbCmd, 1);
				_daoImpl.PopulateIDbDataParameter(idbparas[0], "BODY_STYLE", bodystyle);
				_daoImpl.AddRange(idbCmd, idbparas);
				dataReader = idbCmd.ExecuteReader();
				// COUNT(*) returns a single row, so the loop runs once; a DBNull result is treated
				// as 0.
				while (dataReader.Read())
				{
					count = (dataReader["RecordCount"] == System.DBNull.Value) ? 0 : System.Convert.ToInt32(dataReader["RecordCount"]);
				}
			}
			catch (Exception e)
            {
                logger.fatal("Exception in  FactoryPriceDaoSql.getfactorypriceinformationcount() -" +
                    "Data[" + SerializationUtil.GiveStringOfParas(logParamsMap) + "] Exception @ " + e);
                // The message is logged together with the full exception text, and the rethrow
                // keeps the original as the inner exception.
                throw new Exception("Exception @ FactoryPriceDaoSql.getfactorypriceinformationcount() @ " + e.Message, e);

            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (idbCmd != null)
                {
                    idbCmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("exiting FactoryPriceDaoSql.getfactorypriceinformationcount()");
            return count;
        }

        // Method for fetching factory price information fom database with paging
        public DataSet getfactorypriceinformation(string bodystyle,
                                   Int32 currentindex,
                                   string sortExpression,
                                   SortDirection SortDirection,
                                   Int32 count,
                                   ref Int32 totalCount)
        {
            // The DataSet is created before the try block, so it is returned even if no rows are
            // filled.
            DataSet theDataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand idbCmd = null;
            IDbDataAdapter salesTaxInfoDataAdapter = null;
            
            logger.debug("Entering  in FactoryPriceDaoSql.getfactorypriceinformation()");
            // Any direction other than ASC becomes DESC.
            string strSortDirection = SortDirection == SortDirection.ASC ? "ASC" : "DESC";
            // The sort column is concatenated into the SQL text rather than bound as a parameter,
            // so it is first reduced to one of the listing's own column names.
            sortExpression = SafeSortColumn(sortExpression);

            try
            { 
				// Each row pairs the price at a lower axle count (FACTORY_M1) with the price at a
				// higher one (FACTORY_M2) for the same year and body style. For example, a year
				// with axle counts 2 and 3 gives one row, while counts 2, 3 and 4 give three rows,
				// (2,3), (2,4) and (3,4). The outer DISTINCT and the UNION remove repeated
				// combinations.
				String strSql1 = @" SELECT DISTINCT VEH_CCYY, FACTORY_M1, FACTORY_M2, JUR FROM
                ((SELECT * FROM (SELECT DISTINCT FP1.VEH_CCYY AS VEH_CCYY,FP2.FACTORY_M AS FACTORY_M1,FP3.FACTORY_M AS FACTORY_M2,'CO' AS JUR 
                 FROM " + SCHEMA_CD + ".MCS_IR_FACTORY_PRICE FP1," + SCHEMA_CD + ".MCS_IR_FACTORY_PRICE FP2," + SCHEMA_CD + @".MCS_IR_FACTORY_PRICE FP3
                 WHERE FP1.VEH_CCYY = FP2.VEH_CCYY  AND FP2.VEH_CCYY = FP3.VEH_CCYY  AND
                 FP1.BODY_STYLE = FP2.BODY_STYLE  AND 
                 FP2.BODY_STYLE = FP3.BODY_STYLE  AND FP1.AXLES = FP2.AXLES  AND
                 FP2.AXLES < FP3.AXLES AND 
                 FP1.BODY_STYLE = @BODY_STYLE)T1 
                 UNION
                 SELECT * FROM (SELECT DISTINCT FP1.VEH_CCYY AS VEH_CCYY,FP2.FACTORY_M AS FACTORY_M1,FP3.FACTORY_M AS FACTORY_M2,'NV' AS JUR 
                 FROM " + SCHEMA_CD + ".MCS_IR_NEW_FACTORY_PRICE FP1," + SCHEMA_CD + ".MCS_IR_NEW_FACTORY_PRICE FP2," + SCHEMA_CD + @".MCS_IR_NEW_FACTORY_PRICE FP3
                 WHERE FP1.VEH_CCYY = FP2.VEH_CCYY  AND 
                 FP2.VEH_CCYY = FP3.VEH_CCYY  AND 
                 FP1.BODY_STYLE = FP2.BODY_STYLE AND 
                 FP2.BODY_STYLE = FP3.BODY_STYLE  AND 
                 FP1.AXLES = FP2.AXLES  AND 
                 FP2.AXLES < FP3.AXLES  AND 
                 FP1.BODY_STYLE = @BODY_STYLE)T2)) T3";

                // Advanced as each parameter is bound, so that further parameters would take the
                // next slot.
                int index = 0;
				
                salesTaxInfoDataAdapter = _daoImpl.CreateIDbDataAdapter();
				// ORDER BY is added before the text is passed to the paging helpers, so they
				// receive the fully sorted query.
				strSql1 += @" ORDER BY " + sortExpression + " " + strSortDirection;
                string strSQL = strSql1;
				
				conn = _daoImpl.getDatabaseConnection();
				
                idbCmd = _daoImpl.CreateIDbCommand(conn, strSQL);
				
                IDbDataParameter[] idbparas = _daoImpl.CreateIDbDataParameter(idbCmd, 1);
				
				_daoImpl.PopulateIDbDataParameter(idbparas[index++], "BODY_STYLE", bodystyle);
				
				// A value of -1 asks for the total to be computed; any other value passed in by
				// reference is reused, which lets a caller skip the count on later pages.
				if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, idbparas, strSQL);
               }

                // The select command is built by the IDao from the sorted SQL, the start index,
                // the page size, the sort settings and the total, and the adapter fills the
                // DataSet from it.
                salesTaxInfoDataAdapter.SelectCommand = _daoImpl.givePaged(conn, idbparas,
                strSQL, currentindex, count, sortExpression, strSortDirection, totalCount);
                salesTaxInfoDataAdapter.Fill(theDataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FactoryPriceDaoSql.getfactorypriceinformation()" +
                    "  @ " + e.Message, e);
                throw new Exception("Exception @ FactoryPriceDaoSql.getfactorypriceinformation() @ "
                        + e.Message, e);
            }
            finally
            {
                // No reader is opened here, because the adapter's Fill reads the rows itself.
                if (idbCmd != null) { idbCmd.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
			
			logger.debug("exiting FactoryPriceDaoSql.getfactorypriceinformation()");
			
			return theDataSet;
        }

        // Only result columns of the factory price listing may be used for sorting
        private static string SafeSortColumn(string sortExpression)
        {
            // These are the four result columns of the paged listing; the match ignores case and
            // surrounding spaces, and the canonical spelling is returned. For example, "
            // factory_m1 " becomes "FACTORY_M1".
            string[] allowedColumns = { "VEH_CCYY", "FACTORY_M1", "FACTORY_M2", "JUR" };
            string requested = sortExpression == null ? null : sortExpression.Trim();
            foreach (string column in allowedColumns)
            {
                if (string.Equals(column, requested, StringComparison.OrdinalIgnoreCase))
                {
                    return column;
                }
            }
            // A null, empty or unknown column name falls back to sorting by year.
            return "VEH_CCYY";
        }
    }
}
