/*
 * Runs client searches, address lookups and log clean-up deletes for the enterprise client data
 * layer against a relational database through the shared `_daoImpl` helper. Each method gets a
 * connection, builds a command from a SQL constant or from a query assembled at run time, fills a
 * parameter array, runs a reader and maps rows to DTOs with the class's `rsTo...` mappers. The
 * multi-field searches append one `AND` fragment per supplied criterion and count them, then bind
 * parameters in the same order, so the counted size and the filled slots match. Errors are logged
 * and rethrown wrapped in a plain `Exception`, and every method releases its reader, command and
 * connection in `finally`.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql {


	public partial class EntClientDaoSql : BasicDao, EntClientDao {

		/// <summary>
		/// Returns the business client for an account number and last-update timestamp, mapping
		/// only the first row with `rstoBusDto`; returns null when no row matches.
		/// </summary>
		public BusinessClientDto getBusinessClientDtoByCanAndLastUpdTs(int can, DateTime lastUpdTs) {
			logger.debug("Entering of EntClientDaoSql.getBusinessClientDtoByCanAndLastUpdTs() ");

			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			BusinessClientDto busDto = null;

			try {
				conn = _daoImpl.getDatabaseConnection();

				cmd = _daoImpl.CreateIDbCommand(conn, GET_BUS_CLIENT_DTO_BY_CAN_AND_LAST_UPD_TS);
				// The parameter array is sized for exactly the two values populated below; `j++`
				// fills slot 0 with CAN and slot 1 with LAST_UPD_TS.
				IDbDataParameter[] @params = _daoImpl.CreateIDbDataParameter(cmd, 2);

				int j = 0;
				_daoImpl.PopulateIDbDataParameter(@params[j++], "CAN", can);
				_daoImpl.PopulateIDbDataParameter(@params[j++], "LAST_UPD_TS", lastUpdTs);

				_daoImpl.AddRange(cmd, @params);
				rs = cmd.ExecuteReader();

				if (rs.Read()) {
					busDto = rstoBusDto(rs);
				}
			}
			catch (Exception ex) {
				logger.fatal("Exception in  EntClientDaoSql.getBusinessClientDtoByCanAndLastUpdTs()-" + ex.Message, ex);
				// The original exception is kept as the inner exception, so callers can still
				// reach the provider's error.
				throw new Exception("Exception in EntClientDaoSql.getBusinessClientDtoByCanAndLastUpdTs()-" + ex.Message, ex);
			}
			finally {
				// Each resource is null-checked because an exception can be thrown before it is
				// assigned, for example when the connection fails and `cmd` and `rs` are still
				// null.
				if (rs != null) {
					rs.Close();
				}
				if (cmd != null) {
					cmd.Dispose();
				}
				if (conn != null) {
					conn.Close();
				}
			}

			logger.debug("Exiting from EntClientDaoSql.getBusinessClientDtoByCanAndLastUpdTs() ");
			return busDto;
		}


		/// <summary>
		/// Returns every client row whose CLIENT_TYPE parameter matches `custType`, mapped with
		/// `rsToClientDto`; the list is empty, not null, when nothing matches.
		/// </summary>
		public List<EntClientDto> getMvCustomerDtosByCustType(string custType) {
			logger.debug("Entering in getMvCustomerDtosByCustType.getBusinessClientDtoByCan()");

			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			List<EntClientDto> ClientDtoList = new List<EntClientDto>();

			try {
				conn = _daoImpl.getDatabaseConnection();

				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ALL_CUSTOMER_BY_CUST_TYPE);
				IDbDataParameter[] @params = _daoImpl.CreateIDbDataParameter(cmd, 1);

				int j = 0;
				_daoImpl.PopulateIDbDataParameter(@params[j++], "CLIENT_TYPE", custType);

				_daoImpl.AddRange(cmd, @params);
				rs = cmd.ExecuteReader();

				while (rs.Read()) {
					ClientDtoList.Add(rsToClientDto(rs));
				}
			}
			catch (Exception ex) {
				logger.fatal("Exception in getMvCustomerDtosByCustType.getBusinessClientDtoByCan() : " + ex.Message, ex);
				throw new Exception("Exception in getMvCustomerDtosByCustType.getBusinessClientDtoByCan() : " + ex.Message, ex);
			}
			finally {
				if (rs != null) {
					rs.Close();
				}
				if (cmd != null) {
					cmd.Dispose();
				}
				if (conn != null) {
					conn.Close();
				}
			}

			logger.debug("Ending getMvCustomerDtosByCustType.getBusinessClientDtoByCan()");
			return ClientDtoList;
		}

		/// <summary>
		/// Searches clients by any mix of TIN, USDOT number, account number, business name and DBA
		/// name; numeric criteria count only when greater than zero, and text criteria only when
		/// they are not null or blank after trimming.
		/// </summary>
		public List<EntClientDto> getClientsDetByMultiFields(int tin, int usdotNo, int can, string custNameFirst, string custNameLast) {
			logger.debug("Entering EntClientDaoSql.getClientsDetByMultiFields()");
			List<EntClientDto> custInfoList = new List<EntClientDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			int pIndex = 0;
			EntClientDto clientDto = null;
			try {
				// Every fragment begins with `AND`, so it extends a condition already present in
				// the base query constant rather than starting a `WHERE` clause.
				String SqlQuery = SQL_GET_ALL_CLIENTSDET_BY_MULTI_FIELDS;
				if (tin > 0) {
					SqlQuery = SqlQuery + " AND TIN = @TIN";
					pIndex++;
				}
				if (usdotNo > 0) {
					SqlQuery = SqlQuery + " AND USDOT_NBR = @USDOT_NBR";
					pIndex++;
				}
				if (can > 0) {
					SqlQuery = SqlQuery + " AND B.CAN = @CAN";
					pIndex++;
				}
				// The `custNameFirst` argument filters on BUS_NAME and `custNameLast` filters on
				// DBA_NAME, as a LIKE match.
				if (StringUtil.trimToNull(custNameFirst) != null) {

					SqlQuery = SqlQuery + " AND A.BUS_NAME LIKE @BUS_NAME";
					pIndex++;
				}
				if (StringUtil.trimToNull(custNameLast) != null) {
					SqlQuery = SqlQuery + " AND A.DBA_NAME LIKE @DBA_NAME";
					pIndex++;
				}


				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SqlQuery);

				// `pIndex` holds how many criteria were appended, so the array has one slot per
				// placeholder. Example: tin=5, can=7, the others zero or blank gives pIndex 2, the
				// query gains " AND TIN = @TIN AND B.CAN = @CAN", and slots 0 and 1 get TIN and
				// CAN.
				IDbDataParameter[] @params = _daoImpl.CreateIDbDataParameter(cmd, pIndex);

				int j = 0;
				// These tests must be identical to the ones that built the query and in the same
				// order; if they diverge, a slot is left unfilled or `j` runs past the end of the
				// array.
				if (tin > 0) {
					_daoImpl.PopulateIDbDataParameter(@params[j++], "TIN", tin);
				}
				if (usdotNo > 0) {
					_daoImpl.PopulateIDbDataParameter(@params[j++], "USDOT_NBR", usdotNo);
				}
				if (can > 0) {
					_daoImpl.PopulateIDbDataParameter(@params[j++], "CAN", can);
				}
				if (StringUtil.trimToNull(custNameFirst) != null) {
					// The name is upper-cased before the wildcard helper builds the LIKE pattern,
					// so the stored BUS_NAME values are compared in upper case.
					_daoImpl.PopulateIDbDataParameter(@params[j++], "BUS_NAME", _daoImpl.getNameSearchWildCard(custNameFirst.ToUpper()));
				}
				if (StringUtil.trimToNull(custNameLast) != null) {
					_daoImpl.PopulateIDbDataParameter(@params[j++], "DBA_NAME", _daoImpl.getNameSearchWildCard(custNameLast.ToUpper()));
				}

				_daoImpl.AddRange(cmd, @params);
				rs = cmd.ExecuteReader();
				while (rs.Read()) {
					clientDto = new EntClientDto();
					clientDto = rsToClientDto(rs);
					// Besides the fields mapped by `rsToClientDto`, each row gets a fresh
					// `BusinessClientDto` holding only the BUS_NAME and DBA_NAME columns.
					clientDto.bussClient = new BusinessClientDto();
					clientDto.bussClient.BussName = _daoImpl.getStringValue(rs, "BUS_NAME");
					clientDto.bussClient.dbaName = _daoImpl.getStringValue(rs, "DBA_NAME");
					custInfoList.Add(clientDto);
				}
			}
			catch (Exception e) {
				logger.fatal("Exception in EntClientDaoSql.getClientsDetByMultiFields():" + e);
				throw new Exception("Exception in EntClientDaoSql.getClientsDetByMultiFields():" + e.Message, e);
			}
			finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting EntClientDaoSql.getClientsDetByMultiFields()");
			return custInfoList;
		}

		/// <summary>
		/// Overload that searches by parent RIN, owner RIN, account number, NSC, NSC exemption
		/// number and legal name; numeric criteria count when they are non-zero, so negative values
		/// also filter, and text criteria count when they are non-null and not blank after
		/// trimming.
		/// </summary>
		public List<EntClientDto> getClientsDetByMultiFields(int parentRin, int ownerRin, int accountNo, string nscNo, string nscExemCode, string legalName) {
			logger.debug("Entering EntClientDaoSql.getClientsDetByMultiFields()");
			List<EntClientDto> custInfoList = new List<EntClientDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			int pIndex = 0;
			EntClientDto clientDto = null;
			try {
				string SqlQuery = SQL_GET_ALL_CLIENTSDET_BY_MULTI_FIELDS;
				if (parentRin != 0) {
					SqlQuery = SqlQuery + " AND PARENT_RIN = @PARENT_RIN";
					pIndex++;
				}
				if (ownerRin != 0) {
					SqlQuery = SqlQuery + " AND OWNER_RIN = @OWNER_RIN";
					pIndex++;
				}
				if (accountNo != 0) {
					SqlQuery = SqlQuery + " AND B.CAN = @CAN";
					pIndex++;
				}
				// The null test comes first because `Trim()` on a null string would throw before
				// the blank check could run.
				if (nscNo != null) {
					if (nscNo.Trim() != "") {
						SqlQuery = SqlQuery + " AND NSC= @NSC";
						pIndex++;
					}
				}
				if (nscExemCode != null) {
					if (nscExemCode.Trim() != "") {
						SqlQuery = SqlQuery + " AND NSC_EXMPT_NBR = @NSC_EXMPT_NBR";
						pIndex++;
					}
				}
				if (legalName != null) {
					if (legalName.Trim() != "") {
						SqlQuery = SqlQuery + " AND BUS_NAME LIKE @BUS_NAME";
						pIndex++;
					}
				}

				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SqlQuery);

				IDbDataParameter[] @params = _daoImpl.CreateIDbDataParameter(cmd, pIndex);

				int j = 0;
				if (parentRin != 0) {
					_daoImpl.PopulateIDbDataParameter(@params[j++], "PARENT_RIN", parentRin);
				}
				if (ownerRin != 0) {
					_daoImpl.PopulateIDbDataParameter(@params[j++], "OWNER_RIN", ownerRin);
				}
				if (accountNo != 0) {
					_daoImpl.PopulateIDbDataParameter(@params[j++], "CAN", accountNo);
				}
				if (nscNo != null) {
					if (nscNo.Trim() != "") {
						// The NSC value is bound untrimmed, so padding spaces around a non-blank
						// value stay in the compared value.
						_daoImpl.PopulateIDbDataParameter(@params[j++], "NSC", nscNo);
					}
				}
				if (nscExemCode != null) {
					if (nscExemCode.Trim() != "") {
						_daoImpl.PopulateIDbDataParameter(@params[j++], "NSC_EXMPT_NBR", nscExemCode);
					}
				}
				if (legalName != null) {
					if (legalName.Trim() != "") {
						// The legal name becomes a prefix pattern. Example: "acme" is bound as
						// "ACME%", which matches any BUS_NAME starting with ACME.
						_daoImpl.PopulateIDbDataParameter(@params[j++], "BUS_NAME", legalName.ToUpper() + "%");
					}
				}

				_daoImpl.AddRange(cmd, @params);
				rs = cmd.ExecuteReader();
				while (rs.Read()) {
					clientDto = new EntClientDto();
					clientDto = rsToClientDto(rs);
					clientDto.bussClient = new BusinessClientDto();
					clientDto.bussClient.BussName = _daoImpl.getStringValue(rs, "BUS_NAME");
					clientDto.bussClient.dbaName = _daoImpl.getStringValue(rs, "DBA_NAME");
					custInfoList.Add(clientDto);
				}
			}
			catch (Exception e) {
				logger.fatal("Exception in EntClientDaoSql.getClientsDetByMultiFields():" + e);
				throw new Exception("Exception in EntClientDaoSql.getClientsDetByMultiFields():" + e.Message, e);
			}
			finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting EntClientDaoSql.getClientsDetByMultiFields()");
			return custInfoList;
		}
		/// <summary>
		/// Looks up one client by any of account number, NSC number and CVOR, mapping only the
		/// first row with `rsToEntClientDto` and returning null when nothing matches.
		/// </summary>
		public EntClientDto getSearchClientBYAccountNoOrNscNoOrCVOR(int accountNo, string nscNo, int cvor) {
			logger.debug("entering EntClientDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOR()");
			EntClientDto clientDto = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			int pIndex = 0;
			string query = SQL_SEARCH_CLIENT_BY_ACOUNTNO_NSCNUMBER_CVOR;
			try {
				if (accountNo > 0) {
					query = query + " AND A.CAN= @CAN";
					pIndex++;
				}
				// The NSC criterion is skipped only when `nscNo` is exactly the empty string;
				// whitespace counts as a value, and the same comparison is repeated when binding
				// so that the two stay in step.
				if (nscNo != "") {
					query = query + " AND A.NSC= @NSCNO";
					pIndex++;
				}
				if (cvor > 0) {
					query = query + " AND A.LEGACY_CUST_ID='C' AND A.LEGACY_CUST_ID= @CVOR";
					pIndex++;
				}
				// The sort is appended after all the filters so that it stays the last clause,
				// whichever criteria were added; it orders by the first selected column.
				query = query + " ORDER BY 1";
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, query);

				IDbDataParameter[] pa = _daoImpl.CreateIDbDataParameter(cmd, pIndex);
				int j = 0;
				if (accountNo > 0) {
					_daoImpl.PopulateIDbDataParameter(pa[j++], "CAN", accountNo);
				}
				if (nscNo != "") {
					_daoImpl.PopulateIDbDataParameter(pa[j++], "NSCNO", nscNo);
				}
				if (cvor > 0) {
					_daoImpl.PopulateIDbDataParameter(pa[j++], "CVOR", cvor);
				}

				_daoImpl.AddRange(cmd, pa);
				rs = cmd.ExecuteReader();
				if (rs.Read()) {
					clientDto = rsToEntClientDto(rs);
				}
			}
			catch (Exception e) {
				logger.fatal("Exception in EntClientDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOR()-" + e.Message, e);
				throw new Exception("Exception in EntClientDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOR()-" + e.Message, e);

			}
			finally {
				if (rs != null) {
					rs.Close();
				}
				if (cmd != null) {
					cmd.Dispose();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting EntClientDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOR()");
			return clientDto;
		}

		/// <summary>
		/// Returns every client matching any combination of account number, NSC, CVOR and legal
		/// name, each row mapped with `rsToEntClientDto`.
		/// </summary>
		public List<EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName) {
			logger.debug("entering EntClientDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");
			EntClientDto entClientDto = null;
			List<EntClientDto> entClientList = new List<EntClientDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			int pIndex = 0;
			int j = 0;
			string query = SQL_SEARCH_CLIENT_BY_ACOUNTNO_NSCNUMBER_CVOR_LEGALNAME;
			try {
				if (accountNo > 0) {
					// Unlike the other searches, the first fragment has no leading `AND`; later
					// fragments add one only when `pIndex > 0`. Example: accountNo=0 and
					// nscNo="X", with no CVOR or name, appends "B.CAN=A.CAN AND A.NSC = @NSC"
					// directly to the base query.
					query = query + "B.CAN=A.CAN AND A.CAN= @CAN";
					pIndex++;
				}
				if (nscNo != "") {
					// Each fragment repeats its own join condition between A and B, so the join is
					// always present whichever criterion comes first.
					query = query + (pIndex > 0 ? " AND " : "") + "B.CAN=A.CAN AND A.NSC = @NSC";
					pIndex++;
				}
				if (cvor > 0) {
					query = query + (pIndex > 0 ? " AND " : "") + "B.CAN=A.CAN AND A.LEGACY_CUST_ID='C' AND A.LEGACY_CUST_ID = @LEGACY_CUST_ID";
					pIndex++;
				}
				if (legalName != "") {
					query = query + (pIndex > 0 ? " AND " : "") + "A.CAN=B.CAN AND  B.BUS_NAME LIKE @BUS_NAME";
					pIndex++;
				}
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, query);

				IDbDataParameter[] pa = _daoImpl.CreateIDbDataParameter(cmd, pIndex);
				if (accountNo > 0) {
					_daoImpl.PopulateIDbDataParameter(pa[j++], "CAN", accountNo);
				}
				if (nscNo != "") {
					_daoImpl.PopulateIDbDataParameter(pa[j++], "NSC", nscNo);
				}
				if (cvor > 0) {
					_daoImpl.PopulateIDbDataParameter(pa[j++], "LEGACY_CUST_ID", cvor);
				}
				if (legalName != "") {
					// Here the legal name is passed to the wildcard helper as given, without the
					// upper-casing the other name searches apply.
					_daoImpl.PopulateIDbDataParameter(pa[j++], "BUS_NAME", _daoImpl.getNameSearchWildCard(legalName));
				}
				_daoImpl.AddRange(cmd, pa);
				rs = cmd.ExecuteReader();

				while (rs.Read()) {
					entClientDto = rsToEntClientDto(rs);
					entClientList.Add(entClientDto);
				}
			}
			catch (Exception e) {
				logger.fatal("Exception in EntClientDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()-" + e.Message, e);
				throw new Exception("Exception in EntClientDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()-" + e.Message, e);
			}
			finally {
				if (rs != null) {
					rs.Close();
				}
				if (cmd != null) {
					cmd.Dispose();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting EntClientDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");
			return entClientList;
		}

		/// <summary>
		/// Finds a client by account name through a wildcard LIKE on BUS_NAME and returns only the
		/// first matching row, or null when there is none.
		/// </summary>
		public EntClientDto searchAccountNameEntClientDao(string AccountName) {
			logger.debug("Entering ClassName().searchAccountNameEntClientDao()");
			EntClientDto entClientDto = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_BY_ACCOUNT_NAME);
				IDbDataParameter[] pa = _daoImpl.CreateIDbDataParameter(cmd, 1);

				int j = 0;
				_daoImpl.PopulateIDbDataParameter(pa[j++], "BUS_NAME", _daoImpl.getNameSearchWildCard(AccountName));
				_daoImpl.AddRange(cmd, pa);
				rs = cmd.ExecuteReader();
				if (rs.Read()) {
					entClientDto = rsToEntClientDto(rs);
				}
			}
			catch (Exception e) {
				logger.fatal("Exception in ClassName().searchAccountNameEntClientDao():" + e);
				throw new Exception("Exception in ClassName().searchAccountNameEntClientDao():" + e.Message, e);
			}
			finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting ClassName().searchAccountNameEntClientDao()");
			return entClientDto;
		}

		/// <summary>
		/// Returns all address rows for the account number, mapped with `rsToAddrDto`, in the order
		/// the query returns them; the list is empty when the account has no addresses.
		/// </summary>
		public List<EntClientAddressDto> getAddressForPaymentReport(int accountNo) {
			logger.debug("Entering ClassName().getAddressForPaymentReport()");
			List<EntClientAddressDto> entAddressList = new List<EntClientAddressDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ADDR_FOR_PAYMENT);
				IDbDataParameter[] pa = _daoImpl.CreateIDbDataParameter(cmd, 1);

				int j = 0;
				_daoImpl.PopulateIDbDataParameter(pa[j++], "CAN", accountNo);
				_daoImpl.AddRange(cmd, pa);
				rs = cmd.ExecuteReader();
				while (rs.Read()) {
					EntClientAddressDto entAddressDto = new EntClientAddressDto();
					entAddressDto = rsToAddrDto(rs);
					entAddressList.Add(entAddressDto);
				}
			}
			catch (Exception e) {
				logger.fatal("Exception in ClassName().getAddressForPaymentReport():" + e);
				throw new Exception("Exception in ClassName().getAddressForPaymentReport():" + e.Message, e);
			}
			finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting ClassName().getAddressForPaymentReport()");
			return entAddressList;
		}

		public int deleteForCleanUpBatch(string query, string fleetExpyear) {
			int i = 0;
			logger.debug("Entering EntClientDaoSql().deleteForCleanUpBatch()");
			List<EntClientAddressDto> entAddressList = new List<EntClientAddressDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try {
				// The `@SCHEMA` token is replaced first; this leaves `@IFTASCHEMA` intact because
				// there the `@` comes before "IFTA", so the second `Replace` still finds its
				// token.
				string SqlQuery = query.Replace("@SCHEMA", BasicDao.SCHEMA)
					.Replace("@IFTASCHEMA", BasicDao.IftaSCHEMA_TRANS);

				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SqlQuery);

				IDbDataParameter[] pa = _daoImpl.CreateIDbDataParameter(cmd, 1);

				int j = 0;
				// The fleet expiry year is bound as a string, exactly as received.
				_daoImpl.PopulateIDbDataParameter(pa[j++], "FL_EXP_CCYY", fleetExpyear);
				_daoImpl.AddRange(cmd, pa);
				rs = cmd.ExecuteReader();
				// The statement is run through `ExecuteReader`, so the count comes from the
				// reader's `RecordsAffected`, which reports the rows changed by a delete
				// statement.
				i = rs.RecordsAffected;
			}
			catch (Exception e) {
				logger.fatal("Exception in EntClientDaoSql().deleteForCleanUpBatch():" + e);
				throw new Exception("Exception in EntClientDaoSql().deleteForCleanUpBatch():" + e.Message, e);
			}
			finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting EntClientDaoSql().deleteForCleanUpBatch()");
			return i;
		}

		/// <summary>
		/// Deletes old rows from one of the named log tables and returns the number of rows
		/// removed; the table name picks the delete statement, while `date` and `Year` decide which
		/// parameters are bound.
		/// </summary>
		public int deleteForCleanUpLog(string tableName, DateTime date, int Year) {
			int i = 0;
			logger.debug("Entering EntClientDaoSql().deleteForCleanUpLog()");
			List<EntClientAddressDto> entAddressList = new List<EntClientAddressDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			string query = string.Empty;
			try {
				conn = _daoImpl.getDatabaseConnection();
				string transLogQuery = DELETE_MCS_TRANS_LOG;
				// Only for the transaction log table, and only when the IFTA application is
				// present, the delete also covers transactions tied to IFTA tax returns.
				if (tableName == IFTA_IRPAccountMergeQueryConstants.TableNames.MCS_TRANS_LOG && Constants.IsIFTAAppPresent) {
					// The added clause selects transactions whose session has a tax return filed
					// before `@FL_EXP_CCYY` with status PAID or CLOS, excluding accounts whose
					// latest client row (highest AC_SEQ_NBR) is flagged NO_PURGE_F 'Y' or has
					// AC_STAT_IND 'R'.
					transLogQuery = transLogQuery + @" OR ( SRVC_TRANS_ID IN (SELECT SRVC_TRANS_ID
                               FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_SRVC_TRANS b
                                      INNER JOIN " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN c
                                              ON b.SESSION_NBR = c.SESSION_NBR
                               WHERE  c.RETURN_YEAR < @FL_EXP_CCYY
                                      AND c.RETURN_STATUS IN ( 'PAID', 'CLOS' )
                                      AND C.CAN NOT IN (SELECT CAN
                                                        FROM   " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_CLIENT d
                                                        WHERE  AC_SEQ_NBR = (SELECT Max(AC_SEQ_NBR)
                                                                             FROM   " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_CLIENT e
                                                                             WHERE  d.CAN = e.CAN)
                                                               AND ( d.NO_PURGE_F = 'Y'
                                                                      OR d.AC_STAT_IND = 'R' ))) )";
				}

				// Each table name constant maps to its own delete statement; only the transaction
				// log can use the extended query built above.
				switch (tableName) {
					case IFTA_IRPAccountMergeQueryConstants.TableNames.MCS_TRANS_LOG:
						query = transLogQuery;
						break;
					case IFTA_IRPAccountMergeQueryConstants.TableNames.MCS_EVENT_LOG:
						query = DELETE_MCS_EVENT_LOG;
						break;
					case IFTA_IRPAccountMergeQueryConstants.TableNames.MCS_USER_ACTIVITY:
						query = DELETE_MCS_USER_ACTIVITY;
						break;
					case IFTA_IRPAccountMergeQueryConstants.TableNames.MCS_EXCEPTION_LOGS:
						query = DELETE_MCS_EXCEPTION_LOGS;
						break;
					case IFTA_IRPAccountMergeQueryConstants.TableNames.UICMASTER:
						query = DELETE_UICMASTER;
						break;
					default:
						query = string.Empty;
						break;
				}

				cmd = _daoImpl.CreateIDbCommand(conn, query);

				// `signTest` counts the parameters to bind; `DateTime.MinValue` means no date was
				// given and a Year of zero or less means no year. Example: a real date with Year 0
				// gives one parameter, LAST_UPD_TS.
				int signTest = 0;
				if (date != DateTime.MinValue) {
					signTest++;
				}
				if (Year > 0) {
					signTest++;
				}

				IDbDataParameter[] pa = _daoImpl.CreateIDbDataParameter(cmd, signTest);

				int j = 0;
				if (date != DateTime.MinValue) {
					_daoImpl.PopulateIDbDataParameter(pa[j++], "LAST_UPD_TS", date);
				}
				if (Year > 0) {
					// The extended transaction-log clause also refers to `@FL_EXP_CCYY`, and that
					// parameter is bound only when `Year` is positive.
					_daoImpl.PopulateIDbDataParameter(pa[j++], "FL_EXP_CCYY", Year);
				}

				_daoImpl.AddRange(cmd, pa);
				rs = cmd.ExecuteReader();
				// As in the batch delete, the affected-row count comes from the reader's
				// `RecordsAffected`.
				i = rs.RecordsAffected;
			}
			catch (Exception e) {
				logger.fatal("Exception in EntClientDaoSql().deleteForCleanUpLog():" + e);
				throw new Exception("Exception in EntClientDaoSql().deleteForCleanUpLog():" + e.Message, e);
			}
			finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting EntClientDaoSql().deleteForCleanUpLog()");
			return i;
		}
	}
}
