/*
 * Reads and writes rows of the MV_CUST_CR_ESCROW table under the BasicDao.SCHEMA_TRANS schema, and
 * builds report DataSets that join those rows to client, invoice and payment tables. Each public
 * method opens its own connection through _daoImpl and builds a command from one of the static SQL
 * strings, sometimes appending filters at run time. It binds named parameters, then either maps
 * reader rows to MvCustCrEscrowDto through rsToDto or fills a DataSet through a data adapter.
 * Connections, commands and readers are released in finally blocks, so no state outlives a call
 * apart from the injected _daoImpl and the logger. Failures are logged with the method name and
 * rethrown wrapped, with the original exception kept as the inner one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements MvCustCrEscrowDao with SQL that uses @-named parameters, NEXT VALUE FOR, TOP and
    /// STUFF with FOR XML PATH, which is SQL Server syntax. Schema names are concatenated from
    /// BasicDao constants into the static strings when the class is first used; they are never
    /// passed as parameters.
    /// </summary>
    public class MvCustCrEscrowDaoSql : Utility.Standard.DataLayer.Abstract.BasicDao, MvCustCrEscrowDao
    {
        /// <summary>
        /// The Populate calls in insertMvCustCrEscrowDto bind values in a different order from this
        /// column list, and the @ names are what pair each value with its column. What has to match
        /// is the count: 24 placeholders here against the 24 parameter slots that method creates.
        /// Adding a column means changing this string, the slot count and the Populate calls
        /// together.
        /// </summary>
        private static string SQL_INSERT_MV_CUST_CR_ESCROW = "Insert into " + Utility.Standard.DataLayer.Abstract.BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW"
								+ "			(APP_TYPE,"
								+ "			 CAN,"
								+ "			 CR_AMT_CUR,"
								+ "			 CR_AMT_PREV,"
								+ "			 CR_DT,"
								+ "			 CREATE_TS,"
								+ "			 CREATE_USERID,"
								+ "			 ESCROW_NBR,"
								+ "			 ESCROW_PAY_TYPE,"
								+ "			 ESCROW_REASON,"
								+ "			 ESCROW_STAT_IND,"
								+ "			 FINANCIAL_TRANS,"
								+ "			 INV_ID,"
								+ "			 LAST_UPD_TS,"
								+ "			 LAST_UPD_USERID,"
								+ "			 OFFICE_ID,"
								+ "			 PAY_REF_ID,"
								+ "			 PRE_PAY_IND,"
								+ "			 PRE_PAY_SESSION_NBR,"
								+ "			 REFUND_IND,"
								+ "			 SESSION_NBR,"
								+ "			 SRVC_TRANS_ID,"
								+ "			 TRANS_DT,"
								+ "			 WORKSTATION_ID)"
								+ "			values"
								+ "			(@APP_TYPE,@CAN,@CR_AMT_CUR,@CR_AMT_PREV,@CR_DT,@CREATE_TS,@CREATE_USERID,@ESCROW_NBR,@ESCROW_PAY_TYPE,@ESCROW_REASON,@ESCROW_STAT_IND,@FINANCIAL_TRANS,@INV_ID,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@PAY_REF_ID,@PRE_PAY_IND,@PRE_PAY_SESSION_NBR,@REFUND_IND,@SESSION_NBR,@SRVC_TRANS_ID,@TRANS_DT,@WORKSTATION_ID)";
		

		/// <summary>
		/// Looks up rows by escrow number; getMvCustCrEscrowDto maps only the first row returned,
		/// so it yields at most one DTO.
		/// </summary>
		private static string SQL_GET_MV_CUST_CR_ESCROW = "Select * from " + Utility.Standard.DataLayer.Abstract.BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW"
								+ "			where ESCROW_NBR =@ESCROW_NBR";
		

		/// <summary>
		/// Overwrites all 23 non-number columns from the DTO, including CREATE_TS and
		/// CREATE_USERID, and uses ESCROW_NBR only to pick the row. A caller that loaded a row,
		/// changed one property and saved it keeps the other stored values. A DTO built from
		/// scratch replaces every column with whatever defaults it holds.
		/// </summary>
		private static string SQL_UPDATE_MV_CUST_CR_ESCROW = "Update " + Utility.Standard.DataLayer.Abstract.BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW"
								+ "			set APP_TYPE =@APP_TYPE,"
								+ "				CAN =@CAN,"
								+ "				CR_AMT_CUR =@CR_AMT_CUR,"
								+ "				CR_AMT_PREV =@CR_AMT_PREV,"
								+ "				CR_DT =@CR_DT,"
								+ "				CREATE_TS =@CREATE_TS,"
								+ "				CREATE_USERID =@CREATE_USERID,"
								+ "				ESCROW_PAY_TYPE =@ESCROW_PAY_TYPE,"
								+ "				ESCROW_REASON =@ESCROW_REASON,"
								+ "				ESCROW_STAT_IND =@ESCROW_STAT_IND,"
								+ "				FINANCIAL_TRANS =@FINANCIAL_TRANS,"
								+ "				INV_ID =@INV_ID,"
								+ "				LAST_UPD_TS =@LAST_UPD_TS,"
								+ "				LAST_UPD_USERID =@LAST_UPD_USERID,"
								+ "				OFFICE_ID =@OFFICE_ID,"
								+ "				PAY_REF_ID =@PAY_REF_ID,"
								+ "				PRE_PAY_IND =@PRE_PAY_IND,"
								+ "				PRE_PAY_SESSION_NBR =@PRE_PAY_SESSION_NBR,"
								+ "				REFUND_IND =@REFUND_IND,"
								+ "				SESSION_NBR =@SESSION_NBR,"
								+ "				SRVC_TRANS_ID =@SRVC_TRANS_ID,"
								+ "				TRANS_DT =@TRANS_DT,"
								+ "				WORKSTATION_ID =@WORKSTATION_ID"
								+ "			where ESCROW_NBR =@ESCROW_NBR"
								+ "			";
		

		/// <summary>
		/// Removes rows whose ESCROW_NBR equals the bound number; the filter looks at no other
		/// column.
		/// </summary>
		private static string SQL_DELETE_MV_CUST_CR_ESCROW = "Delete from " + Utility.Standard.DataLayer.Abstract.BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW"
								+ "			where ESCROW_NBR =@ESCROW_NBR";
        #region MvCustCrEscrowDao Members

        /// <summary>
        /// Stores the IDao that supplies connections, commands, parameters and typed column reads
        /// for every method below, and creates the logger they write to; no other set-up happens,
        /// so each call depends only on daoImpl.
        /// </summary>
        public MvCustCrEscrowDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new Utility.Standard.Util.AppLogger(typeof(MvCustCrEscrowDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one row built from every DTO property. The DTO is also changed: when EscrowNbr
        /// is 0 it receives a new sequence number before the insert, and that number stays in the
        /// DTO even if the insert fails.
        /// </summary>
        public void insertMvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrowDto)
        {
            logger.debug("Entering MvCustCrEscrowDaoSql.insertMvCustCrEscrowDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            {
                try
                {
                    // Zero is the only value that triggers a fresh number; any other value,
                    // negative ones included, is inserted as given. The sequence call opens and
                    // closes its own connection, so the number is consumed even if the insert
                    // below throws.
                    if (mvCustCrEscrowDto.EscrowNbr == 0)
                    {
                        mvCustCrEscrowDto.EscrowNbr = getCustCrEscrowIdSeq();
                    }

                    // A new connection is opened for this call; the finally block below closes it
                    // whether the insert succeeds or throws.
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_CUST_CR_ESCROW);
                    // The slot count must equal the number of Populate calls, because ind++ walks
                    // the array: a 25th call would index past the end and throw, and fewer calls
                    // would leave a slot unset but still added to the command.
                    IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 24);
                    int ind = 0;
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "APP_TYPE", mvCustCrEscrowDto.AppType);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", mvCustCrEscrowDto.Can);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "CR_AMT_CUR", mvCustCrEscrowDto.CrAmtCur);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "CR_AMT_PREV", mvCustCrEscrowDto.CrAmtPrev);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "CR_DT", mvCustCrEscrowDto.CrDt);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "CREATE_TS", mvCustCrEscrowDto.CreateTs);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "CREATE_USERID", mvCustCrEscrowDto.CreateUserid);
                    // Bound after the sequence step, so it carries either the caller's number or
                    // the one just fetched.
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_NBR", mvCustCrEscrowDto.EscrowNbr);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_PAY_TYPE", mvCustCrEscrowDto.EscrowPayType);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_STAT_IND", mvCustCrEscrowDto.EscrowStatInd);
                    // FINANCIAL_TRANS takes FinTransId, and PRE_PAY_SESSION_NBR below takes
                    // PrePaySessionId; property names differ from column names, so check this
                    // mapping and the one in rsToDto when adding fields.
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "FINANCIAL_TRANS", mvCustCrEscrowDto.FinTransId);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "LAST_UPD_TS", mvCustCrEscrowDto.LastUpdTs);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "LAST_UPD_USERID", mvCustCrEscrowDto.LastUpdUserid);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "PAY_REF_ID", mvCustCrEscrowDto.PayRefId);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "PRE_PAY_IND", mvCustCrEscrowDto.PrePayInd);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "PRE_PAY_SESSION_NBR", mvCustCrEscrowDto.PrePaySessionId);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "REFUND_IND", mvCustCrEscrowDto.RefundInd);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "TRANS_DT", mvCustCrEscrowDto.TransDt);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "WORKSTATION_ID", mvCustCrEscrowDto.WorkstationId);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "OFFICE_ID", mvCustCrEscrowDto.OfficeId);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "SESSION_NBR", mvCustCrEscrowDto.SessionNbr);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "SRVC_TRANS_ID", mvCustCrEscrowDto.SrvcTransId);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_REASON", mvCustCrEscrowDto.EscrowReason);
                    // INV_ID is bound from InvoiceId, which rsToDto reads as a nullable int; it is
                    // not the InvId string that getCartIdAndInvId fills with a comma-joined list.
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "INV_ID", mvCustCrEscrowDto.InvoiceId);
                    // The parameters are attached only after all 24 are filled, and then the
                    // statement runs; its affected-row count is not read.
                    _daoImpl.AddRange(cmd, parms);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex1)
                {
                    // The log line serialises the whole DTO through
                    // SerializationUtil.InvokeMethods, so the failing values can be read from the
                    // log; the rethrown Exception keeps ex1 as its inner exception.
                    logger.fatal("Exception in MvCustCrEscrowDaoSql.insertMvCustCrEscrowDto()-Data[" + SerializationUtil.InvokeMethods(mvCustCrEscrowDto) + "]:" + ex1.Message);
                    throw new Exception("Exception in MvCustCrEscrowDaoSql.insertMvCustCrEscrowDto():" + ex1.Message, ex1);
                }
                finally
                {
                    // Runs on success and failure alike; the null checks cover a failure inside
                    // getDatabaseConnection or CreateIDbCommand, where one or both variables were
                    // never assigned.
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
            }
            logger.debug("Exiting MvCustCrEscrowDaoSql.insertMvCustCrEscrowDto()");
        }

        /// <summary>
        /// Fetches the next value of SEQ_MV_CUST_CR_ESCROW__ESCROW_NBR, read through the column
        /// alias seq that GET_CUST_CR_ESCROW_ID_SEQ defines. Each call consumes a value, so a
        /// number taken for a row that is never inserted is not handed out again. Returns 0 if the
        /// reader yields no row.
        /// </summary>
        public int getCustCrEscrowIdSeq()
        {
            logger.debug("Entering MvCustCrEscrowDaoSql.getCustCrEscrowIdSeq()");
            // Stays 0 when no row comes back, and insertMvCustCrEscrowDto would then bind 0 as the
            // escrow number.
            int id = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            {
                try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, GET_CUST_CR_ESCROW_ID_SEQ);
                    dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        // Convert.ToInt32 narrows the sequence value; a value above Int32.MaxValue
                        // makes it throw OverflowException, which the catch below wraps.
                        id = Convert.ToInt32(dr["seq"]);
                    }
                }
                catch (Exception ex1)
                {
                    logger.fatal("Exception in MvCustCrEscrowDaoSql.getCustCrEscrowIdSeq():" + ex1);
                    throw new Exception("Exception in MvCustCrEscrowDaoSql.getCustCrEscrowIdSeq():" + ex1.Message, ex1);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                    // The reader is closed after its command is disposed and before the connection
                    // is closed; each is checked for null because any step in the try block may
                    // have failed before it was assigned.
                    if (dr != null)
                        dr.Close();
                    if (conn != null)
                        conn.Close();
                }
            }
            logger.debug("Exiting MvCustCrEscrowDaoSql.getCustCrEscrowIdSeq()");
            return id;
        }

        /// <summary>
        /// Returns the row with the given escrow number mapped by rsToDto, or null when no row
        /// matches; a failure is logged with the requested number and rethrown.
        /// </summary>
        public MvCustCrEscrowDto getMvCustCrEscrowDto(int escrowNbr)
        {
            logger.debug("Entering MvCustCrEscrowDaoSql.getMvCustCrEscrowDto()");
            // paramMap exists only to print the requested number in the failure log through
            // GiveStringOfParas; it is never bound to the command.
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("escrowNbr", escrowNbr);
            MvCustCrEscrowDto mvCustCrEscrowDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            {
                try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_CUST_CR_ESCROW);
                    IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                    int ind = 0;
                    // The name matches @ESCROW_NBR in SQL_GET_MV_CUST_CR_ESCROW; the int argument
                    // is bound as is, so 0 or a negative number simply finds no row unless one is
                    // stored under it.
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_NBR", escrowNbr);
                    _daoImpl.AddRange(cmd, parms);
                    dr = cmd.ExecuteReader();

                    // An if rather than a while, so only the first matching row is mapped.
                    if (dr.Read())
                    {
                        mvCustCrEscrowDto = rsToDto(dr);
                    }

                }
                catch (Exception ex1)
                {
                    logger.fatal("Exception in MvCustCrEscrowDaoSql.getMvCustCrEscrowDto()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + ex1.Message);
                    throw new Exception("Exception in MvCustCrEscrowDaoSql.getMvCustCrEscrowDto():" + ex1.Message, ex1);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                    if (dr != null)
                        dr.Close();
                    if (conn != null)
                        conn.Close();
                }
            }
            logger.debug("Exiting MvCustCrEscrowDaoSql.getMvCustCrEscrowDto()");
            return mvCustCrEscrowDto;
        }

        /// <summary>
        /// Writes every column of the DTO back to the row with the same EscrowNbr. EscrowNbr must
        /// already be set: unlike the insert, 0 is not replaced here, and the statement then
        /// matches no row unless one numbered 0 exists.
        /// </summary>
        public void updateMvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrowDto)
        {
            logger.debug("Entering MvCustCrEscrowDaoSql.updateMvCustCrEscrowDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            {
                try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_CUST_CR_ESCROW);
                    // 24 slots: the 23 SET columns plus ESCROW_NBR for the WHERE clause.
                    IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 24);
                    int ind = 0;
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "APP_TYPE", mvCustCrEscrowDto.AppType);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", mvCustCrEscrowDto.Can);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "CR_AMT_CUR", mvCustCrEscrowDto.CrAmtCur);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "CR_AMT_PREV", mvCustCrEscrowDto.CrAmtPrev);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "CR_DT", mvCustCrEscrowDto.CrDt);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "CREATE_TS", mvCustCrEscrowDto.CreateTs);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "CREATE_USERID", mvCustCrEscrowDto.CreateUserid);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_PAY_TYPE", mvCustCrEscrowDto.EscrowPayType);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_STAT_IND", mvCustCrEscrowDto.EscrowStatInd);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "FINANCIAL_TRANS", mvCustCrEscrowDto.FinTransId);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "LAST_UPD_TS", mvCustCrEscrowDto.LastUpdTs);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "LAST_UPD_USERID", mvCustCrEscrowDto.LastUpdUserid);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "PAY_REF_ID", mvCustCrEscrowDto.PayRefId);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "PRE_PAY_IND", mvCustCrEscrowDto.PrePayInd);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "PRE_PAY_SESSION_NBR", mvCustCrEscrowDto.PrePaySessionId);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "REFUND_IND", mvCustCrEscrowDto.RefundInd);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "TRANS_DT", mvCustCrEscrowDto.TransDt);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "WORKSTATION_ID", mvCustCrEscrowDto.WorkstationId);
                    // Its place in this list does not follow its place at the end of the SQL; the
                    // @ESCROW_NBR name is what pairs them.
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_NBR", mvCustCrEscrowDto.EscrowNbr);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "OFFICE_ID", mvCustCrEscrowDto.OfficeId);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "SESSION_NBR", mvCustCrEscrowDto.SessionNbr);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "SRVC_TRANS_ID", mvCustCrEscrowDto.SrvcTransId);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_REASON", mvCustCrEscrowDto.EscrowReason);
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "INV_ID", mvCustCrEscrowDto.InvoiceId);
                    _daoImpl.AddRange(cmd, parms);
                    // The affected-row count is dropped, so updating a number with no stored row
                    // returns normally and changes nothing.
                    cmd.ExecuteNonQuery();

                }
                catch (Exception ex1)
                {
                    logger.fatal("Exception in MvCustCrEscrowDaoSql.updateMvCustCrEscrowDto()-Data[" + SerializationUtil.InvokeMethods(mvCustCrEscrowDto) + "]:" + ex1.Message);
                    throw new Exception("Exception in MvCustCrEscrowDaoSql.updateMvCustCrEscrowDto():" + ex1.Message, ex1);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
            }
            logger.debug("Exiting MvCustCrEscrowDaoSql.updateMvCustCrEscrowDto()");
        }

        /// <summary>
        /// Deletes the row with the given escrow number; a number with no row deletes nothing and
        /// returns normally, because the ExecuteNonQuery result is not checked.
        /// </summary>
        public void deleteMvCustCrEscrowDto(int escrowNbr)
        {
            logger.debug("Entering MvCustCrEscrowDaoSql.deleteMvCustCrEscrowDto()");
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("escrowNbr", escrowNbr);
            IDbConnection conn = null;
            IDbCommand cmd = null;
            {
                try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_CUST_CR_ESCROW);
                    IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                    int ind = 0;
                    _daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_NBR", escrowNbr);
                    _daoImpl.AddRange(cmd, parms);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex1)
                {
                    logger.fatal("Exception in MvCustCrEscrowDaoSql.deleteMvCustCrEscrowDto()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + ex1.Message);
                    throw new Exception("Exception in MvCustCrEscrowDaoSql.deleteMvCustCrEscrowDto():" + ex1.Message, ex1);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
            }
            logger.debug("Exiting MvCustCrEscrowDaoSql.deleteMvCustCrEscrowDto()");
        }


        /// <summary>
        /// The AS seq alias is the column name getCustCrEscrowIdSeq reads through dr["seq"];
        /// renaming one means renaming the other.
        /// </summary>
        private static string GET_CUST_CR_ESCROW_ID_SEQ = "SELECT NEXT VALUE FOR " + Utility.Standard.DataLayer.Abstract.BasicDao.SCHEMA_TRANS + ".SEQ_MV_CUST_CR_ESCROW__ESCROW_NBR AS seq";

        /// <summary>
        /// Copies the reader's current row into a new DTO by column name, so the caller must
        /// already have called Read; it returns null only for a null reader. FINANCIAL_TRANS,
        /// SESSION_NBR, SRVC_TRANS_ID and INV_ID go through getIntValueNullable and can come back
        /// null, while the other int, decimal and date columns use the plain getters. Columns not
        /// listed here, such as BUS_NAME from joined queries, are ignored, and the caller has to
        /// read them.
        /// </summary>
        private MvCustCrEscrowDto rsToDto(IDataReader dr)
        {
            MvCustCrEscrowDto mvCustCrEscrowDto = null;
            if (dr != null)
            {
                mvCustCrEscrowDto = new MvCustCrEscrowDto();
                mvCustCrEscrowDto.AppType = _daoImpl.getStringValue(dr, "APP_TYPE");
                mvCustCrEscrowDto.Can = _daoImpl.getIntValue(dr, "CAN");
                mvCustCrEscrowDto.CrAmtCur = _daoImpl.getDecimalValue(dr, "CR_AMT_CUR");
                mvCustCrEscrowDto.CrAmtPrev = _daoImpl.getDecimalValue(dr, "CR_AMT_PREV");
                mvCustCrEscrowDto.CrDt = _daoImpl.getDateTimeValue(dr, "CR_DT");
                mvCustCrEscrowDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvCustCrEscrowDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvCustCrEscrowDto.EscrowNbr = _daoImpl.getIntValue(dr, "ESCROW_NBR");
                mvCustCrEscrowDto.EscrowPayType = _daoImpl.getStringValue(dr, "ESCROW_PAY_TYPE");
                mvCustCrEscrowDto.EscrowStatInd = _daoImpl.getStringValue(dr, "ESCROW_STAT_IND");
                mvCustCrEscrowDto.FinTransId = _daoImpl.getIntValueNullable(dr, "FINANCIAL_TRANS");
                mvCustCrEscrowDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvCustCrEscrowDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvCustCrEscrowDto.PayRefId = _daoImpl.getIntValue(dr, "PAY_REF_ID");
                mvCustCrEscrowDto.PrePayInd = _daoImpl.getStringValue(dr, "PRE_PAY_IND");
                mvCustCrEscrowDto.PrePaySessionId = _daoImpl.getIntValue(dr, "PRE_PAY_SESSION_NBR");
                mvCustCrEscrowDto.RefundInd = _daoImpl.getStringValue(dr, "REFUND_IND");
                mvCustCrEscrowDto.TransDt = _daoImpl.getDateTimeValue(dr, "TRANS_DT");
                mvCustCrEscrowDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvCustCrEscrowDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mvCustCrEscrowDto.SessionNbr = _daoImpl.getIntValueNullable(dr, "SESSION_NBR");
                mvCustCrEscrowDto.SrvcTransId = _daoImpl.getIntValueNullable(dr, "SRVC_TRANS_ID");
                mvCustCrEscrowDto.EscrowReason = _daoImpl.getStringValue(dr, "ESCROW_REASON");
                mvCustCrEscrowDto.InvoiceId = _daoImpl.getIntValueNullable(dr, "INV_ID");
            }
            return mvCustCrEscrowDto;
        }

        private static string getInParamNames(string prefix, int count)
        {
            string names = "";
            for (int i = 1; i <= count; i++)
            {
                names += (i > 1 ? "," : "") + "@" + prefix + i.ToString();
            }
            return names;
        }

        /// <summary>
        /// Strips single quotes from both ends of a value, so 'ABC' becomes ABC while an inner
        /// quote, as in A'B, stays; null passes through as null. The list-binding callers pass each
        /// item through this, so items may arrive quoted or bare.
        /// </summary>
        private static string unquote(string value)
        {
            return value == null ? null : value.Trim(new char[] { '\'' });
        }

        /// <summary>
        /// Wraps each dot-separated part of a sort expression in square brackets, so it reaches
        /// ORDER BY as an identifier and not as free SQL text. Example: e.ESCROW_NBR becomes
        /// [e].[ESCROW_NBR]. Null, empty or blank input is returned unchanged.
        /// </summary>
        private static string quoteSortColumn(string sortExpression)
        {
            if (string.IsNullOrWhiteSpace(sortExpression))
                return sortExpression;
            string[] parts = sortExpression.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                // A part already in brackets is unwrapped and its doubled ]] undone first, so
                // [CR_DT] comes out as [CR_DT] again rather than [[CR_DT]]].
                if (part.StartsWith("[") && part.EndsWith("]") && part.Length >= 2)
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                // Any ] inside the part is doubled, which is how a closing bracket is escaped in a
                // bracketed T-SQL identifier; a[b]c becomes [a[b]]c].
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }


		#endregion


		#region MvCustCrEscrowDao Members
		private static string SQL_GET_MVCUSTCRASCROWDTO_FOR_PREPAID_DAILY_SUMMARY =
			 @"SELECT
										   m.can,
										   x.bus_name,
										   x.dba_name,
											(
											 SELECT
												x.escrow_pay_type
											 FROM
												" + BasicDao.SCHEMA_TRANS + @".mv_cust_cr_escrow x
											 WHERE
												x.escrow_nbr = m.amax
											 ) escrow_pay_type,
											(
											 SELECT
												x.last_upd_userid
											 FROM
												" + BasicDao.SCHEMA_TRANS + @".mv_cust_cr_escrow x
											 WHERE
												x.escrow_nbr = m.amax
												AND x.ESCROW_PAY_TYPE = m.ESCROW_PAY_TYPE
											 ) user_id,
											(
											 SELECT
												x.cr_amt_prev
											 FROM
												" + BasicDao.SCHEMA_TRANS + @".mv_cust_cr_escrow x
											 WHERE
												x.escrow_nbr = m.amin
AND x.ESCROW_PAY_TYPE = m.ESCROW_PAY_TYPE
											 ) cr_amt_prev,
											(
											 SELECT
												x.cr_amt_cur
											 FROM
												" + BasicDao.SCHEMA_TRANS + @".mv_cust_cr_escrow x
											 WHERE
												x.escrow_nbr = m.amax
AND x.ESCROW_PAY_TYPE = m.ESCROW_PAY_TYPE
											 ) cr_amt_cur,
											(
											 SELECT
												SUM(a.cr_amt_prev - a.cr_amt_cur)
											 FROM
												" + BasicDao.SCHEMA_TRANS + @".mv_cust_cr_escrow a
											 WHERE
												a.can = m.can
AND a.ESCROW_PAY_TYPE = m.ESCROW_PAY_TYPE
												AND a.escrow_nbr BETWEEN m.amin AND m.amax
												AND a.cr_amt_prev > a.cr_amt_cur
											 GROUP BY
												a.can,a.ESCROW_PAY_TYPE
											 ) amountconsumedsum,
											(
											 SELECT
												SUM(a.cr_amt_cur - a.cr_amt_prev)
											 FROM
												" + BasicDao.SCHEMA_TRANS + @".mv_cust_cr_escrow a
											 WHERE
												a.can = m.can
AND a.ESCROW_PAY_TYPE = m.ESCROW_PAY_TYPE
												AND a.escrow_nbr BETWEEN m.amin AND m.amax
												AND a.cr_amt_prev < a.cr_amt_cur
												AND a.escrow_reason IN (
														 '" + Constants.EscrowReasonCodes.PAYMENT_DEPOSIT + @"'
												 )
											 GROUP BY
												a.can,a.ESCROW_PAY_TYPE
											 ) amountdepositedsum,
											(
											 SELECT
												SUM(a.cr_amt_cur - a.cr_amt_prev)
											 FROM
												" + BasicDao.SCHEMA_TRANS + @".mv_cust_cr_escrow a
											 WHERE
												a.can = m.can
AND a.ESCROW_PAY_TYPE = m.ESCROW_PAY_TYPE
												AND a.escrow_nbr BETWEEN m.amin AND m.amax
												AND a.cr_amt_prev < a.cr_amt_cur
												AND a.escrow_reason NOT IN (
														 '" + Constants.EscrowReasonCodes.PAYMENT_DEPOSIT + @"'
												 )
											 GROUP BY
												a.can,a.ESCROW_PAY_TYPE
											 ) amountrefundedsum
										 FROM
											 (
											  SELECT
												 can,
												 MIN(escrow_nbr) amin,
												 MAX(escrow_nbr) amax,
                       ESCROW_PAY_TYPE
											  FROM
												" + BasicDao.SCHEMA_TRANS + @".mv_cust_cr_escrow a
											  WHERE
												a.last_upd_ts BETWEEN @from_trans_dt AND @to_trans_dt {0}
											  GROUP BY
												a.can,a.ESCROW_PAY_TYPE
											  ) m,
											" + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT x
										 WHERE
											m.can = x.can
											AND x.uid1 = (
													 SELECT
														MAX(y.uid1)
													 FROM
														" + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT y
													 WHERE
														x.can = y.can
													 GROUP BY
														y.can
											 )";
		#endregion MvCustCrEscrowDao Members

		#region MvCustCrEscrowDao Members

		/// <summary>
		/// Sets the same 23 columns and uses the same ESCROW_NBR filter as
		/// SQL_UPDATE_MV_CUST_CR_ESCROW, only in another order, so the two statements change a row
		/// identically when all 24 names are bound.
		/// </summary>
		private static string SQL_UPDATE_MV_CUST_CR_ESCROW_BY_CRAMTCURR = "Update " + Utility.Standard.DataLayer.Abstract.BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW"
								+ "			set APP_TYPE =@APP_TYPE,"
								+ "				CAN =@CAN,"
								+ "				CR_AMT_CUR =@CR_AMT_CUR,"
								+ "				CR_AMT_PREV =@CR_AMT_PREV,"
								+ "				CR_DT =@CR_DT,"
								+ "				CREATE_TS =@CREATE_TS,"
								+ "				CREATE_USERID =@CREATE_USERID,"
								+ "				ESCROW_PAY_TYPE =@ESCROW_PAY_TYPE,"
								+ "				ESCROW_STAT_IND =@ESCROW_STAT_IND,"
								+ "				FINANCIAL_TRANS =@FINANCIAL_TRANS,"
								+ "				LAST_UPD_TS =@LAST_UPD_TS,"
								+ "				LAST_UPD_USERID =@LAST_UPD_USERID,"
								+ "				PAY_REF_ID =@PAY_REF_ID,"
								+ "				PRE_PAY_IND =@PRE_PAY_IND,"
								+ "				PRE_PAY_SESSION_NBR =@PRE_PAY_SESSION_NBR,"
								+ "				REFUND_IND =@REFUND_IND,"
								+ "				TRANS_DT =@TRANS_DT,"
								+ "				WORKSTATION_ID =@WORKSTATION_ID,"
								+ "				OFFICE_ID =@OFFICE_ID,"
								+ "				SESSION_NBR =@SESSION_NBR,"
								+ "				SRVC_TRANS_ID =@SRVC_TRANS_ID,"
								+ "				ESCROW_REASON=@ESCROW_REASON,"
								+ "				INV_ID =@INV_ID"
								+ "			where ESCROW_NBR =@ESCROW_NBR";
		
		/// <summary>
		/// Ends with AND so getDSForPrepaidAcc can append its conditions straight after the join.
		/// The join keeps only the MCS_BUS_CLIENT row with the highest UID1 per CAN, so each escrow
		/// row appears once with that row's DBA_NAME as long as UID1 does not repeat within a CAN.
		/// </summary>
		private static string SQL_GET_MVCUSTCRASCROWDTO_FOR_PREPAID =
			 " SELECT A.*,bc.DBA_NAME FROM " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW A inner join  "
						  + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT BC on A.CAN = BC.CAN AND BC.UID1=(SELECT MAX(UID1) FROM "
						  + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN=BC.CAN) AND";
		
		/// <summary>
		/// Leaves the IN subquery open: the text ends inside (select MAX(b.LAST_UPD_TS) ... where
		/// b.CAN = a.CAN AND b.ESCROW_STAT_IND = 'AVL', and getDSForPrepaidAcc closes it with its
		/// A.ESCROW_PAY_TYPE = B.ESCROW_PAY_TYPE fragment. The result keeps the rows carrying the
		/// latest LAST_UPD_TS per account and pay type among 'AVL' rows. AppType is the pay type
		/// description and CURRENCY_TYPE joined by a hyphen.
		/// </summary>
		private static string SQL_GET_MVCUSTCRASCROWDTO_FOR_PREPAID_SUMMARY = "SELECT a.*,p.PAY_TYPE_DESC +'-'+ p.CURRENCY_TYPE as AppType,bc.BUS_NAME,bc.DBA_NAME   "
									+ " FROM  " + BasicDao.SCHEMA_TRANS + " .MV_CUST_CR_ESCROW a inner join "
									+ BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT bc on bc.CAN = a.CAN and bc.UID1 = (select Max(UID1) from  " 
									+ BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT d where d.CAN = bc.CAN) inner join "
									+ BasicDao.SCHEMA_CD + ".CD_PAY_TYPE p on p.PAY_TYPE = a.ESCROW_PAY_TYPE where "
									+ " a.LAST_UPD_TS in (select MAX(b.LAST_UPD_TS) from  " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW b where b.CAN = a.CAN AND b.ESCROW_STAT_IND = 'AVL' ";
		
		/// <summary>
		/// Same joins as the summary text but without the latest-row filter, so every matching row
		/// is returned; WHERE 1=1 gives the appended filters a clause to attach to even when none
		/// of them applies.
		/// </summary>
		private static string SQL_GET_MVCUSTCRASCROWDTO_FOR_PREPAID_SUMMARY_DETAIL =
			 @"SELECT a.*,
					   p.PAY_TYPE_DESC
					   + '-'
					   + p.CURRENCY_TYPE AS AppType,
					   bc.BUS_NAME,
					   bc.DBA_NAME
				FROM   " + BasicDao.SCHEMA_TRANS + @".MV_CUST_CR_ESCROW a
					   INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT bc
							   ON bc.CAN = a.CAN
							  AND bc.UID1 = (SELECT Max(UID1)
											 FROM  " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT d
											 WHERE  d.CAN = bc.CAN)
					   INNER JOIN " + BasicDao.SCHEMA_CD + @".CD_PAY_TYPE p
							   ON p.PAY_TYPE = a.ESCROW_PAY_TYPE
				WHERE 1=1";
		
		/// <summary>
		/// Status and reason are pasted into the text as quoted literals from
		/// Constants.paymentStatusInd.AVIALABLE and Constants.EscrowReasonCodes.PAYMENT_DEPOSIT;
		/// getDSForUnusedEscrowReport may add a pay-type condition and always adds the ORDER BY.
		/// </summary>
		private static string SQL_GET_DATA_FOR_UNUSED_ESCROW = "SELECT *" +
			" FROM  " + BasicDao.SCHEMA_TRANS + " .MV_CUST_CR_ESCROW WHERE ESCROW_STAT_IND='" +
			Constants.paymentStatusInd.AVIALABLE + "' AND ESCROW_REASON='" +
			Constants.EscrowReasonCodes.PAYMENT_DEPOSIT + "'";
		
		private static string SQL_GET_MVCUSTCRASCROWDTO_FOR_REFUND =
			 @"SELECT e.*,c.BUS_NAME,c.DBA_NAME,s.FL_NBR,s.FL_EXP_CCYY,s.FL_EXP_MM,s.SUP_NBR
FROM    " + BasicDao.SCHEMA_TRANS + @".MV_CUST_CR_ESCROW e
	   INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT c
			   ON e.CAN = c.CAN
	   LEFT OUTER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP s
					ON e.PRE_PAY_SESSION_NBR = s.SESSION_NBR and  c.CAN = s.ACCOUNT_NBR
WHERE  e.CAN = @CAN AND e.ESCROW_STAT_IND='AVL' and e.CR_AMT_CUR > 0" +
		 @"	   AND c.UID1 = (SELECT Max(UID1)
					 FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT
					 WHERE  CAN = c.CAN) ";
		
		/// <summary>
		/// Rows with a PRE_PAY_SESSION_NBR above zero for one CAN and APP_TYPE in status 'AVL';
		/// getCanclePrePaidDto appends the pay-type IN list and the ordering.
		/// </summary>
		private static string SQL_GET_DTO_FOR_CANCEL_PREPAID = "select * from " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW where PRE_PAY_SESSION_NBR>0 "
															 + " and CAN=@CAN and APP_TYPE=@APP_TYPE "
															 + " and ESCROW_STAT_IND='AVL' ";
		
		/// <summary>
		/// Returns CR_AMT_CUR alone; getApplicationEscrow reads it with ExecuteScalar, and no ORDER
		/// BY fixes which row comes first when several match.
		/// </summary>
		private static string SQL_GET_AVAILABLE_ESCROW = "select CR_AMT_CUR from " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW where " +
			"CAN=@CAN and APP_TYPE=@APP_TYPE " +
			" and ESCROW_STAT_IND='AVL' ";
		
		/// <summary>
		/// Filters on CAN alone; getMvCustCrEscrowDtos, getMvCustCrEscrowDtosForHist and
		/// getMvCustCrEscrowDtosAll append the pay-type or status conditions and any ordering.
		/// </summary>
		private static string SQL_GET_DtoByAccountAndPaymentType = "Select * from " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW"
								+ "			where CAN =@CAN";
		
		private static string SQL_GET_DTO_BY_FINANCIAL_TRANS_ID = "Select * from " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW"
								+ "			where FINANCIAL_TRANS =@FINANCIAL_TRANS";
		
		private static string SQL_GET_CANCELPAYMENT_LIST = "Select * from " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW where TRANS_DT>=@TRANS_DT and TRANS_DT< @TRANS_END_DT" +
			" AND ESCROW_REASON=@ESCROW_REASON";
		
		/// <summary>
		/// Can match several rows; getMvCustCrEscrowByInvoiceIdEscrowReason keeps the last one
		/// read.
		/// </summary>
		private static string SQL_GET_EscrowByReasonAndInvoiceID = "Select * from " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW where INV_ID =@INV_ID AND ESCROW_REASON=@ESCROW_REASON";
		
		/// <summary>
		/// All four conditions are parameters; getEscrowDetailsForCancelCC fills status, refund
		/// flag and reason from fixed values and the financial transaction from its argument.
		/// </summary>
		private static string GET_ESCROW_DTO_FOR_CANCEL_CC = "SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MV_CUST_CR_ESCROW A  
			WHERE A.ESCROW_STAT_IND =@ESCROW_STAT_IND  AND A.FINANCIAL_TRANS =@FINANCIAL_TRANS  AND A.REFUND_IND =@REFUND_IND  AND A.ESCROW_REASON =@ESCROW_REASON";
		
		/// <summary>
		/// One row per invoice paid under a financial transaction, pairing MV_FIN_PAY with
		/// MV_INVOICE_PAY on both PAY_REF_ID and FINANCIAL_TRANS; getCartIdAndInvId walks every
		/// row.
		/// </summary>
		private static string GET_ESCROW_CART_ID_AND_INVID = @"select MIP.INV_ID AS INV_ID ,MIP.CART_ID AS CART_ID from " + BasicDao.SCHEMA_TRANS + @".MV_FIN_PAY MF ,
										" + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY MIP where 
										MF.PAY_REF_ID = MIP.PAY_REF_ID and MF.FINANCIAL_TRANS = MIP.FINANCIAL_TRANS 
										and MF.FINANCIAL_TRANS=@FINANCIAL_TRANS";
		
		/// <summary>
		/// Carts holding the given invoice, leaving out carts whose CART_STAT_IND is 'D'.
		/// </summary>
		private static string GET_ESCROW_CART_ID_AND_INVID1 = "select INV_ID , A.CART_ID  from " + BasicDao.SCHEMA_TRANS + ".MV_CART_INVOICE_PAY A , " + BasicDao.SCHEMA_TRANS + @".MV_CART B
									where  A.INV_ID =@INV_ID and A.CART_ID = B.CART_ID and B.CART_STAT_IND !='D' ";
		
		/// <summary>
		/// All rows for one invoice in any status, with no ORDER BY.
		/// </summary>
		private static string SQL_GET_DTO_BY_INV_ID = "Select * from " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW"
								+ "			where INV_ID =@INV_ID";
		
		private static string SQL_GET_DTO_FOR_PRE_PAYMENT = "Select * from " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW"
								+ "			where  CAN =@CAN " +
								"			AND ESCROW_STAT_IND ='AVL'  " +
								"			AND APP_TYPE = @APP_TYPE           " +
								"			AND PRE_PAY_SESSION_NBR = @SESSION_NBR";
		
		/// <summary>
		/// Any status; used by getPrepaymentDetail and getPrepaymentDetails.
		/// </summary>
		private static string GET_PRE_PAYMENT_DETAIL = "select * from  " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW where CAN=@CAN AND PRE_PAY_SESSION_NBR=@PRE_PAY_SESSION_NBR";
		
		/// <summary>
		/// Same as GET_PRE_PAYMENT_DETAIL plus the 'AVL' status test; getPrepaymentDetailsForBal
		/// uses this one.
		/// </summary>
		private static string GET_PRE_PAYMENT_DETAILS = "select * from  " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW where CAN=@CAN AND PRE_PAY_SESSION_NBR=@PRE_PAY_SESSION_NBR AND ESCROW_STAT_IND='AVL'";

		private static string FETCH_DATA_FOR_IFTA_ESC_REMOVE =
			 @"
SELECT C.CAN,
	   (SELECT Sum(CR_AMT_CUR - CR_AMT_PREV)
		FROM   " + BasicDao.SCHEMA_TRANS + @".MV_CUST_CR_ESCROW
		WHERE  CAN = C.CAN
			   AND ESCROW_PAY_TYPE ='UIESCIFT'
			   AND CREATE_TS >= @DATE
			   AND CREATE_TS < @ENDDATE
			   AND CR_AMT_PREV < CR_AMT_CUR) AS QRTCREDIT,
	   (SELECT Sum(CR_AMT_CUR - CR_AMT_PREV)
		FROM   " + BasicDao.SCHEMA_TRANS + @".MV_CUST_CR_ESCROW
		WHERE  CAN = C.CAN
			   AND ESCROW_PAY_TYPE = 'UIESCIFT'
			   AND CR_AMT_PREV < CR_AMT_CUR
			   AND CREATE_TS < @ENDDATE) AS TOTCRDT,
	   (SELECT Sum(CR_AMT_PREV - CR_AMT_CUR)
		FROM   " + BasicDao.SCHEMA_TRANS + @".MV_CUST_CR_ESCROW
		WHERE  CAN = C.CAN
			   AND ESCROW_PAY_TYPE = 'UIESCIFT'
			   AND CR_AMT_PREV > CR_AMT_CUR) AS TOTDEBIT
FROM   " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_CLIENT C
WHERE  EXISTS (SELECT 1
			   FROM   " + BasicDao.SCHEMA_TRANS + @".MV_CUST_CR_ESCROW
			   WHERE  CAN = C.CAN
					  AND ESCROW_PAY_TYPE = 'UIESCIFT'
					  AND CR_AMT_PREV < CR_AMT_CUR)
	   AND C.AC_SEQ_NBR = (SELECT Max(AC_SEQ_NBR)
						   FROM   " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_CLIENT
						   WHERE  CAN = C.CAN) ";
		
		/// <summary>
		/// Rows of pay type 'UIESCIFT' in status 'AVL' for one CAN, with BUS_NAME from the client
		/// row holding the highest UID1; getAvlInfoForIftaCredit returns them all and
		/// getAvlBalForIftaCredit maps the first.
		/// </summary>
		private static string GET_AVL_DATA_FOR_IFTAESCRW =
			 @"SELECT E.*, C.BUS_NAME FROM " + BasicDao.SCHEMA_TRANS + @".MV_CUST_CR_ESCROW E
INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT C ON C.CAN=E.CAN AND C.UID1 = (SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT WHERE CAN=C.CAN)
WHERE E.CAN=@CAN AND E.ESCROW_PAY_TYPE='UIESCIFT' AND E.ESCROW_STAT_IND='AVL'";

		/// <summary>
		/// Matches only rows with CR_AMT_CUR strictly below zero, pay type 'UIESCIRP' and status
		/// 'AVL'; an amount of exactly zero does not match.
		/// </summary>
		private static string GET_AVL_DATA_FOR_AUDIT =
			"SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MV_CUST_CR_ESCROW WHERE CAN=@CAN AND ESCROW_PAY_TYPE='UIESCIRP' AND ESCROW_STAT_IND ='AVL' AND CR_AMT_CUR < 0";
		
		/// <summary>
		/// The base text has no ORDER BY; getMvCustCrEscrowDtosByCanAppType may append an APP_TYPE
		/// condition.
		/// </summary>
		private static string GET_MV_CUST_CR_ESCROW_BY_CAN = "SELECT *" +
			"FROM " + BasicDao.SCHEMA_TRANS + @".MV_CUST_CR_ESCROW WHERE CAN=@CAN AND ESCROW_STAT_IND='AVL' ";
		
		/// <summary>
		/// Same as SQL_GET_DTO_FOR_PRE_PAYMENT plus an exact ESCROW_PAY_TYPE match.
		/// </summary>
		private static string SQL_GET_DTO_FOR_PRE_PAYMENT_PAYTYPE = "Select * from " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW"
								+ "			where  CAN =@CAN " +
								"			AND ESCROW_STAT_IND ='AVL'  " +
								"			AND APP_TYPE = @APP_TYPE           " +
								"			AND PRE_PAY_SESSION_NBR = @SESSION_NBR" +
								"			AND ESCROW_PAY_TYPE = @ESCROW_PAY_TYPE";

		/// <summary>
		/// Status 'AVL' rows for one CAN, APP_TYPE and ESCROW_PAY_TYPE with no ordering;
		/// getMvCustCrEscrowForICC keeps the last one read.
		/// </summary>
		private static string GET_ESCROW_DTO = "SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MV_CUST_CR_ESCROW A  WHERE CAN = @CAN  AND APP_TYPE = @APP_TYPE  AND ESCROW_PAY_TYPE = @ESCROW_PAY_TYPE  AND ESCROW_STAT_IND ='AVL' ";

		/// <summary>
		/// Credit card payment report. {0} takes an optional TOP clause, and the text stops after
		/// the last join inside FROM (, so getCreditCardPaymentReportData appends its filters and
		/// then closes the derived table with ) A, GROUP BY and ORDER BY. STUFF with FOR XML PATH
		/// joins each payment's MV_WEB_PAY_CHILD entries into PAYMENT_METHOD as PAY_TYPE=PAY_AMT
		/// pairs; it removes only the first comma, so a leading space remains. The CASE blocks turn
		/// status codes and supplement rows into display text per application type.
		/// </summary>
		private static string GET_DATASET_FOR_CC_PAYMENT_DATA =
			 @"SELECT {0} CART_ID,A.ACCOUNT_NBR,CREATE_USERID,
					--SEND_TS,RECEIVE_TS,SETTLE_DT,
					WP_CREATE_TS,
					WB_AUTH_CD,CREDIT_CARD_MASK_NBR,CC_TRANSACTION_AMOUNT,
					PAYMENT_METHOD,
					PAY_STAT_IND,
					INV_ID,APPLICATION_TYPE,TRANSACTION_KEY,SUPPLEMENT_STATUS
					--,PAY_TYPE,PAY_AMT
					FROM (
						SELECT
						 STUFF(
								(SELECT CONCAT(', ' , PAY_TYPE , '=' , PAY_AMT)
								 FROM MV_WEB_PAY_CHILD
								 WHERE WEBPAY.WEB_PAY_UID= WEB_PAY_UID 
								 FOR XML PATH('')), 
								 1, 1, '') AS PAYMENT_METHOD,
					INVPAY.CART_ID,INVPAY.LAST_UPD_TS INP_LAST_UPD_TS, 
					WEBPAY.CREATE_USERID,WEBPAY.CREATE_TS WP_CREATE_TS,WEBPAY.LAST_UPD_TS WP_LAST_UPD_TS, 
					WEBPAY.SEND_TS,WEBPAY.RECEIVE_TS,WEBPAY.SETTLE_DT,
					WEBPAY.PAY_AMT AS CC_TRANSACTION_AMOUNT, INVPAY.INV_ID,
					WEBPAY.AUTH_CD WB_AUTH_CD,
					WEBPAY.CREDIT_CARD_MASK_NBR, 
					CASE
						WHEN WEBPAY.PAY_STAT_IND = 'W' THEN 'PAYMENT RESPONSE WAITING' 
						WHEN WEBPAY.PAY_STAT_IND = 'B' THEN 'PAYMENT RESPONSE RECEIVED' 
						WHEN WEBPAY.PAY_STAT_IND = 'V' THEN 'PAYMENT VALIDATED' 
						WHEN WEBPAY.PAY_STAT_IND = 'P' THEN 'PAID'
						WHEN WEBPAY.PAY_STAT_IND = 'U' THEN 'CANCELLED'
						WHEN WEBPAY.PAY_STAT_IND = 'D' AND MPG.RESULT3 !='SUCCESS' AND WEBPAY.AUTH_CD IS NOT NULL THEN 
						CASE
							WHEN MPG.RESULT2 = 'DECLINE' THEN 'DECLINED' + '-' + MPG.MESSAGE2
							WHEN MPG.RESULT2 = 'ERROR' THEN 'ERROR'
							ELSE 'DELETED'
						END
						ELSE 'DELETED'
					END 
					AS PAY_STAT_IND, 
					USERACT.ACCOUNT_NBR,
					USERACT.ACTIVITY_DETAILS AS TRANSACTION_KEY,
					CASE USERACT.APPLICATION_TYPE
						WHEN 'E' THEN 'ENTERPRISE'
						WHEN 'O' THEN 'OO'
						WHEN 'I' THEN 'IRP'
						WHEN 'H' THEN 'IRP PERMIT'
					END AS APPLICATION_TYPE,
					  CASE 
						WHEN USERACT.APPLICATION_TYPE ='O' THEN
							(SELECT
							CASE
								WHEN OO_SUP.SUP_NBR != ( SELECT MAX(SUP_NBR) FROM " + BasicDao.OOSCHEMA + @".MCS_PERMIT_ODOW_SUP A WHERE ACCOUNT_NBR = OO_SUP.ACCOUNT_NBR AND PERMIT_CD = OO_SUP.PERMIT_CD AND PERMIT_CCYY = OO_SUP.PERMIT_CCYY AND PERMIT_MM = OO_SUP.PERMIT_MM AND SEQ_NBR = OO_SUP.SEQ_NBR 
										AND A.SUP_STAT_IND = 'C'
										AND A.SUP_TYPE_IND IN ('CPT'))
									THEN 'CANCELLED'
								WHEN OO_SUP.SUP_NBR != ( SELECT MAX(SUP_NBR) FROM " + BasicDao.OOSCHEMA + @".MCS_PERMIT_ODOW_SUP A WHERE ACCOUNT_NBR = OO_SUP.ACCOUNT_NBR AND PERMIT_CD = OO_SUP.PERMIT_CD AND PERMIT_CCYY = OO_SUP.PERMIT_CCYY AND PERMIT_MM = OO_SUP.PERMIT_MM AND SEQ_NBR = OO_SUP.SEQ_NBR 
										AND A.SUP_STAT_IND = 'C'
										AND A.SUP_TYPE_IND IN ('HPT'))
									THEN 'HOLD' 
								WHEN USERACT.ACTIVITY_DETAILS LIKE '%PRE-PAID%' THEN ''
								WHEN OO_SUP.ACCOUNT_NBR IS NULL THEN 'CANCELLED'
								WHEN OO_SUP.INVOICE_NBR = 0 THEN 'INVOICE CANCELLED'
								WHEN OO_SUP.INVOICE_NBR != USERACT.KEY_IDX THEN 'NEW INVOICE'
								WHEN OO_SUP.INVOICE_NBR = USERACT.KEY_IDX THEN
									CASE
										WHEN OO_SUP.SUP_STAT_IND = 'O' THEN 'OPEN'
										WHEN OO_SUP.SUP_STAT_IND = 'I' THEN 'INVOICED'
										WHEN OO_SUP.SUP_STAT_IND = 'P' THEN 'PAID'
										WHEN WEBPAY.PAY_STAT_IND = 'U' AND INVPAY.INV_PAY_STAT = 'U' THEN 'CANCELLED'
										WHEN OO_SUP.SUP_STAT_IND = 'C' THEN 'COMPLETED'
									END
							END)
						WHEN USERACT.APPLICATION_TYPE ='I' THEN
							CASE 
								WHEN USERACT.ACTIVITY_DETAILS LIKE '%PRE-PAID%' THEN ''
								WHEN IRP_SUP.ACCOUNT_NBR IS NULL THEN 'CANCELLED'
                                WHEN (IRP_INV.INVOICE_NBR IS NULL and INVPAY.LAST_UPD_TS < IRP_SUP.CREATE_TS) THEN 'CANCELLED'
								WHEN IRP_SUP.INVOICE_NBR = 0 THEN 'INVOICE CANCELLED'
								WHEN IRP_SUP.INVOICE_NBR != USERACT.KEY_IDX THEN 'NEW INVOICE'
								WHEN IRP_SUP.INVOICE_NBR = USERACT.KEY_IDX THEN
									CASE
										WHEN IRP_SUP.SUP_STAT_IND = 'O' THEN 'OPEN'
										WHEN IRP_SUP.SUP_STAT_IND = 'I' THEN 'INVOICED'
										WHEN IRP_SUP.SUP_STAT_IND = 'P' THEN 'PAID'
										WHEN IRP_SUP.SUP_STAT_IND IN ('C','R')  THEN 'COMPLETED'
									END
							END 
						WHEN USERACT.APPLICATION_TYPE ='H' THEN
							CASE 
								WHEN EP_SUP.CAN IS NULL THEN 'CANCELLED'
								WHEN EP_SUP.INVOICE_NBR IS NULL THEN 'INVOICE CANCELLED'
								WHEN EP_SUP.INVOICE_NBR != USERACT.KEY_IDX THEN 'NEW INVOICE'
								WHEN EP_SUP.INVOICE_NBR = USERACT.KEY_IDX THEN
									CASE
										WHEN EP_SUP.SUP_STAT_IND = 'O' THEN 'OPEN'
										WHEN EP_SUP.SUP_STAT_IND = 'I' THEN 'INVOICED'
										WHEN EP_SUP.SUP_STAT_IND = 'P' THEN 'PAID'
										WHEN EP_SUP.SUP_STAT_IND = 'C' THEN 'COMPLETED'
									END
							END 
					  END AS SUPPLEMENT_STATUS,
					  WEBPAY.WEB_PAY_UID,WEBPAY.PAY_REF_ID,INVPAY.FINANCIAL_TRANS
			FROM MV_WEB_PAY WEBPAY 
			INNER JOIN MV_INVOICE_PAY INVPAY 
				ON WEBPAY.PAY_REF_ID = INVPAY.PAY_REF_ID
			INNER JOIN  MCS_USER_ACTIVITY USERACT 
				ON INVPAY.INV_ID = USERACT.KEY_IDX AND 
					USERACT.KEY_NAME='INVOICE_NBR' AND
					USERACT.ACTIVITY_CODE='CART SELECT' AND
					USERACT.VEH_ID = INVPAY.PAY_REF_ID
			LEFT JOIN " + BasicDao.SCHEMA + @".MCS_ON_MPG_RESPONSE MPG 
				ON WEBPAY.TRANSACTION_ID = MPG.TRANSACTION_ID 
					AND (MPG.RESULT3 != 'SUCCESS' AND MPG.RESULT3 IS NOT NULL)
			--PERMIT--
			LEFT JOIN  " + BasicDao.OOSCHEMA + @" .MCS_PERMIT_ODOW_SUP OO_SUP
					ON USERACT.ACCOUNT_NBR = OO_SUP.ACCOUNT_NBR 
					AND USERACT.PERMIT_CD = OO_SUP.PERMIT_CD 
					AND USERACT.PERMIT_CCYY = OO_SUP.PERMIT_CCYY 
					AND USERACT.PERMIT_MM = OO_SUP.PERMIT_MM 
					AND USERACT.SEQ_NBR=OO_SUP.SEQ_NBR 
					AND USERACT.SUP_NBR = OO_SUP.SUP_NBR 
					AND USERACT.APPLICATION_NBR = OO_SUP.APPLICATION_NBR
					AND USERACT.APPLICATION_TYPE ='O'
			--IRP--
			LEFT JOIN MCS_IR_SUP IRP_SUP 
					ON USERACT.ACCOUNT_NBR = IRP_SUP.ACCOUNT_NBR 
					AND USERACT.FL_NBR = IRP_SUP.FL_NBR 
					AND USERACT.FL_EXP_CCYY = IRP_SUP.FL_EXP_CCYY 
					AND USERACT.FL_EXP_MM = IRP_SUP.FL_EXP_MM 
					AND USERACT.SUP_NBR = IRP_SUP.SUP_NBR
					AND USERACT.APPLICATION_TYPE ='I'
            LEFT JOIN MCS_INVOICE IRP_INV 
					ON  IRP_INV.INVOICE_NBR = USERACT.KEY_IDX
			--ESCROW-- Comment Below Table Join As Now No Need Here. Save It For Future Use.
			--LEFT JOIN MV_CUST_CR_ESCROW ESCRO
					--ON USERACT.ACCOUNT_NBR = ESCRO.CAN 
					--AND USERACT.APPLICATION_TYPE ='E' 
					--AND ESCRO.INV_ID=USERACT.KEY_IDX 
					--AND ESCRO.ESCROW_REASON = '" + Constants.EscrowReasonCodes.ESCROW + @"'
			--UNLADEN PERMIT--
			LEFT JOIN MCS_PMT_SUP EP_SUP 
					ON  USERACT.ACCOUNT_NBR = EP_SUP.CAN
					AND USERACT.FL_NBR = EP_SUP.FL_NBR 
					AND USERACT.PERMIT_CCYY = EP_SUP.FL_EXP_CCYY 
					AND USERACT.SUP_NBR = EP_SUP.SUP_NBR
					AND USERACT.APPLICATION_TYPE ='H'
		";
		#endregion MvCustCrEscrowDao Members


		#region Batch2 Changes
		/// <summary>
		/// Base text for both getMaxAvailable list methods: CAN and ESCROW_STAT_IND are always
		/// bound, so each caller starts its parameter count at 2 and then appends pay-type and
		/// amount conditions and the ORDER BY.
		/// </summary>
		private static string GET_ESCROW_DTOS = "SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MV_CUST_CR_ESCROW A
											      WHERE CAN =@CAN 
												  AND ESCROW_STAT_IND =@ESCROW_STAT_IND 
												  ";

		public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can, List<string> programArea, List<int> sessionId, List<string> paymentList, string escrowPaymentStatus, bool considerCurAmtF, bool isForUpdate)
		{
			List<MvCustCrEscrowDto> escrowDtoList = new List<MvCustCrEscrowDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;

			int ind = 0;
			// Two fixed parameters, CAN and ESCROW_STAT_IND; one more is added per pay type below.
			int numOfParams = 2;
			{
				try
				{
					string masterParamList = StringUtil.getCommaSeparatedStringFromArray(programArea.ToArray());
					string paymentParamList = StringUtil.getCommaSeparatedStringFromArray(paymentList.ToArray());
					string sessionParamList = StringUtil.getCommaSeparatedStringFromArray(sessionId.ToArray());
					string clause = "";
					clause = GET_ESCROW_DTOS;
					string masterParams = "";
					string payParams = "";
					string[] payPar = null;
					string payparam="";
					// An empty joined string skips the IN condition, so every pay type matches.
					if (paymentParamList.Length > 0)
					{
						int payPrmVal = 1;
						payParams = paymentParamList;
						payPar = payParams.Split(',');
						// One placeholder per split piece, numbered from 1; with two pay types
						// masterParams ends as @ID_PARAM_1,@ID_PARAM_2 once the trailing comma is
						// removed below, and numOfParams reaches 4.
						foreach (string pay in payPar)
						{
							payparam = "@ID_PARAM_" + payPrmVal.ToString();
							masterParams += payparam + ",";
							payPrmVal++;
							numOfParams++;
						}
						// Drops the comma written after the last placeholder; the loop has run at
						// least once, so a comma is there to remove.
						masterParams = masterParams.ToString().Remove(masterParams.LastIndexOf(","), 1);
						clause = clause + "  AND ESCROW_PAY_TYPE IN (" + masterParams + ") ";
					}
					
					// When considerCurAmtF is false only rows with a positive CR_AMT_CUR are
					// returned; true keeps zero and negative amounts as well.
					if (!considerCurAmtF)
					{
						clause += " AND CR_AMT_CUR > 0.00 ";
					}
					// Highest ESCROW_NBR first, so a caller reading the list front to back meets
					// the newest row first.
					clause += " order by ESCROW_NBR desc";
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, clause);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, numOfParams);
					ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", can);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_STAT_IND", escrowPaymentStatus);
					if (paymentParamList.Length > 0)
					{
						
						int parVal = 1;
						payparam = string.Empty;
						// Walks the same split pieces in the same order as the placeholder loop,
						// so ID_PARAM_1 receives the first pay type; quotes around each piece are
						// trimmed, so 'X' is bound as X.
						foreach (var str in payPar)
						{
							payparam = "ID_PARAM_" + parVal.ToString();
							parVal++;

							_daoImpl.PopulateIDbDataParameter(parms[ind++], payparam, str.Trim(new char[] { '\'' }));


						}
					}
					_daoImpl.AddRange(cmd, parms);
					dr = cmd.ExecuteReader();
					// Each row becomes a DTO through rsToDto; with no rows the method returns an
					// empty list, never null.
					while (dr.Read())
					{
						MvCustCrEscrowDto mvCustCrEscrowDto = rsToDto(dr);
						escrowDtoList.Add(mvCustCrEscrowDto);
					}

				}
				catch (Exception ex)
				{
					// This overload of fatal receives the exception object itself; the rethrown
					// message carries only ex.Message, with ex as the inner exception.
					logger.fatal("Exception while fetching MvCustCrEscrowDaoSql.getMaxAvailableProcessedCustCrEscrowDtoList() from database.", ex);
					throw new Exception("Exception while MvCustCrEscrowDaoSql.getMaxAvailableProcessedCustCrEscrowDtoList() from database." + ex.Message, ex);
				}
				finally
				{
					if (dr != null)
						dr.Close();
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();

				}
			}
			return escrowDtoList;
		}

		/// <summary>
		/// This function is used to update mv cust cr escrow table.
		/// </summary>
		/// <param name="mvCustCrEscrowDto"></param>
		/// <param name="crAmtCurr"></param>
		public int updateMvCustCrEscrowDtobyCrAmtCurr(MvCustCrEscrowDto mvCustCrEscrowDto, decimal crAmtCurr)
		{
			// Writes every column of the DTO to the row with its EscrowNbr through
			// SQL_UPDATE_MV_CUST_CR_ESCROW_BY_CRAMTCURR; the CR_AMT_CUR value bound is the DTO's
			// CrAmtCur.
			logger.debug("Entering MvCustCrEscrowDaoSql.updateMvCustCrEscrowDtobyCrAmtCurr()");
			// Becomes 1 once ExecuteNonQuery returns without throwing; the count of rows actually
			// changed is not read, so a number with no stored row still returns 1.
			int noOfrows = 0;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_CUST_CR_ESCROW_BY_CRAMTCURR);
					// 24 slots: 23 SET values plus the ESCROW_NBR filter.
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 24);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "APP_TYPE", mvCustCrEscrowDto.AppType);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", mvCustCrEscrowDto.Can);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CR_AMT_CUR", mvCustCrEscrowDto.CrAmtCur);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CR_AMT_PREV", mvCustCrEscrowDto.CrAmtPrev);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CR_DT", mvCustCrEscrowDto.CrDt);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CREATE_TS", mvCustCrEscrowDto.CreateTs);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CREATE_USERID", mvCustCrEscrowDto.CreateUserid);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_PAY_TYPE", mvCustCrEscrowDto.EscrowPayType);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_STAT_IND", mvCustCrEscrowDto.EscrowStatInd);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "FINANCIAL_TRANS", mvCustCrEscrowDto.FinTransId);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "LAST_UPD_TS", mvCustCrEscrowDto.LastUpdTs);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "LAST_UPD_USERID", mvCustCrEscrowDto.LastUpdUserid);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "PAY_REF_ID", mvCustCrEscrowDto.PayRefId);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "PRE_PAY_IND", mvCustCrEscrowDto.PrePayInd);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "PRE_PAY_SESSION_NBR", mvCustCrEscrowDto.PrePaySessionId);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "REFUND_IND", mvCustCrEscrowDto.RefundInd);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "TRANS_DT", mvCustCrEscrowDto.TransDt);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "WORKSTATION_ID", mvCustCrEscrowDto.WorkstationId);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_NBR", mvCustCrEscrowDto.EscrowNbr);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "OFFICE_ID", mvCustCrEscrowDto.OfficeId);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "SESSION_NBR", mvCustCrEscrowDto.SessionNbr);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "SRVC_TRANS_ID", mvCustCrEscrowDto.SrvcTransId);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_REASON", mvCustCrEscrowDto.EscrowReason);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "INV_ID", mvCustCrEscrowDto.InvoiceId);
					_daoImpl.AddRange(cmd, parms);
					cmd.ExecuteNonQuery();
					noOfrows++;
				}
				catch (Exception ex1)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql.updateMvCustCrEscrowDtobyCrAmtCurr()-Data[" + SerializationUtil.InvokeMethods(mvCustCrEscrowDto) + "]:" + ex1.Message);
					throw new Exception("Exception in MvCustCrEscrowDaoSql.updateMvCustCrEscrowDtobyCrAmtCurr():" + ex1.Message, ex1);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql.updateMvCustCrEscrowDtobyCrAmtCurr()");
			return noOfrows;
		}

		public DataSet getDSForPrepaidAccForREfund(string appType, int accNo, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
		{
			// Returns one page of refundable rows for an account, optionally for one pay type,
			// sorted by the caller's column. totalCount is passed by reference: a value of 0 or
			// less asks for a fresh count, which is written back so later pages can pass it in and
			// skip the count query.
			logger.debug("Entering MvCustCrEscrowDaoSql.getDSForPrepaidAccForREfund()");

			IDbConnection conn = null;
			IDbCommand cmd = null;
			// Anything other than SortDirection.Ascending sorts descending.
			string sortDir = SortDirection == SortDirection.Ascending ? "ASC" : "DESC";
			// The sort column is bracket-quoted before it is pasted into ORDER BY, because a
			// column name cannot be bound as a parameter.
			sortExpression = quoteSortColumn(sortExpression);

			DataSet accountMovementDataSet = new DataSet();
			IDbDataAdapter adapter = null;

			{
				try
				{
					adapter = _daoImpl.CreateIDbDataAdapter();

					string whereClause = " ";
					int paramCounts = 0;
					// Counted here and bound below under the same accNo > 0 test; the SQL text
					// names @CAN already.
					if (accNo > 0)
					{
						paramCounts++;
					}
					// ALL adds no condition; any other non-empty type adds an exact
					// ESCROW_PAY_TYPE match bound under the name APP_TYPE.
					if (appType != "")
					{
						if (appType.Equals("ALL"))
						{

						}
						else
						{
							whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " e.ESCROW_PAY_TYPE =@APP_TYPE ");
							paramCounts++;
						}
					}
					// The ORDER BY is built from the quoted column and ASC or DESC; the same
					// column and direction are also passed to givePaged with the page bounds.
					string sqlClause = SQL_GET_MVCUSTCRASCROWDTO_FOR_REFUND + whereClause + "ORDER BY " + sortExpression + " " + sortDir + " ";
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, sqlClause);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCounts);
					int ind = 0;

					if (accNo > 0)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind], "CAN", accNo);
						ind++;
					}
					if (appType != "" && appType != "ALL")   // as counted above: a blank type, like ALL, filters nothing
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind], "APP_TYPE", appType);
						ind++;
					}
					// The parameters are never added to cmd here; givePagedCount and givePaged
					// receive the array directly.
					IDbDataParameter[] type = parms;
					adapter.SelectCommand = cmd;
					// Only a non-positive totalCount triggers the count query; a positive value
					// passed in is used for paging and returned unchanged.
					if (totalCount <= 0)
					{
						totalCount = _daoImpl.givePagedCount(conn, type, sqlClause);
					}
					// The command returned by givePaged replaces the one set just above, so the
					// DataSet is filled from the paged command rather than from the full query.
					adapter.SelectCommand = _daoImpl.givePaged(conn, type, sqlClause, currentindex, count, sortExpression, sortDir, totalCount);
					adapter.Fill(accountMovementDataSet);

				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql.getDSForPrepaidAccForREfund():" + ex.Message);
					throw new Exception("Exception in MvCustCrEscrowDaoSql.getDSForPrepaidAccForREfund():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql.getDSForPrepaidAccForREfund()");
			return accountMovementDataSet;
		}

		public DataSet getDSForPrepaidAcc(DateTime frmDt, DateTime toDt, string escrowType, int accNo)
		{
			// Runs one of two queries depending on accNo. With an account number it lists that
			// account's rows from SQL_GET_MVCUSTCRASCROWDTO_FOR_PREPAID in the date range, newest
			// TRANS_DT first. Without one it uses the summary text, which keeps only the rows
			// holding the latest LAST_UPD_TS per account among 'AVL' rows.
			logger.debug("Entering MvCustCrEscrowDaoSql.getDSForPrepaidAcc()");
			IDbConnection conn = null;
			IDbCommand cmd = null;

			DataSet accountMovementDataSet = new DataSet();
			IDbDataAdapter adapter = null;

			{
				try
				{
					adapter = _daoImpl.CreateIDbDataAdapter();

					string whereClause = " ";
					int paramCounts = 0;
					// The dates are turned into strings only to test for emptiness; the DateTime
					// values themselves are what gets bound.
					string frmdate = Utility.Standard.Util.StringUtil.DateToString(frmDt);
					string toDate = Utility.Standard.Util.StringUtil.DateToString(toDt);


							// Account branch: the base text ends with AND, so the first date
							// condition is added by plain concatenation and the rest through
							// concateSqlQuery.
							if (accNo > 0)
							{
								if (frmdate != "")
								{
									whereClause += "A.TRANS_DT >= @FROM_TRANS_DT";

									paramCounts++;
								}
								if (toDate != "")
								{
									// The upper bound is inclusive in this method, so rows stamped
									// exactly at toDt are kept.
									whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " A.TRANS_DT <= @TO_TRANS_DT ");

									paramCounts++;
								}
								if (accNo > 0)
								{
									whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " A.CAN = @CAN ");

									paramCounts++;
								}
								if (escrowType != "")
								{
									// ALL matches any pay type containing PR or SC, written as
									// literals, so it adds no parameter; any other value is an
									// exact match on @ESCROW_PAY_TYPE.
									if (escrowType.Equals("ALL"))
									{
										whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " (A.ESCROW_PAY_TYPE like '%PR%' OR " +
											" A.ESCROW_PAY_TYPE like '%SC%')");

									}
									else
									{
										whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " A.ESCROW_PAY_TYPE = @ESCROW_PAY_TYPE ");

										paramCounts++;
									}
								}
								string sqlClause = SQL_GET_MVCUSTCRASCROWDTO_FOR_PREPAID + whereClause +
								"order by A.TRANS_DT desc";
								conn = _daoImpl.getDatabaseConnection();
								cmd = _daoImpl.CreateIDbCommand(conn, sqlClause);
								IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCounts);
								int ind = 0;
								_daoImpl.PopulateIDbDataParameter(parms[ind++], "FROM_TRANS_DT", frmDt);
								_daoImpl.PopulateIDbDataParameter(parms[ind++], "TO_TRANS_DT", toDt);
								if (accNo > 0)
								{
									_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", accNo);
								}
								if (escrowType != "ALL")
								{
									_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_PAY_TYPE", escrowType);
								}



								_daoImpl.AddRange(cmd, parms);


								adapter.SelectCommand = cmd;
								adapter.Fill(accountMovementDataSet);

							}
							else
							{
								// Summary branch: this fragment has to come first because it
								// closes the subquery left open at the end of
								// SQL_GET_MVCUSTCRASCROWDTO_FOR_PREPAID_SUMMARY. Both forms tie
								// the latest-timestamp lookup to the row's pay type and end with
								// AND, so the date condition can follow.
								if (escrowType != "")
								{
									if (escrowType.Equals("ALL"))
									{
										whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " (A.ESCROW_PAY_TYPE = B.ESCROW_PAY_TYPE)) AND  ");

									}
									else
									{
										whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " A.ESCROW_PAY_TYPE = B.ESCROW_PAY_TYPE) AND  ");
									}
								}
								if (frmdate != "")
								{
									whereClause += "A.TRANS_DT >= @FROM_TRANS_DT";

									paramCounts++;
								}
								if (toDate != "")
								{
									whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " A.TRANS_DT <= @TO_TRANS_DT ");

									paramCounts++;
								}
								
								// The pay-type condition itself comes after the dates: ALL again
								// uses the PR or SC literals, and any other value uses
								// @ESCROW_PAY_TYPE.
								if (escrowType != "")
								{
									if (escrowType.Equals("ALL"))
									{
										whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " (A.ESCROW_PAY_TYPE like '%PR%' OR " +
											" A.ESCROW_PAY_TYPE like '%SC%')");

									}
									else
									{
										whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " A.ESCROW_PAY_TYPE = @ESCROW_PAY_TYPE ");

										paramCounts++;
									}
								}
								// No ORDER BY in this branch, so rows come back in whatever order
								// the server returns them.
								string sqlClause = SQL_GET_MVCUSTCRASCROWDTO_FOR_PREPAID_SUMMARY + whereClause;
								conn = _daoImpl.getDatabaseConnection();
								cmd = _daoImpl.CreateIDbCommand(conn, sqlClause);
								IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCounts);
								int ind = 0;
								_daoImpl.PopulateIDbDataParameter(parms[ind++], "FROM_TRANS_DT", frmDt);
								_daoImpl.PopulateIDbDataParameter(parms[ind++], "TO_TRANS_DT", toDt);
								if (accNo > 0)
								{
									_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", accNo);
								}
								if (escrowType != "ALL")
								{
									_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_PAY_TYPE", escrowType);
								}



								_daoImpl.AddRange(cmd, parms);


								adapter.SelectCommand = cmd;
								adapter.Fill(accountMovementDataSet);

							}

				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql.getDSForPrepaidAcc():" + ex.Message);
					throw new Exception("Exception in MvCustCrEscrowDaoSql.getDSForPrepaidAcc():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql.getDSForPrepaidAcc()");
			return accountMovementDataSet;
		}

		public DataSet getDSForPrepaidAccDetail(DateTime frmDt, DateTime toDt, string escrowType, int accNo)
		{
			// Lists every matching row with pay type description, business and DBA names, lowest
			// escrow number first. From date (inclusive), to date (exclusive), account and pay
			// type are each added only when given, and ALL adds no pay-type condition.
			logger.debug("Entering MvCustCrEscrowDaoOracle.getDSForPrepaidAccDetail()");
			IDbConnection conn = null;
			IDbCommand cmd = null;

			DataSet accountMovementDataSet = new DataSet();
			IDbDataAdapter adapter = null;

			{
				try
				{
					adapter = _daoImpl.CreateIDbDataAdapter();

					string whereClause = " ";
					int paramCounts = 0;
					string frmdate = Utility.Standard.Util.StringUtil.DateToString(frmDt);
					string toDate = Utility.Standard.Util.StringUtil.DateToString(toDt);
							// The text conditions test the formatted date strings while the
							// bindings below test DateTime.MinValue; both tests have to select the
							// same dates for the placeholder count to match the parameter count.
							if (frmdate != "")
							{
								whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "A.TRANS_DT >=@FROM_TRANS_DT");

								paramCounts++;
							}
							if (toDate != "")
							{
								// The upper bound is exclusive here, unlike the <= in
								// getDSForPrepaidAcc, so a toDt at midnight leaves out that day's
								// rows.
								whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " A.TRANS_DT <@TO_TRANS_DT ");

								paramCounts++;
							}
							if (accNo > 0)
							{
								whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " A.CAN =@CAN ");

								paramCounts++;
							}
							if (escrowType != "")
							{
								if (escrowType.Equals("ALL"))
								{

								}
								else
								{
									whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " A.ESCROW_PAY_TYPE =@ESCROW_PAY_TYPE ");

									paramCounts++;
								}
							}

							// Ascending escrow number gives the rows in the order they were
							// numbered.
							string sqlClause = SQL_GET_MVCUSTCRASCROWDTO_FOR_PREPAID_SUMMARY_DETAIL + whereClause +
									"order by A.ESCROW_NBR asc";
							conn = _daoImpl.getDatabaseConnection();
							cmd = _daoImpl.CreateIDbCommand(conn, sqlClause);
							IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCounts);
							int ind = 0;
							if (frmDt != System.DateTime.MinValue)
							{
								_daoImpl.PopulateIDbDataParameter(parms[ind++], "FROM_TRANS_DT", frmDt);
							}
							if (toDt != System.DateTime.MinValue)
							{
								_daoImpl.PopulateIDbDataParameter(parms[ind++], "TO_TRANS_DT", toDt);
							}
							if (accNo > 0)
							{
								_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", accNo);
							}
							if (escrowType != "ALL")
							{
								_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_PAY_TYPE", escrowType);
							}



							_daoImpl.AddRange(cmd, parms);


							adapter.SelectCommand = cmd;
							adapter.Fill(accountMovementDataSet);

				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoOracle.getDSForPrepaidAccDetail():" + ex.Message);
					throw new Exception("Exception in MvCustCrEscrowDaoOracle.getDSForPrepaidAccDetail():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoOracle.getDSForPrepaidAccDetail()");
			return accountMovementDataSet;
		}
		public DataSet getDSForPrepaidAccDailySummary(DateTime frmDt, DateTime toDt, string escrowType)
		{
			// Fills the daily summary query for the period from frmDt to toDt on last_upd_ts; ALL
			// means every pay type.
			logger.debug("Entering MvCustCrEscrowDaoSql.getDSForPrepaidAccDailySummary()");
			IDbConnection conn = null;
			IDbCommand cmd = null;

			DataSet accountMovementDataSet = new DataSet();
			IDbDataAdapter adapter = null;

			{
				try
				{
					adapter = _daoImpl.CreateIDbDataAdapter();
					

					// Example for one CAN and pay type with rows 10 (0 to 100, reason
					// PAYMENT_DEPOSIT), 12 (100 to 60) and 15 (60 to 80, another reason), all
					// updated in the period: amin is 10 and amax 15, cr_amt_prev 0 and cr_amt_cur
					// 80. amountconsumedsum is 40, amountdepositedsum 100 and amountrefundedsum
					// 20, and 0 + 100 - 40 + 20 = 80. A sum with no qualifying rows comes back
					// NULL.
					string sqlClause = SQL_GET_MVCUSTCRASCROWDTO_FOR_PREPAID_DAILY_SUMMARY;

					string escrowTypeClause = String.Empty;
					// FROM_TRANS_DT and TO_TRANS_DT are always bound; a pay type other than ALL
					// adds a third.
					int paramCount = 2;
					if (escrowType != "ALL")
					{
						escrowTypeClause = "and a.escrow_pay_type=@ESCROW_PAY_TYPE";
						paramCount++;
					}

					// Fills {0} inside the grouping subquery m, so the pay-type condition narrows
					// which groups exist; an empty string leaves only the BETWEEN test.
					sqlClause = String.Format(sqlClause, escrowTypeClause);
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, sqlClause);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCount);

				// Fixed slots instead of ind++: 0 and 1 for the dates, and 2 for the pay type only
				// when it was counted.
				_daoImpl.PopulateIDbDataParameter(parms[0], "FROM_TRANS_DT", frmDt);
				_daoImpl.PopulateIDbDataParameter(parms[1], "TO_TRANS_DT", toDt);
				if (escrowType != "ALL")
				{
					_daoImpl.PopulateIDbDataParameter(parms[2], "ESCROW_PAY_TYPE", escrowType);
				}

				_daoImpl.AddRange(cmd, parms);

					adapter.SelectCommand = cmd;
					adapter.Fill(accountMovementDataSet);
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql.getDSForPrepaidAccDailySummary():" + ex.Message);
					throw new Exception("Exception in MvCustCrEscrowDaoSql.getDSForPrepaidAccDailySummary():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql.getDSForPrepaidAccDailySummary()");
			return accountMovementDataSet;
		}

		public DataSet getDSForUnusedEscrowReport(string appType)
		{
			// Returns deposit rows in the status set by the unused escrow query, ordered by CAN,
			// for every pay type when appType is blank or for the given pay type otherwise.
			logger.debug("Entering MvCustCrEscrowDaoSql.getDSForUnusedEscrowReport()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			
			DataSet accountMovementDataSet = new DataSet();
			IDbDataAdapter adapter = null;

			{
				try
				{
					adapter = _daoImpl.CreateIDbDataAdapter();

					int paramCount = 0;
					string unUsedErcrow = SQL_GET_DATA_FOR_UNUSED_ESCROW;
					if(StringUtil.isNotBlank(appType))
					{
						// The base text ends with a literal condition, and concateSqlQuery adds
						// the pay-type condition after it.
						unUsedErcrow = ConcateSqlQueryUtil.concateSqlQuery(unUsedErcrow, " ESCROW_PAY_TYPE =@ESCROW_PAY_TYPE ");
						paramCount++;
					}
					unUsedErcrow += " Order by CAN";
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, unUsedErcrow);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
					if(StringUtil.isNotBlank(appType))
					{
						_daoImpl.PopulateIDbDataParameter(parms[0], "ESCROW_PAY_TYPE", appType);
					}
					_daoImpl.AddRange(cmd, parms);

					adapter.SelectCommand = cmd;
					adapter.Fill(accountMovementDataSet);
					

				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql.getDSForUnusedEscrowReport():" + ex.Message);
					throw new Exception("Exception in MvCustCrEscrowDaoSql.getDSForUnusedEscrowReport():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql.getDSForUnusedEscrowReport()");
			return accountMovementDataSet;
		}

		public List<MvCustCrEscrowDto> getCanclePrePaidDto(int accountNo, string applicationType,List<string> PaymentTypes)
		{
			// Lists rows with a prepayment session for one account and APP_TYPE in status 'AVL',
			// limited to the listed pay types, newest escrow number first and, for equal numbers,
			// highest session first.
			logger.debug("Entering MvCustCrEscrowDaoSql().getCanclePrePaidDto()");
			List<MvCustCrEscrowDto> listPrepaid = new List<MvCustCrEscrowDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			string strSql = "";
			{
				try
				{
					// With two payment types this adds AND ESCROW_PAY_TYPE IN
					// (@PAY_TYPE_1,@PAY_TYPE_2); a null list throws on Count, and the catch wraps
					// that.
					strSql = SQL_GET_DTO_FOR_CANCEL_PREPAID + " AND ESCROW_PAY_TYPE IN (" + getInParamNames("PAY_TYPE_", PaymentTypes.Count) + ") " +
						"order by ESCROW_NBR desc,PRE_PAY_SESSION_NBR desc";


					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, strSql);
					// CAN and APP_TYPE plus one slot per pay type, filled in the same order as the
					// placeholder names.
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 2 + PaymentTypes.Count);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", accountNo);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "APP_TYPE", applicationType);
					for (int i = 0; i < PaymentTypes.Count; i++)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "PAY_TYPE_" + (i + 1).ToString(), unquote(PaymentTypes[i]));
					}
					_daoImpl.AddRange(cmd, parms);
					

					dr = cmd.ExecuteReader();

					while (dr.Read())
					{
						listPrepaid.Add(rsToDto(dr));
					}

				}
				catch (Exception ex1)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getCanclePrePaidDto():" + ex1);
					throw new Exception("Exception in MvCustCrEscrowDaoSql().getCanclePrePaidDto():" + ex1.Message, ex1);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getCanclePrePaidDto()");
			return listPrepaid;
		}

		public decimal getApplicationEscrow(int accountNo, string applicationType)
		{
			// Returns CR_AMT_CUR of an 'AVL' row for the account and APP_TYPE, or 0 when none
			// matches.
			logger.debug("Entering MvCustCrEscrowDaoSql().getApplicationEscrow()");
			decimal avlEsrow = 0.0M;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;

			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_AVAILABLE_ESCROW);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 2);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", accountNo);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "APP_TYPE", applicationType);
					_daoImpl.AddRange(cmd, parms);
					// ExecuteScalar gives the first column of the first row, or null when there is
					// no row; with several matches the row picked depends on the server's order,
					// because the SQL sets none.
					object val = cmd.ExecuteScalar();
					if (val != null)
					{
						avlEsrow = Convert.ToDecimal(val);
					}

				}
				catch (Exception ex1)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getApplicationEscrow():" + ex1);
					throw new Exception("Exception in MvCustCrEscrowDaoSql().getApplicationEscrow():" + ex1.Message, ex1);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getApplicationEscrow()");
			return avlEsrow;
		}
		public List<MvCustCrEscrowDto> getMvCustCrEscrowDtos(int accountNo, List<string> paymentList)
		{
			// Returns every row of the account whose pay type is in paymentList, in any status,
			// newest escrow number first.
			logger.debug("Entering MvCustCrEscrowDaoSql().getMvCustCrEscrowDtos()");
			List<MvCustCrEscrowDto> retList = new List<MvCustCrEscrowDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					string paymentType = "";
					paymentType = "  AND ESCROW_PAY_TYPE IN (" + getInParamNames("PAY_TYPE_", paymentList.Count) + ") order by ESCROW_NBR desc";
					string query = SQL_GET_DtoByAccountAndPaymentType + paymentType;

					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, query);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1 + paymentList.Count);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", accountNo);
					for (int i = 0; i < paymentList.Count; i++)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "PAY_TYPE_" + (i + 1).ToString(), unquote(paymentList[i]));
					}
					_daoImpl.AddRange(cmd, parms);
					dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						retList.Add(rsToDto(dr));
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowDtos():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowDtos():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getMvCustCrEscrowDtos()");
			return retList;
		}

		public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosForHist(int accountNo, List<string> paymentList, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
		{
			// Returns one page of the account's rows for the listed pay types, sorted by the
			// caller's column (ESCROW_NBR when empty) and direction, with CrAmtTran set to the
			// size of each row's change.
			logger.debug("Entering MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosForHist()");
			List<MvCustCrEscrowDto> retList = new List<MvCustCrEscrowDto>();
			string sortDir = (sortDirection.Equals(SortDirection.Ascending)) ? "ASC" : "DESC";
			// Only the empty string falls back to ESCROW_NBR; null passes on to quoteSortColumn,
			// which returns it unchanged.
			if (sortExpression == "")
			{
				sortExpression = "ESCROW_NBR";
			}
			sortExpression = quoteSortColumn(sortExpression);
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					string paymentType = "";
					paymentType = "  AND ESCROW_PAY_TYPE IN (" + getInParamNames("PAY_TYPE_", paymentList.Count) + ") ORDER BY  " + sortExpression + " " + sortDir;
					string query = SQL_GET_DtoByAccountAndPaymentType + paymentType;

					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, query);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1 + paymentList.Count);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", accountNo);
					for (int i = 0; i < paymentList.Count; i++)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "PAY_TYPE_" + (i + 1).ToString(), unquote(paymentList[i]));
					}
					// Only -1 asks for a fresh count; unlike getDSForPrepaidAccForREfund, a 0
					// passed in is taken as the real total and not recounted.
					if (totalCount == -1)
					{
						totalCount = _daoImpl.givePagedCount(conn, parms, query);
					}
					IDbDataParameter[] type = parms;
					// givePaged supplies the command that is actually executed, replacing cmd; the
					// parameters go to it as an array, and AddRange is not called in this method.
					cmd = _daoImpl.givePaged(conn, type, query, currentindex, count, sortExpression, sortDir, totalCount);
					dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						MvCustCrEscrowDto mvCustCrEscrowDto = new MvCustCrEscrowDto();
						mvCustCrEscrowDto = rsToDto(dr);
						// CrAmtTran is the absolute difference between the previous and current
						// amounts: 100 to 60 gives 40, 60 to 80 gives 20, and no change gives 0.
						if ((mvCustCrEscrowDto.CrAmtPrev - mvCustCrEscrowDto.CrAmtCur) < 0) mvCustCrEscrowDto.CrAmtTran = mvCustCrEscrowDto.CrAmtCur - mvCustCrEscrowDto.CrAmtPrev;
						else mvCustCrEscrowDto.CrAmtTran = mvCustCrEscrowDto.CrAmtPrev - mvCustCrEscrowDto.CrAmtCur;
						retList.Add(mvCustCrEscrowDto);
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosForHist():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosForHist():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosForHist()");
			return retList;
		}

		public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByFinalcialTransId(int finacialTransId)
		{
			// Every row carrying the financial transaction number, with no ORDER BY.
			logger.debug("Entering MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosByFinalcialTransId()");
			List<MvCustCrEscrowDto> retList = new List<MvCustCrEscrowDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_DTO_BY_FINANCIAL_TRANS_ID);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "FINANCIAL_TRANS", finacialTransId);
					_daoImpl.AddRange(cmd, parms);
					dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						retList.Add(rsToDto(dr));
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosByFinalcialTransId():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosByFinalcialTransId():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosByFinalcialTransId()");
			return retList;
		}

		public List<MvCustCrEscrowDto> getMvCustCrEscrowListByTransDtEscrowReason(DateTime transDt, string escrowReason)
		{
			// Rows whose TRANS_DT falls in the one-day window starting at transDt and whose
			// ESCROW_REASON matches.
			logger.debug("Entering MvCustCrEscrowDaoSql.getMvCustCrEscrowListByTransDtEscrowReason()");
			List<MvCustCrEscrowDto> escrowDtoList = new List<MvCustCrEscrowDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_CANCELPAYMENT_LIST);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 3);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "TRANS_DT", transDt);
					// The window runs from transDt to transDt plus one day, end excluded; a
					// transDt at midnight covers that whole day, while one carrying a time of day
					// starts the window at that time and runs into the next day.
					DateTime transEndDt = transDt.AddDays(1);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "TRANS_END_DT", transEndDt);

					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_REASON", escrowReason);
					_daoImpl.AddRange(cmd, parms);
					dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						escrowDtoList.Add(rsToDto(dr));
					}

				}
				catch (Exception ex1)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql.getMvCustCrEscrowListByTransDtEscrowReason():" + ex1);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql.getMvCustCrEscrowListByTransDtEscrowReason():" + ex1.Message, ex1);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql.getMvCustCrEscrowListByTransDtEscrowReason()");
			return escrowDtoList;
		}

		public MvCustCrEscrowDto getMvCustCrEscrowByInvoiceIdEscrowReason(int invoiceId, string escrowReason)
		{
			// Returns the last row read for the invoice and reason, or an empty DTO, not null,
			// when none matches, so an empty result shows only as default property values.
			logger.debug("Entering MvCustCrEscrowDaoSql.getMvCustCrEscrowByInvoiceIdEscrowReason()");
			MvCustCrEscrowDto escrowDto = new MvCustCrEscrowDto();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_EscrowByReasonAndInvoiceID);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 2);

					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "INV_ID", invoiceId);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_REASON", escrowReason);
					_daoImpl.AddRange(cmd, parms);
					dr = cmd.ExecuteReader();

					while (dr.Read())
					{
						escrowDto = rsToDto(dr);
					}
				}
				catch (Exception ex1)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql.getMvCustCrEscrowByInvoiceIdEscrowReason():" + ex1);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql.getMvCustCrEscrowByInvoiceIdEscrowReason():" + ex1.Message, ex1);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql.getMvCustCrEscrowByInvoiceIdEscrowReason()");
			return escrowDto;
		}

		public MvCustCrEscrowDto getEscrowDetailsForCancelCC(int can, int finTransId)
		{
			// Finds a row for the financial transaction whose status, refund flag and reason are
			// the card-cancel values bound below; returns the first match, or an empty DTO when
			// none exists.
			logger.debug("Entering MvCustCrEscrowDaoSql.getEscrowDetailsForCancelCC()");
			MvCustCrEscrowDto _mvCustCrEscrowDto = new MvCustCrEscrowDto();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			int ind = 0;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, GET_ESCROW_DTO_FOR_CANCEL_CC);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 4);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_STAT_IND", Constants.paymentStatusInd.CANCEL);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "FINANCIAL_TRANS", finTransId);
					// The refund flag is fixed to 'C', and status and reason come from
					// Constants.paymentStatusInd.CANCEL and
					// Constants.EscrowReasonCodes.CARD_CANCEL.
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "REFUND_IND", "C");
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_REASON", Constants.EscrowReasonCodes.CARD_CANCEL);
					_daoImpl.AddRange(cmd, parms);

					dr = cmd.ExecuteReader();

					if (dr.Read())
					{
						_mvCustCrEscrowDto = rsToDto(dr);
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception while fetching MvCustCrEscrowDaoSql.getEscrowDetailsForCancelCC() from database.", ex);
					throw new Exception("Exception while MvCustCrEscrowDaoSql.getEscrowDetailsForCancelCC() from database." + ex.Message, ex);
				}
				finally
				{
					if (dr != null)
						dr.Close();
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql.getEscrowDetailsForCancelCC()");
			return _mvCustCrEscrowDto;
		}

		public MvCustCrEscrowDto getCartIdAndInvId(MvCustCrEscrowDto mvCustCrEscrowDto, bool fetchEntInvoiceDto = false)
		{
			// Fills CartId, InvId and TransactionType on the given DTO from the invoices paid
			// under its FinTransId, and returns the same DTO. InvId becomes the invoice numbers
			// joined by commas in reader order, and CartId ends as the last row's cart. With
			// fetchEntInvoiceDto a description is built per invoice: from the pay type for the
			// types listed below, otherwise from the invoice's own text.
			logger.debug("Entering MvCustCrEscrowDaoSql.getCartIdAndInvId()");

			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			int ind = 0;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, GET_ESCROW_CART_ID_AND_INVID);

					List<string> invoiceList = new List<string>();
					List<string> descList = new List<string>();

					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "FINANCIAL_TRANS", mvCustCrEscrowDto.FinTransId);

					_daoImpl.AddRange(cmd, parms);
					dr = cmd.ExecuteReader();

					// Each row is one invoice; CartId is overwritten on every pass, so with rows
					// in two carts the DTO ends with the cart of the row read last.
					while (dr.Read())
					{
						string val = "";
						mvCustCrEscrowDto.CartId = _daoImpl.getStringValue(dr, "CART_ID");
						val = _daoImpl.getStringValue(dr, "INV_ID");
						invoiceList.Add(val);
						if (fetchEntInvoiceDto)
						{
							string invDesc = null;
							// These pay types get a fixed prefix plus the formatted TransDt and
							// never look the invoice up.
							if (mvCustCrEscrowDto.EscrowPayType == "CIIPR" || mvCustCrEscrowDto.EscrowPayType == "UIIPR")
							{
								invDesc = Constants.UtilSettings.prepaidIRP + Utility.Standard.Util.StringUtil.DateToString(mvCustCrEscrowDto.TransDt);
							}
							else if (mvCustCrEscrowDto.EscrowPayType == "CIISC" || mvCustCrEscrowDto.EscrowPayType == "UIISC")
							{
								invDesc = Constants.UtilSettings.storedCreditIRP + Utility.Standard.Util.StringUtil.DateToString(mvCustCrEscrowDto.TransDt);
							}
							else
							{
								// FetchInvDtls opens a second connection while this reader is
								// still open; an INV_ID string that is not numeric makes
								// Convert.ToInt32 throw and fails the whole call.
								EntInvoiceDto entInvoiceDto = FetchInvDtls(Convert.ToInt32(val));
								// Without a stored invoice only the pay types tested below get a
								// description; for any other type invDesc stays null, and that
								// null is still added to descList.
								if (entInvoiceDto == null)
								{
									if (mvCustCrEscrowDto.EscrowPayType == "CIOPR" || mvCustCrEscrowDto.EscrowPayType == "UIOPR")
									{
										invDesc = Constants.UtilSettings.OO.PrepaidOO + Utility.Standard.Util.StringUtil.DateToString(mvCustCrEscrowDto.TransDt);
									}
									else if (mvCustCrEscrowDto.EscrowPayType == "CIOSC" || mvCustCrEscrowDto.EscrowPayType == "UIOSC")
									{
										invDesc = Constants.UtilSettings.OO.StoredCreditOO + Utility.Standard.Util.StringUtil.DateToString(mvCustCrEscrowDto.TransDt);
									}
								}
								else
								{
									// Semicolons in the invoice text get a following space, so a;b
									// becomes a; b.
									invDesc = entInvoiceDto.Description.Replace(";", "; ");
								}
							}

							descList.Add(invDesc);
						}
					}
					// Joins invoice numbers with bare commas: rows 11 and 12 give 11,12, one row
					// gives 11, and no rows leave InvId empty.
					string invoices = "";
					for (int i = 0; i < invoiceList.Count; i++)
					{
						if (i == (invoiceList.Count - 1))
						{
							invoices = invoices + invoiceList[i].ToString();
						}
						else
						{
							invoices = invoices + invoiceList[i].ToString() + ",";

						}
					}
					// The descriptions are joined and then every comma gets a following space,
					// commas inside a description included; with fetchEntInvoiceDto false the list
					// is empty.
					mvCustCrEscrowDto.TransactionType = StringUtil.getCommaSeparatedStringFromList(descList).Replace(",", ", ");
					mvCustCrEscrowDto.InvId = invoices;

				}
				catch (Exception ex)
				{
					logger.fatal("Exception while fetching MvCustCrEscrowDaoSql.getCartIdAndInvId() from database.", ex);
					throw new Exception("Exception while MvCustCrEscrowDaoSql.getCartIdAndInvId() from database." + ex.Message, ex);
				}
				finally
				{
					if (dr != null)
						dr.Close();
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql.getCartIdAndInvId()");
			return mvCustCrEscrowDto;
		}
		/// <summary>
		/// This function is used to get the inv data by invoice number
		/// </summary>
		/// <param name="invNo"></param>
		/// <returns>object of EntInvoiceDto</returns>
		public EntInvoiceDto FetchInvDtls(int invNo, string programeArea = "")
		{
			// Loads one MCS_INVOICE row by invoice number, and when programeArea is not empty also
			// requires PROGRAM_AREA to match; returns null when no row matches.
			logger.debug("Entering in  EntInvoiceDaoSql.fetchInvDtls()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			EntInvoiceDto invoiceDto = null;

			// paramMap only feeds the failure log; it is never bound.
			Dictionary<String, Object> paramMap = new Dictionary<string, object>();
			paramMap.Add("invNo", invNo);
			{
				try
				{
					string strSql = SQL_GET_INV_DTLS;
					int numOfParams = 1;
					if(programeArea != "")
					{
						// Fills {0} in SQL_GET_INV_DTLS with the extra condition; the else branch
						// fills it with nothing, which leaves the plain number lookup.
						strSql = String.Format(strSql," AND PROGRAM_AREA =@PROGRAM_AREA ");
						numOfParams++;
					}
					else
						strSql = String.Format(strSql,"");					

					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, strSql);
					// Builds the parameter array directly from cmd.CreateParameter: one slot for
					// the number and a second only when a program area was given.
					IDbDataParameter[] parms1 = new IDbDataParameter[numOfParams];
					for (int i = 0; i < numOfParams; i++)
					{
						parms1[i] = cmd.CreateParameter();
					}
					int ind1 = 0;
					_daoImpl.PopulateIDbDataParameter(parms1[ind1++], "INVOICE_NBR", invNo);
					if (programeArea != "")
						_daoImpl.PopulateIDbDataParameter(parms1[ind1], "PROGRAM_AREA", programeArea);
					_daoImpl.AddRange(cmd, parms1);
					dr = cmd.ExecuteReader();


					// Only the first matching row is mapped.
					if (dr.Read())
					{
						invoiceDto = rsToEntInvoiceDto(dr);
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in fetching EntInvoiceDaoSql.fetchInvDtls()-Data["
						+ SerializationUtil.GiveStringOfParas(paramMap) + "]" + ex.Message, ex);
					throw new DaoException("Exception @ EntInvoiceDaoSql.fetchInvDtls() @ " + ex.Message, ex);
				}
				finally
				{
					if (dr != null)
						dr.Close();
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Ending EntInvoiceDaoSql.fetchInvDtls()");
			return invoiceDto;
		}

		/// <summary>
		/// This method is used to populate the dto
		/// </summary>
		/// <param name="dr"></param>
		/// <returns>entInvoiceDto</returns>
		private EntInvoiceDto rsToEntInvoiceDto(IDataReader dr)
		{
			// Maps the current MCS_INVOICE row; PROGRAM_TXN_DATA is stored in Description, which
			// getCartIdAndInvId uses as the invoice text. Returns null only for a null reader.
			EntInvoiceDto entInvoiceDto = null;
			if (dr != null)
			{
				entInvoiceDto = new EntInvoiceDto();
				entInvoiceDto.BatchFlg = _daoImpl.getStringValue(dr, "BATCH_F");
				entInvoiceDto.AccountNo = _daoImpl.getIntValue(dr, "CAN");
				entInvoiceDto.InvoiceAdjAmtCad = _daoImpl.getDecimalValue(dr, "INVOICE_ADJ_AMT_CAD");
				entInvoiceDto.InvoiceAdjAmtUsd = _daoImpl.getDecimalValue(dr, "INVOICE_ADJ_AMT_USD");
				entInvoiceDto.InvoiceAmtDueCad = _daoImpl.getDecimalValue(dr, "INVOICE_AMT_DUE_CAD");
				entInvoiceDto.InvoiceAmtDueRoundedUsd = _daoImpl.getDecimalValue(dr, "INVOICE_AMT_DUE_ROUNDED_USD");
				entInvoiceDto.InvoiceAmtDueUsd = _daoImpl.getDecimalValue(dr, "INVOICE_AMT_DUE_USD");
				entInvoiceDto.InvoiceDt = _daoImpl.getDateTimeValue(dr, "INVOICE_DT");
				entInvoiceDto.InvoiceNo = _daoImpl.getIntValue(dr, "INVOICE_NBR");
				entInvoiceDto.InvoiceStatus = _daoImpl.getStringValue(dr, "INVOICE_STATUS");
				entInvoiceDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				entInvoiceDto.LastUpdUserId = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				entInvoiceDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
				entInvoiceDto.OriginalInvoiceAmtCad = _daoImpl.getDecimalValue(dr, "ORIGINAL_INVOICE_AMT_CAD");
				entInvoiceDto.OriginalInvoiceAmtUsd = _daoImpl.getDecimalValue(dr, "ORIGINAL_INVOICE_AMT_USD");
				entInvoiceDto.ProgramArea = _daoImpl.getStringValue(dr, "PROGRAM_AREA");
				entInvoiceDto.Description = _daoImpl.getStringValue(dr, "PROGRAM_TXN_DATA");
				entInvoiceDto.SessionNbr = _daoImpl.getIntValue(dr, "SESSION_NBR");
				entInvoiceDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");

			}

			return entInvoiceDto;
		}
		/// <summary>
		/// {0} is filled by FetchInvDtls with either nothing or the PROGRAM_AREA condition.
		/// </summary>
		private static string SQL_GET_INV_DTLS = "Select * from " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE
			where INVOICE_NBR =@INVOICE_NBR {0}";

		public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByInvoiceId(int invoiceId)
		{
			// All rows for one invoice in any status, in no set order.
			logger.debug("Entering MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosByInvoiceId()");
			List<MvCustCrEscrowDto> retList = new List<MvCustCrEscrowDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_DTO_BY_INV_ID);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "INV_ID", invoiceId);
					_daoImpl.AddRange(cmd, parms);
					dr = cmd.ExecuteReader();

					while (dr.Read())
					{
						retList.Add(rsToDto(dr));
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosByInvoiceId():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosByInvoiceId():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosByInvoiceId()");
			return retList;
		}

		public MvCustCrEscrowDto getMvCustCrEscrowForPrePayment(int can, int sessionId, String escrowReason,string apptype)
		{
			// Returns the last 'AVL' row read for the account, APP_TYPE and prepayment session, or
			// null when none matches; with several matches the choice depends on the server's
			// order, because the SQL has no ORDER BY.
			logger.debug("Entering MvCustCrEscrowDaoSql().getMvCustCrEscrowForPrePayment()");
			MvCustCrEscrowDto retDto = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_DTO_FOR_PRE_PAYMENT);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 4);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", can);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_REASON", escrowReason);
					// The session argument is bound as SESSION_NBR, the placeholder that
					// SQL_GET_DTO_FOR_PRE_PAYMENT compares with PRE_PAY_SESSION_NBR.
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "SESSION_NBR", sessionId);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "APP_TYPE", apptype);
					_daoImpl.AddRange(cmd, parms);
					
					dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						retDto = rsToDto(dr);
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowForPrePayment():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowForPrePayment():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getMvCustCrEscrowForPrePayment()");
			return retDto;
		}

		public MvCustCrEscrowDto getPrepaymentDetail(int can, int prepaySession)
		{
			// Rows for the account and prepayment session in any status; the last one read is
			// returned, or an empty DTO when none matches.
			logger.debug("Entering MvCustCrEscrowDaoSql().getPrepaymentDetail()");
			MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, GET_PRE_PAYMENT_DETAIL);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 2);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", can);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "PRE_PAY_SESSION_NBR", prepaySession);
					_daoImpl.AddRange(cmd, parms);

					dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						dto = rsToDto(dr);
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getPrepaymentDetail():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getPrepaymentDetail():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getPrepaymentDetail()");
			return dto;
		}

		public List<MvCustCrEscrowDto> getPrepaymentDetails(int can, int prepaySession)
		{
			// Same lookup as getPrepaymentDetail, but every matching row is returned, in no set
			// order.
			logger.debug("Entering MvCustCrEscrowDaoSql().getPrepaymentDetails()");
			List<MvCustCrEscrowDto> retList = new List<MvCustCrEscrowDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, GET_PRE_PAYMENT_DETAIL);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 2);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", can);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "PRE_PAY_SESSION_NBR", prepaySession);
					_daoImpl.AddRange(cmd, parms);

					dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
						dto = rsToDto(dr);
						retList.Add(dto);
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getPrepaymentDetails():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getPrepaymentDetails():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getPrepaymentDetails()");
			return retList;
		}

		public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosAll(int accountNo)
		{
			// Every 'AVL' row of the account in any pay type, in no set order.
			logger.debug("Entering MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosAll()");
			List<MvCustCrEscrowDto> retList = new List<MvCustCrEscrowDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					string query = SQL_GET_DtoByAccountAndPaymentType + "  AND ESCROW_STAT_IND='AVL'";
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, query);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", accountNo);
					_daoImpl.AddRange(cmd, parms);
					dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						retList.Add(rsToDto(dr));
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosAll():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosAll():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getMvCustCrEscrowDtosAll()");
			return retList;
		}

		public MvCustCrEscrowDto getPrepaymentDetailsForBal(int can, int prepaySession)
		{
			// Like getPrepaymentDetail, but only 'AVL' rows count, and no match returns null
			// instead of an empty DTO.
			logger.debug("Entering MvCustCrEscrowDaoSql().getPrepaymentDetailsForBal()");
			MvCustCrEscrowDto dto = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, GET_PRE_PAYMENT_DETAILS);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 2);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", can);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "PRE_PAY_SESSION_NBR", prepaySession);
					_daoImpl.AddRange(cmd, parms);

					dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						dto = rsToDto(dr);
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getPrepaymentDetailsForBal():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getPrepaymentDetailsForBal():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getPrepaymentDetailsForBal()");
			return dto;
		}

		public DataSet fetchDataForIFTACrdtRmvBatch(DateTime date, DateTime endDate)
		{
			// Runs the IFTA credit query for the window from date up to endDate and returns the
			// whole result as a DataSet with the columns CAN, QRTCREDIT, TOTCRDT and TOTDEBIT.
			logger.debug("Entering MvCustCrEscrowDaoSql().fetchDataForIFTACrdtRmvBatch()");
			DataSet dataValues = new DataSet();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDbDataAdapter adapter = null;
			{
				try
				{
					adapter = _daoImpl.CreateIDbDataAdapter();
					string query = FETCH_DATA_FOR_IFTA_ESC_REMOVE;
					

					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, query);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 2);

					// Fixed slots: 0 binds @DATE and 1 binds @ENDDATE; ENDDATE also caps TOTCRDT,
					// while TOTDEBIT uses neither.
					_daoImpl.PopulateIDbDataParameter(parms[0], "DATE", date);

					_daoImpl.PopulateIDbDataParameter(parms[1], "ENDDATE", endDate);

					_daoImpl.AddRange(cmd, parms);
				
					adapter.SelectCommand = cmd;
					adapter.Fill(dataValues);
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().fetchDataForIFTACrdtRmvBatch():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().fetchDataForIFTACrdtRmvBatch():" + ex.Message, ex);
				}
				finally
				{
					if (conn != null)
						conn.Close();

					if (cmd != null)
						cmd.Dispose();

				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().fetchDataForIFTACrdtRmvBatch()");
			return dataValues;
		}

		public DataSet getAvlInfoForIftaCredit(int accNo)
		{
			// Returns every 'UIESCIFT' row in status 'AVL' for the account, with BUS_NAME, as a
			// DataSet.
			logger.debug("Entering MvCustCrEscrowDaoSql().getAvlInfoForIftaCredit()");
			DataSet dataValues = new DataSet();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDbDataAdapter adapter = null;
			{
				try
				{
					adapter = _daoImpl.CreateIDbDataAdapter();
					string query = GET_AVL_DATA_FOR_IFTAESCRW;

					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, query);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
					_daoImpl.PopulateIDbDataParameter(parms[0], "CAN", accNo);
					_daoImpl.AddRange(cmd, parms);
					adapter.SelectCommand = cmd;
					adapter.Fill(dataValues);
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getAvlInfoForIftaCredit():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getAvlInfoForIftaCredit():" + ex.Message, ex);
				}
				finally
				{
					if (conn != null)
						conn.Close();

					if (cmd != null)
						cmd.Dispose();

				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getAvlInfoForIftaCredit()");
			return dataValues;
		}

		public MvCustCrEscrowDto getAvlBalForIftaCredit(int accNo)
		{
			// Maps the first row of the same query and adds BUS_NAME, which rsToDto does not read;
			// returns null when the account has no such row.
			logger.debug("Entering MvCustCrEscrowDaoSql().getAvlBalForIftaCredit()");
			MvCustCrEscrowDto dto = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, GET_AVL_DATA_FOR_IFTAESCRW);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", accNo);
					_daoImpl.AddRange(cmd, parms);

					dr = cmd.ExecuteReader();
					if (dr.Read())
					{
						dto = new MvCustCrEscrowDto();
						dto = rsToDto(dr);
						dto.BusName = _daoImpl.getStringValue(dr, "BUS_NAME");
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getAvlBalForIftaCredit():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getAvlBalForIftaCredit():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getAvlBalForIftaCredit()");
			return dto;
		}
		/// <summary>
		/// This function is used to get negative avl escrow(<=0) balance based on can
		/// </summary>
		/// <param name="can"></param>
		/// <returns></returns>
		public MvCustCrEscrowDto getNegativeAvlBalForAudit(int accNo)
		{
			logger.debug("Entering MvCustCrEscrowDaoSql().getNegativeAvlBalForAudit()");
			MvCustCrEscrowDto dto = null;
			// Returns the first row the audit query finds for the account, or null; an amount of
			// exactly zero is never returned, because the SQL tests CR_AMT_CUR < 0.
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, GET_AVL_DATA_FOR_AUDIT);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", accNo);
					_daoImpl.AddRange(cmd, parms);

					dr = cmd.ExecuteReader();
					if (dr.Read())
					{
						dto = new MvCustCrEscrowDto();
						dto = rsToDto(dr);
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getNegativeAvlBalForAudit():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getNegativeAvlBalForAudit():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getNegativeAvlBalForAudit()");
			return dto;
		}

		public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByCanAppType(int can, string appType)
		{
			// Returns the account's 'AVL' rows, narrowed to one APP_TYPE when appType is not blank
			// after trimming; a null appType throws on Trim, and the catch wraps that.
			logger.debug("Entering MvCustCrEscrowDaoSql.getMvCustCrEscrowDtosByCanAppType()");
			List<MvCustCrEscrowDto> escrowDtoList = new List<MvCustCrEscrowDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;

			int ind = 0;
			string appTypeCondition = string.Empty;
			int numOfParams = 1;
			{
				try
				{
					// Counted and bound under the same test, so the placeholder and parameter
					// counts agree.
					if (!appType.Trim().Equals(string.Empty))
					{
						numOfParams++;
						appTypeCondition += " and APP_TYPE=@APP_TYPE";
					}
					conn = _daoImpl.getDatabaseConnection();
					string clause = GET_MV_CUST_CR_ESCROW_BY_CAN + appTypeCondition;
					cmd = _daoImpl.CreateIDbCommand(conn, clause);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, numOfParams);

					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", can);
					if (!appType.Trim().Equals(string.Empty))
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "APP_TYPE", appType);
					}

					_daoImpl.AddRange(cmd, parms);

					dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						escrowDtoList.Add(rsToDto(dr));
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception while fetching MvCustCrEscrowDaoSql.getMvCustCrEscrowDtosByCanAppType() from database.", ex);
					throw new Exception("Exception while MvCustCrEscrowDaoSql.getMvCustCrEscrowDtosByCanAppType() from database." + ex.Message, ex);
				}
				finally
				{

					if (dr != null)
						dr.Close();
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql.getMvCustCrEscrowDtosByCanAppType()");
			return escrowDtoList;
		}

		
		
		public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrPrePaidEscrowDtoList(int can, List<string> programArea, List<int> sessionId, List<string> paymentList, string escrowPaymentStatus, bool considerCurAmtF, bool isForUpdate)
		{
			// Same kind of result as getMaxAvailableProcessedCustCrEscrowDtoList, but the IN list
			// is built straight from paymentList through getInParamNames and unquote, so each list
			// item, not each comma-separated piece of the joined string, gets one placeholder.
			List<MvCustCrEscrowDto> escrowDtoList = new List<MvCustCrEscrowDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			int ind = 0;
			int numOfParams = 2;

			{
				try
				{
					string programAreaList = StringUtil.getCommaSeparatedStringFromArray(programArea.ToArray());
					string paymentParamList = StringUtil.getCommaSeparatedStringFromArray(paymentList.ToArray());
					string sessionParamList = StringUtil.getCommaSeparatedStringFromArray(sessionId.ToArray());
					string clause = "";
					clause = GET_ESCROW_DTOS;
					// An empty joined string skips the condition; otherwise numOfParams grows by
					// the list's count, so three pay types give 2 + 3 = 5.
					if (paymentParamList.Length > 0)
					{
						clause = clause + "  AND ESCROW_PAY_TYPE IN (" + getInParamNames("ID_PARAM_", paymentList.Count) + ") ";
						numOfParams += paymentList.Count;
					}
					
					if (!considerCurAmtF)
					{
						clause += " AND CR_AMT_CUR > 0.00 ";
					}
					clause += " order by ESCROW_NBR desc";
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, clause);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, numOfParams);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", can);
					
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_STAT_IND", escrowPaymentStatus);
					if (paymentParamList.Length > 0)
					{
						for (int i = 0; i < paymentList.Count; i++)
						{
							// Names and values follow the list order, so ID_PARAM_1 is the first
							// item with its quotes trimmed.
							_daoImpl.PopulateIDbDataParameter(parms[ind++], "ID_PARAM_" + (i + 1).ToString(), unquote(paymentList[i]));
						}
					}

					_daoImpl.AddRange(cmd, parms);
					dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						MvCustCrEscrowDto mvCustCrEscrowDto = rsToDto(dr);
						escrowDtoList.Add(mvCustCrEscrowDto);
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception while fetching MvCustCrEscrowDaoSql.getMaxAvailableProcessedCustCrPrePaidEscrowDtoList() from database.", ex);
					throw new Exception("Exception while MvCustCrEscrowDaoSql.getMaxAvailableProcessedCustCrPrePaidEscrowDtoList() from database." + ex.Message, ex);
				}
				finally
				{
					if (dr != null)
						dr.Close();
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();

				}
			}
			return escrowDtoList;
		}

		public MvCustCrEscrowDto getMvCustCrEscrowForPrePaymentByPayType(int can, int sessionId, String escrowReason, string apptype, string payType)
		{
			// Like getMvCustCrEscrowForPrePayment, with an extra exact match on ESCROW_PAY_TYPE;
			// returns the last row read, or null.
			logger.debug("Entering MvCustCrEscrowDaoSql().getMvCustCrEscrowForPrePaymentByPayType()");
			MvCustCrEscrowDto retDto = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_DTO_FOR_PRE_PAYMENT_PAYTYPE);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 5);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", can);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_REASON", escrowReason);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "SESSION_NBR", sessionId);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "APP_TYPE", apptype);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_PAY_TYPE", payType);
					_daoImpl.AddRange(cmd, parms);

					dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						retDto = rsToDto(dr);
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowForPrePaymentByPayType():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowForPrePaymentByPayType():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getMvCustCrEscrowForPrePaymentByPayType()");
			return retDto;
		}
		/// <summary>
		/// Filters the credit card payment query by whichever criteria are set and returns the
		/// grouped rows, capped at maxLimitForExportData when that is below the total. isDataFound
		/// reports whether the first table has rows, and totalCount is counted only when it comes
		/// in as -1. Zero, null and DateTime.MinValue each mean the matching filter is left out.
		/// </summary>
		public DataSet getCreditCardPaymentReportData(int accountNo, DateTime frmDt, DateTime toDt, string payerUserID, String creditCardMaskNBR, string[] paymentStatus,
			string authorizationNo, string[] appType, decimal ccAmount, int invoiceNo, string elecDevType, ref Boolean isDataFound, int cartId,
			int CurrentIndex, string SortExpression, SortDirection sortDirection, ref int totalCount, int maxLimitForExportData)
		{
			logger.debug("Entering in MvCustCrEscrowDaoSql.getCreditCardPaymentReportData()");

			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDbDataAdapter adapter = null;
			DataSet accSessionDataValues = new DataSet();
			Dictionary<string, object> paramMap = new Dictionary<string, object>();
			paramMap.Add("accNo", accountNo);

			// The lower bound drops the time of day and is exclusive; the upper bound is toDt plus
			// one day, also exclusive, so a toDt at midnight takes in that whole day.
			DateTime frmDate = frmDt.Date;
			DateTime toDate = toDt.AddDays(1.00);

			{
				try
				{
					string query = GET_DATASET_FOR_CC_PAYMENT_DATA;

					string whereClause = "";
					int paramCount = 0;
					int ind = 0;

					if (accountNo > 0)
					{
						// Each filter adds one fragment and raises paramCount; the binding block
						// below repeats the same tests, so a new filter needs an entry in both.
						whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "USERACT.ACCOUNT_NBR= @ACCOUNT_NBR \n");
						paramCount++;
					}
					if (payerUserID != null)
					{
						whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "WEBPAY.CREATE_USERID= @CREATE_USERID \n");
						paramCount++;
					}
					if (!frmDt.Equals(DateTime.MinValue))
					{
						whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "WEBPAY.CREATE_TS > @FROM_DATE \n");
						paramCount++;
					}
					if (!toDt.Equals(DateTime.MinValue))
					{
						whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "WEBPAY.CREATE_TS < @TO_DATE \n");
						paramCount++;
					}
					if (ccAmount > 0M)
					{
						whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "WEBPAY.PAY_AMT= @PAY_AMT \n");
						paramCount++;
					}
					if (invoiceNo > 0)
					{
						whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "INVPAY.INV_ID= @INV_ID \n");
						paramCount++;
					}
					if (authorizationNo != null)
					{
						whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "WEBPAY.AUTH_CD = @AUTH_CD \n");
						paramCount++;
					}
					if (paymentStatus.Length != 0)
					{
						// One placeholder per status, so two statuses give
						// @PAY_STAT_IND_1,@PAY_STAT_IND_2; a null array throws on Length.
						whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "WEBPAY.PAY_STAT_IND in ( " + getInParamNames("PAY_STAT_IND_", paymentStatus.Length) + ") \n");
						paramCount += paymentStatus.Length;
					}
					if (creditCardMaskNBR != null)
					{
						// Paired with the value wrapped in % below, so 1234 matches any mask that
						// contains 1234.
						whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "WEBPAY.CREDIT_CARD_MASK_NBR LIKE @CREDIT_CARD_MASK_NBR  \n");
						paramCount++;
					}
					if (appType.Length != 0)
					{
						whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "USERACT.APPLICATION_TYPE in ( " + getInParamNames("APPLICATION_TYPE_", appType.Length) + ") \n");
						paramCount += appType.Length;
					}
					if (cartId > 0)
					{
						whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "INVPAY.CART_ID = @CART_ID \n");
						paramCount++;
					}
					// Closes the derived table opened in GET_DATASET_FOR_CC_PAYMENT_DATA and
					// groups on every displayed column, so repeated joined rows collapse into one
					// line, ordered by cart and creation time.
					whereClause += @") A 
	GROUP BY CART_ID, 
		A.ACCOUNT_NBR, 
		CREATE_USERID, 
		WP_CREATE_TS, 
		WB_AUTH_CD, 
		CREDIT_CARD_MASK_NBR, 
		CC_TRANSACTION_AMOUNT, 
		PAYMENT_METHOD, 
		PAY_STAT_IND, 
		INV_ID, 
		APPLICATION_TYPE, 
		TRANSACTION_KEY, 
		SUPPLEMENT_STATUS 
	ORDER BY A.CART_ID, A.WP_CREATE_TS ";
					string sqlclause = query +
					whereClause;

					// Formatting with {0} as the argument puts the same placeholder back, so the
					// TOP slot survives for the later formats; the where fragments must not
					// contain braces, or this call would read them as format items.
					sqlclause = String.Format(sqlclause, "{0}");

					string sqlclausetemp = string.Empty;
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, sqlclause);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCount);

					if (accountNo > 0)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "ACCOUNT_NBR", accountNo);
					}
					if (payerUserID != null)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "CREATE_USERID", payerUserID);
					}
					if (!frmDt.Equals(DateTime.MinValue))
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "FROM_DATE", frmDate);
					}
					if (!toDt.Equals(DateTime.MinValue))
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "TO_DATE", toDate);
					}
					if (ccAmount > 0M)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "PAY_AMT", ccAmount);
					}
					if (invoiceNo > 0)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "INV_ID", invoiceNo);
					}
					if (authorizationNo != null)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "AUTH_CD", authorizationNo);
					}

					if (creditCardMaskNBR != null)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "CREDIT_CARD_MASK_NBR", "%" + creditCardMaskNBR + "%");
					}
					if (cartId > 0)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "CART_ID", cartId);
					}
					// Status and application type values are bound last, after CART_ID, although
					// their placeholders sit earlier in the text; the @ names pair them, and each
					// value is unquoted.
					for (int i = 0; i < paymentStatus.Length; i++)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "PAY_STAT_IND_" + (i + 1).ToString(), unquote(paymentStatus[i]));
					}
					for (int i = 0; i < appType.Length; i++)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "APPLICATION_TYPE_" + (i + 1).ToString(), unquote(appType[i]));
					}
					// For the count, the {0} slot is emptied on a copy, so the count query carries
					// no TOP; the text with the slot is then restored for the final format.
					if (totalCount == -1)
					{
						sqlclausetemp = sqlclause;
						sqlclause = string.Format(sqlclause, string.Empty);
						totalCount = _daoImpl.givePagedCount(conn, parms, sqlclause);
						sqlclause = sqlclausetemp;
					}
					// TOP is applied only when a positive limit is below the total: a limit of 500
					// with 1200 rows gives TOP 500, while 300 rows or a limit of 0 leave the query
					// uncapped. The whereClause argument fills no slot, since only {0} remains.
					if (maxLimitForExportData > 0 && maxLimitForExportData < totalCount)
					{

						String topN = " TOP " + maxLimitForExportData;
						sqlclause = String.Format(sqlclause, topN, whereClause);


					}
					else
					{
						sqlclause = String.Format(sqlclause, string.Empty, whereClause);
					}
					_daoImpl.AddRange(cmd, parms);
					// CommandText is replaced after the parameters are attached, because cmd was
					// created from text that still held {0}.
					cmd.CommandText = sqlclause;
					adapter = _daoImpl.CreateIDbDataAdapter();
					adapter.SelectCommand = cmd;
					adapter.Fill(accSessionDataValues);

					// After Fill, Tables[0] exists even when no rows match, so an empty result
					// sets isDataFound to false rather than throwing.
					if (accSessionDataValues.Tables[0].Rows.Count > 0)
					{
						isDataFound = true;
					}
					else
					{
						isDataFound = false;
					}

				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql.getCreditCardPaymentReportData()-Data["
						+ SerializationUtil.GiveStringOfParas(paramMap) + "]:" + ex.Message);
					throw new System.Exception("Exception@ MvCustCrEscrowDaoSql.getCreditCardPaymentReportData()" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();
					// The adapter is released through _daoImpl after the command and connection.
					if (adapter != null)
					{
						_daoImpl.DisposeIDbDataAdapter(adapter);
					}
				}
			}
			return accSessionDataValues;
		}

		public MvCustCrEscrowDto getMvCustCrEscrowForICC(int can, string apptype, string escrowType)
		{
			// Returns the last 'AVL' row read for the account, APP_TYPE and pay type, or null when
			// none matches.
			logger.debug("Entering MvCustCrEscrowDaoSql().getMvCustCrEscrowForICC()");
			MvCustCrEscrowDto retDto = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			{
				try
				{
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, GET_ESCROW_DTO);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 3);
					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", can);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "APP_TYPE", apptype);
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "ESCROW_PAY_TYPE", escrowType);
					_daoImpl.AddRange(cmd, parms);
					
					dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						retDto = rsToDto(dr);
					}
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowForICC():" + ex);
					throw new DaoException("Exception in MvCustCrEscrowDaoSql().getMvCustCrEscrowForICC():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (dr != null)
						dr.Close();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql().getMvCustCrEscrowForICC()");
			return retDto;
		}

		/// <summary>
		/// This function gets the resultset of select SQL
		/// </summary>
		/// <returns></returns>
		public DataSet getDSForPrepaidDepositReport(DateTime fromDate, DateTime toDate, string appType, int accountNo, ref int totalCount, int maxLimitForExportData)
		{
			// Returns deposit payments by FIN_PAY_DT with invoice, web payment and payment method
			// details, optionally for one program area and one account, capped at
			// maxLimitForExportData when that is below the total; totalCount is counted only when
			// it arrives as -1.
			logger.debug("Entering MvCustCrEscrowDaoSql.getDSForPrepaidDepositReport()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			DataSet returnVal = new DataSet();
			IDbDataAdapter adapter = null;
			{
				try
				{
					adapter = _daoImpl.CreateIDbDataAdapter();

					string whereClause = string.Empty;
					int paramCounts = 2;
					// The reason is pasted in as a literal from
					// Constants.EscrowReasonCodes.PAYMENT_DEPOSIT; only the dates, program area
					// and account are parameters.
					whereClause = @" WHERE CR.ESCROW_REASON = '" + Constants.EscrowReasonCodes.PAYMENT_DEPOSIT + @"'
		AND PAY.FIN_PAY_DT >= @FROM_DATE  AND PAY.FIN_PAY_DT <= @TO_DATE ";

					// ALL after trimming skips the program area condition; any other value must
					// equal INV.PROGRAM_AREA exactly.
					if (!appType.Trim().Equals("ALL"))
					{
						whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, @"
  INV.PROGRAM_AREA = @APP_TYPE ");
						paramCounts++;
					}
					if (accountNo > 0)
					{
						whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, @"
  INV.CAN = @CAN ");
						paramCounts++;
					}

					// Fills {1} with the where clause now and puts {0} back, leaving the TOP slot
					// for the later formats.
					string sqlClause = String.Format(SQL_GET_DATA_FOR_PREPAID_DEPOSITE_REPORT, "{0}", whereClause);
					string sqlClauseTmp = string.Empty;
					conn = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(conn, sqlClause);
					IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCounts);

					int ind = 0;
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "FROM_DATE", fromDate);
					// TO_DATE is toDate plus one day compared with <=, so rows up to and including
					// midnight of the following day are kept.
					_daoImpl.PopulateIDbDataParameter(parms[ind++], "TO_DATE", toDate.AddDays(1.00));
					if (accountNo > 0)
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "CAN", accountNo);
					}
					if (!appType.Trim().Equals("ALL"))
					{
						_daoImpl.PopulateIDbDataParameter(parms[ind++], "APP_TYPE", appType);
					}
					// For the count, {0} is emptied on a copy so no TOP applies, then the text
					// with the slot is restored.
					if (totalCount == -1)
					{
						sqlClauseTmp = sqlClause;
						sqlClause = String.Format(sqlClause, string.Empty);
						totalCount = _daoImpl.givePagedCount(conn, parms, sqlClause);
						sqlClause = sqlClauseTmp;
					}
					// Same cap rule as the card report: a positive limit below the total adds TOP
					// n, and otherwise the slot is emptied.
					if (maxLimitForExportData > 0 && maxLimitForExportData < totalCount)
					{

						String topN = " TOP " + maxLimitForExportData;
						sqlClause = String.Format(sqlClause, topN, whereClause);


					}
					else
					{
						sqlClause = String.Format(sqlClause, string.Empty, whereClause);
					}
					_daoImpl.AddRange(cmd, parms);
					cmd.CommandText = sqlClause;
					adapter.SelectCommand = cmd;
					adapter.Fill(returnVal);

				}
				catch (Exception ex)
				{
					logger.fatal("Exception in MvCustCrEscrowDaoSql.getDSForPrepaidDepositReport():" + ex.Message);
					throw new Exception("Exception in MvCustCrEscrowDaoSql.getDSForPrepaidDepositReport():" + ex.Message, ex);
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						conn.Close();
				}
			}
			logger.debug("Exiting MvCustCrEscrowDaoSql.getDSForPrepaidDepositReport()");
			return returnVal;
		}

		/// <summary>
		/// {0} takes TOP and {1} the where clause. For each financial transaction the STUFF with
		/// FOR XML PATH subqueries list its invoice numbers and its program areas followed by
		/// Constants.PayTypedESC.PRE_PAY, plus PAY_TYPE=PAY_REF_NBR and PAY_TYPE=PAY_AMT pairs.
		/// STUFF removes only the first comma, and the outer LTRIM(RTRIM()) drops the space left
		/// behind, so invoices 5 and 9 read 5, 9. The derived table is grouped on its plain columns
		/// and ordered by CART_ID.
		/// </summary>
		private static string SQL_GET_DATA_FOR_PREPAID_DEPOSITE_REPORT = "SELECT {0} CART_ID , CAN , LTRIM(RTRIM(PROGRAM_AREA)) AS PROGRAM_AREA, WEB_PAY_UID, FIN_PAY_DT, PROGRAM_TXN_DATA,FIN_PAY_AMT_CAD,FIN_PAY_AMT_USD, LTRIM(RTRIM(INVOICE_NBR)) AS INVOICE_NBR ,"
				+ @"
AUTH_CD, CREDIT_CARD_MASK_NBR, FINANCIAL_TRANS , LTRIM(RTRIM(PAYMENT_METHOD)) AS PAYMENT_METHOD, LTRIM(RTRIM(PAYMENT_NO)) AS PAYMENT_NO
		FROM   (
		SELECT INV.CAN,
			   INP.CART_ID,
			   WB.WEB_PAY_UID,
			   PAY.FIN_PAY_DT,
			   CR.CR_DT,   
			   INV.PROGRAM_TXN_DATA,
			   FIN_PAY_AMT_CAD, 
			   FIN_PAY_AMT_USD,
			   WB.AUTH_CD,
			   WB.CREDIT_CARD_MASK_NBR,
			   PAY.FINANCIAL_TRANS,
			   STUFF((SELECT CONCAT(', ',INVOICE_NBR)
					  FROM   MCS_INVOICE INVOICE
					  WHERE  INVOICE.INVOICE_NBR IN (SELECT INV_ID FROM MV_INVOICE_PAY WHERE FINANCIAL_TRANS = PAY.FINANCIAL_TRANS)
					  FOR XML PATH('')), 1, 1, '') AS INVOICE_NBR,
				STUFF((SELECT CONCAT(', ' , PROGRAM_AREA , ' " + Constants.PayTypedESC.PRE_PAY + @"')
					  FROM   MCS_INVOICE INVOICE
					  WHERE  INVOICE.INVOICE_NBR IN (SELECT INV_ID FROM MV_INVOICE_PAY WHERE FINANCIAL_TRANS = PAY.FINANCIAL_TRANS)
					  FOR XML PATH('')), 1, 1, '') AS PROGRAM_AREA,
			   STUFF((SELECT CONCAT(', ', PAY_TYPE,'=',PAY_REF_NBR)
					  FROM   MV_FIN_PAY_METHOD FPM
					  WHERE  FPM.FINANCIAL_TRANS = PAY.FINANCIAL_TRANS 
						--AND FPM.PAY_REF_NBR <> ' '
					  FOR XML PATH('')), 1, 1, '') AS PAYMENT_NO,
			   STUFF((SELECT CONCAT(', ', PAY_TYPE, '=', PAY_AMT)
					  FROM   MV_FIN_PAY_METHOD FPM
					  WHERE  FPM.FINANCIAL_TRANS = PAY.FINANCIAL_TRANS
					  FOR XML PATH('')), 1, 1, '') AS PAYMENT_METHOD
		FROM MV_CUST_CR_ESCROW CR
			INNER JOIN MCS_INVOICE INV ON
					CR.INV_ID = INV.INVOICE_NBR
			INNER JOIN MV_INVOICE_PAY INP ON
					INP.INV_ID = CR.INV_ID
					AND INP.INV_ID = INV.INVOICE_NBR
			INNER JOIN MV_FIN_PAY PAY ON
					PAY.PAY_REF_ID = INP.PAY_REF_ID
					AND PAY.FINANCIAL_TRANS = INP.FINANCIAL_TRANS
					AND PAY.FINANCIAL_TRANS = CR.FINANCIAL_TRANS
			 LEFT JOIN MV_WEB_PAY WB
				 ON WB.PAY_REF_ID = PAY.PAY_REF_ID
					AND WB.FINANCIAL_TRANS = PAY.FINANCIAL_TRANS
		{1}
 GROUP  BY INV.CAN,
				  INP.CART_ID,
				  PAY.FIN_PAY_DT,
				  WB.WEB_PAY_UID,
				  CR.CR_DT,      
				  INV.PROGRAM_TXN_DATA,
				  FIN_PAY_AMT_CAD,
				  FIN_PAY_AMT_USD,
				  PAY.FIN_PAY_AMT_USD,
				  WB.AUTH_CD,
				  WB.CREDIT_CARD_MASK_NBR,
				  PAY.FINANCIAL_TRANS,
				  INV.INVOICE_NBR
						) A
						ORDER BY A.CART_ID

			";
		#endregion Batch2 Changes
	}
}
