/*
 * Reads and writes invoice rows in the MCS_INVOICE table of the SCHEMA_TRANS schema. Some queries
 * also join support, tax-return, miscellaneous-fee, cart and application-code tables. All database
 * work goes through the IDao helper held in _daoImpl, which supplies connections, commands,
 * parameters and typed column readers. Most public methods follow one path: open a connection,
 * build a command from a SQL constant or from text assembled out of optional filters, bind values
 * by their @ names, execute, turn each row into an EntInvoiceDto through rsToDto, and close what
 * they opened in finally. The dynamic queries count their optional conditions first and then fill
 * a parameter array of exactly that size, so the counting and filling blocks must change together.
 * Failures are logged with the inputs and rethrown wrapped, as DaoException in most methods and as
 * System.Exception in the cart lookups, the search and the methods that run caller-supplied SQL.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System.Data.SqlClient;
using System.Linq;
using static Utility.Standard.Util.Constants;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements EntInvoiceDao on top of BasicDao. It uses _daoImpl, logger and _isInitialized,
    /// which are not declared in this class and are assigned by the constructor, so every method
    /// depends on the IDao passed in there.
    /// </summary>
    public class EntInvoiceDaoSql : BasicDao, EntInvoiceDao
    {
        /// <summary>
        /// Draws the next value from a database sequence. Each execution consumes one number
        /// whether or not an invoice is later inserted with it, so numbers can be skipped but are
        /// not handed out twice by the sequence.
        /// </summary>
        private static string SQL_GET_INV_NO = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_INVOICE__INVOICE_NBR AS seq";

        /// <summary>
        /// Inserts one invoice row with every column supplied by name. INVOICE_NBR is not generated
        /// here; it must come from the caller, which is why getInvNo exists as a separate step. The
        /// 19 placeholders must stay in step with the 19 parameters populated in insertInv.
        /// </summary>
        private string SQL_INSERT_INV_FOR = "INSERT INTO " + SCHEMA_TRANS + ".MCS_INVOICE   \r\n" +
                                          @"                                          (BATCH_F,                                  
                                           CAN,                 
                                           INVOICE_DT,                               
                                           INVOICE_NBR,                              
                                           INVOICE_STATUS,                           
                                           LAST_UPD_TS,                              
                                           LAST_UPD_USERID,  
                                            PROGRAM_AREA,                             
                                            PROGRAM_TXN_DATA,
                                            SESSION_NBR,
                                            INVOICE_ADJ_AMT_CAD,
                                            INVOICE_ADJ_AMT_USD,
                                            INVOICE_AMT_DUE_CAD,
                                            INVOICE_AMT_DUE_ROUNDED_USD,
                                            INVOICE_AMT_DUE_USD,
                                            OFFICE_ID,
                                            ORIGINAL_INVOICE_AMT_CAD,
                                            ORIGINAL_INVOICE_AMT_USD,WORKSTATION_ID)                         
                                    VALUES                                           
                                          (@BATCH_F,@CAN,@INVOICE_DT,@INVOICE_NBR,@INVOICE_STATUS,@LAST_UPD_TS,@LAST_UPD_USERID,@PROGRAM_AREA,@PROGRAM_TXN_DATA,@SESSION_NBR,@INVOICE_ADJ_AMT_CAD,@INVOICE_ADJ_AMT_USD,@INVOICE_AMT_DUE_CAD,@INVOICE_AMT_DUE_ROUNDED_USD,@INVOICE_AMT_DUE_USD,@OFFICE_ID,@ORIGINAL_INVOICE_AMT_CAD,@ORIGINAL_INVOICE_AMT_USD,@WORKSTATION_ID)";

        /// <summary>
        /// Overwrites every business column of one invoice located by the pair CAN and INVOICE_NBR.
        /// Those two columns appear only in the WHERE clause, so this statement can never move an
        /// invoice to another account or number. LAST_UPD_TS comes from the DTO, not from the
        /// database clock.
        /// </summary>
        private string SQL_UPDATE_INV = " UPDATE " + SCHEMA_TRANS + ".MCS_INVOICE \r\n" +
                                @"                            SET	INVOICE_STATUS=@INVOICE_STATUS,
                                BATCH_F=@BATCH_F, 
                                PROGRAM_AREA=@PROGRAM_AREA, 
                                INVOICE_DT=@INVOICE_DT,
                                PROGRAM_TXN_DATA=@PROGRAM_TXN_DATA, 
                                LAST_UPD_TS=@LAST_UPD_TS, 
                                LAST_UPD_USERID=@LAST_UPD_USERID,
                                SESSION_NBR=@SESSION_NBR,
                                INVOICE_ADJ_AMT_CAD =@INVOICE_ADJ_AMT_CAD,
                                INVOICE_ADJ_AMT_USD =@INVOICE_ADJ_AMT_USD,
                                INVOICE_AMT_DUE_CAD =@INVOICE_AMT_DUE_CAD,
                                INVOICE_AMT_DUE_ROUNDED_USD =@INVOICE_AMT_DUE_ROUNDED_USD,
                                INVOICE_AMT_DUE_USD =@INVOICE_AMT_DUE_USD,
                                OFFICE_ID =@OFFICE_ID,
                                ORIGINAL_INVOICE_AMT_CAD =@ORIGINAL_INVOICE_AMT_CAD,
                                ORIGINAL_INVOICE_AMT_USD =@ORIGINAL_INVOICE_AMT_USD
,WORKSTATION_ID=@WORKSTATION_ID
                          WHERE CAN =@CAN AND
                                INVOICE_NBR=@INVOICE_NBR";

        /// <summary>
        /// The {0} placeholder is filled by string.Format in fetchInvDtls, either with an extra
        /// PROGRAM_AREA condition or with an empty string. Any other literal brace added to this
        /// text would therefore break the format call.
        /// </summary>
        private string SQL_GET_INV_DTLS = "Select * from " + SCHEMA_TRANS + ".MCS_INVOICE\r\n" +
            @"            where INVOICE_NBR =@INVOICE_NBR {0}";

        /// <summary>
        /// Deletes by invoice number alone, with no account check, so every row carrying that
        /// number is removed.
        /// </summary>
        private string SQL_DEL_ENTINV = " DELETE FROM " + SCHEMA_TRANS + ".MCS_INVOICE \r\n" +
               @"                    WHERE INVOICE_NBR =@INVOICE_NBR";

        /// <summary>
        /// Matches open invoices of one account whose PROGRAM_TXN_DATA ends with the words
        /// MISCELLANEOUS FEE. The wildcard sits only at the front, so "ANNUAL MISCELLANEOUS FEE"
        /// matches but "MISCELLANEOUS FEE ADJ" does not.
        /// </summary>
        private string SQL_GET_INV_DTLS_MISCELLANEOUSSEARCH = "Select * from " + SCHEMA_TRANS + ".MCS_INVOICE\r\n" +
            @"            where CAN =@CAN and INVOICE_STATUS='I' and  PROGRAM_TXN_DATA like '%MISCELLANEOUS FEE'";

        /// <summary>
        /// Joins invoices to MCS_IR_SUP rows of one financial transaction through B.INV_NBR_IND.
        /// The select list covers every column rsToDto reads, plus SUPPORT_USERID, which rsToDto
        /// does not map.
        /// </summary>
        private string INV_DETAILS_FROM_FINANCIAL_TRANS = " SELECT   A.CAN,\r\n" +
                                    @"A.INVOICE_NBR,
                                    A.INVOICE_STATUS,                   
                                    A.BATCH_F,
                                    A.INVOICE_AMT_DUE_USD,
                                    A.INVOICE_AMT_DUE_CAD,
                                    A.ORIGINAL_INVOICE_AMT_USD,              
                                    A.PROGRAM_AREA,
                                    A.PROGRAM_TXN_DATA,
                                    A.INVOICE_DT,
                                    A.INVOICE_AMT_DUE_ROUNDED_USD,
                                    A.OFFICE_ID,
                                    A.ORIGINAL_INVOICE_AMT_CAD,
                                    A.SESSION_NBR,
                                    A.INVOICE_ADJ_AMT_USD,
                                    A.INVOICE_ADJ_AMT_CAD,
                                    A.LAST_UPD_TS,
                                    A.LAST_UPD_USERID,A.SUPPORT_USERID,A.WORKSTATION_ID                                  
                        FROM " + SCHEMA_TRANS + ".MCS_INVOICE A, " + SCHEMA_TRANS + ".MCS_IR_SUP B   \r\n" +
            @"                                     WHERE A.INVOICE_NBR =B.INV_NBR_IND                  
                                     AND B.FINANCIAL_TRANS =@FINANCIAL_TRANS";

        /// <summary>
        /// Same shape as the query above, but the support table lives in the IftaSCHEMA_TRANS
        /// schema, joins on B.INVOICE_NBR, and uses a parameter named FINANCIAL_TRANS_IN.
        /// </summary>
        private string IF_INV_DETAILS_FROM_FINANCIAL_TRANS = "SELECT  A.BATCH_F,                 \r\n" +
            @"                                   A.CAN,                                    
                                               A.INVOICE_ADJ_AMT_USD,
                                               A.INVOICE_AMT_DUE_ROUNDED_USD,
                                               A.OFFICE_ID,
                                               A.ORIGINAL_INVOICE_AMT_CAD,
                                               A.SESSION_NBR,
                                               A.INVOICE_ADJ_AMT_CAD,                        
                                               A.INVOICE_AMT_DUE_USD,   
                                               A.INVOICE_AMT_DUE_CAD,                     
                                               A.INVOICE_DT,                             
                                               A.INVOICE_NBR,                            
                                               A.INVOICE_STATUS,                         
                                               A.LAST_UPD_TS,                            
                                               A.LAST_UPD_USERID,                        
                                               A.ORIGINAL_INVOICE_AMT_USD,                   
                                               A.PROGRAM_AREA,                           
                                               A.PROGRAM_TXN_DATA,A.SUPPORT_USERID,A.WORKSTATION_ID                        
                                        FROM  " + SCHEMA_TRANS + ".MCS_INVOICE A, " + IftaSCHEMA_TRANS + ".MCS_IF_SUP B   \r\n" +
        @"                                            WHERE   A.INVOICE_NBR =B.INVOICE_NBR AND
                                                    B.FINANCIAL_TRANS =@FINANCIAL_TRANS_IN";

        /// <summary>
        /// OR form, chosen by getEntInvoiceForCANandInvoiceNbr when either key is zero. It then
        /// returns every invoice that matches the non-zero key.
        /// </summary>
        private string SQL_GET_PAYMENT_FOR_INVOICE_NBR_OR_CAN = @"SELECT  *                        
                                        FROM  " + SCHEMA_TRANS + @".MCS_INVOICE                      
                                                     WHERE  INVOICE_NBR =@INVOICE_NBR OR
                                                            CAN =@CAN";

        /// <summary>
        /// AND form, chosen when both the invoice number and the account are non-zero. It pins the
        /// result to one account's invoice.
        /// </summary>
        private string SQL_GET_PAYMENT_FOR_INVOICE_NBR_AND_CAN_NEW = @"SELECT  *                        
                                    FROM " + SCHEMA_TRANS + @".MCS_INVOICE                      
                                              WHERE  INVOICE_NBR =@INVOICE_NBR AND  
                                                     CAN =@CAN";

        private string SQL_GET_PAYMENT_FOR_CAN_AND_PROGRAM_TXN_DATA = @"SELECT  *                        
                                        FROM  " + SCHEMA_TRANS + @".MCS_INVOICE                      
                                                     WHERE CAN =@CAN
                                                            AND PROGRAM_TXN_DATA = @PROGRAM_TXN_DATA
                                                            AND INVOICE_STATUS = 'I'";

        private string INV_DETAILS_FOR_LEEWAY_DATE = "SELECT MI.BATCH_F, MI.CAN, MI.INVOICE_ADJ_AMT_USD,MI.INVOICE_ADJ_AMT_CAD,\r\n" +
    @"MI.INVOICE_AMT_DUE_USD,MI.INVOICE_AMT_DUE_CAD, MI.INVOICE_DT, MI.INVOICE_NBR, MI.INVOICE_STATUS, MI.LAST_UPD_TS,MI.INVOICE_AMT_DUE_ROUNDED_USD,MI.OFFICE_ID,MI.ORIGINAL_INVOICE_AMT_CAD,MI.SESSION_NBR,
MI.LAST_UPD_USERID, MI.ORIGINAL_INVOICE_AMT_USD, MI.PROGRAM_AREA, MI.PROGRAM_TXN_DATA,MI.SUPPORT_USERID,MI.WORKSTATION_ID FROM " + SCHEMA_TRANS + ".MCS_INVOICE MI\r\n" +
    @"WHERE EXISTS (SELECT 1 FROM " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN MTX\r\n" +
    @"    WHERE MI.INVOICE_NBR =MTX.INVOICE_NBR
    AND MI.CAN=MTX.CAN
    AND (MI.INVOICE_AMT_DUE_USD BETWEEN 0.01 AND 4.99)
    AND MTX.RETURN_STATUS IN ('CALC','PART')
    AND MTX.CREATE_USERID NOT IN ('IFTACONVERT')
    AND MTX.FILED_DT <= @FILED_DT)";

        /// <summary>
        /// Marks one invoice as status P by number only, stamping the supplied timestamp. No other
        /// column changes.
        /// </summary>
        private string UPDATE_INVOICE_FOR_LEEWAY = " UPDATE " + SCHEMA_TRANS + @".MCS_INVOICE         
                                  SET   INVOICE_STATUS='P',                         
                                        LAST_UPD_TS =@LAST_UPD_TS                   
                                  WHERE INVOICE_NBR=@INVOICE_NO";

        /// <summary>
        /// All invoices of one account, in no defined order.
        /// </summary>
        private string FETCH_ENT_INVENTORY_DTOS = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_INVOICE WHERE CAN=@CAN";

        /// <summary>
        /// Has no WHERE clause of its own. fetchEntInvoiceforMiscellaneousfee appends the
        /// I.INVOICE_NBR=M.INVOICE_NBR join and its filters; without them the two tables would be
        /// cross joined.
        /// </summary>
        private string FETCH_ENT_INVENTORY_DTOS_FOR_MISCEllANEOUSFEE = " SELECT I.*, M.CREATE_TS FROM " + SCHEMA_TRANS + ".MCS_INVOICE I, " + SCHEMA_TRANS + ".MCS_MISCELLANEOUS M ";

        /// <summary>
        /// Wires the helper and logger before any query can run. The class never checks
        /// _isInitialized itself.
        /// </summary>
        public EntInvoiceDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(EntInvoiceDaoSql)); ;
            this._isInitialized = true;
        }

        /// <summary>
        /// Inserts the DTO as one row and returns nothing. InvoiceNo must already be filled in, for
        /// example from getInvNo, because the statement stores whatever number it is given.
        /// </summary>
        public void insertInv(EntInvoiceDto mcsInvoiceDto)
        {
            logger.debug("Entering in  EntInvoiceDaoSql.insertInv()");
            IDbConnection con = null; IDbCommand cmd = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, (SQL_INSERT_INV_FOR));
                // Asks the helper for 19 parameter objects. The running index i must end at
                // exactly 19, so adding or removing a column means changing both this count and
                // the populate calls.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 19);
                int i = 0;

                // The populate order differs from the column list in the SQL. Each value reaches
                // its column through its @ name, not through its position in this array.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BATCH_F", mcsInvoiceDto.BatchFlg);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CAN", mcsInvoiceDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_ADJ_AMT_CAD", mcsInvoiceDto.InvoiceAdjAmtCad);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_ADJ_AMT_USD", mcsInvoiceDto.InvoiceAdjAmtUsd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_AMT_DUE_CAD", mcsInvoiceDto.InvoiceAmtDueCad);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_AMT_DUE_ROUNDED_USD", mcsInvoiceDto.InvoiceAmtDueRoundedUsd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_AMT_DUE_USD", mcsInvoiceDto.InvoiceAmtDueUsd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_DT", mcsInvoiceDto.InvoiceDt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_NBR", mcsInvoiceDto.InvoiceNo);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_STATUS", mcsInvoiceDto.InvoiceStatus);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsInvoiceDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsInvoiceDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mcsInvoiceDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ORIGINAL_INVOICE_AMT_CAD", mcsInvoiceDto.OriginalInvoiceAmtCad);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ORIGINAL_INVOICE_AMT_USD", mcsInvoiceDto.OriginalInvoiceAmtUsd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PROGRAM_AREA", mcsInvoiceDto.ProgramArea);
                // The DTO's Description property is what is stored in the PROGRAM_TXN_DATA column.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PROGRAM_TXN_DATA", mcsInvoiceDto.Description);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SESSION_NBR", mcsInvoiceDto.SessionNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mcsInvoiceDto.WorkStationId);


                _daoImpl.AddRange(cmd, parms);
                // The affected-row count is ignored, so a successful return only means the
                // statement ran.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Serialises the whole DTO into the fatal log so the failing values can be seen,
                // then wraps the error in DaoException for callers.
                logger.fatal("Exception in  EntInvoiceDaoSql.insertInv() -Data[" + SerializationUtil.InvokeMethods(mcsInvoiceDto) + "] Exception @ " + e.Message, e);
                throw new DaoException("Exception @ EntInvoiceDaoSql.insertInv() @ " + e.Message, e);
            }
            finally
            {
                // Closing in finally releases the connection on both the success and the failure
                // path.
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.insertInv()");
        }
        /// <summary>
        /// Returns the next invoice number from the database sequence, read from the column aliased
        /// seq.
        /// </summary>
        public int getInvNo()
        {
            logger.debug("Entering in  EntInvoiceDaoSql.getInvNo()");

            IDbConnection con = null; IDbCommand cmd = null; IDataReader dr = null;
            // Starts at 1, so if the query produced no row the method would return 1 rather than
            // fail.
            int invoiceNo = 1;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_INV_NO);
                dr = cmd.ExecuteReader();
                // The sequence select yields one row. A loop still works because it simply keeps
                // the last value read.
                while (dr.Read())
                {
                    invoiceNo = _daoImpl.getIntValue(dr, "seq");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.getInvNo()" + " from database." + e.Message, e);
                throw new DaoException("Exception @ EntInvoiceDaoSql.getInvNo() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.getInvNo()");
            return invoiceNo;
        }

        /// <summary>
        /// Rewrites one invoice from the DTO, matched by its AAccountNo and InvoiceNo. It either
        /// returns true or throws a DaoException; it never returns false.
        /// </summary>
        public bool updateEntInv(EntInvoiceDto mcsInvoiceDto)
        {
            logger.debug("Entering in  EntInvoiceDaoSql.updateEntInv()");

            bool updateCount = false;
            IDbConnection con = null; IDbCommand cmd = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_UPDATE_INV);
                // Same 19 values as insertInv. Here INVOICE_NBR and CAN only select the row, while
                // the other 17 overwrite its columns.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 19);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(parms[i++], "BATCH_F", mcsInvoiceDto.BatchFlg);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CAN", mcsInvoiceDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_ADJ_AMT_CAD", mcsInvoiceDto.InvoiceAdjAmtCad);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_ADJ_AMT_USD", mcsInvoiceDto.InvoiceAdjAmtUsd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_AMT_DUE_CAD", mcsInvoiceDto.InvoiceAmtDueCad);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_AMT_DUE_ROUNDED_USD", mcsInvoiceDto.InvoiceAmtDueRoundedUsd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_AMT_DUE_USD", mcsInvoiceDto.InvoiceAmtDueUsd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_DT", mcsInvoiceDto.InvoiceDt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_STATUS", mcsInvoiceDto.InvoiceStatus);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsInvoiceDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsInvoiceDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mcsInvoiceDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ORIGINAL_INVOICE_AMT_CAD", mcsInvoiceDto.OriginalInvoiceAmtCad);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ORIGINAL_INVOICE_AMT_USD", mcsInvoiceDto.OriginalInvoiceAmtUsd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PROGRAM_AREA", mcsInvoiceDto.ProgramArea);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PROGRAM_TXN_DATA", mcsInvoiceDto.Description);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SESSION_NBR", mcsInvoiceDto.SessionNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_NBR", mcsInvoiceDto.InvoiceNo);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mcsInvoiceDto.WorkStationId);

                _daoImpl.AddRange(cmd, parms);
                cmd.ExecuteNonQuery();
                // Set as soon as the statement executes, before any check of the affected-row
                // count. True therefore also comes back when no row matched the CAN and invoice
                // number.
                updateCount = true;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.updateEntInv()" + "-Data[" + SerializationUtil.InvokeMethods(mcsInvoiceDto) + "]" + e.Message, e);
                throw new DaoException("Exception @ EntInvoiceDaoSql.updateEntInv() @ " + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.updateEntInv()");
            return updateCount;
        }

        /// <summary>
        /// Loads one invoice by number, optionally restricted to a program area. It returns null
        /// when no row matches.
        /// </summary>
        public EntInvoiceDto fetchInvDtls(int invNo, String programeArea = "")
        {
            logger.debug("Entering in  EntInvoiceDaoSql.fetchInvDtls()");

            IDbConnection con = null; IDbCommand cmd = null; IDataReader dr = null;
            EntInvoiceDto invDto = null;
            Dictionary<String, dynamic> logMapDebug = new Dictionary<string, dynamic>();
            {
                logMapDebug.Add("invNo", invNo);
            }
            try
            {
                string query = SQL_GET_INV_DTLS;
                int paramCount = 1;
                // Only the empty string skips the filter. A null programeArea is not equal to "",
                // so it takes this branch and binds a null PROGRAM_AREA.
                if (programeArea != "")
                {
                    // With programeArea "IFTA" the query ends in "where INVOICE_NBR =@INVOICE_NBR
                    // AND PROGRAM_AREA =@PROGRAM_AREA" and paramCount becomes 2. With the default
                    // it ends after the invoice number and paramCount stays 1.
                    query = string.Format(query, " AND PROGRAM_AREA =@PROGRAM_AREA ");
                    paramCount++;
                }
                else
                    query = string.Format(query, "");
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, query);
                // The array is sized to paramCount, so parms[1] exists only when the area filter
                // was added. The second populate call is guarded by the same test for that reason.
                IDbDataParameter[] parms = new IDbDataParameter[paramCount];
                for (int i = 0; i < paramCount; i++)
                {
                    parms[i] = cmd.CreateParameter();
                }
                _daoImpl.PopulateIDbDataParameter(parms[0], "INVOICE_NBR", invNo);
                if (programeArea != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parms[1], "PROGRAM_AREA", programeArea);
                }

                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();
                // Only the first row is mapped. If several rows share the number, which one comes
                // first is up to the database, since the query has no ORDER BY.
                if (dr.Read())
                {
                    invDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                // The log carries only the invoice number collected in logMapDebug, not the
                // program area.
                logger.fatal("Exception in fetching EntInvoiceDaoSql.fetchInvDtls()" + "-Data[" + SerializationUtil.GiveStringOfParas(logMapDebug) + "]" + e.Message, e);
                throw new DaoException("Exception @ EntInvoiceDaoSql.fetchInvDtls() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.fetchInvDtls()");
            return invDto;
        }

        /// <summary>
        /// Removes every row with the given invoice number and returns how many rows went. 0 means
        /// nothing matched, not an error.
        /// </summary>
        public int DeleteInv(int invNo)
        {
            logger.debug("Entering in  EntInvoiceDaoSql.DeleteInv()");

            IDbConnection con = null; IDbCommand cmd = null;
            int DeleteCount = 0;
            // The dictionary exists only so the failure log can show the input value.
            Dictionary<String, dynamic> logMapDebug = new Dictionary<string, dynamic>();
            {
                logMapDebug.Add("invNo", invNo);
            }
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_DEL_ENTINV);

                IDbDataParameter parms = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parms, "INVOICE_NBR", invNo);
                cmd.Parameters.Add(parms);
                DeleteCount = cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.DeleteInv()" + "-Data[" + SerializationUtil.GiveStringOfParas(logMapDebug) + "]" + e.Message, e);
                throw new DaoException("Exception @ EntInvoiceDaoSql.DeleteInv() @ " + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.DeleteInv()");
            return DeleteCount;
        }

        /// <summary>
        /// Returns the first open miscellaneous-fee invoice of the account, or null when it has
        /// none. Which one counts as first is not fixed by the query.
        /// </summary>
        public EntInvoiceDto fetchInvForMiscellaneousSearch(int can)
        {
            logger.debug("Entering in  EntInvoiceDaoSql.fetchInvForMiscellaneousSearch()");

            IDbConnection con = null; IDbCommand cmd = null; IDataReader dr = null;
            EntInvoiceDto invDto = null;

            Dictionary<String, dynamic> logMapDebug = new Dictionary<string, dynamic>();
            {
                logMapDebug.Add("CAN", can);
            }
            try
            {

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_INV_DTLS_MISCELLANEOUSSEARCH);
                IDbDataParameter parms = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parms, "CAN", can);
                cmd.Parameters.Add(parms);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    invDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.fetchInvForMiscellaneousSearch()" + "-Data[" + SerializationUtil.GiveStringOfParas(logMapDebug) + "]" + e.Message, e);
                throw new DaoException("Exception @ EntInvoiceDaoSql.fetchInvForMiscellaneousSearch() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.fetchInvForMiscellaneousSearch()");
            return invDto;
        }

        /// <summary>
        /// Collects every invoice linked to the financial transaction through MCS_IR_SUP. The
        /// result is an empty array, never null, when nothing matches.
        /// </summary>
        public EntInvoiceDto[] fetchInvDetailsFromFinancialTrans(int financialTrans)
        {
            logger.debug("Entering in  EntInvoiceDaoSql.fetchInvDetailsFromFinancialTrans()");

            IDbConnection con = null; IDbCommand cmd = null; IDataReader dr = null;
            ArrayList InvDtls = new ArrayList();
            Dictionary<String, dynamic> logMapDebug = new Dictionary<string, dynamic>();
            {
                logMapDebug.Add("financialTrans", financialTrans);
            }
            try
            {

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, INV_DETAILS_FROM_FINANCIAL_TRANS);
                IDbDataParameter parms = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parms, "FINANCIAL_TRANS", financialTrans);
                cmd.Parameters.Add(parms);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    EntInvoiceDto InvDto = rsToDto(dr);
                    // rsToDto returns null only for a null reader. Inside this loop the reader is
                    // live, so every row read ends up in the list.
                    if (InvDto == null)
                    {
                        continue;
                    }
                    else
                    {
                        InvDtls.Add(InvDto);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.fetchInvDetailsFromFinancialTrans()" + "-Data[" + SerializationUtil.GiveStringOfParas(logMapDebug) + "]" + e.Message, e);
                throw new DaoException("Exception @ EntInvoiceDaoSql.fetchInvDetailsFromFinancialTrans() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.fetchInvDetailsFromFinancialTrans()");
            // Copies the untyped ArrayList into a typed array. ToArray with the element type
            // throws if anything other than an EntInvoiceDto was added.
            return (EntInvoiceDto[])InvDtls.ToArray(typeof(EntInvoiceDto));
        }

        /// <summary>
        /// IFTA counterpart of fetchInvDetailsFromFinancialTrans. It differs only in the joined
        /// support table and in the parameter name FINANCIAL_TRANS_IN.
        /// </summary>
        public EntInvoiceDto[] fetchIftaInvDetailsFromFinancialTrans(int financialTrans)
	    {
            logger.debug("Entering in  EntInvoiceDaoSql.fetchIftaInvDetailsFromFinancialTrans()");

            IDbConnection con = null; IDbCommand cmd = null; IDataReader dr = null;
            ArrayList InvDtls = new ArrayList();
            Dictionary<String, dynamic> logMapDebug = new Dictionary<string, dynamic>();
            {
                logMapDebug.Add("financialTrans", financialTrans);
            }
            try
            {

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, IF_INV_DETAILS_FROM_FINANCIAL_TRANS);
                // Builds the single-element parameter array directly instead of asking the helper
                // for it. The effect is the same: one parameter attached through AddRange.
                IDbDataParameter[] parms = new IDbDataParameter[1];
                parms[0] = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parms[0], "FINANCIAL_TRANS_IN", financialTrans);

                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    EntInvoiceDto InvDto = rsToDto(dr);
                    if (InvDto == null)
                    {
                        continue;
                    }
                    else
                    {
                        InvDtls.Add(InvDto);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.fetchIftaInvDetailsFromFinancialTrans()" + "-Data[" + SerializationUtil.GiveStringOfParas(logMapDebug) + "]" + e.Message, e);
                throw new DaoException("Exception @ EntInvoiceDaoSql.fetchIftaInvDetailsFromFinancialTrans() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.fetchIftaInvDetailsFromFinancialTrans()");
            return (EntInvoiceDto[])InvDtls.ToArray(typeof(EntInvoiceDto));
	    }

        /// <summary>
        /// Maps the current row of an already advanced reader into a new DTO by column name and
        /// does not call Read itself. Every query passed here must select all 19 columns below; the
        /// extra columns of joined queries are read by the callers. A null reader yields null.
        /// </summary>
        private EntInvoiceDto rsToDto(IDataReader dr)
        {
            EntInvoiceDto EntInvdto = null;
            if (dr != null)
            {
                EntInvdto = new EntInvoiceDto();
                EntInvdto.BatchFlg = _daoImpl.getStringValue(dr, "BATCH_F");
                // The account column CAN is read as an int into AccountNo.
                EntInvdto.AccountNo = _daoImpl.getIntValue(dr, "CAN");
                EntInvdto.InvoiceAdjAmtCad = _daoImpl.getDecimalValue(dr, "INVOICE_ADJ_AMT_CAD");
                EntInvdto.InvoiceAdjAmtUsd = _daoImpl.getDecimalValue(dr, "INVOICE_ADJ_AMT_USD");
                EntInvdto.InvoiceAmtDueCad = _daoImpl.getDecimalValue(dr, "INVOICE_AMT_DUE_CAD");
                EntInvdto.InvoiceAmtDueRoundedUsd = _daoImpl.getDecimalValue(dr, "INVOICE_AMT_DUE_ROUNDED_USD");
                EntInvdto.InvoiceAmtDueUsd = _daoImpl.getDecimalValue(dr, "INVOICE_AMT_DUE_USD");
                EntInvdto.InvoiceDt = _daoImpl.getDateTimeValue(dr, "INVOICE_DT");
                EntInvdto.InvoiceNo = _daoImpl.getIntValue(dr, "INVOICE_NBR");
                EntInvdto.InvoiceStatus = _daoImpl.getStringValue(dr, "INVOICE_STATUS");
                EntInvdto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                EntInvdto.LastUpdUserId = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                EntInvdto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                EntInvdto.OriginalInvoiceAmtCad = _daoImpl.getDecimalValue(dr, "ORIGINAL_INVOICE_AMT_CAD");
                EntInvdto.OriginalInvoiceAmtUsd = _daoImpl.getDecimalValue(dr, "ORIGINAL_INVOICE_AMT_USD");
                EntInvdto.ProgramArea = _daoImpl.getStringValue(dr, "PROGRAM_AREA");
                // PROGRAM_TXN_DATA fills Description, mirroring the insert and update statements
                // that write Description back to that column.
                EntInvdto.Description = _daoImpl.getStringValue(dr, "PROGRAM_TXN_DATA");
                EntInvdto.SessionNbr = _daoImpl.getIntValue(dr, "SESSION_NBR");
                EntInvdto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return EntInvdto;
        }


        /// <summary>
        /// Looks up an invoice by number and account. When one of the two is zero it matches on
        /// whichever is given. If several rows match, the last row read is returned; with no match
        /// it returns null.
        /// </summary>
        public EntInvoiceDto getEntInvoiceForCANandInvoiceNbr(int invoiceNbr, int Can)
        {

            logger.debug("Entering in  EntInvoiceDaoSql.getEntInvoiceForCANandInvoiceNbr()");
            EntInvoiceDto invoice = null;

            IDataReader dr = null;
            IDbConnection con = null;

            IDbCommand cmd = null;
            Dictionary<String, dynamic> logMapDebug = new Dictionary<string, dynamic>();
            {
                logMapDebug.Add("invoiceNbr", invoiceNbr);
                logMapDebug.Add("Can", Can);
            }
            try
            {
                // For example, invoiceNbr 0 with Can 123 runs "INVOICE_NBR = 0 OR CAN = 123",
                // which returns all invoices of account 123. With 4711 and 123 both filters must
                // hold.
                if ((invoiceNbr == 0) || (Can == 0))
                {
                    con = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_PAYMENT_FOR_INVOICE_NBR_OR_CAN);

                }
                else if ((invoiceNbr != 0) && (Can != 0))
                {
                    con = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_PAYMENT_FOR_INVOICE_NBR_AND_CAN_NEW);
                }
                cmd.CommandType = CommandType.Text;
                // Both SQL variants reference @INVOICE_NBR and @CAN, so both parameters are bound
                // whichever query was chosen.
                IDbDataParameter[] parms = new IDbDataParameter[2];
                for (int i = 0; i < 2; i++)
                {
                    parms[i] = cmd.CreateParameter();
                }
                _daoImpl.PopulateIDbDataParameter(parms[0], "INVOICE_NBR", invoiceNbr);
                _daoImpl.PopulateIDbDataParameter(parms[1], "CAN", Can);

                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();

                // Each pass overwrites invoice, so with several matching rows only the last one
                // the database returns survives.
                while (dr.Read())
                {


                    invoice = rsToDto(dr);



                }
                dr.Close();

                // The reader is closed and the parameters cleared before the finally block runs;
                // closing the reader again there is harmless.
                cmd.Parameters.Clear();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.getEntInvoiceForCANandInvoiceNbr() -Data[" + SerializationUtil.GiveStringOfParas(logMapDebug) + "]" + e.Message, e);
                throw new DaoException("Exception @ EntInvoiceDaoSql.getEntInvoiceForCANandInvoiceNbr() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.getEntInvoiceForCANandInvoiceNbr()");
            return invoice;
        }

        /// <summary>
        /// Returns the last open invoice whose PROGRAM_TXN_DATA equals the given text exactly for
        /// the account, or null when there is none.
        /// </summary>
        public EntInvoiceDto getEntInvoiceForCANandProgramTxnData(int Can, String ProgramTxnData)
        {
            logger.debug("Entering in  EntInvoiceDaoSql.getEntInvoiceForCANandProgramTxnData()");

            EntInvoiceDto invoice = null;
            IDataReader dr = null;
            IDbConnection con = null;
            IDbCommand cmd = null;
            Dictionary<String, dynamic> logMapDebug = new Dictionary<string, dynamic>();
            {
                logMapDebug.Add("Can", Can);
                logMapDebug.Add("Program Txn Data", ProgramTxnData);
            }
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_PAYMENT_FOR_CAN_AND_PROGRAM_TXN_DATA);

                cmd.CommandType = CommandType.Text;
                IDbDataParameter[] parms = new IDbDataParameter[2];
                for (int i = 0; i < 2; i++)
                {
                    parms[i] = cmd.CreateParameter();
                }

                _daoImpl.PopulateIDbDataParameter(parms[0], "CAN", Can);
                _daoImpl.PopulateIDbDataParameter(parms[1], "PROGRAM_TXN_DATA", ProgramTxnData);

                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();

                // As in the invoice-number lookup, later rows replace earlier ones, and row order
                // is not fixed by the query.
                while (dr.Read())
                {
                    invoice = rsToDto(dr);
                }
                dr.Close();

                cmd.Parameters.Clear();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.getEntInvoiceForCANandProgramTxnData() -Data[" + SerializationUtil.GiveStringOfParas(logMapDebug) + "]" + e.Message, e);
                throw new DaoException("Exception @ EntInvoiceDaoSql.getEntInvoiceForCANandProgramTxnData() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.getEntInvoiceForCANandProgramTxnData()");
            return invoice;
        }


        /// <summary>
        /// Gathers small open balances eligible for leeway as of the given filing cutoff. The
        /// result is an empty list, not null, when none qualify.
        /// </summary>
        public List<EntInvoiceDto> fetchInvforLeeway(DateTime date)
        {
            logger.debug("Entering in  EntInvoiceDaoSql.fetchInvforLeeway()");

            IDbConnection con = null; IDbCommand cmd = null; IDataReader dr = null;
            List<EntInvoiceDto> InvDtls = new List<EntInvoiceDto>();
            try
            {

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, INV_DETAILS_FOR_LEEWAY_DATE);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);

                // The cutoff is inclusive. A return filed at exactly date still matches because
                // the query uses <=.
                _daoImpl.PopulateIDbDataParameter(parms[0], "FILED_DT", date);

                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    EntInvoiceDto InvDto = rsToDto(dr);
                    if (InvDto == null)
                    {
                        continue;
                    }
                    else
                    {
                        InvDtls.Add(InvDto);
                    }
                }
            }
            catch (Exception e)
            {
                // This handler logs the full exception text, including the stack trace, but none
                // of the input data.
                logger.fatal("Excepton EntInvoiceDaoSql.fetchInvforLeeway() - Exception @ " + e?.ToString());
                throw new DaoException("Exception @ EntInvoiceDaoSql.fetchInvforLeeway() @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.fetchInvforLeeway()");
            return InvDtls;
        }

        /// <summary>
        /// Marks each listed invoice as status P, one statement per item. It returns true once any
        /// update has run, and false for an empty list, in which case no connection is opened.
        /// </summary>
        public Boolean UpdateInvoiceForLeeway(List<EntInvoiceDto> InvoiceDtoList)
        {
            logger.debug("Entering in  EntInvoiceDaoSql.UpdateInvoiceForLeeway()");

            IDbConnection con = null; IDbCommand cmd = null;
            Boolean updateCount = false;

            try
            {
                // A fresh connection and command are created for every item. Before the next one
                // is opened, the previous connection is closed at the top of the loop, so at most
                // one is open at a time.
                for (int i = 0; i < InvoiceDtoList.Count; i++)
                {
                    if (con != null)
                        con.Close();
                    con = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(con, UPDATE_INVOICE_FOR_LEEWAY);

                    IDbDataParameter[] parms = new IDbDataParameter[2];
                    for (int j = 0; j < 2; j++)
                    {
                        parms[j] = cmd.CreateParameter();
                    }
                    // Only the invoice number and the DTO's own LastUpdTs are used. Callers must
                    // set the timestamp they want stored on each DTO before calling.
                    _daoImpl.PopulateIDbDataParameter(parms[0], "INVOICE_NO", InvoiceDtoList[i].getInvoiceNo());
                    _daoImpl.PopulateIDbDataParameter(parms[1], "LAST_UPD_TS", InvoiceDtoList[i].getLastUpdTs());

                    _daoImpl.AddRange(cmd, parms);
                    cmd.ExecuteNonQuery();
                    // An exception on item k leaves the updates for items before k executed, then
                    // propagates as DaoException; the flag is never returned in that case.
                    updateCount = true;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.UpdateInvoiceForLeeway()" + "-Data[" + SerializationUtil.InvokeMethods(InvoiceDtoList) + "]" + e.Message, e);
                throw new DaoException("Exception @ EntInvoiceDaoSql.UpdateInvoiceForLeeway() @ " + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.UpdateInvoiceForLeeway()");
            return updateCount;
        }

        /// <summary>
        /// Returns every invoice of the account as an array, empty when there are none. The name
        /// refers to inventory, but the rows come from MCS_INVOICE.
        /// </summary>
        public EntInvoiceDto[] fetchEntInventoryDtos(int can)
        {
            logger.debug("Entering EntInvoiceDaoSql.fetchEntInventoryDtos()");
            IDbConnection db = null;
            IDbCommand dbcmd = null;
            IDataReader dr = null;

            ArrayList entlist = new ArrayList();

            Dictionary<String, dynamic> logMapDebug = new Dictionary<string, dynamic>();
            {
                logMapDebug.Add("can", can);
            }

            try
            {
                db = _daoImpl.getDatabaseConnection();
                dbcmd = _daoImpl.CreateIDbCommand(db, FETCH_ENT_INVENTORY_DTOS);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbcmd, 1);
                _daoImpl.PopulateIDbDataParameter(parms[0], "CAN", can);
                _daoImpl.AddRange(dbcmd, parms);
                dr = dbcmd.ExecuteReader();

                while (dr.Read())
                {
                    EntInvoiceDto entInvDto = rsToDto(dr);
                    if (entInvDto == null)
                    {
                        continue;
                    }
                    entlist.Add(entInvDto);
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.fetchEntInventoryDtos()" + "-Data[" + SerializationUtil.GiveStringOfParas(logMapDebug) + "]" + e.Message, e);
                throw new DaoException("Exception in EntInvoiceDaoSql.fetchEntInventoryDtos()" + " @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (db != null)
                    db.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.fetchEntInventoryDtos()");
            return (EntInvoiceDto[])entlist.ToArray(typeof(EntInvoiceDto));
        }

        /// <summary>
        /// Returns one page of miscellaneous-fee invoices with their fee creation time as a
        /// DataSet. Each filter applies only when supplied. totalCount works as an in/out value:
        /// pass -1 to have the full match count computed and written back; any other value is taken
        /// as already known and passed on to the paging helper.
        /// </summary>
        public DataSet fetchEntInvoiceforMiscellaneousfee(int can, DateTime invoicedate, DateTime fromdate, DateTime todate, String sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount)
        {
            logger.debug("Entering EntInvoiceDaoSql.fetchEntInvoiceforMiscellaneousfee()");
            IDbConnection db = null;
            IDbCommand dbcmd = null;
            IDataReader dr = null;
            IDbDataAdapter dbda = null;
            DataSet entdataset = new DataSet();
            ArrayList entlist = new ArrayList();
            String sortExp = sortExpression;
            // Any direction other than ASC, including an unset one, sorts descending.
            String sortDir = sortDirection == SortDirection.ASC ? "ASC" : "DESC";

            Dictionary<String, dynamic> logMapDebug = new Dictionary<string, dynamic>();
            int paramCount = 0;
            int parmsCount = 0;
            String whereClause = "";
            String tempQuery = null;
            try
            {
                whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "I.PROGRAM_TXN_DATA like '%MISCELLANEOUS FEE' and I.INVOICE_STATUS in ('I','P') and I.INVOICE_NBR=M.INVOICE_NBR");
                // For an int, ToString is never blank, so the effective test is can != 0. Zero
                // means "all accounts".
                if (!StringUtil.isBlank(can.ToString()) && can.ToString() != "0")
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " I.CAN = @CAN ");
                    paramCount++;
                }
                // DateTime.MinValue means the date was not supplied. Each supplied date adds one
                // clause and one parameter, so supplying only fromdate and todate gives paramCount
                // 2.
                if (invoicedate != DateTime.MinValue)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " I.INVOICE_DT = @INVOICE_DT ");
                    paramCount++;
                }
                if (fromdate != DateTime.MinValue)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " M.CREATE_TS >= @CREATE_TS_FROM ");
                    paramCount++;
                }
                if (todate != DateTime.MinValue)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " M.CREATE_TS <= @CREATE_TS_TO ");
                    paramCount++;
                }
                tempQuery = FETCH_ENT_INVENTORY_DTOS_FOR_MISCEllANEOUSFEE + whereClause;
                dbda = _daoImpl.CreateIDbDataAdapter();
                db = _daoImpl.getDatabaseConnection();
                dbcmd = _daoImpl.CreateIDbCommand(db, tempQuery);

                // The populate blocks repeat the four tests in the same order as the clause
                // blocks. In the example above parms[0] gets CREATE_TS_FROM and parms[1] gets
                // CREATE_TS_TO, filling the array exactly.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbcmd, paramCount);
                if (!StringUtil.isBlank(can.ToString()) && can.ToString() != "0")
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "CAN", can);
                }
                if (invoicedate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "INVOICE_DT", invoicedate);
                }
                if (fromdate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "CREATE_TS_FROM", fromdate);
                }
                if (todate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "CREATE_TS_TO", todate);
                }
                // The count query runs only on the -1 sentinel. Later page requests that pass the
                // stored total skip the extra round trip.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(db, parms, tempQuery);
                }
                // givePaged receives the raw query text, the bound parameters, the page position,
                // the sort and the total, and returns the select command the adapter fills from.
                // dbcmd serves here to create the parameter objects.
                dbda.SelectCommand = _daoImpl.givePaged(db, parms, tempQuery, currentIndex, count, sortExp, sortDir, totalCount);
                // Fill runs the paged command and loads its rows into the returned DataSet. An
                // empty page yields a DataSet whose table has no rows.
                dbda.Fill(entdataset);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.fetchEntInvoiceforMiscellaneousfee()" + "-Data[" + SerializationUtil.GiveStringOfParas(logMapDebug) + "]" + e.Message, e);
                throw new DaoException("Exception in EntInvoiceDaoSql.fetchEntInvoiceforMiscellaneousfee()" + " @ " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (db != null)
                    db.Close();
            }
            logger.debug("Ending EntInvoiceDaoSql.fetchEntInvoiceforMiscellaneousfee()");
            return entdataset;
        }

        private static string GET_INVOICED_DTOS_GIVEN_CART_ID = " SELECT B.*,C.APP_DESC,C.APP_ID, A.CART_PAY_AMT_USD,A.CART_PAY_AMT_CAD  FROM (SELECT INV_ID,CART_PAY_AMT_USD,CART_PAY_AMT_CAD FROM " + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY  WHERE CART_ID =@CART_ID) A," + SCHEMA_TRANS + ".MCS_INVOICE B, " + SCHEMA_CD + @".CD_APP C
           WHERE A.INV_ID = B.INVOICE_NBR  AND B.INVOICE_STATUS IN ('I','Q') AND C.APP_ID=B.PROGRAM_AREA  ORDER BY B.LAST_UPD_TS DESC";

        /// <summary>
        /// Base of the invoice search. The joins between invoice, cart and payment line are added
        /// by getMvInvoiceDtos together with its filters.
        /// </summary>
        private static string GET_MV_INVOICE_SEARCH = "SELECT INV.*,INVPAY.CART_PAY_AMT_USD,INVPAY.CART_PAY_AMT_CAD FROM " + SCHEMA_TRANS + ".MCS_INVOICE INV ," + SCHEMA_TRANS + ".MV_CART CART," + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY INVPAY";

        /// <summary>
        /// Every invoice the cart references, whatever its status. Unlike the query above, it
        /// carries no payment amounts.
        /// </summary>
        private static string GET_INVOICE_DTOS_GIVEN_CART_ID = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_INVOICE WHERE INVOICE_NBR IN (SELECT INV_ID FROM " + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY WHERE CART_ID = @CART_ID) ";

        /// <summary>
        /// Lists the cart's open invoices with their application description and cart payment
        /// amounts, ordered by last update descending. Failures surface as System.Exception, not
        /// DaoException.
        /// </summary>
        public List<EntInvoiceDto> getMvInvoiceDtosGivenCartId(int cartId)
        {
            logger.debug("Entering MvInvoiceDaoSql.getMvInvoiceDtosGivenCartId()");
            Dictionary<String, dynamic> logMapDebug = new Dictionary<string, dynamic>();
            {
                logMapDebug.Add("CART_ID", cartId);
            }
            List<EntInvoiceDto> invoices = new List<EntInvoiceDto>();
            IDbConnection con = null; IDbCommand cmd = null; IDataReader dr = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, GET_INVOICED_DTOS_GIVEN_CART_ID);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(parms[i++], "CART_ID", cartId);
                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    var invoice = rsToDto(dr);
                    // ProgramArea is overwritten with the application's description from CD_APP.
                    // The code itself moves to AppType, because APP_ID equals PROGRAM_AREA in the
                    // join.
                    invoice.ProgramArea = _daoImpl.getStringValue(dr, "APP_DESC");
                    invoice.AppType = _daoImpl.getStringValue(dr, "APP_ID");
                    invoice.CART_PAY_AMT_USD = _daoImpl.getDecimalValue(dr, "CART_PAY_AMT_USD");
                    invoice.CART_PAY_AMT_CAD = _daoImpl.getDecimalValue(dr, "CART_PAY_AMT_CAD");
                    invoices.Add(invoice);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvInvoiceDaoSql.getMvInvoiceDtosGivenCartId()-Data[" + SerializationUtil.GiveStringOfParas(logMapDebug) + "]:" + e.Message);
                throw new Exception("Exception in MvInvoiceDaoSql.getMvInvoiceDtosGivenCartId():" + e.Message, e);
            }
            finally
            {
                // Disposes the command before closing the reader and connection.
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting MvInvoiceDaoSql.getMvInvoiceDtosGivenCartId()");
            return invoices;
        }

        /// <summary>
        /// Searches open or submitted carts' invoices by any mix of invoice number, account, date
        /// range, status, business name, cart and first or last name. Filters left at zero,
        /// MinValue or blank are dropped. Rows come back with their cart payment amounts, ordered
        /// by the cart's last update descending.
        /// </summary>
        public List<EntInvoiceDto> getMvInvoiceDtos(int can, int invoiceNo, DateTime invBegDt, DateTime invEndDt, string invStat, string LegalName, string LegalName2,
                                                         int cartId, string userId, string firstName, string lastName)
        {
            logger.debug("Entering MvInvoiceDaoSql().getMvInvoiceDtos()");
            List<EntInvoiceDto> invoices = new List<EntInvoiceDto>();

            string whereClause = "";
            string query = "";

            IDbConnection con = null; IDbCommand cmd = null; IDataReader dr = null;
            try
            {
                int paramCount = 0;
                int j = 0;
                if (invoiceNo > 0)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "INV.INVOICE_NBR =@INVOICE_NBR");
                    paramCount++;
                }
                if (can > 0)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "INV.CAN =@CAN");
                    paramCount++;
                }
                // The date range is applied only when both ends are given. With one end it is
                // ignored entirely, and the range counts two parameters.
                if (invBegDt != DateTime.MinValue && invEndDt != DateTime.MinValue)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " (INV.INVOICE_DT BETWEEN @InvBegDt AND @InvEndDt) ");
                    paramCount += 2;
                }
                if (StringUtil.isNotBlank(invStat))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "INV.INVOICE_STATUS =@INVOICE_STATUS");
                    paramCount++;
                }
                // The name filters compare against the MCS_BUS_CLIENT row with the highest UID1
                // per CAN. An earlier business name of an account therefore does not match.
                if (StringUtil.isNotBlank(LegalName))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " INV.CAN in (select mbc.CAN from "
                        + SCHEMA_TRANS + ".MCS_BUS_CLIENT mbc WHERE MBC.UID1 = (SELECT MAX(UID1) FROM "
                        + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN = MBC.CAN) AND mbc.BUS_NAME like @LegalName )");
                    paramCount++;
                }
                if (StringUtil.isNotBlank(LegalName2))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " INV.CAN in (select mbc.CAN from "
                        + SCHEMA_TRANS + ".MCS_BUS_CLIENT mbc WHERE MBC.UID1 = (SELECT MAX(UID1) FROM "
                        + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN = MBC.CAN) AND mbc.BUS_NAME like @LegalName2)");
                    paramCount++;
                }

                if (cartId > 0)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " CART.CART_ID =@CART_ID");
                    paramCount++;
                }
                if (StringUtil.isNotBlank(firstName))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " INV.CAN in (select mbc.CAN from "
                        + SCHEMA_TRANS + ".MCS_BUS_CLIENT mbc WHERE MBC.UID1 = (SELECT MAX(UID1) FROM "
                        + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN = mbc.CAN) AND mbc.FIRST_NAME like @FristName)");
                    paramCount++;
                }
                if (StringUtil.isNotBlank(lastName))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " INV.CAN in (select mbc.CAN from "
                        + SCHEMA_TRANS + ".MCS_BUS_CLIENT mbc WHERE MBC.UID1 = (SELECT MAX(UID1) FROM "
                        + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN = mbc.CAN) AND mbc.LAST_NAME like @LastName)");
                    paramCount++;
                }
                // Always appended last because it ends with ORDER BY. A new filter must be added
                // before this line, or it would follow the ORDER BY.
                whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "CART.CART_STAT_IND IN ('O','S') AND CART.CART_ID=INVPAY.CART_ID AND  INVPAY.INV_ID = INV.INVOICE_NBR  order by CART.LAST_UPD_TS desc");

                query = GET_MV_INVOICE_SEARCH + whereClause;

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, query);

                // The array has one slot per counted parameter; the populate blocks below fill it
                // with a separate index j.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCount);

                if (invoiceNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "INVOICE_NBR", invoiceNo);
                }

                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "CAN", can);
                }
                if (StringUtil.isNotBlank(LegalName))
                {
                    // Name values are trimmed, upper-cased and wrapped by the helper's wildcard
                    // routine before binding. They match the LIKE clauses above.
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "LegalName", (_daoImpl.getNameSearchWildCard(StringUtil.trimToEmpty(LegalName).ToUpper())));
                }
                if (StringUtil.isNotBlank(LegalName2))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "LegalName2", (_daoImpl.getNameSearchWildCard(StringUtil.trimToEmpty(LegalName2).ToUpper())));
                }
                if (StringUtil.isNotBlank(firstName))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "FristName", (_daoImpl.getNameSearchWildCard(StringUtil.trimToEmpty(firstName).ToUpper())));
                }
                if (StringUtil.isNotBlank(lastName))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "LastName", (_daoImpl.getNameSearchWildCard(StringUtil.trimToEmpty(lastName).ToUpper())));
                }
                if (invBegDt != DateTime.MinValue && invEndDt != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "invBegDt", invBegDt);
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "invEndDt", invEndDt);
                }
                if (StringUtil.isNotBlank(invStat))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "INVOICE_STATUS", invStat);
                }
                if (cartId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "CART_ID", cartId);
                }
                _daoImpl.AddRange(cmd, parms);

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    EntInvoiceDto invoice = rsToDto(dr);
                    // The payment amounts come from MV_CART_INVOICE_PAY and are added on top of
                    // the invoice columns mapped by rsToDto.
                    invoice.CART_PAY_AMT_USD = _daoImpl.getDecimalValue(dr, "CART_PAY_AMT_USD");
                    invoice.CART_PAY_AMT_CAD = _daoImpl.getDecimalValue(dr, "CART_PAY_AMT_CAD");
                    invoices.Add(invoice);

                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in MvInvoiceDaoSql().getMvInvoiceDtos():" + e?.ToString());
                throw new System.Exception("Exception in MvInvoiceDaoSql().getMvInvoiceDtos():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();

            }
            logger.debug("Exiting MvInvoiceDaoSql().getMvInvoiceDtos()");
            return invoices;
        }

        /// <summary>
        /// Returns every invoice listed on the cart's payment lines, in no fixed order. An unknown
        /// cart gives an empty list.
        /// </summary>
        public List<EntInvoiceDto> getMcsPaidInvoiceDtosGivenCartId(int cartId)
        {
            logger.debug("Entering MvInvoiceDaoSql.getMcsPaidInvoiceDtosGivenCartId()");
            List<EntInvoiceDto> paidInvoices = new List<EntInvoiceDto>();
            IDbConnection con = null; IDbCommand cmd = null; IDataReader dr = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, GET_INVOICE_DTOS_GIVEN_CART_ID);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(parms[i++], "CART_ID", cartId);
                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    var paidInvoice = rsToDto(dr);

                    paidInvoices.Add(paidInvoice);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvInvoiceDaoSql.getMcsPaidInvoiceDtosGivenCartId()" + e.Message);
                throw new Exception("Exception in MvInvoiceDaoSql.getMcsPaidInvoiceDtosGivenCartId():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();

            }
            logger.debug("Exiting MvInvoiceDaoSql.getMcsPaidInvoiceDtosGivenCartId()");

            return paidInvoices;
        }

        /// <summary>
        /// Ends with the bare word where, so it is only usable with a condition appended, as
        /// getInvoiceDtos does.
        /// </summary>
        private static string SQL_GET_INVOICE_DTOS = "Select * from " + SCHEMA_TRANS + ".MCS_INVOICE\r\n" +
            @"            where";
        /// <summary>
        /// Loads the invoices whose numbers are in the given array, in no fixed order.
        /// </summary>
        public List<EntInvoiceDto> getInvoiceDtos(int[] invoiceNbrs)
        {
            logger.debug("Entering MvInvoiceDaoSql.getInvoiceDtos()");
            Dictionary<String, dynamic> logMapDebug = new Dictionary<string, dynamic>();
            {
                logMapDebug.Add("invoceNbrs", invoiceNbrs);
            }
            List<EntInvoiceDto> invoices = new List<EntInvoiceDto>();
            IDbConnection con = null; IDbCommand cmd = null; IDataReader dr = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                // The IN-style condition comes from addQueryArray and no parameters are attached
                // to the command. A null array makes ToArray throw ArgumentNullException inside
                // the try, which surfaces as DaoException.
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_INVOICE_DTOS + _daoImpl.addQueryArray("INVOICE_NBR", invoiceNbrs.ToArray(), true));

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    invoices.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvInvoiceDaoSql.getInvoiceDtos()-Data[" + SerializationUtil.GiveStringOfParas(logMapDebug) + "]:" + e.Message);
                throw new DaoException("Exception in MvInvoiceDaoSql.getInvoiceDtos():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting MvInvoiceDaoSql.getInvoiceDtos()");
            return invoices;
        }

        /// <summary>
        /// Runs an SQL statement supplied by the caller and returns the number of rows it affected.
        /// Only the named values that appear in the text are bound.
        /// </summary>
        public int cancelInvoice(string dbquery, int accountno, Int16 FlNbr, Int16 FlExpyr, Int16 FlExpMon, Int16 Supno, string userId)
        {
            int cancelCount = 0;
            logger.debug("Entering in MvInvoiceDaoSql.cancelInvoice() ");
            IDbConnection con = null;
            IDbCommand cmd = null;
            int paramCount = 0;
            try
            {
                // Every colon becomes @, so :ACCOUNT_NBR turns into @ACCOUNT_NBR. Colons anywhere
                // else in the text, including inside literals, change too.
                string sqlCmd = dbquery.Replace(':', '@');
                // For example, ":SCHEMA_TRANSMCS_INVOICE" becomes "@SCHEMA_TRANSMCS_INVOICE" and
                // then TRANS_DB plus "." plus Schema plus ".MCS_INVOICE". The placeholder carries
                // its own trailing dot.
                string newSqlCmd = sqlCmd.Replace("@SCHEMA_TRANS", UtilSettings.TRANS_DB + "." + UtilSettings.Schema + ".");
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, newSqlCmd);
                // The parameter tests run on sqlCmd, the text before the schema replacement, and
                // each looks for the name anywhere in it.
                if (sqlCmd.Contains("ACCOUNT_NBR"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("FL_NBR"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("FL_EXP_CCYY"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("FL_EXP_MM"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("SUP_NBR"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("USER_ID"))
                {
                    paramCount++;
                }

                IDbDataParameter[] parms = new IDbDataParameter[paramCount];
                int parmsCount;
                for (int i = 0; i < paramCount; i++)
                {
                    parms[i] = cmd.CreateParameter();
                }
                parmsCount = 0;
                // The fill blocks repeat the counting tests in the same order, so parmsCount ends
                // equal to paramCount. A name added to one block must be added to the other.
                if (sqlCmd.Contains("ACCOUNT_NBR"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "ACCOUNT_NBR", accountno);
                }
                if (sqlCmd.Contains("FL_NBR"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "FL_NBR", FlNbr);
                }
                if (sqlCmd.Contains("FL_EXP_CCYY"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "FL_EXP_CCYY", FlExpyr);
                }
                if (sqlCmd.Contains("FL_EXP_MM"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "FL_EXP_MM", FlExpMon);
                }
                if (sqlCmd.Contains("SUP_NBR"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "SUP_NBR", Supno);
                }
                if (sqlCmd.Contains("USER_ID"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "USER_ID", userId);
                }

                _daoImpl.AddRange(cmd, parms);
                // ExecuteNonQuery already returns an int, so the conversion leaves the row count
                // unchanged.
                cancelCount = Convert.ToInt32(cmd.ExecuteNonQuery());
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in  MvInvoiceDaoSql.cancelInvoice()-" + e.Message, e);
                throw new System.Exception("Exception in MvInvoiceDaoSql.cancelInvoice()-" + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting from MvInvoiceDaoSql.cancelInvoice() ");
            return cancelCount;
        }

        /// <summary>
        /// Runs a caller-supplied registration update and returns the affected-row count. Unlike
        /// cancelInvoice, it does no schema substitution, so the text must name its tables fully.
        /// </summary>
        public int updateRegdetails(string dbquery, int Regid, int oldUSDOT, int oldTIN, int USDOT, int TIN, string userId)
        {
            int updateCount = 0;
            logger.debug("Entering in MvInvoiceDaoSql.updateRegdetails() ");

            IDbConnection con = null;
            IDbCommand cmd = null;
            int paramCount = 0;
            try
            {
                // Colons become @, turning :REG_ID into @REG_ID, before the parameter names are
                // looked up.
                string sqlCmd = dbquery.Replace(':', '@');
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, sqlCmd);

                if (sqlCmd.Contains("REG_ID"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("OLD_USDOT_NBR"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("OLD_TIN"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("USDOT_NBR"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("TIN"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("USER_ID"))
                {
                    paramCount++;
                }
                // Sized from the counting block above. The fill block below must repeat the same
                // tests in the same order.
                IDbDataParameter[] parms = new IDbDataParameter[paramCount];
                int parmsCount;
                for (int i = 0; i < paramCount; i++)
                {
                    parms[i] = cmd.CreateParameter();
                }
                parmsCount = 0;
                if (sqlCmd.Contains("REG_ID"))
                {
                    // Regid, oldUSDOT, oldTIN, USDOT, TIN and userId go to REG_ID, OLD_USDOT_NBR,
                    // OLD_TIN, USDOT_NBR, TIN and USER_ID, in that order.
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "REG_ID", Regid);
                }
                if (sqlCmd.Contains("OLD_USDOT_NBR"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "OLD_USDOT_NBR", oldUSDOT);
                }
                if (sqlCmd.Contains("OLD_TIN"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "OLD_TIN", oldTIN);
                }
                if (sqlCmd.Contains("USDOT_NBR"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "USDOT_NBR", USDOT);
                }
                if (sqlCmd.Contains("TIN"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "TIN", TIN);
                }
                if (sqlCmd.Contains("USER_ID"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "USER_ID", userId);
                }
                _daoImpl.AddRange(cmd, parms);
                updateCount = Convert.ToInt32(cmd.ExecuteNonQuery());
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in  MvInvoiceDaoSql.updateRegdetails()-" + e.Message, e);
                throw new System.Exception("Exception in MvInvoiceDaoSql.updateRegdetails()-" + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting from MvInvoiceDaoSql.updateRegdetails() ");
            return updateCount;
        }

        /// <summary>
        /// Runs a caller-supplied web-payment update and returns the affected-row count. It follows
        /// the same count-then-fill pattern with colon-to-@ conversion and no schema substitution.
        /// </summary>
        public int updateWebPayDetails(string dbquery, int WebPayUID, string Confirmationno, decimal PaymentAmt, decimal TotalAmtPaid, string paytype, string userId)
        {
            int updateCount = 0;
            logger.debug("Entering in MvInvoiceDaoSql.updateWebPayDetails() ");

            IDbConnection con = null;
            IDbCommand cmd = null;
            int paramCount = 0;
            try
            {
                string sqlCmd = dbquery.Replace(':', '@');
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, sqlCmd);

                if (sqlCmd.Contains("WEB_PAY_ID"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("AUTH_CD"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("PAY_AMT"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("TOT_PAY_AMT"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("PAY_TYPE"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("USER_ID"))
                {
                    paramCount++;
                }
                IDbDataParameter[] parms = new IDbDataParameter[paramCount];
                int parmsCount;
                for (int i = 0; i < paramCount; i++)
                {
                    parms[i] = cmd.CreateParameter();
                }
                parmsCount = 0;
                if (sqlCmd.Contains("WEB_PAY_ID"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "WEB_PAY_ID", WebPayUID);
                }
                if (sqlCmd.Contains("AUTH_CD"))
                {
                    // The confirmation number is stored through the AUTH_CD placeholder.
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "AUTH_CD", Confirmationno);
                }
                if (sqlCmd.Contains("PAY_AMT"))
                {
                    // PAY_AMT takes PaymentAmt and TOT_PAY_AMT takes TotalAmtPaid, both bound as
                    // decimals.
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "PAY_AMT", PaymentAmt);
                }
                if (sqlCmd.Contains("TOT_PAY_AMT"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "TOT_PAY_AMT", TotalAmtPaid);
                }
                if (sqlCmd.Contains("PAY_TYPE"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "PAY_TYPE", paytype);
                }
                if (sqlCmd.Contains("USER_ID"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "USER_ID", userId);
                }
                _daoImpl.AddRange(cmd, parms);
                updateCount = Convert.ToInt32(cmd.ExecuteNonQuery());
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in  MvInvoiceDaoSql.updateWebPayDetails()-" + e.Message, e);
                throw new System.Exception("Exception in MvInvoiceDaoSql.updateWebPayDetails()-" + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting from MvInvoiceDaoSql.updateWebPayDetails() ");
            return updateCount;
        }


        /// <summary>
        /// Runs a caller-supplied statement, with the same colon and schema substitution as
        /// cancelInvoice, and binds short placeholder names. The variable cancelCount holds the
        /// number of rows affected.
        /// </summary>
        public int InsertWebprocess(string dbquery, int accountno, Int16 FlNbr, Int16 FlExpyr, Int16 FlExpMon, Int16 Supno, String wbuser, DateTime invoiedt, string Suptype, string userId)
        {
            int cancelCount = 0;
            logger.debug("Entering in MvInvoiceDaoSql.InsertWebprocess() ");
            IDbConnection con = null;
            IDbCommand cmd = null;
            int paramCount = 0;
            try
            {
                string sqlCmd = dbquery.Replace(':', '@');
                // Same substitution as cancelInvoice: ":SCHEMA_TRANS" becomes the configured
                // database and schema followed by a dot.
                string newSqlCmd = sqlCmd.Replace("@SCHEMA_TRANS", UtilSettings.TRANS_DB + "." + UtilSettings.Schema + ".");
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, newSqlCmd);
                if (sqlCmd.Contains("AC"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("FL"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("CCYY"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("MM"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("SUP"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("WEBUSER"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("USER_ID"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("WEBUSER_ID"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("INVDT"))
                {
                    paramCount++;
                }
                if (sqlCmd.Contains("SUPTYPE"))
                {
                    paramCount++;
                }

                IDbDataParameter[] parms = new IDbDataParameter[paramCount];
                int parmsCount;
                for (int i = 0; i < paramCount; i++)
                {
                    parms[i] = cmd.CreateParameter();
                }
                parmsCount = 0;
                // AC, FL, CCYY, MM and SUP take accountno, FlNbr, FlExpyr, FlExpMon and Supno.
                // WEBUSER takes wbuser, INVDT takes invoiedt and SUPTYPE takes Suptype.
                if (sqlCmd.Contains("AC"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "AC", accountno);
                }
                if (sqlCmd.Contains("FL"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "FL", FlNbr);
                }
                if (sqlCmd.Contains("CCYY"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "CCYY", FlExpyr);
                }
                if (sqlCmd.Contains("MM"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "MM", FlExpMon);
                }
                if (sqlCmd.Contains("SUP"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "SUP", Supno);
                }
                if (sqlCmd.Contains("WEBUSER"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "WEBUSER", wbuser);
                }
                if (sqlCmd.Contains("USER_ID"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "USER_ID", userId);
                }
                if (sqlCmd.Contains("WEBUSER_ID"))
                {
                    // WEBUSER_ID is bound to the same userId as USER_ID, not to wbuser.
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "WEBUSER_ID", userId);
                }
                if (sqlCmd.Contains("INVDT"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "INVDT", invoiedt);
                }
                if (sqlCmd.Contains("SUPTYPE"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[parmsCount++], "SUPTYPE", Suptype);
                }

                _daoImpl.AddRange(cmd, parms);
                // The affected-row count from the caller's statement is returned unchanged.
                cancelCount = Convert.ToInt32(cmd.ExecuteNonQuery());
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in  MvInvoiceDaoSql.InsertWebprocess()-" + e.Message, e);
                throw new System.Exception("Exception in MvInvoiceDaoSql.InsertWebprocess()-" + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting from MvInvoiceDaoSql.InsertWebprocess() ");
            return cancelCount;
        }

    }
}
