/*
 * Inserts enterprise business-client, address and account-history rows, and reads back uid
 * counters, owner addresses and history as a list, a paged DataSet, a single client at a point in
 * time, or address rows. Every method opens its own connection through _daoImpl, builds a command
 * from a named SQL constant, binds named parameters, runs it, and closes the reader and connection
 * in finally. On failure each method logs the exception and rethrows it as a plain Exception whose
 * message starts with the method name, with the original as InnerException. The methods share no
 * state beyond _daoImpl and logger. searchEntHistoryForTree passes its sort column through
 * toSafeSortColumn before concatenating it into SQL text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Utility.Standard.DataLayer.Abstract;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    public partial class EntClientDaoSql : BasicDao, EntClientDao
    {
        /* SAVE ENTERPRISE*/

        public int saveEntBussDto(EntClientDto entClientDto, int can, int uid)
        {
            logger.debug("Entering in EntClientDaoSql.saveEntBussDto() ");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;

            // When can is nonzero, the caller's uid is replaced by the value from
            // getBusClientUidSeq(). When can is 0, the uid passed in is written as UID1 unchanged.
            if (can != 0)
            {
                // This call sits outside the try block, so a failure here reaches the caller
                // without the log entry and wrapping applied below.
                uid = getBusClientUidSeq();
            }
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_BUS_CLIENT);
                // The 33 slots are created up front so each one can be filled by index 0 to 32
                // below. Adding or removing a column means changing this size and the indexes
                // together.
                IDbDataParameter[] parameters = new IDbDataParameter[33];
                for (int i = 0; i < parameters.Length; i++)
                {
                    parameters[i] = command.CreateParameter();
                }

                _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN", can);
                // Most text fields are sent as an empty string when null, so the insert gets ""
                // rather than a null for them. BUS_FAX, LAST_UPD_TS, SRVC_PRVDR_ID, OFFICE_ID,
                // DOB, WORKSTATION_ID and the AP, IRP, IFTA and MOBILE values are passed as they
                // are. A null getBussClient() throws here and is wrapped by the catch.
                _daoImpl.PopulateIDbDataParameter(parameters[1], "BUS_NAME", entClientDto.getBussClient().getBusName() == null ? "" : entClientDto.getBussClient().getBusName());
                _daoImpl.PopulateIDbDataParameter(parameters[2], "BUS_SHORT_NAME", entClientDto.getBussClient().getBusShortName() == null ? "" : entClientDto.getBussClient().getBusShortName());
                _daoImpl.PopulateIDbDataParameter(parameters[3], "BUS_TYPE", entClientDto.getBussClient().getBusType() == null ? "" : entClientDto.getBussClient().getBusType());
                _daoImpl.PopulateIDbDataParameter(parameters[4], "CONTACT_NAME", entClientDto.getBussClient().getContactName() == null ? "" : entClientDto.getBussClient().getContactName());
                // The email is the only field trimmed of surrounding whitespace. A null email
                // still becomes "".
                _daoImpl.PopulateIDbDataParameter(parameters[5], "EMAIL_ADDR", entClientDto.getBussClient().getEmailId() == null ? "" : entClientDto.getBussClient().getEmailId().Trim());
                _daoImpl.PopulateIDbDataParameter(parameters[6], "BUS_PHONE", entClientDto.getBussClient().getBusPhone() == null ? "" : entClientDto.getBussClient().getBusPhone());
                _daoImpl.PopulateIDbDataParameter(parameters[7], "BUS_PHONE_EXT", entClientDto.getBussClient().getBusPhoneExt() == null ? "" : entClientDto.getBussClient().getBusPhoneExt());
                _daoImpl.PopulateIDbDataParameter(parameters[8], "BUS_FAX", entClientDto.getBussClient().getBusFax());
                _daoImpl.PopulateIDbDataParameter(parameters[9], "LAST_UPD_TS", entClientDto.bussClient.lastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[10], "LAST_UPD_USERID", entClientDto.bussClient.getLastUpdUserId() == null ? "" : entClientDto.bussClient.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(parameters[11], "E_FILER_F", entClientDto.getBussClient().getEfiler() == null ? "" : entClientDto.getBussClient().getEfiler());
                _daoImpl.PopulateIDbDataParameter(parameters[12], "SRVC_PRVDR_ID", entClientDto.getBussClient().getSrvcProviderId());
                _daoImpl.PopulateIDbDataParameter(parameters[13], "OFFICE_ID", entClientDto.bussClient.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[14], "DBA_NAME", entClientDto.bussClient.dbaName == null ? "" : entClientDto.bussClient.dbaName);
                // UID1 carries either the caller's uid or the sequence value chosen above,
                // depending on can.
                _daoImpl.PopulateIDbDataParameter(parameters[15], "UID1", uid);
                _daoImpl.PopulateIDbDataParameter(parameters[16], "DBA_SHORT_NAME", entClientDto.bussClient.DbaShortName == null ? "" : entClientDto.bussClient.DbaShortName);
                _daoImpl.PopulateIDbDataParameter(parameters[17], "CELL_PHONE", entClientDto.bussClient.cellNo == null ? "" : entClientDto.bussClient.cellNo);
                _daoImpl.PopulateIDbDataParameter(parameters[18], "CELL_PHONE_CARRIER", entClientDto.bussClient.CellPhoneCarrier == null ? "" : entClientDto.bussClient.CellPhoneCarrier);
                _daoImpl.PopulateIDbDataParameter(parameters[19], "DOB", entClientDto.bussClient.Dob);
                _daoImpl.PopulateIDbDataParameter(parameters[20], "GENDER", entClientDto.bussClient.gender == null ? "" : entClientDto.bussClient.gender);
                _daoImpl.PopulateIDbDataParameter(parameters[21], "NAME_CHNG_COND_F", entClientDto.bussClient.Ncc == null ? "" : entClientDto.bussClient.Ncc);
                _daoImpl.PopulateIDbDataParameter(parameters[22], "FIRST_NAME", entClientDto.bussClient.FirstName == null ? "" : entClientDto.bussClient.FirstName);
                _daoImpl.PopulateIDbDataParameter(parameters[23], "MIDDLE_NAME", entClientDto.bussClient.MiddleName == null ? "" : entClientDto.bussClient.MiddleName);
                _daoImpl.PopulateIDbDataParameter(parameters[24], "DOCS_COLLECTED", entClientDto.bussClient.DocsCollected == null ? "" : entClientDto.bussClient.DocsCollected);
                _daoImpl.PopulateIDbDataParameter(parameters[25], "LAST_NAME", entClientDto.bussClient.LastName == null ? "" : entClientDto.bussClient.LastName);
                _daoImpl.PopulateIDbDataParameter(parameters[26], "NAME_SUFFIX", entClientDto.bussClient.NameSuffix == null ? "" : entClientDto.bussClient.NameSuffix);
                _daoImpl.PopulateIDbDataParameter(parameters[27], "WORKSTATION_ID", entClientDto.bussClient.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[28], "AP_VENDOR_ID", entClientDto.bussClient.ApVendorId);
                _daoImpl.PopulateIDbDataParameter(parameters[29], "AP_VENDOR_ADDR_SEQ", entClientDto.bussClient.ApVendorAddr);
                _daoImpl.PopulateIDbDataParameter(parameters[30], "IRP_JUR", entClientDto.bussClient.IrpJur);
                _daoImpl.PopulateIDbDataParameter(parameters[31], "IFTA_JUR", entClientDto.bussClient.IftaJur);
                _daoImpl.PopulateIDbDataParameter(parameters[32], "MOBILE_IND", entClientDto.bussClient.MobileIND);
                _daoImpl.AddRange(command, parameters);
                // The affected-row count is not inspected, and the method returns 0 whenever no
                // exception was thrown.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  EntClientDaoSql.saveEntBussDto()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.saveEntBussDto()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                // Runs whether the insert succeeded or threw, so the connection is released on
                // both paths.
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting of EntClientDaoSql.saveEntBussDto() ");
            return 0;
        }

        /** Get Max UID from database for the Can*/

        public int getMaxUID(int can)
        {
            logger.debug("Entering in EntClientDaoSql.getMaxUID()");
            // uid stays 0 when the query returns no row or a DBNull maxid. For example, a can with
            // no matching rows yields 0.
            int uid = 0;
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, GET_MAX_UID_FROM_CLIENT);
                // CreateIDbDataParameter supplies the one-slot array that is then populated and
                // attached with AddRange.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN", can);
                _daoImpl.AddRange(command, parameters);
                rs = command.ExecuteReader();
                if (rs.Read())
                {
                    // The DBNull check keeps Convert.ToInt32 from seeing a null column. In that
                    // case the returned value is the initial 0.
                    if ((rs["maxid"] != System.DBNull.Value))
                        uid = Convert.ToInt32(rs["maxid"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  EntClientDaoSql.getMaxUID()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.getMaxUID()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting of EntClientDaoSql.getMaxUID() ");
            return uid;
        }

        /// <summary>
        /// Inserts one address row for can and returns 0. As in saveEntBussDto, a nonzero can
        /// replaces the given uid with getAddrClientUidSeq()'s value, and that call also sits
        /// outside the try.
        /// </summary>
        public int setAddress(EntClientAddressDto addressDto, int can, int uid)
        {
            logger.debug("Entering in EntClientDaoSql.setAddress()");
            IDbConnection conn = null;
            IDbCommand command = null;

            if (can != 0)
            {
                uid = getAddrClientUidSeq();
            }
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_CLIENT_ADDR);
                IDbDataParameter[] parameters = new IDbDataParameter[22];
                for (int i = 0; i < parameters.Length; i++)
                {
                    parameters[i] = command.CreateParameter();
                }

                _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN", can);
                // Null text fields up to COUNTRY fall back to a single space, not the empty string
                // used in saveEntBussDto. LAST_UPD_USERID, CNTY, CNTY_CD and VALID_ADDRESS_IND
                // fall back to string.Empty instead.
                _daoImpl.PopulateIDbDataParameter(parameters[1], "APP_TYPE_IND", addressDto.getAppTypeInd() == null ? " " : addressDto.getAppTypeInd());
                _daoImpl.PopulateIDbDataParameter(parameters[2], "ADDR_TYPE", addressDto.getAddrType() == null ? " " : addressDto.getAddrType());
                _daoImpl.PopulateIDbDataParameter(parameters[3], "ADDR_LINE1", addressDto.getAddrlineOne() == null ? " " : addressDto.getAddrlineOne());
                _daoImpl.PopulateIDbDataParameter(parameters[4], "ADDR_LINE2", addressDto.getAddrlineTwo() == null ? " " : addressDto.getAddrlineTwo());
                _daoImpl.PopulateIDbDataParameter(parameters[5], "CITY", addressDto.getCity() == null ? " " : addressDto.getCity());
                _daoImpl.PopulateIDbDataParameter(parameters[6], "JUR", addressDto.getJuris() == null ? " " : addressDto.getJuris());
                // ZIP and CITY_CD are trimmed, so a non-null value of only spaces is sent as ""
                // rather than the single-space null fallback. For example, "   " becomes "", while
                // null becomes " ".
                _daoImpl.PopulateIDbDataParameter(parameters[7], "ZIP", addressDto.getZip() == null ? " " : addressDto.getZip().Trim());
                _daoImpl.PopulateIDbDataParameter(parameters[8], "CITY_CD", addressDto.getCityCd() == null ? " " : addressDto.getCityCd().Trim());
                _daoImpl.PopulateIDbDataParameter(parameters[9], "ZIP_DEL_POINT", addressDto.getZipDelPoint() == null ? " " : addressDto.getZipDelPoint());
                _daoImpl.PopulateIDbDataParameter(parameters[10], "COUNTRY", addressDto.getCountry() == null ? " " : addressDto.getCountry());
                _daoImpl.PopulateIDbDataParameter(parameters[11], "LAST_UPD_TS", addressDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[12], "LAST_UPD_USERID", addressDto.getLastUpdUserId() == null ? string.Empty : addressDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(parameters[13], "CNTY", addressDto.getCounty() == null ? string.Empty : addressDto.getCounty());
                // The effective and expiry dates, OFFICE_ID, WORKSTATION_ID and ATTENTION are
                // bound without any null fallback.
                _daoImpl.PopulateIDbDataParameter(parameters[14], "ADDR_EFF_DT", addressDto.getAddEffDate());
                _daoImpl.PopulateIDbDataParameter(parameters[15], "ADDR_EXP_DT", addressDto.getAddExpDate());
                _daoImpl.PopulateIDbDataParameter(parameters[16], "UID1", uid);
                _daoImpl.PopulateIDbDataParameter(parameters[17], "OFFICE_ID", addressDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[18], "CNTY_CD", addressDto.getCountyCd() == null ? string.Empty : addressDto.getCountyCd());
                _daoImpl.PopulateIDbDataParameter(parameters[19], "VALID_ADDRESS_IND", addressDto.ValidAddressInd == null ? string.Empty : addressDto.ValidAddressInd);
                _daoImpl.PopulateIDbDataParameter(parameters[20], "WORKSTATION_ID", addressDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[21], "ATTENTION", addressDto.AttnTo);
                _daoImpl.AddRange(command, parameters);
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  EntClientDaoSql.setAddress()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.setAddress()-" + e.Message, e);
            }
            finally
            {
                // No reader is opened in this method, so only the connection needs closing.
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting of EntClientDaoSql.setAddress() ");
            return 0;
        }

        // save account history
        public int saveAccountHist(EntHistoryDto entHistoryDto)
        {
            logger.debug("Entering of EntClientDaoSql.saveAccountHist() ");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, INSERT_ENT_ACCOUNT_HIST);
                // Three parameters are bound, each created from the command just before it is
                // populated.
                IDbDataParameter[] parameters = new IDbDataParameter[3];
                parameters[0] = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN", entHistoryDto.getCan());
                parameters[1] = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[1], "LAST_UPD_TS", entHistoryDto.getLastUpdTs());
                parameters[2] = command.CreateParameter();
                // The user id is upper-cased before storing, so "abc" is written as "ABC". A null
                // user id throws here and surfaces as the wrapped Exception.
                _daoImpl.PopulateIDbDataParameter(parameters[2], "LAST_UPD_USERID", entHistoryDto.getLastUpdUserId().ToUpper());
                _daoImpl.AddRange(command, parameters);
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  EntClientDaoSql.saveAccountHist()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.saveAccountHist()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of EntClientDaoSql.saveAccountHist() ");
            return 0;
        }

        /** Method to get the Owner Address*/
        public List<EntClientAddressDto> getOwnerAddList(int CANNbr)
        {
            logger.debug("Entering in EntClientDaoSql.getOwnerAddList()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            EntClientAddressDto dto = null;
            List<EntClientAddressDto> dtos = null;

            // SQL_GET_Owner_ADDR runs three times, with OWNERS_ID 1, 2 and 3, each on a fresh
            // connection. Only the first row of each result is kept, so the list holds 0 to 3
            // addresses in owner order. An owner with no row is skipped rather than represented by
            // null.
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_Owner_ADDR);
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = command.CreateParameter();
                parameters[1] = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN", CANNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "OWNERS_ID", 1);
                _daoImpl.AddRange(command, parameters);
                rs = command.ExecuteReader();
                // The list is created only after the first query has executed. Since any failure
                // is rethrown, callers never receive a null list from a normal return.
                dtos = new List<EntClientAddressDto>();
                if (rs.Read())
                {

                    dto = rsToAddrDto(rs);
                    dtos.Add(dto);

                }
                // The first reader and connection are closed before a new connection is opened.
                // The finally block only sees whichever pair was assigned last.
                rs.Close();
                conn.Close();
                //second owner
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_Owner_ADDR);
                // The array slots are overwritten with parameter objects created from the new
                // command, so none of the first command's parameters are attached to this one.
                parameters[0] = command.CreateParameter();
                parameters[1] = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN", CANNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "OWNERS_ID", 2);
                _daoImpl.AddRange(command, parameters);
                rs = command.ExecuteReader();
                if (rs.Read())
                {
                    dto = rsToAddrDto(rs);
                    dtos.Add(dto);
                }
                rs.Close();
                conn.Close();
                //third owner
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_Owner_ADDR);
                parameters[0] = command.CreateParameter();
                parameters[1] = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN", CANNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "OWNERS_ID", 3);
                _daoImpl.AddRange(command, parameters);
                rs = command.ExecuteReader();
                // The third reader and connection are not closed in the try block. The finally
                // block closes them on both success and failure.
                if (rs.Read())
                {

                    dto = rsToAddrDto(rs);
                    dtos.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  EntClientDaoSql.getOwnerAddList()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.getOwnerAddList()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.getOwnerAddList()");
            return dtos;
        }

        /* get UID to save*/
        public int fetchUIDNbr(int can)
        {
            logger.debug("Entering in EntClientDa0Sql.fetchUIDNbr()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            // UID defaults to 1, so a can with no row returns 1 rather than 0. Otherwise the first
            // row's LAST_OWNERS_ID is returned.
            int UID = 1;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_UID);
                IDbDataParameter parameter = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameter, "CAN", can);
                // The single parameter is added straight to command.Parameters instead of through
                // AddRange.
                command.Parameters.Add(parameter);
                rs = command.ExecuteReader();
                if (rs.Read())
                {
                    UID = _daoImpl.getIntValue(rs, "LAST_OWNERS_ID");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  EntClientDaoSql.fetchUIDNbr()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.fetchUIDNbr()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting from IfOwnerEntClientDa0SqlDaoSql.fetchUIDNbr()");
            return UID;
        }

        /// <summary>
        /// Follows the same steps as fetchUIDNbr but runs SQL_FETCH_UID_update. It also returns 1
        /// when no row is found, and it writes no exit log entry.
        /// </summary>
        public int fetchUIDForUpdate(int can)
        {
            logger.debug("Entering EntClientDa0Sql.fetchUIDForUpdate()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            int UID = 1;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_UID_update);
                IDbDataParameter parameter = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameter, "CAN", can);
                command.Parameters.Add(parameter);
                rs = command.ExecuteReader();
                if (rs.Read())
                {
                    UID = _daoImpl.getIntValue(rs, "LAST_OWNERS_ID");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  EntClientDaoSql.fetchUIDForUpdate()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.fetchUIDForUpdate()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            return UID;
        }

        /* Method to fetch SearchEnterprise History*/

        public EntClientDto[] searchEntHistory(int can)
        {
            logger.debug("Entering in IfOwnerEntClientDa0SqlDaoSql.searchEntHistory()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            // Rows are gathered in an untyped ArrayList and converted to EntClientDto[] on return.
            // A can with no history therefore yields an empty array, not null.
            ArrayList dtos = new ArrayList();
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_CLIENT_HISTORY);
                IDbDataParameter parameter = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameter, "CAN", can);
                command.Parameters.Add(parameter);
                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    EntClientDto dto = new EntClientDto();
                    // The newly constructed dto is replaced at once by rsToClientDto's result, so
                    // each element is exactly what that mapper builds from the current row.
                    dto = (rsToClientDto(rs));
                    dtos.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql.searchEntHistory()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.searchEntHistory()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting from IfOwnerEntClientDa0SqlDaoSql.searchEntHistory()");
            // ToArray with typeof(EntClientDto) produces a typed array. Every element added above
            // is declared as EntClientDto.
            return (EntClientDto[])dtos.ToArray(typeof(EntClientDto));
        }

        /* Method to fetch SearchEnterprise History*/

        public DataSet searchEntHistoryForTree(int can, string SortText, SortDirection SortDirection, int CurrentIndex, int Count, ref int TotalCount)
        {
            logger.debug("Entering in EntClientDaoOrical.searchEntHistoryForTree()");
            IDbDataAdapter DA = null;
            IDbConnection conn = null;
            IDbCommand command = null;
            // The sort column is reduced to letters, digits, underscores and dots before it is
            // concatenated into ORDER BY text, because a column name cannot be bound as a
            // parameter.
            SortText = toSafeSortColumn(SortText);
            // Any direction other than ASC becomes DESC.
            string SortBy = SortDirection == SortDirection.ASC ? "ASC" : "DESC";
            DataSet EntDS = new DataSet();
            String strQuery = "";
            int noOfConditions = 0;
            try
            {
                DA = _daoImpl.CreateIDbDataAdapter();
                strQuery = SQL_FETCH_CLIENT_HISTORY_TREE;
                // A positive can appends the C.CAN = @CAN condition and counts it, so the
                // parameter array below gets exactly one slot. With can 0 or negative, the base
                // query runs with no condition and no parameters.
                if (can > 0)
                {
                    strQuery = ConcateSqlQueryUtil.concateSqlQuery(strQuery, " C.CAN = @CAN ");

                    noOfConditions++;
                }

                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, strQuery);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, noOfConditions);
                int parameterIndex = 0;
                int noOfAppliedConditions = 0;

                // The same can > 0 test is repeated so the populated slots line up with the count
                // used to size the array.
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CAN", can);
                    noOfAppliedConditions++;
                }

                // TotalCount works both ways. Passing -1 requests a fresh count from
                // givePagedCount, which is written back to the caller. Any other value is used as
                // given, so a caller paging through results can count once and pass the number
                // back.
                if (TotalCount == -1)
                {
                    TotalCount = _daoImpl.givePagedCount(conn, parameters, strQuery);
                }
                // ORDER BY is appended to the text only when the total is below
                // CLIENT_SIDE_MAX_RECORDS. For example, with a limit of 500, a total of 120 gets
                // the clause and a total of 900 does not. givePaged still receives SortText and
                // SortBy in both cases.
                if (TotalCount < StringUtil.ConvertToInt(UtilSettings.CLIENT_SIDE_MAX_RECORDS))
                {
                    strQuery = strQuery + "ORDER BY " + SortText + " " + SortBy + " ";
                }
                // givePaged returns the select command the adapter uses, given the connection,
                // parameters, query text, page start CurrentIndex, page size Count, the sort
                // settings and TotalCount.
                DA.SelectCommand = _daoImpl.givePaged(conn, parameters, strQuery, CurrentIndex, Count, SortText, SortBy, TotalCount);
                DA.Fill(EntDS);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoOrical.searchEntHistoryForTree() " + e.Message, e);
                throw new Exception("Exception @ EntClientDaoOrical.searchEntHistoryForTree() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
            }
            // The DataSet is returned even when Fill loaded no rows.
            return EntDS;
        }

        /* Keeps only the characters of a column name in a sort expression */
        private static string toSafeSortColumn(string sortText)
        {
            // Null or empty input is returned unchanged, so the caller still concatenates whatever
            // was passed in that case.
            if (string.IsNullOrEmpty(sortText))
                return sortText;
            StringBuilder safe = new StringBuilder();
            foreach (char c in sortText)
            {
                // Only letters, digits, underscore and dot are kept. For example, "C.LAST_UPD_TS
                // desc;--" becomes "C.LAST_UPD_TSdesc", and input made only of other characters
                // becomes "".
                if (char.IsLetterOrDigit(c) || c == '_' || c == '.')
                    safe.Append(c);
            }
            return safe.ToString();
        }

        /* Method to fetch Enterprise from history*/
        public EntClientDto searchEntClientUsingHistory(int can, string ts)
        {
            logger.debug("Entering EntClientDaoSql.searchEntClientUsingHistory()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            EntClientDto dto = null;
            // The string is parsed outside the try block, so a parse failure is not wrapped. The
            // bounds are one second apart: for example, 10:15:30 gives FROM 10:15:30 and TO
            // 10:15:31. How the bounds are compared is decided by
            // SQL_FETCH_CLIENT_BASED_ON_HISTORY.
            DateTime from_ts = StringUtil.ConvertToDateTime(ts);
            DateTime to_ts = from_ts.AddSeconds(1);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_CLIENT_BASED_ON_HISTORY);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 3);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FROM_LAST_UPD_TS", from_ts);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "TO_LAST_UPD_TS", to_ts);
                _daoImpl.AddRange(command, parameters);
                rs = command.ExecuteReader();
                // Only the first matching row is mapped. With no match, the method returns null.
                if (rs.Read())
                {
                    dto = rsToClientDtohis(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql.searchEntClientUsingHistory() @ " + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.searchEntClientUsingHistory() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting EntClientDa0Sql.searchEntClientUsingHistory()");
            return dto;
        }

        /* Method to fetch the Address which are changed from History*/

        public List<EntClientAddressDto> searchAddressUsingHistory(int uid, int can)
        {
            int UID = uid;
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            EntClientAddressDto dto = null;
            List<EntClientAddressDto> dtos = null;
            logger.debug("Entering in EntClientDa0Sql.searchAddressUsingHistory()");
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_FIND_ADDRESS_FROM_HISTORY);
                // Four values are bound in this order: the uid twice under the name UID1, then can
                // as CAN and as CAN1. The positions and names here must match the placeholders in
                // SQL_FIND_ADDRESS_FROM_HISTORY.
                IDbDataParameter[] parameters = new IDbDataParameter[4];
                parameters[0] = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[0], "UID1", UID);
                parameters[1] = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[1], "UID1", UID);
                parameters[2] = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[2], "CAN", can);
                parameters[3] = command.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[3], "CAN1", can);
                _daoImpl.AddRange(command, parameters);
                rs = command.ExecuteReader();
                dtos = new List<EntClientAddressDto>();
                // Every matching row becomes an address dto. No match yields an empty list, not
                // null.
                while (rs.Read())
                {
                    dto = rsToAddrDto(rs);
                    dtos.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in EntClientDaoSql.searchAddressUsingHistory()-" + e.Message, e);
                throw new Exception("Exception @ EntClientDaoSql.searchAddressUsingHistory()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting from EntClientDa0Sql.searchAddressUsingHistory()");
            return dtos;
        }

        /// <summary>
        /// Maps the current reader row to an EntHistoryDto by column name. Ids go through
        /// getIntValue, and HISTORY_TS and LAST_UPD_TS go through getDateTimeValue as two separate
        /// timestamps.
        /// </summary>
        private EntHistoryDto rsToDtoHistory(IDataReader rs)
        {
            EntHistoryDto dto = new EntHistoryDto();
            dto.setCan(_daoImpl.getIntValue(rs, "CAN"));
            dto.setUid(_daoImpl.getIntValue(rs, "UID1"));
            dto.setHistoryTs(_daoImpl.getDateTimeValue(rs, "HISTORY_TS"));
            dto.setIndClientUid(_daoImpl.getIntValue(rs, "IND_CLIENT_UID"));
            dto.setEntClientUid(_daoImpl.getIntValue(rs, "MCS_CLIENT_UID"));

            dto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
            dto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
            dto.setBusClientUid(_daoImpl.getIntValue(rs, "BUS_CLIENT_UID"));
            dto.setEntClientAddrUid(_daoImpl.getIntValue(rs, "MCS_CLIENT_ADDR_UID"));
            return dto;
        }
    }
}
