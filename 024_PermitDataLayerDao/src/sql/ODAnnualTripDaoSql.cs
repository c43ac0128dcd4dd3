/*
 * Writes rows of coo.MCS_PERMIT_ANNUAL_TRIP, each carrying account, permit, trip and vehicle keys,
 * and reads aggregates over that table. insertAnnualTripVeh builds its command and passes it to
 * setStatement, which binds the twelve named parameters, and then executes it. getMaxTripNbr
 * proposes the next TRIP_NO, and getMaxAnnaulTripVehWidthHeight finds the largest value of a
 * caller-named vehicle column among the vehicles on one permit. Each method opens its own
 * connection, closes it in a finally block, and logs any failure before rethrowing it as a
 * DaoException.
 */
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    public class ODAnnualTripDaoSql : BasicDaoSql, ODAnnaulTripDao
    {

        #region STATEMENTS


        private static AppLogger logger = new AppLogger(typeof(ODAnnualTripDaoSql));

       
        /// <summary>
        /// Twelve placeholders, which setStatement binds in slots 0 to 11 following this column
        /// order.
        /// </summary>
        private static String SQL_INSERT_MCS_PERMIT_ANNUAL_TRIP = @"INSERT INTO coo.MCS_PERMIT_ANNUAL_TRIP
           ([ACCOUNT_NBR],[PERMIT_NBR],[PERMIT_CCYY],[PERMIT_CD],[SUP_NBR],[SEQ_NBR],[TRIP_NO],[VEH_ID],[VEH_UID],[UNIT_NBR]
           ,[LAST_UPD_TS],[LAST_UPD_USERID])
     VALUES
           (@ACCOUNT_NBR,@PERMIT_NBR,@PERMIT_CCYY,@PERMIT_CD,@SUP_NBR,@SEQ_NBR,@TRIP_NO,@VEH_ID,@VEH_UID,@UNIT_NBR
           ,@LAST_UPD_TS,@LAST_UPD_USERID)";

        /// <summary>
        /// Returns NULL on an empty table, which getMaxTripNbr turns into 0 before adding one.
        /// </summary>
        private static String GET_MAX_PERMIT_NBR = "SELECT MAX(TRIP_NO) FROM MCS_PERMIT_ANNUAL_TRIP";

        #endregion STATEMENTS

        #region CONSTRUCTOR
        public ODAnnualTripDaoSql() : base()
        { }
        #endregion CONSTRUCTOR

        #region METHODS
        /// <summary>
        /// Inserts one row from the DTO. Nothing is returned, so a failure is reported only through
        /// the DaoException.
        /// </summary>
        public void insertAnnualTripVeh(ODAnnualTripDto annualTripDto)
        {
            logger.debug("Entering in ODAnnualTripDb2sp.insertAnnualTripVeh()");
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_INSERT_MCS_PERMIT_ANNUAL_TRIP);
                // Passing null as methodName is what makes setStatement bind and attach the
                // parameters.
                setStatement(null, command, annualTripDto);
                command.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                logger.fatal("Exception ODAnnualTripDb2sp.insertAnnualTripVeh()" + "-Data[" + StringUtil.InvokeMethods(annualTripDto) + "] Exception :" + ex.Message, ex);
                throw new DaoException("Exception : ODAnnualTripDb2sp.insertAnnualTripVeh() : " + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting of ODAnnualTripDb2sp.insertAnnualTripVeh()");
        }

        /// <summary>
        /// Creates twelve parameters on cStmt but fills and attaches them only when methodName is
        /// null. For any other value the command is left without parameters, so executing the
        /// insert would find its placeholders unbound.
        /// </summary>
        public void setStatement(String methodName, DbCommand cStmt, ODAnnualTripDto annualTripDto)
        {
            DbParameter[] sp = CreateDBParameter(cStmt, 12);
            if (methodName == null)
            {
                PopulateDBParameter(sp[0], "ACCOUNT_NBR", annualTripDto.getAccountNbr());
                PopulateDBParameter(sp[1], "PERMIT_NBR", annualTripDto.getPermitNo());
                PopulateDBParameter(sp[2], "PERMIT_CCYY", annualTripDto.getPermitCCYY());
                PopulateDBParameter(sp[3], "PERMIT_CD", annualTripDto.getPermitCD());
                PopulateDBParameter(sp[4], "SUP_NBR", annualTripDto.getSupNbr());
                PopulateDBParameter(sp[5], "SEQ_NBR", annualTripDto.getSeqNbr());
                PopulateDBParameter(sp[6], "TRIP_NO", annualTripDto.getTripNbr());
                PopulateDBParameter(sp[7], "VEH_ID", annualTripDto.getVehID());
                PopulateDBParameter(sp[8], "VEH_UID", annualTripDto.getVehUID());
                PopulateDBParameter(sp[9], "UNIT_NBR", annualTripDto.getUnitNbr());
                PopulateDBParameter(sp[10], "LAST_UPD_TS", annualTripDto.getLastUpdTs());
                PopulateDBParameterToUpper(sp[11], "LAST_UPD_USERID", annualTripDto.getLastUpdUserId());
                cStmt.Parameters.AddRange(sp);
            }
        }



        /// <summary>
        /// Returns the highest TRIP_NO plus one, or 1 for an empty table. For example, a maximum of
        /// 41 gives 42.
        /// </summary>
        public int getMaxTripNbr()
        {
            logger.debug("Entering ODAnnualTripDb2sp.getMaxTripNbr()");
            DbConnection connection = null;
            DbCommand command = null;
            int count = -1;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, GET_MAX_PERMIT_NBR);
                // When the table has rows, ExecuteScalar runs once for the DBNull test and again
                // for the value, so the query reaches the database twice. Convert.ToInt32 also
                // maps a null scalar to 0.
                count = Convert.ToInt32(((command.ExecuteScalar() != System.DBNull.Value) ? command.ExecuteScalar() : 0));
                count = Convert.ToInt32(count) + 1;
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODAnnualTripDb2sp.getMaxTripNbr()" + "-Data[] "+ e);
                throw new DaoException("Exception : ODAnnualTripDb2sp.getMaxTripNbr() : " + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting ODAnnualTripDb2sp.getMaxTripNbr()");
            return count;
        }

        /// <summary>
        /// Returns the largest value of the vehicle column named by fieldName among the vehicles
        /// joined to one permit's trips, matched by account, permit code, year, sequence number and
        /// supplement number. It returns 0 when no vehicle matches, because MAX then yields NULL.
        /// </summary>
        public double getMaxAnnaulTripVehWidthHeight(String fieldName, int accountNo, String permitCd, int year, int seqNo, int suppNo)
        {
            double count = 0;
            logger.debug("Entering ODAnnualTripDb2sp.getMaxAnnaulTripVehWidthHeight()");
            Dictionary<string, Object> parameters = new Dictionary<string, Object>();
            parameters.Add("fieldName", fieldName);
            parameters.Add("accountNo", accountNo);
            parameters.Add("permitCd", permitCd);
            parameters.Add("year", year);
            parameters.Add("seqNo", seqNo);
            parameters.Add("suppNo", suppNo);

            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            // A column name cannot be passed as a SQL parameter, so fieldName is spliced into the
            // text through QuoteIdentifier while the filter values stay parameters. The join pairs
            // each trip row with the vehicle whose VEH_ID and UID equal the trip's VEH_ID and
            // VEH_UID.
            string sql = "SELECT MAX(V." + QuoteIdentifier(fieldName) + ") W FROM MCS_PERMIT_VEH V,MCS_PERMIT_ANNUAL_TRIP OV   " +
                        "WHERE OV.ACCOUNT_NBR=@ACCOUNT_NBR AND OV.PERMIT_CD=@PERMIT_CD AND OV.PERMIT_CCYY=@PERMIT_CCYY AND OV.SEQ_NBR=@SEQ_NBR AND OV.SUP_NBR=@SUP_NBR " +
                        "AND OV.VEH_ID=V.VEH_ID AND OV.VEH_UID=V.UID";
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, sql);
                // Five parameters. fieldName is not among them because it is already part of the
                // SQL text.
                DbParameter[] sp = CreateDBParameter(command, 5);
                PopulateDBParameter(sp[0], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(sp[1], "PERMIT_CD", permitCd);
                PopulateDBParameter(sp[2], "PERMIT_CCYY", year);
                PopulateDBParameter(sp[3], "SEQ_NBR", seqNo);
                PopulateDBParameter(sp[4], "SUP_NBR", suppNo);
                command.Parameters.AddRange(sp);
                object result = command.ExecuteScalar();
                count = (result == null || result == System.DBNull.Value) ? 0 : Convert.ToDouble(result);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODAnnualTripDb2sp.getMaxAnnaulTripVehWidthHeight()" + "-Data[" + StringUtil.GiveStringOfParas(parameters) +
                    "]" + e.Message, e);
                throw new DaoException("Exception in ODAnnualTripDb2sp.getMaxAnnaulTripVehWidthHeight():" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending ODAnnualTripDb2sp.getMaxAnnaulTripVehWidthHeight()");
            return count;
        }

        /// <summary>
        /// Wraps a name in T-SQL square brackets, doubling any closing bracket inside it so the
        /// name cannot end the quoted identifier early: WIDTH becomes [WIDTH] and a]b becomes
        /// [a]]b]. A null name becomes [], which SQL Server rejects as an empty identifier, so the
        /// query fails with a DaoException.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? String.Empty).Replace("]", "]]") + "]";
        }
        #endregion METHODS
    }
}
