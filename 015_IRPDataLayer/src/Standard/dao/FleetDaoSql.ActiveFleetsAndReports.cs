/*
 * Reads fleet rows for renewal batches, renewal notices, address labels and reports, and returns
 * them as arrays or lists of DTOs. Most public methods follow one pattern. They open a connection
 * from _daoImpl and build a command from a SQL constant, sometimes extended with optional filter
 * clauses. They then create and fill a parameter array sized to match the placeholders added,
 * execute, map each row, and release the reader, command and connection in finally. Most row
 * mapping goes through rsToDto, while the county report and the two private mappers read columns
 * by name themselves. Failures are logged with the method's inputs and rethrown as a plain
 * Exception that keeps the original as its inner exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>IRPDataLayer.Standard FleetDaoSql</summary>
    public partial class FleetDaoSql : BasicDao, FleetDao
    {
        /// <summary>
        /// Returns fleets matching any combination of expiry year, expiry month, account and fleet
        /// number, where -1 for an argument drops that filter. Rows come back ordered by account,
        /// newest expiry year first, then fleet and month. An empty match gives a zero-length
        /// array, not null.
        /// </summary>
        public FleetDto[] getFleetsForBatchRenewal(short fleetExpYear, short fleetExpMonth, int accountNo, short fleetNo)
        {
            logger.debug("Entering at FleetDaoSql.getFleetsForBatchRenewal()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            ArrayList list = new ArrayList();

            FleetDto dto = null;
            // The inputs are collected only so that a failure log can show what was asked for;
            // they do not feed the query.
            Dictionary<String, Object> methodData = new Dictionary<String, Object>();
            methodData.Add("fleetExpYear", fleetExpYear);
            methodData.Add("fleetExpMonth", fleetExpMonth);
            methodData.Add("accountNo", accountNo);
            methodData.Add("fleetNo", fleetNo);

            try
            {
                // Each argument other than -1 appends one AND clause and bumps paramsSize, so the
                // parameter array created later has exactly as many slots as there are
                // placeholders. Example: year 2024, month -1, account 100 and fleet -1 append the
                // year and account clauses and leave paramsSize at 2.
                String sql = "";
                int paramsSize = 0;
                if (fleetExpYear != -1)
                {
                    sql += " AND F.FL_EXP_CCYY= @FL_EXP_CCYY_IN ";
                    paramsSize++;
                }
                if (fleetExpMonth != -1)
                {
                    sql += "AND F.FL_EXP_MM = @FL_EXP_MM_IN ";
                    paramsSize++;
                }
                if (accountNo != -1)
                {
                    sql += "AND F.ACCOUNT_NBR = @ACCOUNT_NBR_IN ";
                    paramsSize++;
                }
                if (fleetNo != -1)
                {
                    sql += "AND F.FL_NBR = @FL_NBR_IN ";
                    paramsSize++;
                }

                // The ORDER BY must come after every filter clause, because the whole fragment is
                // appended to GET_FLEETS_FOR_BATCH_RENEWAL as its tail.
                sql += " ORDER BY F.ACCOUNT_NBR, F.FL_EXP_CCYY DESC, F.FL_NBR, F.FL_EXP_MM";
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_FLEETS_FOR_BATCH_RENEWAL + sql);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramsSize);
                // Parameters are filled in the same order and under the same conditions as the
                // clauses above, and index advances only when a value is bound. In the 2024/100
                // example, slot 0 holds the year and slot 1 the account. Changing one block
                // without the matching one leaves an unfilled slot or overruns the array.
                int index = 0;
                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_CCYY_IN", fleetExpYear);
                }
                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_MM_IN", fleetExpMonth);
                }
                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "ACCOUNT_NBR_IN", accountNo);
                }
                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_NBR_IN", fleetNo);
                }
                for (int p = 0; p < parms.Length; p++)
                {
                    cmd.Parameters.Add(parms[p]);
                }
                rs = cmd.ExecuteReader();

                // Each row is mapped through rsToDto and kept in reader order, which is the ORDER
                // BY order.
                while (rs.Read())
                {
                    dto = rsToDto(rs);
                    list.Add(dto);
                }
            }
            catch (Exception e)
            {
                // The serialized inputs go only to the fatal log; the rethrown exception carries
                // the method name and message, with the original as inner exception.
                logger.fatal("Exception occured in FleetDaoSql.getFleetsForBatchRenewal()" + "-Data[" + SerializationUtil.GiveStringOfParas(methodData) + "] @ " + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getFleetsForBatchRenewal() @ " + e.Message, e);
            }
            finally
            {
                // Cleanup runs on success and failure alike; each null check covers a failure that
                // happened before that object was created.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }

            list.TrimToSize();
            logger.debug("Exiting from FleetDaoSql.getFleetsForBatchRenewal()");
            // ToArray with typeof(FleetDto) copies the ArrayList into a typed array; an element of
            // any other type would raise InvalidCastException here.
            return (FleetDto[])list.ToArray(typeof(FleetDto));
        }

        /// <summary>
        /// To fetch FleetDto for the given accountNbr, fleetNbr and fleetExpCcYy
        /// </summary>
        /// <param name="accountNbr"> </param>
        /// <param name="fleetNbr"> </param>
        /// <param name="fleetExpCcYy"> </param>
        /// <returns> FleetDto </returns>
        public FleetDto fetchFleetDto(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm)
        {
            logger.debug("entering FleetDaoSql.fetchFleetDto()");

            FleetDto dto = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            String sql = FLEET_DETAIL_DTO;
            // All four inputs go into the failure log, while the query binds the first three:
            // account, fleet number and expiry year.
            Dictionary<String, Object> methodData = new Dictionary<String, Object>();
            methodData.Add("accountNbr", accountNbr);
            methodData.Add("fleetNbr", fleetNbr);
            methodData.Add("fleetExpCcYy", fleetExpCcYy);
            methodData.Add("fleetExpMm", fleetExpMm);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 3);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY", fleetExpCcYy);

                for (int p = 0; p < parms.Length; p++)
                {
                    stmt.Parameters.Add(parms[p]);
                }
                rs = stmt.ExecuteReader();
                // Each row overwrites dto, so with several matches the last row read is returned;
                // with no match the result stays null.
                while (rs.Read())
                {
                    dto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  FleetDaoSql.fetchFleetDto() " +
                    "-Data[" + SerializationUtil.GiveStringOfParas(methodData) + "] " +
                    "Exception @ " + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.fetchFleetDto() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("exiting FleetDaoSql.fetchFleetDto()");
            return dto;
        }

        /// <summary>Gets the FleetDtos by the supplied accountNbr and fleetNo</summary>
        /// <param name="accountNbr">  </param>
        /// <param name="fleetNo">  </param>
        /// <returns>FleetDto </returns>
        public FleetDto[] SearchFleetForAccFleetByYear(int accountNbr, short fleetNo)
        {
            logger.debug("entering FleetDaoSql.SearchFleetForAccFleetByYear()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList list = new ArrayList();

            Dictionary<String, Object> methodData = new Dictionary<String, Object>();
            methodData.Add("accountNbr", accountNbr);
            methodData.Add("fleetNo", fleetNo);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Binds account and fleet number to SQL_FLEET_ACC_FLTNO_BYYEAR and keeps every
                // matching row, each mapped by rsToDto; no rows gives an empty array.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FLEET_ACC_FLTNO_BYYEAR);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 2);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);

                for (int p = 0; p < parms.Length; p++)
                {
                    stmt.Parameters.Add(parms[p]);
                }
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    FleetDto dto = rsToDto(rs);
                    list.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.SearchFleetForAccFleetByYear()" +
                "-Data[" + SerializationUtil.GiveStringOfParas(methodData) + "]" +
                "@" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.SearchFleetForAccFleetByYear()" +
                    "@" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
            }
            list.TrimToSize();
            logger.debug("exiting FleetDaoSql.SearchFleetForAccFleetByYear()");
            return (FleetDto[])list.ToArray(typeof(FleetDto));
        }

        /// <summary>
        /// Returns fleets for one expiry year and month, optionally narrowed to a range of account
        /// numbers; a customer bound of zero or less leaves that side of the range open.
        /// </summary>
        public FleetDto[] getActiveFleetsForRenewalNotice(int fromCustomerNo, int toCustomerNo, short fleetExpYear, short fleetExpMonth, String ApplicationType)
        {
            logger.debug("Entering at FleetDaoSql.getActiveFleetsForRenewalNotice()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList list = new ArrayList();

            FleetDto dto = null;
            // argSize starts at 2 because expiry year and month are always bound; each range bound
            // in use adds one more.
            int argSize = 2;
            Dictionary<String, Object> methodData = new Dictionary<String, Object>();
            methodData.Add("fleetExpYear", fleetExpYear);
            methodData.Add("fleetExpMonth", fleetExpMonth);

            try
            {
                String sql = GET_ACTIVE_FLTS_FOR_RENEWAL_NOTICE;

                // Example: fromCustomerNo 100 with toCustomerNo 0 appends only the lower bound,
                // giving argSize 3 and a range of account 100 and above.
                if (fromCustomerNo > 0)
                {
                    sql += " AND FL.ACCOUNT_NBR >= @FROM_ACCOUNT_NBR";
                    argSize++;
                }
                if (toCustomerNo > 0)
                {
                    sql += " AND FL.ACCOUNT_NBR <= @TO_ACCOUNT_NBR";
                    argSize++;
                }

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, argSize);
                int index = 0;
                // Year and month take slots 0 and 1, so any range bounds follow them in the order
                // their clauses were appended.
                _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_MM", fleetExpMonth);
                if (fromCustomerNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "FROM_ACCOUNT_NBR", fromCustomerNo);
                }
                if (toCustomerNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "TO_ACCOUNT_NBR", toCustomerNo);
                }

                // AddRange attaches the whole array to the command in one call, in place of the
                // per-parameter loop used by other methods here.
                _daoImpl.AddRange(stmt, parms);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    dto = rsToDto(rs);
                    list.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getActiveFleetsForRenewalNotice()"
                    + "-Data[" + SerializationUtil.GiveStringOfParas(methodData) + "]" +
                " @ " + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getActiveFleetsForRenewalNotice() @ "
                    + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting from FleetDaoSql.getActiveFleetsForRenewalNotice()");
            return (FleetDto[])list.ToArray(typeof(FleetDto));
        }

        public FleetDto[] getActiveFleets(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth)
        {
            logger.debug("Entering at FleetDaoSql.getActiveFleets()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList list = new ArrayList();

            FleetDto dto = null;
            // fleetExpMonth is part of the logged inputs, while the three bound values are
            // account, fleet number and expiry year.
            Dictionary<String, Object> methodData = new Dictionary<String, Object>();
            methodData.Add("accountNbr", accountNbr);
            methodData.Add("fleetNo", fleetNo);
            methodData.Add("fleetExpYear", fleetExpYear);
            methodData.Add("fleetExpMonth", fleetExpMonth);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, GET_ACTIVE_FLT);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 3);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.AddRange(stmt, parms);

                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    dto = rsToDto(rs);
                    list.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getActiveFleets()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(methodData) + "]" +
                " @ " + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getActiveFleets() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }

            logger.debug("Exiting from FleetDaoSql.getActiveFleets()");

            list.TrimToSize();
            return (FleetDto[])list.ToArray(typeof(FleetDto));
        }

        public FleetDto getFleetWithMaxYear(int accountNo, short fltNbr)
        {
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            logger.debug("Entering FleetDaoSql.getFleetWithMaxYear()");
            Dictionary<String, Object> methodData = new Dictionary<String, Object>();
            methodData.Add("accountNo", accountNo);
            methodData.Add("fltNbr", fltNbr);
            FleetDto fleetDto = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Binds account and fleet number to GET_FLEET_WITH_MAX_YEAR2.
                stmt = _daoImpl.CreateIDbCommand(conn, GET_FLEET_WITH_MAX_YEAR2);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 2);
                _daoImpl.PopulateIDbDataParameter(parms[0], "account_nbr", accountNo);
                _daoImpl.PopulateIDbDataParameter(parms[1], "fl_nbr", fltNbr);

                for (int p = 0; p < parms.Length; p++)
                    stmt.Parameters.Add(parms[p]);

                rs = stmt.ExecuteReader();
                // Only the first row is read. If the query returns none, null is returned, so
                // callers must check before using the result.
                if (rs.Read())
                    fleetDto = rsToDto(rs);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getFleetWithMaxYear()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(methodData) + "]" +
                "@" + e.Message, e);
                throw new Exception("Exception in FleetDaoSql.getFleetWithMaxYear()" +
                    "@" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
            }
            logger.debug("Exiting FleetDaoSql.getFleetWithMaxYear()");
            return fleetDto;
        }

       
        /// <summary>
        /// Builds an OrigApplFleetDto from the current reader row, or returns null when the reader
        /// itself is null. The caller must already have advanced the reader with Read.
        /// </summary>
        private OrigApplFleetDto rsToOrigApplDto(IDataReader rs)
        {
            logger.debug("Entering FleetDaoSql.rsToOrigApplDto()");

            OrigApplFleetDto dto = null;

            if (rs != null)
            {
                dto = new OrigApplFleetDto();
                dto.setCustomeName(_daoImpl.getStringValue(rs, "UCR_PAID_IND"));
                dto.setAccountNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                dto.setFlNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                dto.setFlEffDate(_daoImpl.getDateTimeValue(rs, "FL_EFF_DT"));
                dto.setFlExpDay(_daoImpl.getShortValue(rs, "FL_EXP_DAY"));
                dto.setFlExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                dto.setFlExpYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                dto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
            }

            logger.debug("Exiting FleetDaoSql.rsToOrigApplDto()");
            return dto;
        }

        /// <summary>
        /// Builds a CarrierPrepassDto from the current row by column name. The address and status
        /// texts are trimmed, with null turned into an empty string, so those fields never hold
        /// null.
        /// </summary>
        private CarrierPrepassDto rsToCarPreePassDto(IDataReader rs)
        {
            logger.debug("Entering FleetDaoSql.rsToCarPreePassDto()");

            CarrierPrepassDto dto = null;
            if (rs != null)
            {
                dto = new CarrierPrepassDto();
                int accountNbr = _daoImpl.getIntValue(rs, "fltAccountNumber");
                dto.setAccountNbr(accountNbr);
                short flnbr = _daoImpl.getShortValue(rs, "flnbr");
                dto.setFleetNbr(flnbr);
                short flyear = _daoImpl.getShortValue(rs, "flyear");
                dto.setFltExpYear(flyear);
                String carriertype = "";
                carriertype = _daoImpl.getStringValue(rs, "carriertype");
                dto.setCarrierType(carriertype);
                String flstatus = "";
                flstatus = _daoImpl.getStringValue(rs, "flstatus");
                dto.setfleetStatus(flstatus);
                String phone = "";
                phone = _daoImpl.getStringValue(rs, "phone");
                // Phone is kept only when it is longer than 7 characters, measured before
                // trimming; shorter or null values become an empty string. Example: "1234567" has
                // 7 characters and is replaced by "", while " 1234567" has 8 and is stored trimmed
                // as "1234567".
                if (phone != null && phone.Length > 7)
                {
                    dto.setPhNbr(phone.Trim());
                }
                else
                {
                    dto.setPhNbr("");
                }
                String ext = _daoImpl.getStringValue(rs, "phoneExt");
                dto.setExtension(ext);
                int usdotnbr = _daoImpl.getIntValue(rs, "usdotnbr");
                dto.setUsdotNbr(usdotnbr);
                int tin = _daoImpl.getIntValue(rs, "tin");
                dto.setTinNbr(tin);
                String dba = "";
                dba = _daoImpl.getStringValue(rs, "dbaName");
                dto.setDba(dba);
                // The last-update timestamp on the DTO is taken from the carProcDate column.
                dto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "carProcDate"));
                String lineone = _daoImpl.getStringValue(rs, "Address1");
                dto.setLineOne(lineone == null ? "" : lineone.Trim());
                String linetwo = _daoImpl.getStringValue(rs, "Address2");
                dto.setLineTwo(linetwo == null ? "" : linetwo.Trim());
                String citydesc = _daoImpl.getStringValue(rs, "City");
                dto.setCityDesc(citydesc == null ? "" : citydesc.Trim());
                String juris = _daoImpl.getStringValue(rs, "Juris");
                dto.setJuris(juris == null ? "" : juris.Trim());
                String zip = _daoImpl.getStringValue(rs, "Zip");
                dto.setZip(zip == null ? "" : zip.Trim());
                String carStatus = _daoImpl.getStringValue(rs, "clientstatus ");
                dto.setcarrierStatus(carStatus == null ? "" : carStatus.Trim());
                String accStatus = _daoImpl.getStringValue(rs, "accountStatus");
                dto.setaccountStatus(accStatus == null ? "" : accStatus.Trim());
            }
            logger.debug("Exiting FleetDaoSql.rsToCarPreePassDto()");
            return dto;
        }

        /// <summary>
        /// Returns fleets for address labels, filtered by expiry year, expiry month and a set of
        /// status codes.
        /// </summary>
        public FleetDto[] getFleetDtosForAddressLabels(short fltExpYear, short fltExpMonth, String[] fleetStatus)
        {
            logger.debug("Entering in FleetDaoSql.getFleetDtosForAddressLabels()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            List<FleetDto> dtList = new List<FleetDto>();
            int argSize = 0;
            try
            {
                String sql = SQL_GET_FLEET_FOR_ADDRESS_LABEL_PRINT;
                // When either year or month is zero or less, the stored query is replaced by an
                // inline one. For each account, fleet and expiry month it keeps only the row with
                // the latest expiry year, and only when that year is not before the current year.
                // Its WHERE clause lets the optional filters below be appended with AND.
                if (fltExpYear <= 0 || fltExpMonth <= 0)
                {
                    sql = "";
                    sql = "\r\n                        select *\r\n                        from " + SCHEMA_TRANS + ".mcs_ir_fl a\r\n                        where fl_exp_ccyy in (select max(fl_exp_ccyy) from " + SCHEMA_TRANS + ".mcs_ir_fl b\r\n                                                       where a.account_nbr = b.account_nbr\r\n                                                          and a.fl_nbr = b.fl_nbr\r\n                                                          and a.fl_exp_mm = b.fl_exp_mm)\r\n                        and fl_exp_ccyy >= YEAR(GETDATE())\r\n                        ";
                }
                // The year filter still applies to the inline query when year alone is positive.
                // Example: year 2025 with month 0 gives the inline query plus the year clause,
                // argSize 1, and the order by account_nbr added below.
                if (fltExpYear > 0)
                {
                    sql += " AND FL_EXP_CCYY= @FL_EXP_CCYY";
                    argSize++;
                }
                if (fltExpMonth > 0)
                {
                    sql += " AND FL_EXP_MM= @FL_EXP_MM";
                    argSize++;
                }
                // A non-empty status array appends a condition that addQueryArray builds from its
                // values. These values are not counted in argSize, so they never occupy the
                // parameter array. A null array throws inside the try and surfaces as the wrapped
                // exception.
                if (fleetStatus.Length > 0)
                {
                    sql += _daoImpl.addQueryArray("AND FL_STATUS_IND", fleetStatus, true);
                }
                // Ordering by account is added only on the inline-query path; when year and month
                // are both positive, no ORDER BY is appended here.
                if (fltExpYear <= 0 || fltExpMonth <= 0)
                {
                    sql += " order by account_nbr";
                }
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, sql);
                // Example: year and month both positive give argSize 2, with the year in slot 0
                // and the month in slot 1. Both zero or less with no other filter give an empty
                // array.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, argSize);
                int index = 0;
                if (fltExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_CCYY", fltExpYear);
                }
                if (fltExpMonth > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_MM", fltExpMonth);
                }
                _daoImpl.AddRange(stmt, parms);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    dtList.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                // This log line holds the exception text but not the method's inputs.
                logger.fatal("Exception occured in FleetDaoSql.getFleetDtosForAddressLabels() @ " + e);
                throw new Exception("Exception @ FleetDaoSql.getFleetDtosForAddressLabels() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending FleetDaoSql.getFleetDtosForAddressLabels() ");
            return dtList.ToArray();
        }

        /// <summary>
        /// Counts fleets for a given year, optionally restricted to one fleet type.
        /// </summary>
        public int getNumberOfFleetByYear(short year, String fleetType)
        {
            int fleetCount = 0;
            logger.debug("Entering in FleetDaoSql.getNumberOfFleetByYear()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            String sql = String.Empty;
            // fleetType is matched case-insensitively against the IRP and CMV constants, and the
            // matching constant is appended as a quoted literal. Any other value leaves the count
            // unrestricted by type.
            if (StringUtil.equalsIgnoreCase(fleetType, Constants.CMV_FLEET_TYPES.IRP))
            {
                sql = GET_NO_OF_FLEET_BY_YEAR + " AND f.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.IRP + "'";
            }
            else if (StringUtil.equalsIgnoreCase(fleetType, Constants.CMV_FLEET_TYPES.CMV))
            {
                sql = GET_NO_OF_FLEET_BY_YEAR + " AND f.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.CMV + "'";
            }
            else
            {
                sql = GET_NO_OF_FLEET_BY_YEAR;
            }
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, sql);
                // A single parameter is created directly on the command rather than through
                // CreateIDbDataParameter. The year is bound as its string form, so 2024 is sent as
                // "2024".
                IDbDataParameter parameter = stmt.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameter, "year", year.ToString());
                stmt.Parameters.Add(parameter);

                // ExecuteScalar returns the first column of the first row, and Convert.ToInt32
                // turns a null result into 0.
                fleetCount = Convert.ToInt32(stmt.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getNumberOfFleetByYear() @ " + e);
                throw new Exception("Exception @ FleetDaoSql.getNumberOfFleetByYear() @ " + e.Message, e);
            }
            finally
            {
                // No reader is opened, so only the command and the connection are released here.
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending FleetDaoSql.getNumberOfFleetByYear() ");
            return fleetCount;
        }

        /// <summary>
        /// Lists fleets with county, address and contact details for one expiry year.
        /// </summary>
        public List<AccountByCountyFleetDto> accountByCountyReport(short fleetExpYear, List<int> countyNoList)
        {
            logger.debug("Entering in FleetDaoSql.accountByCountyReport()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            AccountByCountyFleetDto dto = null;
            IDataReader rs = null;
            List<AccountByCountyFleetDto> dtoList = new List<AccountByCountyFleetDto>();


            Dictionary<string, Object> methodData = new Dictionary<string, Object>();
            methodData.Add("FleetExpYear", fleetExpYear);
            String sql = ACCOUNTBYCOUNTYSQL;

            try
            {
                // Only whether countyNoList has entries is read. A non-empty list appends ordering
                // by county code, account and month, while an empty list leaves ACCOUNTBYCOUNTYSQL
                // as it is. A null list throws inside the try.
                if (countyNoList.Count > 0)
                {
                    sql += " ORDER BY B.CNTY_CD, A.ACCOUNT_NBR, A.FL_EXP_MM";
                }
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 1);
                _daoImpl.PopulateIDbDataParameter(parms[0], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.AddRange(stmt, parms);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    // Each row gets its own AccountByCountyFleetDto, filled column by column here
                    // because rsToDto produces a FleetDto.
                    dto = new AccountByCountyFleetDto();
                    dto.setAccountNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                    dto.setFleetNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                    dto.setFltExpYear(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                    dto.setFltExpMonth(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                    dto.setCountyCode(_daoImpl.getStringValue(rs, "CNTY_CD"));
                    dto.setDba(_daoImpl.getStringValue(rs, "FL_DBA_NAME"));
                    dto.setFltExpDay(_daoImpl.getShortValue(rs, "FL_EXP_DAY"));
                    dto.setLastAuditDate(_daoImpl.getDateTimeValue(rs, "LAST_AUDIT_DT"));
                    dto.setLineOne(_daoImpl.getStringValue(rs, "ADDR_LINE1"));
                    dto.setLineTwo(_daoImpl.getStringValue(rs, "ADDR_LINE2"));
                    dto.setRegistrationName(_daoImpl.getStringValue(rs, "REGISTRANT_NAME"));
                    dto.setTinNbr(_daoImpl.getIntValue(rs, "TIN"));
                    dto.setUsdotNbr(_daoImpl.getIntValue(rs, "USDOT_NBR"));
                    dto.setPhNbr(_daoImpl.getStringValue(rs, "FL_PHONE"));
                    dto.setContactPerson(_daoImpl.getStringValue(rs, "FL_CONTACT_NAME"));
                    dto.setFltEffDate(_daoImpl.getDateTimeValue(rs, "FL_EFF_DT"));
                    dto.setFirstOperationDate(_daoImpl.getDateTimeValue(rs, "FIRST_OPERATION_DT"));
                    dto.setDbaAcronym(_daoImpl.getStringValue(rs, "FL_DBA_SHORT_NAME"));
                    dto.setFltStEffDate(_daoImpl.getDateTimeValue(rs, "FL_STATUS_EFF_DT"));
                    dto.setFltStatus(_daoImpl.getStringValue(rs, "FL_STATUS_IND"));
                    dtoList.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.accountByCountyReport() @ " + e);
                throw new Exception("Exception @ FleetDaoSql.accountByCountyReport() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending FleetDaoSql.accountByCountyReport() ");
            return dtoList;
        }

        /// <summary>
        /// Returns every row of GET_BATCH_CUST_DATA for the given year, mapped through rsToDto; the
        /// list is empty when nothing matches.
        /// </summary>
        public List<FleetDto> getMisMatchReportData(short year)
        {
            logger.debug("Entering FleetDaoSql.getMisMatchReportData()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            List<FleetDto> dtList = new List<FleetDto>();
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, GET_BATCH_CUST_DATA);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(parms[0], "YEAR", year);
                _daoImpl.AddRange(command, parms);
                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    dtList.Add(rsToDto(rs));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getMisMatchReportData()" + e);
                throw new Exception("Exception@ FleetDaoSql.getMisMatchReportData()" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (command != null) command.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending FleetDaoSql.getMisMatchReportData()");
            return dtList;
        }
    }
}
