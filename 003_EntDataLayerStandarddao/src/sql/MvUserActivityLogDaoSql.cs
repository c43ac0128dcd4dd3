/*
 * Reads and writes rows of the MV_USER_ACTIVITY_LOG table keyed by UID. It also builds and runs a
 * ledger report query over payment, invoice, cart, cash drawer and deposit tables. Each data
 * access method follows one pattern: it gets a connection from the injected IDao and builds a
 * command from a static SQL string. It then fills a parameter array sized up front, with a counter
 * stepping through the slots, executes, and closes the connection in finally. Failures are logged
 * at fatal level with the input data and rethrown as a new Exception that keeps the original as
 * its inner exception. Single-row reads are mapped through rsToDto, while the ledger report maps
 * its rows inline into LedgerSummaryDtoVO objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;


namespace EntDataLayer.Standard.Dao.Sql
{
	/// <summary>
	/// Table access object for MV_USER_ACTIVITY_LOG on top of BasicDao, which supplies the
	/// _daoImpl, logger and _isInitialized fields and the SCHEMA and SCHEMA_TRANS names used in the
	/// SQL strings.
	/// </summary>
	public class MvUserActivityLogDaoSql : BasicDao, MvUserActivityLogDao
	{
        /// <summary>
        /// Keeps the given IDao, which every method uses to open connections, create commands and
        /// parameters and read column values; a null here fails only later, at the first method
        /// call.
        /// </summary>
        public MvUserActivityLogDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvUserActivityLogDaoSql));
            _isInitialized = true;
        }
	    private static String SQL_INSERT_MV_USER_ACTIVITY_LOG = @"Insert into " + SCHEMA + @".MV_USER_ACTIVITY_LOG
            (CREATE_TS,
             OR_FIELDS,
             OR_USERID,
             PROGRAM_AREA,
             SESSN_ID,
             SRVC_TRANS_ID,
             SRVC_TRANS_NAME,
             UID,
             USER_ACTIVITY_TS,
             USER_ID,
             WEB_IND,
             WORKSTATION_ID)
            values
            ( @CREATE_TS,
                    @OR_FIELDS,
                    @OR_USERID,
                    @PROGRAM_AREA,
                    @SESSN_ID,
                    @SRVC_TRANS_ID,
                    @SRVC_TRANS_NAME,
                    @UID,
                    @USER_ACTIVITY_TS,
                    @USER_ID,
                    @WEB_IND,
                    @WORKSTATION_ID)";

        /// <summary>
        /// getMvUserActivityLogDto maps only the first row returned, and rsToDto reads its columns
        /// by name, so every column it asks for must be among those selected here.
        /// </summary>
        private static String SQL_GET_MV_USER_ACTIVITY_LOG = @"Select * from " + SCHEMA + @".MV_USER_ACTIVITY_LOG
            where UID = @UID";

        /// <summary>
        /// Overwrites every column except UID, which only picks the row; a UID that matches no row
        /// updates nothing.
        /// </summary>
        private static String SQL_UPDATE_MV_USER_ACTIVITY_LOG = @"Update " + SCHEMA + @".MV_USER_ACTIVITY_LOG
            set CREATE_TS = @CREATE_TS,
                OR_FIELDS = @OR_FIELDS,
                OR_USERID = @OR_USERID,
                PROGRAM_AREA = @PROGRAM_AREA,
                SESSN_ID = @SESSN_ID,
                SRVC_TRANS_ID = @SRVC_TRANS_ID,
                SRVC_TRANS_NAME = @SRVC_TRANS_NAME,
                USER_ACTIVITY_TS = @USER_ACTIVITY_TS,
                USER_ID = @USER_ID,
                WEB_IND = @WEB_IND,
                WORKSTATION_ID = @WORKSTATION_ID
            where UID = @UID
";

        /// <summary>
        /// A UID that matches no row deletes nothing and raises no error.
        /// </summary>
        private static String SQL_DELETE_MV_USER_ACTIVITY_LOG = @"Delete from " + SCHEMA + @".MV_USER_ACTIVITY_LOG
            where UID = @UID";

		/// <summary>
		/// Writes one DTO as a new row; the DTO must not be null because its properties are read
		/// while the parameters are filled, and any database error comes back as the wrapped
		/// Exception.
		/// </summary>
		public void insertMvUserActivityLogDto(MvUserActivityLogDto mvUserActivityLogDto)
        {
            logger.debug("Entering MvUserActivityLogDaoSql.insertMvUserActivityLogDto()");
			IDbConnection myConnection = null;
            IDbCommand myCommand = null;
			try
			{
                myConnection = _daoImpl.getDatabaseConnection();
                myCommand  = _daoImpl.CreateIDbCommand(myConnection, SQL_INSERT_MV_USER_ACTIVITY_LOG);

				// The size 12 must equal the number of PopulateIDbDataParameter calls below, since
				// counter walks the array in step; adding a column means changing the SQL, this
				// size and the calls together.
				IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(myCommand, 12);
                int counter = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "CREATE_TS", mvUserActivityLogDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "OR_FIELDS", mvUserActivityLogDto.OrFields);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "OR_USERID", mvUserActivityLogDto.OrUserid);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "PROGRAM_AREA", mvUserActivityLogDto.ProgramArea);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "SESSN_ID", mvUserActivityLogDto.SessnId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "SRVC_TRANS_ID", mvUserActivityLogDto.SrvcTransId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "SRVC_TRANS_NAME", mvUserActivityLogDto.SrvcTransName);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "UID", mvUserActivityLogDto.Uid);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "USER_ACTIVITY_TS", mvUserActivityLogDto.UserActivityTs);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "USER_ID", mvUserActivityLogDto.UserId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "WEB_IND", mvUserActivityLogDto.WebInd);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "WORKSTATION_ID", mvUserActivityLogDto.WorkstationId);
                _daoImpl.AddRange(myCommand, sqlParams);

                myCommand.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				// The whole DTO is serialized into the log so the failing row can be identified,
				// and the rethrown Exception keeps ex as its inner exception.
				logger.fatal("Exception in MvUserActivityLogDaoSql.insertMvUserActivityLogDto()-Data[" + SerializationUtil.InvokeMethods(mvUserActivityLogDto) + "]:" + ex.Message);
                throw new Exception("Exception in MvUserActivityLogDaoSql.insertMvUserActivityLogDto():" + ex.Message, ex);
			}
			finally
			{
                if (myCommand != null)
                    myCommand.Dispose();
                if (myConnection != null)
                    myConnection.Close();
			}
            logger.debug("Exiting MvUserActivityLogDaoSql.insertMvUserActivityLogDto()");
        }

		/// <summary>
		/// Returns the row with the given UID as a DTO, or null when no row matches; if several
		/// rows share a UID only the first one read is returned.
		/// </summary>
		public MvUserActivityLogDto getMvUserActivityLogDto(long uid)
        {
            logger.debug("Entering MvUserActivityLogDaoSql.getMvUserActivityLogDto()");
            // Collected only for the fatal log message, since a bare key has no DTO to serialize.
            Dictionary<string, Object> argsToPrint = new Dictionary<string, Object>();
            argsToPrint.Add("uid", uid);

			MvUserActivityLogDto mvUserActivityLogDto = null;
            IDbConnection myConnection = null;
            IDbCommand myCommand = null;
            IDataReader myReader = null;
			try 
			{
                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, SQL_GET_MV_USER_ACTIVITY_LOG);

				IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(myCommand, 1);
                int counter = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "UID", uid);
                _daoImpl.AddRange(myCommand, sqlParams);

                myReader = myCommand.ExecuteReader();
				// Read returns false on an empty result, leaving the DTO null for the caller to
				// check.
				if(myReader.Read())
				{ 
					mvUserActivityLogDto = rsToDto(myReader);
				}
			}
			catch(Exception e)
			{
                logger.fatal("Exception in MvUserActivityLogDaoSql.getMvUserActivityLogDto()-Data[" + SerializationUtil.GiveStringOfParas(argsToPrint) + "]:"  + e.Message);
                throw new Exception("Exception in MvUserActivityLogDaoSql.getMvUserActivityLogDto():" + e.Message, e);
			}
			finally
			{
                if (myCommand != null)
                    myCommand.Dispose();
                if (myReader != null)
                    myReader.Close();
                if (myConnection != null)
                    myConnection.Close();
			}
            logger.debug("Exiting MvUserActivityLogDaoSql.getMvUserActivityLogDto()");
            return mvUserActivityLogDto;
        }

		/// <summary>
		/// Saves every field of the DTO over the row with the same Uid; the row count from
		/// ExecuteNonQuery is discarded, so a missing row is not reported.
		/// </summary>
		public void updateMvUserActivityLogDto(MvUserActivityLogDto mvUserActivityLogDto)
        {
            logger.debug("Entering MvUserActivityLogDaoSql.updateMvUserActivityLogDto()");
			IDbConnection myConnection = null;
            IDbCommand myCommand = null;
			try
			{
                myConnection = _daoImpl.getDatabaseConnection();
                myCommand  = _daoImpl.CreateIDbCommand(myConnection, SQL_UPDATE_MV_USER_ACTIVITY_LOG);

				IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(myCommand, 12);
                int counter = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "CREATE_TS", mvUserActivityLogDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "OR_FIELDS", mvUserActivityLogDto.OrFields);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "OR_USERID", mvUserActivityLogDto.OrUserid);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "PROGRAM_AREA", mvUserActivityLogDto.ProgramArea);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "SESSN_ID", mvUserActivityLogDto.SessnId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "SRVC_TRANS_ID", mvUserActivityLogDto.SrvcTransId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "SRVC_TRANS_NAME", mvUserActivityLogDto.SrvcTransName);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "USER_ACTIVITY_TS", mvUserActivityLogDto.UserActivityTs);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "USER_ID", mvUserActivityLogDto.UserId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "WEB_IND", mvUserActivityLogDto.WebInd);
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "WORKSTATION_ID", mvUserActivityLogDto.WorkstationId);
                // UID is filled last, after the eleven SET columns, matching where it sits in the
                // statement; the array size stays 12 as for the insert.
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "UID", mvUserActivityLogDto.Uid);
                _daoImpl.AddRange(myCommand, sqlParams);

                myCommand.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in MvUserActivityLogDaoSql.updateMvUserActivityLogDto()-Data[" + SerializationUtil.InvokeMethods(mvUserActivityLogDto) + "]:" + ex.Message);
                throw new Exception("Exception in MvUserActivityLogDaoSql.updateMvUserActivityLogDto():" + ex.Message, ex);
			}
			finally
			{
                if (myCommand != null)
                    myCommand.Dispose();
                if (myConnection != null)
                    myConnection.Close();
			}
            logger.debug("Exiting MvUserActivityLogDaoSql.updateMvUserActivityLogDto()");
        }

		/// <summary>
		/// Deletes by UID with a single parameter and, on failure, logs the key rather than a DTO.
		/// </summary>
		public void deleteMvUserActivityLogDto(long uid)
        {
            logger.debug("Entering MvUserActivityLogDaoSql.deleteMvUserActivityLogDto()");
            Dictionary<string, Object> argsToPrint = new Dictionary<string, Object>();
            argsToPrint.Add("uid", uid);

            IDbConnection myConnection = null;
            IDbCommand myCommand = null;
			try
			{
                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, SQL_DELETE_MV_USER_ACTIVITY_LOG);

				IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(myCommand, 1);
                int counter = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "UID", uid);
                _daoImpl.AddRange(myCommand, sqlParams);

                myCommand.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in MvUserActivityLogDaoSql.deleteMvUserActivityLogDto()-Data[" + SerializationUtil.GiveStringOfParas(argsToPrint) + "]:" + ex.Message);
                throw new Exception("Exception in MvUserActivityLogDaoSql.deleteMvUserActivityLogDto():" + ex.Message, ex);
			}
			finally
			{
                if (myCommand != null)
                    myCommand.Dispose();
                if (myConnection != null)
                    myConnection.Close();
			}
            logger.debug("Exiting MvUserActivityLogDaoSql.deleteMvUserActivityLogDto()");
        }
        /// <summary>
        /// Copies the current reader row into a new DTO by column name through the IDao typed
        /// getters; the caller must already have called Read so the reader sits on a row, and null
        /// comes back only when the reader itself is null.
        /// </summary>
        private MvUserActivityLogDto rsToDto(IDataReader dr)
		{
            MvUserActivityLogDto mvUserActivityLogDto = null;

			if(dr != null)
			{
                mvUserActivityLogDto = new MvUserActivityLogDto();
                mvUserActivityLogDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvUserActivityLogDto.OrFields = _daoImpl.getStringValue(dr, "OR_FIELDS");
                mvUserActivityLogDto.OrUserid = _daoImpl.getStringValue(dr, "OR_USERID");
                mvUserActivityLogDto.ProgramArea = _daoImpl.getStringValue(dr, "PROGRAM_AREA");
                mvUserActivityLogDto.SessnId = _daoImpl.getIntValue(dr, "SESSN_ID");
                mvUserActivityLogDto.SrvcTransId = _daoImpl.getIntValue(dr, "SRVC_TRANS_ID");
                mvUserActivityLogDto.SrvcTransName = _daoImpl.getStringValue(dr, "SRVC_TRANS_NAME");
                mvUserActivityLogDto.Uid = _daoImpl.getLongValue(dr, "UID");
                mvUserActivityLogDto.UserActivityTs = _daoImpl.getDateTimeValue(dr, "USER_ACTIVITY_TS");
                mvUserActivityLogDto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
                mvUserActivityLogDto.WebInd = _daoImpl.getStringValue(dr, "WEB_IND");
                mvUserActivityLogDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
			return mvUserActivityLogDto;
		}

        /// <summary>
        /// Builds a WHERE clause from the filters given and returns one LedgerSummaryDtoVO per
        /// matching row, or an empty list when nothing matches. The date range applies to the
        /// payment date, or, for any other ledgerReportOption including null, to MV_DEPOSIT rows
        /// with DEP_STAT_IND C linked through MV_CD_RECON. Office and user filters are optional.
        /// officeID must not be null, since Trim is called on it and the resulting exception is
        /// wrapped like any other.
        /// </summary>
        public List<LedgerSummaryDtoVO> getAllsupplementforLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, string UserID, string officeID, bool isSuperRole, bool isSummary, string ledgerReportOption)
        {
            logger.debug("Entering MvUserActivityLogDaoSql.getAllsupplementforLedgerReport()");
            IDbConnection myConnection = null;            
            IDbCommand myCommand = null;                
            IDataReader myReader = null;
            LedgerSummaryDtoVO ledgerSummaryDtoVO = null;
            List<LedgerSummaryDtoVO> listLedgerSummary = new List<LedgerSummaryDtoVO>();            
            Dictionary<string, Object> argsToPrint = new Dictionary<string, Object>();
            // These record the arguments as passed, before the paymentDate override below, because
            // each DateTime is boxed when it is added.
            argsToPrint.Add("FIN_PAY_DT", paymentDate);
            argsToPrint.Add("FROM_DATE", fromDate);
            argsToPrint.Add("TO_DATE", toDate);
            argsToPrint.Add("OFFICE_ID", officeID);

            try
            {
                // A set paymentDate narrows the range to that single day: both bounds become
                // paymentDate and TO_DATE later gets one day added, so for a midnight paymentDate
                // P the filter runs from P inclusive to P plus one day exclusive.
                if (paymentDate != DateTime.MinValue) {
                    fromDate = paymentDate;
                    toDate = paymentDate;
                }
                int paramCount = 0;
                String conditionStr = "";               
                // String == is case sensitive, so only the exact value PAYMENT_DATE filters on
                // F.FIN_PAY_DT and any other value takes the deposit branch; DateTime.MinValue
                // means no bound on that side, and each bound used adds one to paramCount.
                if (ledgerReportOption == "PAYMENT_DATE")
                {
                    if (!fromDate.Equals(DateTime.MinValue))
                    {
                        conditionStr += " AND F.FIN_PAY_DT >= @FROM_DATE";
                        paramCount += 1;
                    }
                    
                    if (!toDate.Equals(DateTime.MinValue))
                    {
                        conditionStr += " AND F.FIN_PAY_DT < @TO_DATE";
                        paramCount += 1;
                    }
                }
                else
                {
                    // The deposit subquery uses FROM_DATE and TO_DATE only when each is set. The {0}
                    // placeholder must be filled by one of the string.Format calls below before
                    // execution, or the literal braces stay in the SQL.
                    conditionStr += @" AND F.CASH_DR_ID IN (SELECT CASH_DR_ID FROM " + SCHEMA_TRANS + @".MV_CD_RECON WHERE DEP_ID IN (SELECT DEP_ID FROM  " + SCHEMA_TRANS + @".MV_DEPOSIT WHERE  DEP_STAT_IND = 'C'"
                        + (fromDate.Equals(DateTime.MinValue) ? "" : " AND DEPOSIT_DT >= @FROM_DATE")
                        + (toDate.Equals(DateTime.MinValue) ? "" : " AND DEPOSIT_DT < @TO_DATE")
                        + @" and DEP_ID > 0  {0}))";
                    // Counts the same bounds as the two conditional fragments above: 2 with both
                    // dates set, 1 with one, 0 with neither.
                    paramCount += (fromDate.Equals(DateTime.MinValue) ? 0 : 1) + (toDate.Equals(DateTime.MinValue) ? 0 : 1);
                }

                // An officeID that is blank or exactly O after trimming applies no office filter;
                // the same test is repeated when parameters are filled, and the two must stay
                // identical.
                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    if (ledgerReportOption == "PAYMENT_DATE")
                    {
                        conditionStr += " AND F.OFFICE_ID = @OFFICE_ID";
                    }
                    else
                    {
                        // In the deposit branch the office filter goes inside the deposit subquery
                        // through {0}, on MV_DEPOSIT.LOC_ID rather than F.OFFICE_ID.
                        conditionStr = string.Format(conditionStr, " and MV_DEPOSIT.LOC_ID = @OFFICE_ID ");
                    }
                    paramCount += 1;
                }
                else 
                {
                    // Fills {0} with a space when there is no office filter; in the payment date
                    // branch the string holds no braces, so Format returns it unchanged.
                    conditionStr = string.Format(conditionStr, " ");
                }

                // A null or empty UserID applies no user filter, and the same check guards the
                // parameter fill below.
                if (UserID != null && !UserID.Equals(string.Empty))
                {
                    conditionStr += " AND F.LAST_UPD_USERID = @LAST_UPD_USERID";
                    paramCount += 1;
                }

                // The base query already ends in a WHERE clause, which is why every fragment above
                // begins with AND.
                String SQL_STR = SQL_GET_SUPP_FOR_LEDGER + conditionStr + " ORDER BY CSH_DR.BANK_CD DESC";

                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, SQL_STR);

                // The array holds exactly the placeholders added above; the fills below test the
                // same four conditions so that counter ends at that size with every slot filled.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(myCommand, paramCount++);
                int counter = 0;
                if (!fromDate.Equals(DateTime.MinValue))
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "FROM_DATE", fromDate);
                }
                if (!toDate.Equals(DateTime.MinValue))
                {
                    // One day is added so the exclusive < @TO_DATE bound still takes in all of
                    // toDate; for a toDate T at midnight, rows up to just before T plus one day
                    // are included.
                    _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "TO_DATE", toDate.AddDays(1));
                }
                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "OFFICE_ID", officeID);                    
                }
                if (UserID != null && !UserID.Equals(string.Empty))
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[counter++], "LAST_UPD_USERID", UserID);
                }
                _daoImpl.AddRange(myCommand, sqlParams);

                myReader = myCommand.ExecuteReader();

                // Each row becomes one LedgerSummaryDtoVO read by the aliases and column names of
                // SQL_GET_SUPP_FOR_LEDGER, in BANK_CD descending order.
                while (myReader.Read())
                {   
                    ledgerSummaryDtoVO = new LedgerSummaryDtoVO();
                    ledgerSummaryDtoVO.PaymentD = _daoImpl.getDateTimeValue(myReader, "PAYMENT_DATE");
                    ledgerSummaryDtoVO.InvoiceNbr = _daoImpl.getIntValue(myReader, "INV_ID");
                    ledgerSummaryDtoVO.OfficeId = _daoImpl.getStringValue(myReader, "OFFICE_IDL");
                    ledgerSummaryDtoVO.LastUpdUserid = _daoImpl.getStringValue(myReader, "USERID");
                    ledgerSummaryDtoVO.FinTrans = _daoImpl.getIntValue(myReader, "FIN_TRANS");
                    ledgerSummaryDtoVO.AccountNbr = _daoImpl.getIntValue(myReader, "PAY_CAN");
                    ledgerSummaryDtoVO.CartId = _daoImpl.getIntValue(myReader, "CART_ID");
                    ledgerSummaryDtoVO.InvoiceAmtDueUsd = _daoImpl.getDecimalValue(myReader, "CART_PAY_AMT_USD");
                    ledgerSummaryDtoVO.ProgramArea = _daoImpl.getStringValue(myReader, "PROGRAM_AREA");
                    ledgerSummaryDtoVO.Description = _daoImpl.getStringValue(myReader, "PROGRAM_TXN_DATA");
                    ledgerSummaryDtoVO.BuCode = _daoImpl.getStringValue(myReader, "BANK_CD");
                    listLedgerSummary.Add(ledgerSummaryDtoVO);                    
                }
            }
            catch (Exception e)
            {
                // Logs the recorded arguments with the full exception text, then rethrows with the
                // original as inner exception; UserID and ledgerReportOption are not part of the
                // logged data.
                logger.fatal("Exception occured in MvUserActivityLogDaoSql.getAllsupplementforLedgerReport()-Data[" + SerializationUtil.GiveStringOfParas(argsToPrint) + "] " + e);
                throw new Exception("Exception @ MvUserActivityLogDaoSql.getAllsupplementforLedgerReport() @ " + e.Message, e);
            }
            finally
            {
                if (myConnection != null)
                    myConnection.Close();
                if (myReader != null)
                    myReader.Close();
            }
            logger.debug("Exiting MvUserActivityLogDaoSql.getAllsupplementforLedgerReport()");
            return listLedgerSummary;
        }

        /// <summary>
        /// Base select for the ledger report: each payment in MV_FIN_PAY is joined to its invoice
        /// payments on PAY_REF_ID and FINANCIAL_TRANS, then to cart invoice payments, invoices and
        /// the cash drawer, keeping only invoice payments whose INV_PAY_STAT is P.
        /// </summary>
        private static String SQL_GET_SUPP_FOR_LEDGER = @"SELECT F.FIN_PAY_DT      AS PAYMENT_DATE,
                                                           F.OFFICE_ID       AS OFFICE_IDL,
                                                           F.LAST_UPD_USERID AS USERID,
                                                           F.FINANCIAL_TRANS AS FIN_TRANS,
                                                           I.INV_ID          AS INV_ID,
                                                           F.PAY_CAN,
                                                           I.CART_ID,
                                                           IV.PROGRAM_AREA,
                                                           IV.PROGRAM_TXN_DATA,
                                                           CI.CART_PAY_AMT_USD,
                                                           CSH_DR.BANK_CD
                                                    FROM   " + SCHEMA_TRANS + @".MV_FIN_PAY F
                                                           INNER JOIN " + SCHEMA_TRANS + @".MV_INVOICE_PAY I
                                                                   ON F.PAY_REF_ID = I.PAY_REF_ID
                                                                      AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
                                                           INNER JOIN " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY CI
                                                                   ON I.CART_ID = CI.CART_ID
                                                                      AND I.INV_ID = CI.INV_ID
                                                           INNER JOIN " + SCHEMA_TRANS + @".MCS_INVOICE IV
                                                                   ON I.INV_ID = IV.INVOICE_NBR
                                                           INNER JOIN " + SCHEMA_TRANS + @".MV_CASH_DR CSH_DR
                                                                  ON F.CASH_DR_ID=CSH_DR.CASH_DR_ID
                                                    WHERE  I.INV_PAY_STAT = 'P'";
}
}
