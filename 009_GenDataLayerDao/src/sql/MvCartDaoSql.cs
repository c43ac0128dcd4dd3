/*
 * Reads cart data for the MvCartDao contract through the ADO.NET Db* abstractions, using
 * connection, command and parameter helpers from BasicDaoSql. Each of the two public queries
 * follows the same order: open a connection, build a command from a static SQL string, size and
 * fill the parameter array, execute a reader and look only at the first row. Each then releases
 * the command, reader and connection in a finally block. rsToDto turns the reader's current row
 * into an MvCartDto and is only called after Read() has returned true.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using GenUtil.Util;
using GenUtil.Dto.Enterprise;

using GenDataLayer.Dao;

namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// SQL implementation of MvCartDao.
    /// </summary>
    public class MvCartDaoSql : BasicDaoSql, MvCartDao
    {
        /// <summary>
        /// AppLogger variable.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(MvCartDaoSql));

        /// <summary>
        /// SQL to create a new row in MV_CART table.
        /// </summary>
        private static string SQL_INSERT_MV_CART = @"Insert into dbo.MV_CART
            (CART_EXP_DT,
             CART_ID,
             CART_STAT_IND,
             CART_TS,
             CREATE_TS,
             CREATE_USERID,
             ESCROW_LCK_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LOC_ID,
             PAYER_CAN,
             USER_ID,
             WORKSTATION_ID,
             MULTIPLE_INV_ALLOWED_F,
             OFFICE_ID,
             CAN)
            values
            (@CART_EXP_DT,
             @CART_ID,
             @CART_STAT_IND,
             @CART_TS,
             @CREATE_TS,
             @CREATE_USERID,
             @ESCROW_LCK_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @LOC_ID,
             @PAYER_CAN,
             @USER_ID,
             @WORKSTATION_ID,
             @MULTIPLE_INV_ALLOWED_F,
             @OFFICE_ID,
             @CAN)";

        /// <summary>
        /// SQL to select data from MV_CART table.
        /// </summary>
        private static string SQL_GET_MV_CART = @"Select * from dbo.MV_CART
            where CART_ID = @CART_ID";

        /// <summary>
        /// SQL to update data in MV_CART table.
        /// </summary>
        private static string SQL_UPDATE_MV_CART = @"Update dbo.MV_CART
            set CART_EXP_DT = @CART_EXP_DT,
                CART_STAT_IND = @CART_STAT_IND,
                CART_TS = @CART_TS,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                ESCROW_LCK_NBR = @ESCROW_LCK_NBR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                LOC_ID = @LOC_ID,
                PAYER_CAN = @PAYER_CAN,
                USER_ID = @USER_ID,
                WORKSTATION_ID = @WORKSTATION_ID,
                MULTIPLE_INV_ALLOWED_F= @MULTIPLE_INV_ALLOWED_F,
                OFFICE_ID= @OFFICE_ID,
                CAN = @CAN
                where CART_ID = @CART_ID";

        /// <summary>
        /// SQL to get open unexpired cart for a user.
        /// </summary>
        private static string GET_OPEN_CART_FOR_USERID = @" SELECT B.*  FROM (SELECT MAX(CART_ID) CART_ID FROM dbo.MV_CART " +
                                                         @" WHERE  USER_ID = @USER_ID " +
                                                         @" AND CART_STAT_IND = 'O' " +
                                                         @" AND CART_EXP_DT > CURRENT_TIMESTAMP) A, dbo.MV_CART " +
                                                         @" B " +
                                                         @" WHERE A.CART_ID = B.CART_ID ";
        /// <summary>
        /// SQL to select data from MV_CART table by INV_ID.
        /// </summary>
        private static string SQL_SQL1 = @"Select * from dbo.MV_CART
            where INV_ID = @INV_ID";

        /// <summary>
        /// SQL to get the cartIds from the RMS table.
        /// </summary>
        private static string SQL_INSERTED_INTO_RMS = @"Select * from dbo.MCS_RMS_BATCH
            where CMCS_ID = @CMCS_ID
            AND REQUEST_TYPE=@REQUEST_TYPE";
        #region Dao Methods

        /// <summary>
        /// Maps the datareader to the Dto.
        /// </summary>
        /// <param name="dr">DataReader.</param>
        /// <returns>MvCartDto object.</returns>
        private MvCartDto rsToDto(DbDataReader dr)
        {
            // Stays null only when no reader is passed; the only caller reaches this after a
            // successful Read(), so a row is always positioned here.
            MvCartDto dto = null;

            if (dr != null)
            {
                dto = new MvCartDto();

                #region populate columns
                // Every column is read by name through the base-class helpers, so column order in
                // the SELECT does not matter, but each name must exist in the result set or the
                // read fails.
                dto.CartExpDt = getDateTimeValue(dr, "CART_EXP_DT");
                dto.CartId = getIntValue(dr, "CART_ID");
                dto.CartStatInd = getStringValue(dr, "CART_STAT_IND");
                dto.CartTs = getDateTimeValue(dr, "CART_TS");
                dto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = getStringValue(dr, "CREATE_USERID");
                // ESCROW_LCK_NBR is the one integer column read with the nullable helper; the
                // other integer columns use getIntValue.
                dto.EscrowLckNbr = getIntNullableValue(dr, "ESCROW_LCK_NBR");
                dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                dto.LocId = getStringValue(dr, "LOC_ID");
                dto.PayerCan = getIntValue(dr, "PAYER_CAN");
                dto.UserId = getStringValue(dr, "USER_ID");
                dto.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
                dto.MultipleInvAllowedF = getStringValue(dr, "MULTIPLE_INV_ALLOWED_F");
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
                dto.Can = getIntValue(dr, "CAN");
                #endregion
            }

            return dto;
        }

        /// <summary>
        ///  This method gets the open cart for the user not expired with the max cart id.
        /// </summary>
        /// <returns>MvCartDto</returns>
        public MvCartDto getOpenNotExpMaxCartByUserId(string userId)
        {
            logger.debug("Entering MvCartDaoSql().getOpenNotExpMaxCartByUserId()");
            // Returned as null when the user has no open, unexpired cart.
            MvCartDto mvCartDto = null;

            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            try
            {
                connection = getDatabaseConnection();
                // The inner select takes MAX(CART_ID) over the user's rows with status 'O' and an
                // expiry later than the database's current time, then joins back to MV_CART for
                // that full row. For example, open carts 10 (expired), 12 and 15 (both unexpired)
                // give 15. With no qualifying cart, MAX yields NULL, the join matches nothing, and
                // Read() returns false.
                command = CreateDBCommand(connection, GET_OPEN_CART_FOR_USERID);
                // The array size must equal the number of placeholders in the SQL; the counter
                // advances once per PopulateDBParameter call, so adding a placeholder needs both a
                // larger size and another populate call.
                DbParameter[] parms = CreateDBParameter(command, 1);
                int i = 0;
                PopulateDBParameter(parms[i++], "USER_ID", userId);
                command.Parameters.AddRange(parms);

                dr = command.ExecuteReader();

                // Only the first row is mapped, because the inner MAX yields a single cart id.
                if (dr.Read())
                {
                    mvCartDto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvCartDaoSql().getOpenNotExpMaxCartByUserId():" + e);
                // Only DbException is caught; it is logged and rethrown as a plain Exception with
                // the original kept as the inner exception, so other exception types pass through
                // unchanged.
                throw new Exception("Exception in MvCartDaoSql().getOpenNotExpMaxCartByUserId():" + e.Message, e);
            }
            finally
            {
                // Each resource is checked for null because the failure may happen before it was
                // assigned. The command is disposed before the reader is closed, and the
                // connection is closed last.
                if (command != null)
                {
                    command.Dispose();
                }

                if (dr != null)
                {

                    dr.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvCartDaoSql().getOpenNotExpMaxCartByUserId()");
            return mvCartDto;
        }        

        /// <summary>
        /// Checks whether the request was already sent to RMS.
        /// </summary>
        /// <param name="cartId">Cart Id</param>
        /// <param name="requestType">Request type</param>
        /// <returns>True or false</returns>
        public bool IsCartInsertedIntoRMS(int cartId, string requestType)
        {
            logger.debug("Entering MvCartDaoSql.IsCartInsertedIntoRMS()");
            // Remains false when no batch row matches both the cart id and the request type.
            bool isInserted = false;

            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dataReader = null;
            try
            {
                connection = getDatabaseConnection();
                // The cart id is matched against the CMCS_ID column of MCS_RMS_BATCH, and both
                // filters must hold for a row to count.
                command = CreateDBCommand(connection, SQL_INSERTED_INTO_RMS);
                DbParameter[] parameters = CreateDBParameter(command, 2);
                int counter = 0;
                PopulateDBParameter(parameters[counter++], "CMCS_ID", cartId);
                PopulateDBParameter(parameters[counter++], "REQUEST_TYPE", requestType);

                command.Parameters.AddRange(parameters);

                dataReader = command.ExecuteReader();
                // This is an existence check: one matching row is enough to return true, and any
                // further rows are never read.
                if (dataReader.Read())
                {
                    isInserted = true;
                }
            }
            catch (DbException dbExp)
            {
                logger.fatal("Exception in MvCartDaoSql.IsCartInsertedIntoRMS():" + dbExp);
                // Unlike getOpenNotExpMaxCartByUserId, this wraps the failure in a DaoException,
                // so callers catching by type must handle both kinds.
                throw new DaoException("Exception in MvCartDaoSql.IsCartInsertedIntoRMS():" + dbExp.Message, dbExp);
            }
            finally
            {
                // The same guarded cleanup as in the other query: dispose the command, then close
                // the reader and the connection, whether or not the query succeeded.
                if (command != null)
                {
                    command.Dispose();
                }

                if (dataReader != null)
                {
                    dataReader.Close();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting MvCartDaoSql.IsCartInsertedIntoRMS()");
            return isInserted;
        }

        #endregion
    }
}
