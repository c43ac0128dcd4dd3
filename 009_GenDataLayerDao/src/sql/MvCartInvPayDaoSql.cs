/*
 * Reads rows of the cart invoice payment table into MvCartInvPayDto objects for one invoice, and
 * only for carts that pass a status filter in the cart table. Both lookups follow the same steps
 * from BasicDaoSql: open a connection, build a command from a static SQL string, fill a parameter
 * array sized to the placeholders, run a reader and map a row with rsToDto. Each call opens and
 * closes its own connection. Only the static logger and query strings are shared between calls.
 * Database errors are logged and rethrown wrapped in a plain Exception, with the original kept as
 * the inner exception.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Dao.Sql;
using System.Data.Common;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;

namespace GenDataLayer.Dao.Sql
{
    public class MvCartInvPayDaoSql : BasicDaoSql, MvCartInvPayDao
    {
        private static AppLogger logger = new AppLogger(typeof(MvCartInvPayDaoSql));

        /// <summary>
        /// Copies the reader's current row into a new DTO by column name, so it is called only
        /// after Read has returned true. It returns null only when given a null reader. Both
        /// queries supply these columns through SELECT * and cartinvoice.*.
        /// </summary>
        private MvCartInvPayDto rsToDto(DbDataReader dr)
        {
            MvCartInvPayDto mvCartInvPayDto = null;

            if (dr != null)
            {
                mvCartInvPayDto = new MvCartInvPayDto();
                mvCartInvPayDto.CartId = getIntValue(dr, "CART_ID");
                mvCartInvPayDto.CartPayAmtCad = getDecimalValue(dr, "CART_PAY_AMT_CAD");
                mvCartInvPayDto.CartPayAmtUsd = getDecimalValue(dr, "CART_PAY_AMT_USD");
                mvCartInvPayDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                mvCartInvPayDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
                mvCartInvPayDto.DepInvId = getIntValue(dr, "DEP_INV_ID");
                mvCartInvPayDto.InvId = getIntValue(dr, "INV_ID");
                mvCartInvPayDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mvCartInvPayDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mvCartInvPayDto.PostPayF = getStringValue(dr, "POST_PAY_F");
                mvCartInvPayDto.PriorityId = getIntValue(dr, "PRIORITY_ID");
                mvCartInvPayDto.RectDt = getDateTimeValue(dr, "RECT_DT");
                mvCartInvPayDto.ReturnUrl = getStringValue(dr, "RETURN_URL");
                mvCartInvPayDto.ValidDt = getDateTimeValue(dr, "VALID_DT");
                mvCartInvPayDto.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
                mvCartInvPayDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mvCartInvPayDto.UnderOverPayAllow_F = getStringValue(dr, "UNDER_OVER_PAY_ALLOW_F");
                mvCartInvPayDto.UtilizeEscrowF = getStringValue(dr, "UTILIZE_ESCROW_F");
            }
            return mvCartInvPayDto;
        }

        /* SELECT query for getMvCartInvPayDtobyInvId */
        private static String GET_CART_INV_PAY = @"SELECT *
                                                   FROM   dbo.MV_CART_INVOICE_PAY
                                                   WHERE  INV_ID = @INV_ID
                                                          AND CART_ID IN (SELECT CART_ID
                                                                          FROM   dbo.MV_CART
                                                                          WHERE  CART_STAT_IND != 'D') 
                                                   ";
        /// <summary>
        /// Returns the payment row for invId whose cart status indicator is not 'D'. Carts with a
        /// NULL indicator are also left out, because a != comparison with NULL is not true in SQL.
        /// The loop overwrites the result on every row, so when several rows match, the last one
        /// the reader yields is returned, and the query has no ORDER BY to decide which that is.
        /// Returns null when nothing matches.
        /// </summary>
        public MvCartInvPayDto getMvCartInvPayDtobyInvId(int invId)
        {
            logger.debug("Entering MvCartInvPayDaoSql().getMvCartInvPayDtobyInvId()");
            MvCartInvPayDto mvCartInvPayDto = null;

            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader resultSet = null;

            try
            {

                connection = getDatabaseConnection();
                statement = CreateDBCommand(connection, GET_CART_INV_PAY);
                // The array length must equal the number of PopulateDBParameter calls that follow;
                // here that is one, for @INV_ID.
                DbParameter[] parms = CreateDBParameter(statement, 1);
                int i = 0;
                PopulateDBParameter(parms[i++], "INV_ID", invId);
                statement.Parameters.AddRange(parms);
                resultSet = statement.ExecuteReader();
                while (resultSet.Read())
                {
                    mvCartInvPayDto = rsToDto(resultSet);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvId():" + e);
                // Only DbException is wrapped here. Any other exception leaves the method
                // unchanged, though the finally block still releases the command, reader and
                // connection.
                throw new Exception("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvId():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure, so the connection is closed even when the query
                // throws. Each null check skips an object that was never created because an
                // earlier step failed.
                if (statement != null)
                {
                    statement.Dispose();
                }

                if (resultSet != null)
                {
                    resultSet.Close();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvCartInvPayDaoSql().getMvCartInvPayDtobyInvId()");
            return mvCartInvPayDto;
        }


        /* SELECT query for getMvCartInvPayDtobyInvIdforCurrentDt */
        private static String GET_CART_BY_CURRENT_DATE = @"SELECT cartinvoice.* FROM dbo.MV_CART_INVOICE_PAY cartinvoice,
          dbo.MV_CART cart WHERE cartinvoice.INV_ID = @INV_ID AND cartinvoice.CART_ID=cart.CART_ID AND
         cart.CART_STAT_IND not in ('D','P') AND convert(varchar(10),cart.CART_TS, 101) = convert(varchar(10) ,@currentDate ,101) 
         ORDER BY cartinvoice.LAST_UPD_TS DESC";
        /// <summary>
        /// Finds the payment row for invId whose cart was stamped on the same calendar day as
        /// currentDt and whose status indicator is neither 'D' nor 'P'; a NULL indicator is
        /// excluded as well. T-SQL CONVERT style 101 writes a date as mm/dd/yyyy, so comparing the
        /// two ten-character strings ignores the time of day. A cart stamped in the evening matches
        /// a currentDt from the morning of the same day, while a cart from the day before does not.
        /// </summary>
        public MvCartInvPayDto getMvCartInvPayDtobyInvIdforCurrentDt(int invId, DateTime currentDt)
        {
            logger.debug("Entering MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdforCurrentDt()");
            MvCartInvPayDto mvCartInvPayDto = null;

            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader resultSet = null;

            try
            {

                connection = getDatabaseConnection();
                statement = CreateDBCommand(connection, GET_CART_BY_CURRENT_DATE);
                DbParameter[] parms = CreateDBParameter(statement, 2);
                int i = 0;
                PopulateDBParameter(parms[i++], "INV_ID", invId);
                // Bound as a DateTime; the SQL text converts it with the same style as CART_TS so
                // both sides compare as date-only strings.
                PopulateDBParameter(parms[i++], "currentDate", currentDt);
                statement.Parameters.AddRange(parms);
                resultSet = statement.ExecuteReader();
                // The query sorts by LAST_UPD_TS descending, so reading only the first row returns
                // the most recently updated match. Null is returned when there is none.
                if (resultSet.Read())
                {
                    mvCartInvPayDto = rsToDto(resultSet);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdforCurrentDt():" + e);
                throw new Exception("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdforCurrentDt():" + e.Message, e);
            }
            finally
            {
                if (statement != null)
                {
                    statement.Dispose();
                }

                if (resultSet != null)
                {
                    resultSet.Close();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdforCurrentDt()");
            return mvCartInvPayDto;
        }
    }
}
