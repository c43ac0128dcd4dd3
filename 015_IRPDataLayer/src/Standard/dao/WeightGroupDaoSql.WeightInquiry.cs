/*
 * Reads weight rows and weight-group rows from the database for audit, inquiry, search and an
 * existence check, and maps each row into a DTO. Every method follows the same path: it records
 * its inputs in a dictionary used only for error logging, gets a connection from _daoImpl, builds
 * a command from SQL text, creates and fills named parameters, attaches them, reads the rows, and
 * then closes the reader, command and connection in a finally block. Any failure is logged as
 * fatal along with those inputs and rethrown inside a new Exception that keeps the original as its
 * inner exception. The list methods return an empty array when no rows match.
 * fetchWeightGroupForInquiry returns null in that case, and the existence check returns false.
 * commonSearchWeightGroup builds its WHERE clause at run time, so its clause-building chain and
 * its parameter-filling chain must stay in step.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
	/// <summary>
	/// DAO class WeightGroupDaoSql to fetch data from database and also persist data to database.
	/// </summary>
	/// <remarks>
	/// <para>
	/// All methods in this class throws <c>System.Exception</c> which is either a business or application exception.
	/// </para>
	/// </remarks>
	public partial class WeightGroupDaoSql:BasicDao,WeightGroupDao
	{
		#region all public methods should be added here

		/// <summary>
		/// Returns every row the audit query yields for one account, fleet and fleet expiry year
		/// and month, each copied field by field into a new WeightDto. It returns an empty array
		/// when the query finds nothing.
		/// </summary>
		public WeightDto[] fetchWeightForAudit(int accountNbr,short fleetNbr,short fleetExpCcYy,short fleetExpMm)
		{
			logger.debug("Entering WeightGroupDaoSql.fetchWeightForAudit()");
			IDbConnection cn = null;
			IDbCommand sc = null;
			IDataReader rs = null;
			WeightDto weightRecord = null;
			ArrayList ret_resultset = new ArrayList();
            // This dictionary only feeds the fatal log message, so a failure shows the inputs that
            // caused it. Dictionary.Add throws on a duplicate key, so each key here must stay
            // unique.
            Dictionary<String, Object> variables = new Dictionary<String, Object>();
            variables.Add("accountNbr", accountNbr);
            variables.Add("fleetNbr", fleetNbr);
            variables.Add("fleetExpCcYy", fleetExpCcYy);
            variables.Add("fleetExpMm", fleetExpMm);
           
			try
			{
				cn = _daoImpl.getDatabaseConnection();
				sc = _daoImpl.CreateIDbCommand(cn,SQL_FETCH_WGT_GRP_FOR_AUDIT);

				// Asks for exactly four parameter slots, and indexes 0 to 3 are filled below.
				// Adding a filter means raising this count and filling the new slot, or the array
				// index runs past the end.
				IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(sc,4);

				// The names follow the same naming as the @-placeholders that
				// commonSearchWeightGroup writes into its own query text, such as @ACCOUNT_NBR_IN.
				// The values are passed as typed arguments rather than pasted into the SQL.
				_daoImpl.PopulateIDbDataParameter(prams[0],"ACCOUNT_NBR_IN",accountNbr);
				_daoImpl.PopulateIDbDataParameter(prams[1],"FL_NBR_IN", fleetNbr);
				_daoImpl.PopulateIDbDataParameter(prams[2],"FL_EXP_CCYY_IN",fleetExpCcYy);
				_daoImpl.PopulateIDbDataParameter(prams[3],"FL_EXP_MM_IN",fleetExpMm);
				
				// Attaches the slots in array order, which is the order they were filled above.
				for (int i = 0; i < prams.Length; i++) {
					sc.Parameters.Add(prams[i]);
				}

				rs = sc.ExecuteReader();

				// Each Read moves to the next row and returns false after the last one. A query
				// with no rows skips the loop and leaves the list empty.
				while (rs.Read()) {
					
					weightRecord = new WeightDto();

					weightRecord.setAccountNbr(_daoImpl.getIntValue(rs,"ACCOUNT_NBR"));
					weightRecord.setFltNbr(_daoImpl.getShortValue(rs,"FL_NBR"));
					weightRecord.setWgtGroupNbr(_daoImpl.getIntValue(rs,"WGT_GROUP_NBR"));
					weightRecord.setJuris(_daoImpl.getStringValue(rs,"JUR"));
					weightRecord.setFltExpCcYy(_daoImpl.getShortValue(rs,"FL_EXP_CCYY"));
					weightRecord.setFltExpMm(_daoImpl.getShortValue(rs,"FL_EXP_MM"));
					weightRecord.setSupNbr(_daoImpl.getShortValue(rs,"SUP_NBR"));
					weightRecord.setWgtQ(_daoImpl.getIntValue(rs,"WGT_LBS"));
					// OLD_WGT_LBS is read twice and copied only when it is non-zero. A zero value
					// leaves the DTO's old weight at whatever value a new WeightDto starts with.
					if (_daoImpl.getIntValue(rs, "OLD_WGT_LBS") != 0)
					{
						weightRecord.setOldWgtQ(_daoImpl.getIntValue(rs,"OLD_WGT_LBS"));
					}
					weightRecord.setLastUpdTs(_daoImpl.getDateTimeValue(rs,"LAST_UPD_TS"));
					weightRecord.setLastUpdUserId(_daoImpl.getStringValue(rs,"LAST_UPD_USERID"));

					ret_resultset.Add(weightRecord);
				}

			} 
			catch (Exception e) 
			{
				// The log line carries the serialized inputs and the full exception text. The
				// rethrown Exception keeps e as its InnerException, so callers can still reach the
				// database error.
				logger.fatal("Exception in  WeightGroupDaoSql.fetchWeightForAudit() -Data[" + SerializationUtil.GiveStringOfParas(variables) + "] Exception @ " + e);
				throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightForAudit() @ "+e.Message, e);
			} 
			finally 
			{
				// Runs on success and on failure. The null checks cover a failure partway through:
				// if getDatabaseConnection throws, all three are still null and nothing is closed;
				// if ExecuteReader throws, the connection and command are closed but there is no
				// reader.
				if (cn!=null) cn.Close();
				if (rs!=null) rs.Close();
				if (sc!=null) sc.Dispose();    
			}
			logger.debug("Exiting WeightGroupDaoSql.fetchWeightForAudit()");

			// TrimToSize drops spare capacity. ToArray(typeof(WeightDto)) builds a typed array,
			// which works because the loop adds only WeightDto instances.
			ret_resultset.TrimToSize();

			return (WeightDto[])ret_resultset.ToArray(typeof(WeightDto));
		}

		/// <summary>
		/// Same read as fetchWeightForAudit, but with a fifth filter on the weight group number.
		/// Each row also gets its kilogram weights and office id.
		/// </summary>
		public WeightDto[] fetchWeightForInquiry(int accountNbr,short fleetNbr, short fleetExpCcYy, short fleetExpMm, int weightgrpNbr)
		{
			logger.debug("Entering WeightGroupDaoSql.fetchWeightForInquiry()");
			IDbConnection cn = null;
			IDbCommand sc = null;
			IDataReader rs = null;
			WeightDto weightRecord = null;
			ArrayList ret_resultset = new ArrayList();
            Dictionary<String, Object> variables = new Dictionary<String, Object>();
            variables.Add("accountNbr", accountNbr);
            variables.Add("fleetNbr", fleetNbr);
            variables.Add("fleetExpCcYy", fleetExpCcYy);
            variables.Add("fleetExpMm", fleetExpMm);
            variables.Add("weightgrpNbr", weightgrpNbr);

			try
			{
				cn = _daoImpl.getDatabaseConnection();
				sc = _daoImpl.CreateIDbCommand(cn,SQL_FETCH_WGT_FOR);

				// Five slots are used here: the four period keys plus WGT_GROUP_NBR_IN at index 4.
				IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(sc,5);

				_daoImpl.PopulateIDbDataParameter(prams[0],"ACCOUNT_NBR_IN",accountNbr);
				_daoImpl.PopulateIDbDataParameter(prams[1],"FL_NBR_IN",fleetNbr);
				_daoImpl.PopulateIDbDataParameter(prams[2],"FL_EXP_CCYY_IN", fleetExpCcYy);
				_daoImpl.PopulateIDbDataParameter(prams[3],"FL_EXP_MM_IN", fleetExpMm);
				_daoImpl.PopulateIDbDataParameter(prams[4],"WGT_GROUP_NBR_IN", weightgrpNbr);
                
				for (int i = 0; i < prams.Length; i++) {
					sc.Parameters.Add(prams[i]);
				}

				rs = sc.ExecuteReader();

				while (rs.Read()) {
					weightRecord = new WeightDto();

					weightRecord.setAccountNbr(_daoImpl.getIntValue(rs,"ACCOUNT_NBR"));
					weightRecord.setFltNbr(_daoImpl.getShortValue(rs,"FL_NBR"));
					weightRecord.setWgtGroupNbr(_daoImpl.getIntValue(rs,"WGT_GROUP_NBR"));
					weightRecord.setJuris(_daoImpl.getStringValue(rs,"JUR"));
					weightRecord.setFltExpCcYy(_daoImpl.getShortValue(rs,"FL_EXP_CCYY"));
					weightRecord.setFltExpMm(_daoImpl.getShortValue(rs,"FL_EXP_MM"));
					weightRecord.setSupNbr(_daoImpl.getShortValue(rs,"SUP_NBR"));
					weightRecord.setWgtQ(_daoImpl.getIntValue(rs,"WGT_LBS"));
					if (_daoImpl.getIntValue(rs, "OLD_WGT_LBS") != 0)
					{
						weightRecord.setOldWgtQ(_daoImpl.getIntValue(rs,"OLD_WGT_LBS"));
					}
					weightRecord.setLastUpdTs(_daoImpl.getDateTimeValue(rs,"LAST_UPD_TS"));
					weightRecord.setLastUpdUserId(_daoImpl.getStringValue(rs,"LAST_UPD_USERID"));

					// Unlike OLD_WGT_LBS above, the kilogram columns and OFFICE_ID are copied as
					// read, with no check for zero.
					weightRecord.OldWgtKgs = _daoImpl.getIntValue(rs, "OLD_WGT_KGS");
					weightRecord.WgtKgs = _daoImpl.getIntValue(rs, "WGT_KGS");
					weightRecord.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");

					ret_resultset.Add(weightRecord);
				}

			} 
			catch (Exception e) 
			{
				logger.fatal("Exception in  WeightGroupDaoSql.fetchWeightForInquiry() -Data[" + SerializationUtil.GiveStringOfParas(variables) + "] Exception @ " + e);
				throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightForInquiry() @ "+e.Message, e);
			} 
			finally 
			{
				if (cn!=null) cn.Close();
				if (rs!=null) rs.Close();
				if (sc!=null) sc.Dispose();    
			}
			logger.debug("Exiting WeightGroupDaoSql.fetchWeightForInquiry()");

			ret_resultset.TrimToSize();

			return (WeightDto[])ret_resultset.ToArray(typeof(WeightDto));
		}

        /// <summary>
        /// Adds a supplement number to the account, fleet, expiry and weight group keys. Row
        /// mapping is handed to _weightGroupSelectionDao.rsToDto, so the DTO's fields follow that
        /// shared mapper rather than the field-by-field copy used in the two methods above.
        /// </summary>
        public WeightDto[] fetchWeightInquiryUsingSuppNbr(int accountNbr, short fleetNbr, short fltExpYear, short fltExpMM, short supNbr , int weightgrpNbr)
        {
            logger.debug("Entering WeightGroupDaoSql.fetchWeightInquiryUsingSuppNbr()");
            IDbConnection cn = null;
            IDbCommand sc = null;
            IDataReader rs = null;
            WeightDto weightRecord = null;
            ArrayList ret_resultset = new ArrayList();
            Dictionary<String, Object> variables = new Dictionary<String, Object>();
            variables.Add("accountNbr", accountNbr);
            variables.Add("fleetNbr", fleetNbr);
            variables.Add("fltExpYear", fltExpYear);
            variables.Add("fltExpMM", fltExpMM);
            variables.Add("supNbr", supNbr);
            variables.Add("weightgrpNbr", weightgrpNbr);

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                sc = _daoImpl.CreateIDbCommand(cn, SQL_FETCH_WGT_FOR_INQUIRY_USING_SUP_NBR);

                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(sc, 6);

                _daoImpl.PopulateIDbDataParameter(prams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(prams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(prams[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(prams[3], "FL_EXP_MM", fltExpMM);
                _daoImpl.PopulateIDbDataParameter(prams[4], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(prams[5], "WGT_GROUP_NBR_IN", weightgrpNbr);

                // Clears the command's parameter collection before the six slots are attached, so
                // it ends up holding only these six.
                sc.Parameters.Clear();

                for (int i = 0; i < prams.Length; i++)
                {
                    sc.Parameters.Add(prams[i]);
                }

                rs = sc.ExecuteReader();

                while (rs.Read())
                {
                    // Read has just returned true, so the reader is positioned on a row when the
                    // mapper is called. Each row becomes a separate DTO.
                    weightRecord = _weightGroupSelectionDao.rsToDto(rs);

                    ret_resultset.Add(weightRecord);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchWeightInquiryUsingSuppNbr() -Data[" + SerializationUtil.GiveStringOfParas(variables) + "] Exception @ " + e);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightInquiryUsingSuppNbr() @ " + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (rs != null) rs.Close();
                if (sc != null) sc.Dispose();
            }
            logger.debug("Exiting WeightGroupDaoSql.fetchWeightInquiryUsingSuppNbr()");

            ret_resultset.TrimToSize();

            return (WeightDto[])ret_resultset.ToArray(typeof(WeightDto));
        }

        /// <summary>
        /// Takes only the account, fleet and weight group number, with no expiry or supplement
        /// values. Rows are mapped through the same shared rsToDto as
        /// fetchWeightInquiryUsingSuppNbr.
        /// </summary>
        public WeightDto[] fetchWeightInquiry(int accountNbr, short fleetNbr, int weightgrpNbr)
        {
            logger.debug("Entering WeightGroupDaoSql.fetchWeightInquiry()");
            IDbConnection cn = null;
            IDbCommand sc = null;
            IDataReader rs = null;
            WeightDto weightRecord = null;
            ArrayList ret_resultset = new ArrayList();
            Dictionary<String, Object> variables = new Dictionary<String, Object>();
            variables.Add("accountNbr", accountNbr);
            variables.Add("fleetNbr", fleetNbr);
            variables.Add("weightgrpNbr", weightgrpNbr);

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                sc = _daoImpl.CreateIDbCommand(cn, SQL_FETCH_WGT_FOR_INQUIRY);

                // Three slots for the three keys. The Clear below runs before they are attached,
                // as in the supplement variant.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(sc, 3);

                _daoImpl.PopulateIDbDataParameter(prams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(prams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(prams[2], "WGT_GROUP_NBR_IN", weightgrpNbr);

                sc.Parameters.Clear();

                for (int i = 0; i < prams.Length; i++)
                {
                    sc.Parameters.Add(prams[i]);
                }

                rs = sc.ExecuteReader();

                while (rs.Read())
                {
                    weightRecord = _weightGroupSelectionDao.rsToDto(rs);

                    ret_resultset.Add(weightRecord);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchWeightInquiry() -Data[" + SerializationUtil.GiveStringOfParas(variables) + "] Exception @ " + e);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightInquiry() @ " + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (rs != null) rs.Close();
                if (sc != null) sc.Dispose();
            }
            logger.debug("Exiting WeightGroupDaoSql.fetchWeightInquiry()");

            ret_resultset.TrimToSize();

            return (WeightDto[])ret_resultset.ToArray(typeof(WeightDto));
        }

        /// <summary>
        /// Returns one WeightGroupDto built by this class's rsToDto from the first row of the
        /// weight-group query, or null when the query returns no row.
        /// </summary>
        public WeightGroupDto fetchWeightGroupForInquiry(int carrierAcNbr, short fleetNbr, int weightGroupNbr)
        {
            logger.debug("entering WeightGroupDaoSql.fetchWeightGroupForInquiry()");
            IDbConnection cn = null;
            IDbCommand sc = null;
            IDataReader rs = null;
            WeightGroupDto weightGroup = null;
            Dictionary<String, Object> variables = new Dictionary<String, Object>();
            variables.Add("carrierAcNbr", carrierAcNbr);
            variables.Add("fleetNbr", fleetNbr);
            variables.Add("weightGroupNbr", weightGroupNbr);

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                sc = _daoImpl.CreateIDbCommand(cn, SQL_FETCH_WEIGHT_GRP);

                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(sc, 3);

                _daoImpl.PopulateIDbDataParameter(prams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(prams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(prams[2], "WGT_GROUP_NBR_IN", weightGroupNbr);

                for (int i = 0; i < prams.Length; i++)
                {
                    sc.Parameters.Add(prams[i]);
                }

                rs = sc.ExecuteReader();

                // Uses if rather than while, so only the first row is mapped and any further rows
                // are ignored.
                if (rs.Read())
                {
                    weightGroup = rsToDto(rs);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchWeightGroupForInquiry() -Data[" + SerializationUtil.GiveStringOfParas(variables) + "] Exception @ " + e);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightGroupForInquiry() @ " + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (rs != null) rs.Close();
                if (sc != null) sc.Dispose();
            }
            logger.debug("Exiting WeightGroupDaoSql.fetchWeightGroupForInquiry()");


            // Still null if no row was found, so callers must check for null before using the
            // result.
            return weightGroup;
        }

        /// <summary>
        /// Searches fleet table A joined to weight-group table B on account, fleet number and
        /// expiry year. Each filter argument is applied only when it is greater than zero, or
        /// non-blank for the name. Passing zero for every number and a blank name therefore adds no
        /// filters and returns every joined row.
        /// </summary>
        public WgtGroupSearchDto[] commonSearchWeightGroup(int accountNo,
                                                short fleetNo,
                                                short fleetExpYear,
                                                int weightGroupNo,
                                                int tin,
                                                int usdotNo,
                                                String acronymRegName)
        {
            logger.debug("Entering WeightGroupDaoSql.commonSearchWeightGroup()");
            IDbConnection cn = null;
            IDbCommand sc = null;
            IDataReader rs = null;
            List<WgtGroupSearchDto> retWeightGroupResult = new List<WgtGroupSearchDto>();
            // The base text ends after the last join condition with a trailing space, so the
            // filter clauses appended below follow it directly. SCHEMA_TRANS is prefixed to both
            // table names.
            String query = "SELECT B.ACCOUNT_NBR,                             \r\n                       " +
                            "B.FL_EXP_CCYY,                               \r\n                       " +
                            "B.FL_EXP_MM,                                 \r\n                       " +
                            "B.FL_NBR,                                    \r\n                       " +
                            "B.LAST_UPD_TS,                               \r\n                       " +
                            "B.LAST_UPD_USERID,                           \r\n                       " +
                            "B.MAX_GROSS_WGT_LBS,                             \r\n                       " +
                            "B.OLD_MAX_GROSS_WGT_LBS,                         \r\n                       " +
                            "B.SUP_NBR,                                   \r\n                       " +
                            "B.WGT_GROUP_NBR,                             \r\n                       " +
                            "B.WGT_GROUP_TYPE_IND,                        \r\n                       " +
                            "A.TIN,                                       \r\n                       " +
                            "A.REGISTRANT_NAME,                           \r\n                       " +
                            "A.REG_SHORT_NAME,                            \r\n                       " +
                            "A.USDOT_NBR                                  \r\n                 " +
                            "FROM " + SCHEMA_TRANS + ".MCS_IR_FL A," + SCHEMA_TRANS + ".MCS_IR_WGT_GROUP B \r\n                 " +
                            "WHERE \r\n                 " +
                            "A.ACCOUNT_NBR = B.ACCOUNT_NBR \r\n                 " +
                            "AND A.FL_NBR = B.FL_NBR \r\n                 " +
                            "AND A.FL_EXP_CCYY = B.FL_EXP_CCYY ";
            Dictionary<String, Object> variables = new Dictionary<String, Object>();
            variables.Add("accountNo", accountNo);
            variables.Add("fleetNo", fleetNo);
            variables.Add("fleetExpYear", fleetExpYear);
            variables.Add("weightGroupNo", weightGroupNo);
            variables.Add("tin", tin);
            variables.Add("usdotNo", usdotNo);
            variables.Add("acronymRegName", acronymRegName);
            try
            {
                // inputParamNbr counts the filters switched on, so the parameter array gets one
                // slot per placeholder. Example: accountNo = 100 and tin = 5, with every other
                // number 0 and a blank name, adds two clauses, and inputParamNbr ends at 2.
                int inputParamNbr = 0;
                if (accountNo > 0)
                {
                    // The account clause is appended here with its own AND. Every later clause
                    // goes through ConcateSqlQueryUtil.concateSqlQuery, which decides how it is
                    // joined onto the text.
                    query = query + "AND B.ACCOUNT_NBR = @ACCOUNT_NBR_IN ";
                    inputParamNbr++;
                }
                if (fleetNo > 0)
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, "  B.FL_NBR = @FL_NBR_IN ");
                    inputParamNbr++;
                }
                if (fleetExpYear > 0)
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, "  B.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    inputParamNbr++;
                }
                if (weightGroupNo > 0)
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, "  B.WGT_GROUP_NBR = @WGT_GROUP_NBR_IN ");
                    inputParamNbr++;
                }
                if (tin > 0)
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, "  A.TIN = @TIN_IN ");
                    inputParamNbr++;
                }
                if (usdotNo > 0 )
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, "  A.USDOT_NBR = @USDOT_NBR_IN ");
                    inputParamNbr++;
                }
                // The name filter uses LIKE with the caller's string passed unchanged as the
                // parameter value, so any pattern characters must come from the caller. The
                // placeholder is named REG_SHORT_NAME_IN, but the column compared is
                // REGISTRANT_NAME.
                if (StringUtil.isNotBlank(acronymRegName))
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " A.REGISTRANT_NAME LIKE @REG_SHORT_NAME_IN  ");
                    inputParamNbr++;
                }
                cn = _daoImpl.getDatabaseConnection();
                sc = _daoImpl.CreateIDbCommand(cn, query);
                // index walks the slots in the same order as the clause chain above. Both chains
                // must test identical conditions, or index runs past the array or leaves a slot
                // unfilled. In the example above, prams[0] gets ACCOUNT_NBR_IN and prams[1] gets
                // TIN_IN.
                int index = 0;
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(sc, inputParamNbr);

                if (accountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[index], "ACCOUNT_NBR_IN", accountNo);
                    index++;
                }
                if (fleetNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[index], "FL_NBR_IN", fleetNo);
                    index++;
                }
                if (fleetExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[index], "FL_EXP_CCYY_IN", fleetExpYear);
                    index++;
                }
                if (weightGroupNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[index], "WGT_GROUP_NBR_IN", weightGroupNo);
                    index++;
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[index], "TIN_IN", tin);
                    index++;
                }
                if (usdotNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[index], "USDOT_NBR_IN", usdotNo);
                    index++;
                }
                if (StringUtil.isNotBlank(acronymRegName))
                {
                    _daoImpl.PopulateIDbDataParameter(prams[index], "REG_SHORT_NAME_IN", acronymRegName);
                    index++;
                }
                // prams.Length equals inputParamNbr, so only the filled slots are attached. With
                // no filters the array is empty and the command runs without parameters.
                for (int i = 0; i < prams.Length; i++)
                {
                    sc.Parameters.Add(prams[i]);
                }

                rs = sc.ExecuteReader();

                while (rs.Read())
                {
                    // Only eight of the selected columns are copied. LAST_UPD_TS, the gross-weight
                    // columns, SUP_NBR, WGT_GROUP_TYPE_IND and REG_SHORT_NAME are read by the
                    // query but not placed in the result.
                    WgtGroupSearchDto weightGroupRecord = new WgtGroupSearchDto();
                    weightGroupRecord.setCarrierAcNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                    weightGroupRecord.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                    weightGroupRecord.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                    weightGroupRecord.setRegistrantName(_daoImpl.getStringValue(rs, "REGISTRANT_NAME"));
                    weightGroupRecord.setWgtGroupNbr(_daoImpl.getIntValue(rs, "WGT_GROUP_NBR"));
                    weightGroupRecord.setTin(_daoImpl.getIntValue(rs, "TIN"));
                    weightGroupRecord.setUsdotNbr(_daoImpl.getIntValue(rs, "USDOT_NBR"));
                    weightGroupRecord.setFltExpMonth(_daoImpl.getShortValue(rs, "FL_EXP_MM"));

                    retWeightGroupResult.Add(weightGroupRecord);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.commonSearchWeightGroup() -Data[" + SerializationUtil.GiveStringOfParas(variables) + "] Exception @ " + e);
                throw new Exception("Exception @ WeightGroupDaoSql.commonSearchWeightGroup() @ " + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (rs != null) rs.Close();
                if (sc != null) sc.Dispose();
            }
            logger.debug("Exiting WeightGroupDaoSql.commonSearchWeightGroup()");

            // List.ToArray gives an empty array when nothing matched, never null.
            return retWeightGroupResult.ToArray();
        }

        /// <summary>
        /// Runs the existence query with six keys and returns true when it yields at least one row.
        /// The row's contents are never read.
        /// </summary>
        public bool isWeightGroupExistsOnlyInCurrentSupplements(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int weightGroupNo)
        {
            logger.debug("Entering WeightGroupDaoSql.isWeightGroupExistsOnlyInCurrentSupplements()");
            IDbConnection cn = null;
            IDbCommand sc = null;
            IDataReader rs = null;
            bool weightGroupExists = false;
            Dictionary<String, Object> variables = new Dictionary<String, Object>();
            variables.Add("accountNo", accountNo);
            variables.Add("fltNo", fltNo);
            variables.Add("fltExpYear", fltExpYear);
            variables.Add("fltExpMonth", fltExpMonth);
            variables.Add("suppNo", suppNo);
            variables.Add("weightGroupNo", weightGroupNo);
            try
            {
                cn = _daoImpl.getDatabaseConnection();
                sc = _daoImpl.CreateIDbCommand(cn, IS_WEIGHT_GROUP_NO_EXISTS_IN_PREVIOUS_SUPPLEMENTS);
                // Six slots for the six keys, filled in the same order as the method's parameters.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(sc, 6);

                _daoImpl.PopulateIDbDataParameter(prams[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(prams[1], "FL_NBR_IN", fltNo);
                _daoImpl.PopulateIDbDataParameter(prams[2], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(prams[3], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(prams[4], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(prams[5], "WGT_GROUP_NBR_IN", weightGroupNo);

                for (int i = 0; i < prams.Length; i++)
                {
                    sc.Parameters.Add(prams[i]);
                }

                rs = sc.ExecuteReader();

                // A single Read is enough to answer the question. It returns false on an empty
                // result, which leaves weightGroupExists false.
                if (rs.Read())
                {
                    weightGroupExists = true;
                }
            }
            catch (Exception e)
            {
                // Unlike the other methods, this log line uses only e.Message in its text and
                // passes the exception to logger.fatal as a separate argument.
                logger.fatal("Exception in WeightGroupDaoSql.isWeightGroupExistsOnlyInCurrentSupplements()"
                           + "-Data[" + SerializationUtil.GiveStringOfParas(variables) + "]" +
                           "@" + e.Message, e);
                throw new Exception("Exception in WeightGroupDaoSql.isWeightGroupExistsOnlyInCurrentSupplements()"
                + "@" + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (rs != null) rs.Close();
                if (sc != null) sc.Dispose();
            }
            logger.debug("Exiting WeightGroupDaoSql.isWeightGroupExistsOnlyInCurrentSupplements()");

            return weightGroupExists;
        }
		#endregion all public methods should be added here
	}
}
