/*
 * Data access for MV_DEPOSIT rows in the SCHEMA_TRANS schema, plus reporting queries that join it
 * to its pay-type and reconciliation tables. Each method follows the same steps: get a connection
 * from the injected IDao, build a command from one of the SQL strings below, size a parameter
 * array to the placeholders it will fill, bind values by name, execute, then map rows with rsToDto
 * or fill a DataSet. Connection, command and reader are released in a finally block. Failures are
 * logged and rethrown wrapped in a plain Exception. The only state shared between calls is the
 * IDao and logger set in the constructor, so methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements the MvDepositDao contract over the BasicDao base, which supplies SCHEMA_TRANS,
    /// SCHEMA_CD and the _daoImpl, logger and _isInitialized members used here.
    /// </summary>
    public class MvDepositDaoSql : BasicDao, MvDepositDao
    {
        #region "Sql queries"
        /// <summary>
        /// Sixteen columns and sixteen named placeholders; insertMvDepositDto must bind exactly
        /// these names, because its parameter array is created with length 16.
        /// </summary>
        private static string SQL_INSERT_MV_DEPOSIT =
            @"Insert into " + SCHEMA_TRANS + @".MV_DEPOSIT
            (CREATE_TS,
             CREATE_USERID,
             DEP_STAT_IND,
             DEPOSIT_DT,
             END_FL_AMT_CAD,END_FL_AMT_USD,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LOC_ID,
             BUS_DT,
             WORKSTATION_ID,
             OFFICE_ID,
             DEP_ID,
             DEP_STAT_SEQ_NBR,
             EVREVAN_ACCOUNTING_DT,
             EVREVAN_BATCH_ID)
            values
            ( 
                @CREATE_TS,
                @CREATE_USERID,
                @DEP_STAT_IND,
                @DEPOSIT_DT,
                @END_FL_AMT_CAD, @END_FL_AMT_USD,
                @LAST_UPD_TS,
                @LAST_UPD_USERID,
                @LOC_ID,
                @BUS_DT,
                @WORKSTATION_ID, 
                @OFFICE_ID, 
                @DEP_ID, 
                @DEP_STAT_SEQ_NBR, 
                @EVREVAN_ACCOUNTING_DT,
                @EVREVAN_BATCH_ID
            )";
          
        /// <summary>
        /// Overwrites every column except the key, including CREATE_TS and CREATE_USERID, so the
        /// DTO passed to updateMvDepositDto must still carry the original creation values or they
        /// are replaced.
        /// </summary>
        private static string SQL_UPDATE_MV_DEPOSIT =
            @"Update " + SCHEMA_TRANS + @".MV_DEPOSIT
            set CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                DEPOSIT_DT = @DEPOSIT_DT,
                DEP_STAT_IND= @DEP_STAT_IND,
                END_FL_AMT_CAD = @END_FL_AMT_CAD,
                END_FL_AMT_USD= @END_FL_AMT_USD,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                LOC_ID = @LOC_ID,
                BUS_DT = @BUS_DT,
                OFFICE_ID= @OFFICE_ID,
                WORKSTATION_ID = @WORKSTATION_ID,
                DEP_STAT_SEQ_NBR = @DEP_STAT_SEQ_NBR,
                EVREVAN_ACCOUNTING_DT = @EVREVAN_ACCOUNTING_DT,
                EVREVAN_BATCH_ID = @EVREVAN_BATCH_ID
            where DEP_ID = @DEP_ID
";
        /// <summary>
        /// Removes the row physically by key. This differs from the 'D' status that the read
        /// queries below filter out.
        /// </summary>
        private static string SQL_DELETE_MV_DEPOSIT =
            @"Delete from " + SCHEMA_TRANS + @".MV_DEPOSIT
            where DEP_ID = @DEP_ID";
        /// <summary>
        /// Key lookup returning at most one row, which rsToDto maps column by column.
        /// </summary>
        private static string SQL_GET_MV_DEPOSIT =
            @"Select * from " + SCHEMA_TRANS + @".MV_DEPOSIT
            where DEP_ID = @DEP_ID";
        /// <summary>
        /// No status filter and descending DEP_ID, so the first row read is the deposit with the
        /// highest id at the location, whatever its DEP_STAT_IND.
        /// </summary>
        private static string GET_PREVIOUS_BUSINESS_DAY_DEPOSIT = "SELECT * FROM " + SCHEMA_TRANS + ".MV_DEPOSIT WHERE  LOC_ID = @LOC_ID  order by DEP_ID desc";
        /// <summary>
        /// COALESCE turns "no rows for this location" into 0 before adding 1. A location whose
        /// highest DEP_STAT_SEQ_NBR is 4 yields 5, and a new location yields 1.
        /// </summary>
        private static string GET_MAX_SEQ_NBR = " SELECT (COALESCE(MAX(DEP_STAT_SEQ_NBR), 0) + 1) as seq FROM " + SCHEMA_TRANS + ".MV_DEPOSIT WHERE LOC_ID = @LOC_ID";
        /// <summary>
        /// Draws the next value from a database sequence object. Each execution consumes a value
        /// whether or not the caller then stores it.
        /// </summary>
        private static string GET_DEPOSIT_ID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MV_DEPOSIT__DEP_ID AS seq";
        /// <summary>
        /// Ends after the join condition with no GROUP BY, because
        /// getDepositefinalabystartDateEndDateLocid appends its optional filters, a status filter
        /// and a grouping clause to it.
        /// </summary>
        private static string SQL_GET_DEPOSITE_BY_DATE_LOCID =
            @"select  D.BUS_DT,D.LOC_ID,D.DEPOSIT_DT, SUM(DPT.TOTAL_RECON_AMT_CAD)as TotalReconAmtCAD,
                    SUM(DPT.TOTAL_DEPOSIT_AMT_CAD)as TotalDepositAmtCAD,SUM(DPT.TOTAL_RECON_AMT_USD)as TotalReconAmtUSD,
                    SUM(DPT.TOTAL_DEPOSIT_AMT_USD)as TotalDepositAmtUSD from " + SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE DPT, " + SCHEMA_TRANS + @".MV_DEPOSIT D
                    WHERE DPT.DEP_ID=D.DEP_ID ";
        /// <summary>
        /// Half-open range on DEPOSIT_DT (start inclusive, end exclusive), so times during the day
        /// are caught without matching the next midnight twice.
        /// </summary>
        private static string SQL_GET_DEPOSIT_LIST = "Select * from " + SCHEMA_TRANS + @".MV_DEPOSIT
            where DEPOSIT_DT>= @BUS_START_DT AND DEPOSIT_DT< @BUS_END_DT ORDER BY DEP_ID";
        /// <summary>
        /// Excludes status 'D' and orders by DEP_ID, so a caller that reads only the first row gets
        /// the lowest non-'D' id for that business date and location.
        /// </summary>
        private static string SQL_GET_DEPOSIT = "Select * from " + SCHEMA_TRANS + @".MV_DEPOSIT
            where BUS_DT= @BUS_DT AND DEP_STAT_IND!='D' AND LOC_ID= @LOC_ID ORDER BY DEP_ID";
        /// <summary>
        /// Ends in a WHERE with one condition so that getDepositDetailsForReprint can append "AND
        /// ..." filters. DEPOSIT_AMT is the correlated USD deposit total summed over that deposit's
        /// pay-type rows.
        /// </summary>
        private static string SQL_GET_REPRINT_DEPOSIT = @"SELECT A.*,
                                                            (SELECT SUM(TOTAL_DEPOSIT_AMT_USD)
                                                                FROM " + SCHEMA_TRANS + @".MV_DEPOSIT_PAY_TYPE
                                                                    WHERE DEP_ID=A.DEP_ID
                                                                    ) AS DEPOSIT_AMT
                                                            FROM " + SCHEMA_TRANS + @".MV_DEPOSIT A  WHERE DEP_STAT_IND!='D'";
        /// <summary>
        /// Exact equality on DEPOSIT_DT, so a stored value with a time part only matches a
        /// parameter carrying the same time.
        /// </summary>
        private static string SQL_GET_DEPOSIT_LIST_BY_DEPOSIT_DT = "Select * from " + SCHEMA_TRANS + @".MV_DEPOSIT
            where DEPOSIT_DT=@DEPOSIT_DT AND DEP_STAT_IND != 'D' ORDER BY DEP_ID";


        /// <summary>
        /// Inner join, so deposits with no pay-type rows do not appear. Grouping includes DEP_ID,
        /// so each deposit gets its own row of CAD and USD totals.
        /// </summary>
        private static string SQL_GET_DEPOSITE_BY_DATE =
             @"SELECT D.DEP_ID,
                                                           D.BUS_DT,
                                                           D.LOC_ID,
                                                           D.DEPOSIT_DT,
                                                           Sum(DPT.TOTAL_RECON_AMT_CAD)  AS TotalReconAmtCAD,
                                                           Sum(DPT.TOTAL_DEPOSIT_AMT_CAD)AS TotalDepositAmtCAD,
                                                           Sum(DPT.TOTAL_RECON_AMT_USD)  AS TotalReconAmtUSD,
                                                           Sum(DPT.TOTAL_DEPOSIT_AMT_USD)AS TotalDepositAmtUSD
                                                    FROM   " + SCHEMA_TRANS + @".MV_DEPOSIT_PAY_TYPE DPT,
                                                           " + SCHEMA_TRANS + @".MV_DEPOSIT D
                                                    WHERE  DPT.DEP_ID = D.DEP_ID
                                                           AND D.DEP_STAT_IND != 'D'
                                                           AND D.DEPOSIT_DT = @DEPOSIT_DT
                                                    GROUP  BY D.DEP_ID,
                                                              D.BUS_DT,
                                                              D.LOC_ID,
                                                              D.DEPOSIT_DT ";
        /// <summary>
        /// Same sums as SQL_GET_DEPOSITE_BY_DATE but without DEP_ID in the grouping. Several
        /// deposits sharing a business date and location are therefore merged into one row.
        /// </summary>
        private static string SQL_GET_DEPOSITE_GROUPBY_DATE =
                                                    @"SELECT D.BUS_DT,
                                                           D.LOC_ID,
                                                           D.DEPOSIT_DT,
                                                           Sum(DPT.TOTAL_RECON_AMT_CAD)  AS TotalReconAmtCAD,
                                                           Sum(DPT.TOTAL_DEPOSIT_AMT_CAD)AS TotalDepositAmtCAD,
                                                           Sum(DPT.TOTAL_RECON_AMT_USD)  AS TotalReconAmtUSD,
                                                           Sum(DPT.TOTAL_DEPOSIT_AMT_USD)AS TotalDepositAmtUSD
                                                    FROM   " + SCHEMA_TRANS + @".MV_DEPOSIT_PAY_TYPE DPT,
                                                           " + SCHEMA_TRANS + @".MV_DEPOSIT D
                                                    WHERE  DPT.DEP_ID = D.DEP_ID
                                                           AND D.DEP_STAT_IND != 'D'
                                                           AND D.DEPOSIT_DT = @DEPOSIT_DT
                                                    GROUP  BY D.BUS_DT,
                                                              D.LOC_ID,
                                                              D.DEPOSIT_DT ";

        #endregion

        #region "Constructor"

        public MvDepositDaoSql(IDao daoImpl)
        {
            // The IDao is kept for the object's lifetime and used by every method for connections,
            // commands, parameters and typed column reads.
            _daoImpl = daoImpl; this.logger = new AppLogger(typeof(MvDepositDaoSql));
            this._isInitialized = true;
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Writes one new deposit row. When the DTO has no id yet, an id is drawn from the sequence
        /// first and written back into the DTO, so the caller can read the id of the row just
        /// inserted.
        /// </summary>
        public void insertMvDepositDto(MvDepositDto mvDepositDto)
        {
            logger.debug("Entering MvDepositDaoSql.insertMvDepositDto()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;

            try
            {
                // Zero means "not assigned". Any non-zero DepId is inserted as given, so the
                // caller must make sure it is not already in use.
                if (mvDepositDto.DepId == 0)
                {
                    // Runs on its own connection, opened and closed by getDepositIdSeq before the
                    // insert connection is requested.
                    mvDepositDto.DepId = getDepositIdSeq();
                }

                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_INSERT_MV_DEPOSIT);

                // The length must equal the number of PopulateIDbDataParameter calls below. A
                // mismatch would either index past the array or leave an unbound slot in the
                // command.
                IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 16);

                int sqlIndexer = 0;
                
                // Values are bound by placeholder name, so this order need not follow the column
                // list in SQL_INSERT_MV_DEPOSIT. Only the total count has to match.
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "DEP_ID", mvDepositDto.DepId);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "CREATE_TS", mvDepositDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "CREATE_USERID", mvDepositDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "DEP_STAT_IND", mvDepositDto.DepStatInd);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "DEPOSIT_DT", mvDepositDto.DepositDt);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "END_FL_AMT_CAD", mvDepositDto.EndFlAmtCad);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "END_FL_AMT_USD", mvDepositDto.USEndFlAmt);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "LAST_UPD_TS", mvDepositDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "LAST_UPD_USERID", mvDepositDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "LOC_ID", mvDepositDto.LocId);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "BUS_DT", mvDepositDto.BusDt);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "WORKSTATION_ID", mvDepositDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "OFFICE_ID", mvDepositDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "DEP_STAT_SEQ_NBR", mvDepositDto.DepStatSeqNbr);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "EVREVAN_ACCOUNTING_DT", mvDepositDto.EvrevanAccountingDt);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "EVREVAN_BATCH_ID", mvDepositDto.EvrevanBatchId);

                _daoImpl.AddRange(dbCommand, dataParameterArray);

                // The affected-row count is not examined. A constraint failure surfaces only as an
                // exception caught below.
                dbCommand.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                // The serialized DTO goes into the fatal log so the failing values can be
                // inspected. The rethrown exception keeps the original as its inner exception.
                logger.fatal("Exception in MvDepositDaoSql.insertMvDepositDto()-Data[" + SerializationUtil.InvokeMethods(mvDepositDto) + "]:" + e.Message);
                throw new Exception("Exception in MvDepositDaoSql.insertMvDepositDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike, so a thrown insert still closes the
                // connection it opened.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting MvDepositDaoSql.insertMvDepositDto()");
        }
        /// <summary>
        /// Returns the next DEP_STAT_SEQ_NBR to use for a location, computed by the database as the
        /// current maximum plus one. The value is only read here; nothing is reserved.
        /// </summary>
        public int getMaxSequenceNumber(String LOC_ID)
        {
            logger.debug("Entering MvDepositDaoSql.getMaxSequenceNumber()");
            int sequenceNumber = 0;
            int sqlIndexer = 0;
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader reader = null;

            try
            {

                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, GET_MAX_SEQ_NBR);

                IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                // The caller's string is bound as the only parameter, matching the array length of
                // 1.
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++],"LOC_ID", LOC_ID);

                _daoImpl.AddRange(dbCommand, dataParameterArray);
                reader = dbCommand.ExecuteReader();

                if (reader.Read())
                {
                    // The aggregate always produces exactly one row, and COALESCE keeps the value
                    // from being NULL. In practice this line yields at least 1, and 0 remains only
                    // if no row is read at all.
                    sequenceNumber = reader["seq"] == null ? 0 : System.Convert.ToInt32(reader["seq"]);
                }

                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvDepositDaoSql.getMaxSequenceNumber():" + e);
                throw new Exception("Exception in MvDepositDaoSql.getMaxSequenceNumber():" + e.Message, e);
            }
            finally
            {
                // Command, reader and connection are each released only if they were created, so a
                // failure at any earlier step still closes what was opened.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }

                if (reader != null)
                {
                    reader.Close();
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting MvCashDrDaoSql.getMaxSequenceNumber()");

            return sequenceNumber;
        }

        /// <summary>
        /// Returns the next value of the deposit-id sequence, or 0 if the query returns no row.
        /// insertMvDepositDto relies on this to fill DepId.
        /// </summary>
        public int getDepositIdSeq()
        {
            logger.debug("Entering MvDepositDaoSql.getDepositIdSeq()");
            int depositIdSeq = 0;

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader reader = null;
            try
            {

                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, GET_DEPOSIT_ID_SEQ);


                // The statement has no placeholders, so no parameter array is created or attached.
                reader = dbCommand.ExecuteReader();

                if (reader.Read())
                {
                    // Convert.ToInt32 throws if the sequence value lies outside the Int32 range.
                    // That error is caught below and rethrown like any other failure.
                    depositIdSeq = System.Convert.ToInt32(reader["seq"]);
                }


            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvDepositDaoSql.getDepositIdSeq():" + e);
                throw new Exception("Exception in MvDepositDaoSql.getDepositIdSeq():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }

                if (reader != null)
                {
                    reader.Close();
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting MvCashDrDaoSql.getDepositIdSeq()");

            return depositIdSeq;
        }

        /// <summary>
        /// Rewrites every column of the row whose DEP_ID matches the DTO. An id with no matching
        /// row changes nothing and raises no error, because the affected-row count is discarded.
        /// </summary>
        public void updateMvDepositDto(MvDepositDto mvDepositDto)
        {
            logger.debug("Entering MvDepositDaoSql.updateMvDepositDto()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;

			try
			{
				dbConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_UPDATE_MV_DEPOSIT);

				// Sixteen slots: fifteen SET values plus the DEP_ID used in the WHERE clause.
				IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 16);
				int sqlIndexer = 0;

				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "CREATE_TS", mvDepositDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "CREATE_USERID", mvDepositDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "DEPOSIT_DT", mvDepositDto.DepositDt);
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "DEP_STAT_IND", mvDepositDto.DepStatInd);
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "END_FL_AMT_CAD", mvDepositDto.EndFlAmtCad);
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "END_FL_AMT_USD", mvDepositDto.USEndFlAmt);
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "LAST_UPD_TS", mvDepositDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "LAST_UPD_USERID", mvDepositDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "LOC_ID", mvDepositDto.LocId);
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "BUS_DT", mvDepositDto.BusDt);
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "WORKSTATION_ID", mvDepositDto.WorkstationId);
				// DEP_ID is bound here only to locate the row. The update never changes the key
				// itself.
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "DEP_ID", mvDepositDto.DepId);
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "OFFICE_ID", mvDepositDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "DEP_STAT_SEQ_NBR", mvDepositDto.DepStatSeqNbr);
				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "EVREVAN_ACCOUNTING_DT", mvDepositDto.EvrevanAccountingDt);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "EVREVAN_BATCH_ID", mvDepositDto.EvrevanBatchId);

				_daoImpl.AddRange(dbCommand, dataParameterArray);

				// No check that exactly one row was touched; the key match in the statement is the
				// only safeguard.
				dbCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				logger.fatal("Exception in MvDepositDaoSql.updateMvDepositDto()-Data[" + SerializationUtil.InvokeMethods(mvDepositDto) + "]:" + e.Message);
				throw new Exception("Exception in MvDepositDaoSql.updateMvDepositDto():" + e.Message, e);
			}
			finally
			{
				if (dbCommand != null)
				{
					dbCommand.Dispose();
				}

				if (dbConnection != null)
				{
					dbConnection.Close();
				}
			}
			logger.debug("Exiting MvDepositDaoSql.updateMvDepositDto()");
		}

		/// <summary>
		/// Deletes the row with the given key outright. Related pay-type or reconciliation rows are
		/// not touched by this statement.
		/// </summary>
		public void deleteMvDepositDto(int depId)
		{
			logger.debug("Entering MvDepositDaoSql.deleteMvDepositDto()");
			// The dictionary exists only to build the diagnostic text in the catch block.
			Dictionary<string,object> data = new Dictionary<string, object>();
			data.Add("depId",depId);
			IDbConnection dbConnection = null;
			IDbCommand dbCommand = null;

			try
			{
				dbConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_DELETE_MV_DEPOSIT);

				IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
				int sqlIndexer = 0;

				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "DEP_ID", depId);

				_daoImpl.AddRange(dbCommand, dataParameterArray);

				// Deleting an id that does not exist completes silently.
				dbCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				logger.fatal("Exception in MvDepositDaoSql.deleteMvDepositDto()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]:" + e.Message);
				throw new Exception("Exception in MvDepositDaoSql.deleteMvDepositDto():" + e.Message, e);
			}
			finally
			{
				if (dbCommand != null)
				{
					dbCommand.Dispose();
				}

				if (dbConnection != null)
				{
					dbConnection.Close();
				}
			}
			logger.debug("Exiting MvDepositDaoSql.deleteMvDepositDto()");
		}

		/// <summary>
		/// Loads one deposit by key, returning null when no row matches.
		/// </summary>
		public MvDepositDto getMvDepositDto(int depId)
		{
			logger.debug("Entering MvDepositDaoSql.getMvDepositDto()");
			Dictionary<string,object> data = new Dictionary<string, object>();
			data.Add("depId",depId);

			MvDepositDto mvDepositDto = null;
			IDbConnection dbConnection = null;
			IDbCommand dbCommand = null;
			IDataReader reader = null;

			try
			{
				dbConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_MV_DEPOSIT);

				IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
				int sqlIndexer = 0;

				_daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "DEP_ID", depId);

				_daoImpl.AddRange(dbCommand, dataParameterArray);

				reader = dbCommand.ExecuteReader();

				// At most one row can match the key, so a single Read decides between a mapped DTO
				// and the initial null.
				if(reader.Read())
				{
					mvDepositDto = rsToDto(reader);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in MvDepositDaoSql.getMvDepositDto()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]:" + e.Message);
				throw new Exception("Exception in MvDepositDaoSql.getMvDepositDto():" + e.Message, e);
			}
			finally
			{
				if (dbCommand != null)
				{
					dbCommand.Dispose();
				}

				if(reader != null)
				{
					reader.Close();
				}

				if (dbConnection != null)
				{
					dbConnection.Close();
				}
			}
			logger.debug("Exiting MvDepositDaoSql.getMvDepositDto()");
			// Null here means "not found". Callers must check for it before using the result.
			return mvDepositDto;
		}

        /// <summary>
        /// Returns the deposit with the highest DEP_ID at the location, or null if the location has
        /// none. Deposits of every status are considered, including 'D'.
        /// </summary>
        public MvDepositDto getPreviousBusinessDayDeposit(String locId)
        {
            logger.debug("Entering MvDepositDaoSql.getPreviousBusinessDayDeposit()");

            MvDepositDto mvDepositDto = null;
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader reader = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, GET_PREVIOUS_BUSINESS_DAY_DEPOSIT);

                IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[0], "LOC_ID", locId);

                _daoImpl.AddRange(dbCommand, dataParameterArray);
                reader = dbCommand.ExecuteReader();

                // Only the first row of the descending result is mapped. Any further rows are
                // discarded when the reader is closed.
                if (reader.Read())
                {
                    mvDepositDto = rsToDto(reader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvDepositDaoSql.getPreviousBusinessDayDeposit():" + e);
                throw new Exception("Exception in MvDepositDaoSql.getPreviousBusinessDayDeposit():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }

                if (reader != null)
                {
                    reader.Close();
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting MvDepositDaoSql.getPreviousBusinessDayDeposit()");
            return mvDepositDto;
		}

		/// <summary>
		/// Maps the reader's current row onto a new DTO by column name. Callers must call Read
		/// first and must select every column named here, which the "SELECT *" and "A.*" queries
		/// do.
		/// </summary>
		private MvDepositDto rsToDto(IDataReader dr)
		{
			MvDepositDto mvDepositDto = null;
			// A null reader gives a null DTO rather than an exception. The methods in this class
			// only ever pass an open reader positioned on a row.
			if(dr != null)
			{
				mvDepositDto = new MvDepositDto();
				mvDepositDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
				mvDepositDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
				// The typed getters on the IDao do the conversion for each column, including any
				// handling of database NULLs.
				mvDepositDto.DepId = _daoImpl.getIntValue(dr, "DEP_ID");
				mvDepositDto.DepositDt = _daoImpl.getDateTimeValue(dr, "DEPOSIT_DT");
				mvDepositDto.EndFlAmtCad = _daoImpl.getDecimalValue(dr, "END_FL_AMT_CAD");
                mvDepositDto.USEndFlAmt = _daoImpl.getDecimalValue(dr, "END_FL_AMT_USD");
				mvDepositDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				mvDepositDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				mvDepositDto.LocId = _daoImpl.getStringValue(dr, "LOC_ID");
				mvDepositDto.BusDt = _daoImpl.getDateTimeValue(dr, "BUS_DT");
				mvDepositDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
				mvDepositDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
				mvDepositDto.DepStatSeqNbr = _daoImpl.getIntValue(dr, "DEP_STAT_SEQ_NBR");
				mvDepositDto.DepStatInd = _daoImpl.getStringValue(dr, "DEP_STAT_IND");
				mvDepositDto.EvrevanAccountingDt = _daoImpl.getDateTimeValue(dr, "EVREVAN_ACCOUNTING_DT");
                mvDepositDto.EvrevanBatchId = _daoImpl.getIntValue(dr, "EVREVAN_BATCH_ID");
            }
			return mvDepositDto;
		}
        /// <summary>
        /// Lists deposits at a location with status 'C', each paired with its most recent
        /// reconciliation. Results are newest deposit first, and the list is empty when nothing
        /// matches.
        /// </summary>
        public List<MvDepositDto> getAdjustDiscardDepositListForReport(String locId)
        {
            logger.debug("Entering MvDepositDaoSql().getAdjustDiscardDepositListForReport()");
            // Both tables have a BUS_DT column, so the reconciliation one is read under an alias.
            // The loop below therefore sets BusDt a second time, after rsToDto.
            string sql = @"SELECT A.*,C.BUS_DT AS RECON_BUS_DT FROM " + SCHEMA_TRANS + @".MV_DEPOSIT A, " + SCHEMA_TRANS + @".MV_CD_RECON C WHERE A.LOC_ID= @LOC_ID AND 
                                        A.DEP_STAT_IND= @DEP_STAT_IND    AND  C.DEP_ID=A.DEP_ID  AND C.RECON_ID = (SELECT MAX(RECON_ID) FROM " + SCHEMA_TRANS + @".MV_CD_RECON WHERE DEP_ID=C.DEP_ID) ORDER BY A.DEP_ID DESC";
            List<MvDepositDto> retVal = new List<MvDepositDto>();
            // The status value is fixed in code rather than taken from the caller, so every row
            // returned has DEP_STAT_IND 'C'.
            String depStatInd = "C";
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader reader = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, sql);
                // Two parameters: LOC_ID and DEP_STAT_IND, filled in that order below.
                IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                int sqlIndexer = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "LOC_ID", locId);
                
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "DEP_STAT_IND", depStatInd);
                _daoImpl.AddRange(dbCommand, dataParameterArray);
                reader = dbCommand.ExecuteReader();

                // The MAX(RECON_ID) subquery keeps one reconciliation per deposit. Deposits that
                // have no reconciliation row drop out of the inner join entirely.
                while (reader.Read())
                {
                    MvDepositDto mvDepositDto = rsToDto(reader);
                    // The reconciliation BUS_DT read here under its alias is what the caller
                    // receives.
                    mvDepositDto.BusDt = _daoImpl.getDateTimeValue(reader, "RECON_BUS_DT");
                    retVal.Add(mvDepositDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvDepositDaoSql().getAdjustDiscardDepositListForReport():" + e);
                throw new Exception("Exception in MvDepositDaoSql().getAdjustDiscardDepositListForReport():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }

                if (reader != null)
                {
                    reader.Close();
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting MvDepositDaoSql().getAdjustDiscardDepositListForReport()");
            return retVal;
        }

        /// <summary>
        /// Works like getAdjustDiscardDepositListForReport, but keeps only deposits without a
        /// EVREVAN batch (NULL or 0) whose latest reconciliation falls within the location's last
        /// noOfBusDays business days. For example, 3 gives the three most recent BUS_DT values in
        /// MV_BUSINESS_DAY.
        /// </summary>
        public List<MvDepositDto> getAdjustDiscardDepositList(String locId, int noOfBusDays)
        {
            // Follows the same steps as getAdjustDiscardDepositListForReport; only the statement
            // differs.
            logger.debug("Entering MvDepositDaoSql().getAdjustDiscardDepositList()");
            // LOC_ID appears twice in the text, in the outer filter and in the business-day
            // subquery. A single named parameter serves both, so the array still holds only two
            // entries.
            string sql = @"SELECT A.*,C.BUS_DT AS RECON_BUS_DT FROM " + SCHEMA_TRANS + @".MV_DEPOSIT A, " + SCHEMA_TRANS + @".MV_CD_RECON C WHERE A.LOC_ID= @LOC_ID AND 
                                        A.DEP_STAT_IND= @DEP_STAT_IND   AND (A.EVREVAN_BATCH_ID IS NULL OR A.EVREVAN_BATCH_ID = 0) AND C.BUS_DT IN (SELECT  TOP " + noOfBusDays + " B.BUS_DT FROM " + SCHEMA_TRANS + @".MV_BUSINESS_DAY B WHERE B.LOC_ID= @LOC_ID " + @"ORDER BY B.BUS_DT DESC) AND C.DEP_ID=A.DEP_ID  AND C.RECON_ID = (SELECT MAX(RECON_ID) FROM " + SCHEMA_TRANS + @".MV_CD_RECON WHERE DEP_ID=C.DEP_ID) ORDER BY A.DEP_ID DESC";
           List<MvDepositDto> retVal = new List<MvDepositDto>();
            String depStatInd = "C";
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader reader = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, sql);
                IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                int sqlIndexer = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "LOC_ID", locId);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "DEP_STAT_IND", depStatInd);
                _daoImpl.AddRange(dbCommand, dataParameterArray);
                reader = dbCommand.ExecuteReader();

                // As in the report variant, BusDt is replaced by the reconciliation's BUS_DT after
                // mapping, so it reflects the business day of the latest reconciliation.
                while (reader.Read())
                {
                    MvDepositDto mvDepositDto = rsToDto(reader);
                    mvDepositDto.BusDt = _daoImpl.getDateTimeValue(reader, "RECON_BUS_DT");
                    retVal.Add(mvDepositDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvDepositDaoSql().getAdjustDiscardDepositList():" + e);
                throw new Exception("Exception in MvDepositDaoSql().getAdjustDiscardDepositList():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }

                if (reader != null)
                {
                    reader.Close();
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting MvDepositDaoSql().getAdjustDiscardDepositList()");
            return retVal;
        }

        /// <summary>
        /// Sums pay-type totals per deposit date, business date and location, with optional
        /// location, county, start-date and end-date filters. Newest deposit date comes first, and
        /// the four totals are returned as strings.
        /// </summary>
        public List<MvDepositDto> getDepositefinalabystartDateEndDateLocid(DateTime startDate, DateTime endDate, String locId,string reportByOption)
		{
			logger.debug(@"Entering ClassName().getDepositefinalabystartDateEndDateLocid()");
			List<MvDepositDto> mvDepositDtoList = new List<MvDepositDto>();
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader reader = null;

            try
            {
                String sql = "";
                String condition = " ";
                // Rows are grouped by deposit date, business date and location, so each result row
                // may combine several deposits.
                string groupBy = "GROUP BY D.DEPOSIT_DT,D.BUS_DT,D.LOC_ID ORDER BY D.DEPOSIT_DT DESC";
                // Counts the placeholders as each condition is added. The second pass below must
                // bind under exactly the same conditions and in the same order, or the array and
                // the SQL disagree.
                int numberOfParameters = 0;

                // An empty locId skips location filtering entirely. A non-empty locId with an
                // option other than "SRVC" or "CNTY" also adds no location filter.
                if (locId != "")
                {
                    if (StringUtil.equalsIgnoreCase(reportByOption, "SRVC"))
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " LOC_ID = @LOC_ID ");
                        numberOfParameters++;
                    }
                    else if (StringUtil.equalsIgnoreCase(reportByOption, "CNTY"))
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " LOC_ID in (SELECT LOC_ID FROM " + SCHEMA_CD + ".CD_LOCATION WHERE CNTY_CD = @CNTY_CD) ");
                        numberOfParameters++;
                    }


                }

                // DateTime.MinValue means "no bound". Passing it for both dates makes the query
                // cover all deposit dates.
                if (startDate != System.DateTime.MinValue)
                {
                    condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " D.DEPOSIT_DT>= @START_DEPOSIT_DT ");
                    numberOfParameters++;
                }

                if (endDate != System.DateTime.MinValue)
                {
                    condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " D.DEPOSIT_DT<= @END_DEPOSIT_DT ");
                    numberOfParameters++;
                }

                // Assembled as base join, optional conditions, status filter, then grouping. For
                // example, locId "12" with option "CNTY", a real start date and MinValue as end
                // date gives two parameters, CNTY_CD and START_DEPOSIT_DT.
                sql = SQL_GET_DEPOSITE_BY_DATE_LOCID + condition + " And D.DEP_STAT_IND != 'D' " + groupBy;

                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, sql);

                // Sized from the count gathered above; it is zero when no filter applies.
                IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, numberOfParameters);

                int sqlIndexer = 0;

                // Mirrors the condition-building branches above, so each placeholder added there
                // gets its value here.
                if (locId != "")
                {
                    if (StringUtil.equalsIgnoreCase(reportByOption, "SRVC"))
                    {
                        _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "LOC_ID", locId);

                    }
                    else if (StringUtil.equalsIgnoreCase(reportByOption, "CNTY"))
                    {
                        // In county mode the locId argument carries a county code. It is converted
                        // to an integer before binding to CNTY_CD.
                        _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "CNTY_CD", StringUtil.ConvertToInt(locId));

                    }
                }
                if (startDate != System.DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "START_DEPOSIT_DT", startDate);
                }

                if (endDate != System.DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "END_DEPOSIT_DT", endDate);
                }

                _daoImpl.AddRange(dbCommand, dataParameterArray);

                reader = dbCommand.ExecuteReader();

                while (reader.Read())
                {
                    MvDepositDto mvDepositDto = null;
                    if (reader != null)
                    {
                        mvDepositDto = new MvDepositDto();
                        // The summed amounts are read as strings, so callers that need arithmetic
                        // must parse them again.
                        mvDepositDto.TotalReconAmtCAD = _daoImpl.getStringValue(reader, "TotalReconAmtCAD");
                        mvDepositDto.TotalDepositAmtCAD = _daoImpl.getStringValue(reader, "TotalDepositAmtCAD");
                        mvDepositDto.DepositDt = _daoImpl.getDateTimeValue(reader, "DEPOSIT_DT");
                        mvDepositDto.TotalReconAmtUSD = _daoImpl.getStringValue(reader, "TotalReconAmtUSD");
                        mvDepositDto.TotalDepositAmtUSD = _daoImpl.getStringValue(reader, "TotalDepositAmtUSD");
                        mvDepositDto.LocId = _daoImpl.getStringValue(reader, "LOC_ID");
                        mvDepositDto.BusDt = _daoImpl.getDateTimeValue(reader, "BUS_DT");

                    }
                    // Each grouped row yields one DTO, with only the totals, the dates and LocId
                    // filled.
                    mvDepositDtoList.Add(mvDepositDto);
                }

            }
            catch (Exception e)
			{
				logger.fatal("Exception in ClassName().getDepositefinalabystartDateEndDateLocid():" + e);
				throw new Exception("Exception in ClassName().getDepositefinalabystartDateEndDateLocid():" + e.Message, e);
			}
			finally
			{
				if (dbCommand != null)
				{
					dbCommand.Dispose();
				}

				if (reader != null)
				{
					reader.Close();
				}

				if (dbConnection != null)
				{
					dbConnection.Close();
				}
			}
			logger.debug(@"Exiting ClassName().getDepositefinalabystartDateEndDateLocid()");

			return mvDepositDtoList;
        }

        /// <summary>
        /// Returns every deposit whose DEPOSIT_DT falls within the 24 hours starting at depositDt,
        /// ordered by id. No location or status filter is applied.
        /// </summary>
        public List<MvDepositDto> getMvDepositListByDepositDtLocId(DateTime depositDt)
        {
            logger.debug("Entering MvDepositDaoSql().getMvDepositListByDepositDtLocId()");
            List<MvDepositDto> mvDepositDtoList = new List<MvDepositDto>();
            logger.debug("Entering MvDepositDaoSql().getMvDepositListByDepositDtLocId() depositDt RMS.BP " + depositDt.ToString());
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader reader = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_DEPOSIT_LIST);

                // Two parameters mark the window; both come from the single depositDt argument.
                IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                int sqlIndexer = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "BUS_START_DT", depositDt);
                // If depositDt is midnight of a day, the window runs to the next midnight
                // (exclusive), covering that whole calendar day. If depositDt carries a time, the
                // window shifts by the same amount.
                DateTime businessEndDate = depositDt.AddDays(1);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "BUS_END_DT", businessEndDate);

                _daoImpl.AddRange(dbCommand, dataParameterArray);

                reader = dbCommand.ExecuteReader();
                // Every matching row is mapped; no match gives an empty list, not null.
                while (reader.Read())
                {
                    mvDepositDtoList.Add(rsToDto(reader));
                }


            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvDepositDaoSql().getMvDepositListByDepositDtLocId():" + e);
                throw new Exception("Exception in MvDepositDaoSql().getMvDepositListByDepositDtLocId():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }

                if (reader != null)
                {
                    reader.Close();
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting MvDepositDaoSql().getMvDepositListByDepositDtLocId()");
            return mvDepositDtoList;
        }
        /// <summary>
        /// Despite returning one DTO, this reads the lowest-id deposit for the business date and
        /// location that is not in status 'D'. It returns null when none exists.
        /// </summary>
        public MvDepositDto getMvDepositListByDepositDtoLocIdBusDate(DateTime busdate, String locId)
        {
            logger.debug("Entering MvDepositDaoSql().getMvDepositListByDepositDtoLocIdBusDate()");
            MvDepositDto mvDepositDto = null;
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader reader = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_DEPOSIT);

                IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                int sqlIndexer = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "BUS_DT", busdate);
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "LOC_ID", locId);
                _daoImpl.AddRange(dbCommand, dataParameterArray);

                reader = dbCommand.ExecuteReader();
                // Only the first row is taken, so any later deposits for the same day and location
                // are ignored.
                if (reader.Read())
                {
                    mvDepositDto = rsToDto(reader);
                }


            }
            catch (Exception e)
            {

                logger.fatal("Exception in MvDepositDaoSql().getMvDepositListByDepositDtoLocIdBusDate():" + e);
                throw new Exception("Exception in MvDepositDaoSql().getMvDepositListByDepositDtoLocIdBusDate():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }

                if (reader != null)
                {
                    reader.Close();
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting MvDepositDaoSql().getMvDepositListByDepositDtoLocIdBusDate()");
            return mvDepositDto;
        }


        /// <summary>
        /// Returns one page of non-'D' deposits for reprinting as a DataSet, with optional
        /// business-date, deposit-date and location filters. Passing totalCount as -1 asks for the
        /// total row count, which is written back through the ref parameter for later pages.
        /// </summary>
        public DataSet getDepositDetailsForReprint(DateTime businessDate, DateTime depositDate, String locId, int CurrentIndex, int BlockSize, String SortExpression, SortDirection SortDirection, ref int totalCount)
        {
            DataSet ds = new DataSet();
            
            logger.debug("Entering MvDepositDaoSql().getDepositDetailsForReprint()");
            // The dictionary collects the call's arguments; it is not read again in this method.
            Dictionary<string, object> data = new Dictionary<string, object>();
            
            data.Add("locId", locId);
            data.Add("depositDate", depositDate);
            data.Add("businessDate", businessDate);
            data.Add("CurrentIndex", CurrentIndex);
            data.Add("BlockSize", BlockSize);
            data.Add("SortExpression", SortExpression);
            data.Add("SortDirection", SortDirection);
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader reader = null;
            IDbDataAdapter adapter = null;
            
            // Counts the placeholders appended to sql, which sets the parameter array length
            // below.
            int whereClauseParameters = 0;
            string sql = SQL_GET_REPRINT_DEPOSIT;
            try
            {
                // Any SortDirection other than ASC produces DESC.
                string sortDirStr = SortDirection == SortDirection.ASC ? "ASC" : "DESC";
                adapter = _daoImpl.CreateIDbDataAdapter();
                // Each filter is appended with AND after the base WHERE. For example, MinValue as
                // business date, a real deposit date and a blank locId give one parameter,
                // DEPOSIT_DT.
                if (businessDate != DateTime.MinValue)
                {
                    sql = sql + " AND BUS_DT= @BUS_DT" ;
                    whereClauseParameters++;
                }

                if (depositDate != DateTime.MinValue)
                {
                    sql = sql + " AND DEPOSIT_DT= @DEPOSIT_DT";
                    whereClauseParameters++;
                }
                
                if (StringUtil.isNotBlank(locId))
                {
                    sql = sql + " AND LOC_ID= @LOC_ID";
                    whereClauseParameters++;
                }
                 
                dbConnection = _daoImpl.getDatabaseConnection();
                // The command is built from the base statement, while the filtered sql string is
                // what goes to givePagedCount and givePaged below. The parameter array created
                // from this command is shared by both paging calls.
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_REPRINT_DEPOSIT);

                // The binding order below follows the same three checks as the filter-building
                // block, so the indices line up.
                IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, whereClauseParameters);
                int sqlIndexer = 0;

                if (businessDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "BUS_DT", businessDate);
                }

                if (depositDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "DEPOSIT_DT", depositDate);
                }
                
                if (StringUtil.isNotBlank(locId))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameterArray[sqlIndexer++], "LOC_ID", locId);
                }

                // -1 acts as the request for a count. Any other value is taken as the caller's
                // known total and passed on to givePaged unchanged.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(dbConnection, dataParameterArray, sql);
                }

                // givePaged builds the select command for the requested slice from the index,
                // block size, sort expression and direction. The adapter then fills a new table in
                // ds from it.
                adapter.SelectCommand = _daoImpl.givePaged(dbConnection, dataParameterArray, sql, CurrentIndex, BlockSize, SortExpression, sortDirStr, totalCount);
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching MvDepositDaoSql.getDepositDetailsForReprint() from database.", e);
                throw new Exception("Exception while  MvDepositDaoSql.getDepositDetailsForReprint() from database." + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }

                if (reader != null)
                {
                    reader.Close();
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting MvDepositDaoSql().getDepositDetailsForReprint()");
            return ds;
        }

		/// <summary>
		/// Returns non-'D' deposits whose DEPOSIT_DT equals depositDt exactly, ordered by id; the
		/// list is empty when none match.
		/// </summary>
		public List<MvDepositDto> getMvDepositListByDepositDt(DateTime depositDt)
		{
			logger.debug("Entering MvDepositDaoSql().getMvDepositListByDepositDt()");
			List<MvDepositDto> mvDepositDtoList = new List<MvDepositDto>();
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader reader = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_DEPOSIT_LIST_BY_DEPOSIT_DT);

                IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                // A single parameter, so index 0 is used directly instead of a running indexer.
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[0], "DEPOSIT_DT", depositDt);

                _daoImpl.AddRange(dbCommand, dataParameterArray);

                reader = dbCommand.ExecuteReader();
                // Each row becomes a full DTO through rsToDto, in the DEP_ID order set by the
                // query.
                while (reader.Read())
                {
                    mvDepositDtoList.Add(rsToDto(reader));
                }
            }
			catch (Exception e)
			{
				logger.fatal("Exception in MvDepositDaoSql().getMvDepositListByDepositDt():" + e);
				throw new Exception("Exception in MvDepositDaoSql().getMvDepositListByDepositDt():" + e.Message, e);
			}
			finally
			{
				if (dbCommand != null)
				{
					dbCommand.Dispose();
				}

				if(reader != null)
				{
					reader.Close();
				}

				if (dbConnection != null)
				{
					dbConnection.Close();
				}
			}
			logger.debug("Exiting MvDepositDaoSql().getMvDepositListByDepositDt()");
			return mvDepositDtoList;
        }

        /// <summary>
        /// Returns one page of per-deposit pay-type totals for a deposit date as a DataSet.
        /// totalCount works as in getDepositDetailsForReprint: -1 asks for a count, which is
        /// written back.
        /// </summary>
        public DataSet getMvDepositListByDepositDtForFeeCodeDistribution(DateTime depositDt, int CurrentIndex, int BlockSize, String SortExpression, SortDirection direction, ref int totalCount)
        {
            logger.debug("Entering MvDepositDaoSql().getMvDepositListByDepositDtForFeeCodeDistribution()");
            DataSet ds = new DataSet();
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader reader = null;
            IDbDataAdapter adapter = null;
            // Computed before the try, so it is ready for givePaged. Any value other than ASC
            // means DESC.
            string directionString = direction == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_DEPOSITE_BY_DATE);

                IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                adapter = _daoImpl.CreateIDbDataAdapter();
                // The parameter is populated but not added to dbCommand. The array is handed to
                // the paging calls instead, which build their own commands from it.
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[0], "DEPOSIT_DT", depositDt);

                // Counting runs only on the first request. Later pages reuse the total the caller
                // passes back.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(dbConnection, dataParameterArray, SQL_GET_DEPOSITE_BY_DATE);
                }

                // The statement carries its own GROUP BY. The sort expression chosen by the caller
                // must therefore name one of its output columns, such as DEP_ID or
                // TotalDepositAmtUSD.
                adapter.SelectCommand = _daoImpl.givePaged(dbConnection, dataParameterArray, SQL_GET_DEPOSITE_BY_DATE, CurrentIndex, BlockSize, SortExpression, directionString, totalCount);
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvDepositDaoSql().getMvDepositListByDepositDtForFeeCodeDistribution():" + e);
                throw new Exception("Exception in MvDepositDaoSql().getMvDepositListByDepositDtForFeeCodeDistribution():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }

                if (reader != null)
                {
                    reader.Close();
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting MvDepositDaoSql().getMvDepositListByDepositDtForFeeCodeDistribution()");
            return ds;
        }

        /// <summary>
        /// Same paging flow as getMvDepositListByDepositDtForFeeCodeDistribution, but totals are
        /// merged per business date and location rather than per deposit. Its log messages carry
        /// the other method's name.
        /// </summary>
        public DataSet getMvDepositListByDepositGroupByDtForFeeCodeDistribution(DateTime depositDt, int CurrentIndex, int BlockSize, String SortExpression, SortDirection direction, ref int totalCount)
        {
            logger.debug("Entering MvDepositDaoSql().getMvDepositListByDepositDtForFeeCodeDistribution()");
            DataSet ds = new DataSet();
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader reader = null;
            IDbDataAdapter adapter = null;
            string directionString = direction == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                // Uses the grouping without DEP_ID, so the row count, and therefore totalCount,
                // can be smaller than for the per-deposit variant on the same date.
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_DEPOSITE_GROUPBY_DATE);

                IDbDataParameter[] dataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                adapter = _daoImpl.CreateIDbDataAdapter();
                _daoImpl.PopulateIDbDataParameter(dataParameterArray[0], "DEPOSIT_DT", depositDt);

                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(dbConnection, dataParameterArray, SQL_GET_DEPOSITE_GROUPBY_DATE);
                }

                // Page boundaries and sorting apply to the merged rows. A sort on DEP_ID is not
                // possible here because that column is not selected.
                adapter.SelectCommand = _daoImpl.givePaged(dbConnection, dataParameterArray, SQL_GET_DEPOSITE_GROUPBY_DATE, CurrentIndex, BlockSize, SortExpression, directionString, totalCount);
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvDepositDaoSql().getMvDepositListByDepositDtForFeeCodeDistribution():" + e);
                throw new Exception("Exception in MvDepositDaoSql().getMvDepositListByDepositDtForFeeCodeDistribution():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }

                if (reader != null)
                {
                    reader.Close();
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting MvDepositDaoSql().getMvDepositListByDepositDtForFeeCodeDistribution()");
            return ds;
        }
        #endregion
    }
}
