/*
 * Reads rows of the dbo.MV_INVOICE_PAY table through the BasicDaoSql helpers: all payment rows of
 * one cart, or the cart number linked to a financial transaction. Both queries open their own
 * connection, bind one named parameter, and release the reader, command and connection in a
 * finally block. rsToDto turns rows into MvInvPayDto objects. Database errors are logged and
 * rethrown as a plain Exception that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenDataLayer.Dao.Sql;

namespace EntDataLayer.dao.sql
{
    /// <summary>
    /// This is a Sql Dao implementation of the MvInvPayDao
    /// </summary>
    public class MvInvPayDaoSql : BasicDaoSql, MvInvPayDao
    {
        /// <summary>
        /// initializes the Logger
        /// </summary>		
        private static AppLogger logger =
            new AppLogger(typeof(MvInvPayDaoSql));
        /// <summary>
        /// This method creates MvInvPayDto from a DbDataReader
        /// row.
        /// </summary>
        /// <param name="dr">
        /// A row from DbDataReader.
        /// </param>
        /// <returns>
        /// MvInvPayDto set to values in the record from the passed dr.
        /// </returns>
        private MvInvPayDto rsToDto(DbDataReader dr)
        {            
            // Returns null only for a null reader; otherwise it maps the current row, so the
            // caller must have called Read and got true. Columns are read by name, and
            // FINANCIAL_TRANS uses getIntNullableValue.
            MvInvPayDto mvInvPayDto = null;
            if (dr != null)
            {
                mvInvPayDto = new MvInvPayDto();

                mvInvPayDto.CartId = this.getIntValue(dr, "CART_ID");
                mvInvPayDto.CreateTs = this.getDateTimeValue(dr, "CREATE_TS");
                mvInvPayDto.CreateUserid = this.getStringValue(dr, "CREATE_USERID");
                mvInvPayDto.FinTransId = this.getIntNullableValue(dr, "FINANCIAL_TRANS");
                mvInvPayDto.InvId = this.getIntValue(dr, "INV_ID");
                mvInvPayDto.InvPayStat = this.getStringValue(dr, "INV_PAY_STAT");
                mvInvPayDto.LastUpdTs = this.getDateTimeValue(dr, "LAST_UPD_TS");
                mvInvPayDto.LastUpdUserid = this.getStringValue(dr, "LAST_UPD_USERID");
                mvInvPayDto.PayRefId = this.getIntValue(dr, "PAY_REF_ID");
                mvInvPayDto.WorkstationId = this.getStringValue(dr, "WORKSTATION_ID");
                mvInvPayDto.OfficeId = this.getStringValue(dr, "OFFICE_ID");
            }

            return mvInvPayDto;
        }
        /// <summary>
        /// Selects all columns so rsToDto can read each by name; rows are filtered by CART_ID
        /// alone.
        /// </summary>
        private static string GET_INV_PAY_DTOS_GIVEN_CART_ID = "SELECT * FROM dbo.MV_INVOICE_PAY WHERE CART_ID = @CART_ID  --AND INV_PAY_STAT = 'P' AND FINANCIAL_TRANS is not null ";

        /// <summary>
        /// Returns every invoice payment row of the cart in the order the database returns them,
        /// since the query has no order by; a cart with no rows gives an empty list, never null.
        /// </summary>
        public List<MvInvPayDto> getInvPayDtosGivenCartId(int cartId)
        {
            logger.debug("Entering MvInvPayDaoSql().getInvPayDtosGivenCartId()");
            List<MvInvPayDto> rtnLstMvInvPayDto = 
                new List<MvInvPayDto>();
            DbConnection cn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                cn = this.getDatabaseConnection();
                cmd = this.CreateDBCommand(cn, GET_INV_PAY_DTOS_GIVEN_CART_ID);
                DbParameter[] paras = this.CreateDBParameter(cmd, 1);
                int cntPara = 0;
                PopulateDBParameter(paras[cntPara++], "CART_ID", cartId);
                cmd.Parameters.AddRange(paras);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // rsToDto maps the row the reader has just advanced to, so it runs only after
                    // Read returns true.
                    rtnLstMvInvPayDto.Add(rsToDto(dr));
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvInvPayDaoSql().getInvPayDtosGivenCartId():" + e);
                throw new Exception("Exception in MvInvPayDaoSql().getInvPayDtosGivenCartId():" +
                     e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (cn != null)
                {
                    cn.Close();
                }
            }
            logger.debug("Exiting MvInvPayDaoSql().getInvPayDtosGivenCartId()");
            return rtnLstMvInvPayDto;
        }

        private static string SQL_GET_CART_ID = "select CART_ID from MV_INVOICE_PAY where FINANCIAL_TRANS=@FINANCIAL_TRANS";

        /// <summary>
        /// Returns CART_ID from the first row for the financial transaction, or 0 when none
        /// matches, so 0 also means not found. If several rows match, the one read first is used,
        /// and without an order by which row that is is not fixed.
        /// </summary>
        public int getCartIdbyFinTran(int finTransId)
        {
            logger.debug("Entering MvInvPayDaoSql().getCartIdbyFinTran()");
            int cartID = 0;
            DbConnection cn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                cn = this.getDatabaseConnection();
                cmd = this.CreateDBCommand(cn, SQL_GET_CART_ID);
                DbParameter[] paras = this.CreateDBParameter(cmd, 1);
                int cntPara = 0;
                PopulateDBParameter(paras[cntPara++], "FINANCIAL_TRANS", finTransId);
                cmd.Parameters.AddRange(paras);
                dr = cmd.ExecuteReader();
                if(dr.Read())
                {
                    cartID=this.getIntValue(dr, "CART_ID");
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvInvPayDaoSql().getCartIdbyFinTran():" + e);
                throw new Exception("Exception in MvInvPayDaoSql().getCartIdbyFinTran():" +
                     e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (cn != null)
                {
                    cn.Close();
                }
            }
            logger.debug("Exiting MvInvPayDaoSql().getCartIdbyFinTran()");
            return cartID;
        }
    }
}
