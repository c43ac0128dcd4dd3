/*
 * Runs three paged vehicle searches, one each for cab card, FS6T and vehicle permit reprints, and
 * returns the matching rows as VehicleSelectionDto arrays. Each method follows the same steps: it
 * maps a screen sort key to a column name, checks that name with toSafeSortColumn and builds a
 * fixed join. It then adds an optional predicate for each filter that was supplied and counts
 * them. Next it creates that many parameters, fills them in the same order, gets the total row
 * count when the caller has none, and reads one page through _daoImpl.givePaged. The only state
 * the methods share is the inherited logger and _daoImpl helper, so each call opens and closes its
 * own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        /// <summary>
        /// Returns one page of supplement rows that have an issued cab card, joined to the vehicle,
        /// registration, fleet vehicle and supplement tables. Numeric filters set to -1, blank
        /// strings and DateTime.MinValue for cabCardIssueDt each mean "do not filter". totalCount
        /// is in and out: pass 0 to have it counted, or pass the count from an earlier call to
        /// reuse it.
        /// </summary>
        public VehicleSelectionDto[] fetchvehiclesupplementforreprintCabcard(String SortExpression, SortDirection SortDirection, short suppNo, int accountNo, short fleetNo, short fleetExpCcyy, Int16 fleetExpMonth, String plateno, String vinId, String unitno, int PageNo, int BlockSize, ref int totalCount, DateTime cabCardIssueDt)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchvehiclesupplementforreprintCabcard()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            // Counts how many optional predicates were added, and so how many bind parameters the
            // command needs; it must end up equal to the number of PopulateIDbDataParameter calls
            // made below.
            int iFlag = 0;
            List<VehicleSelectionDto> list = new List<VehicleSelectionDto>();

            // Turns the sort keys the screen sends into column names, so "PlateNo" becomes
            // "PLATE_NBR". Any other value passes through unchanged and is then checked by
            // toSafeSortColumn.
            if (SortExpression == "UnitNo")
            {
                SortExpression = "UNIT_NBR";
            }
            else if (SortExpression == "PlateNo")
            {
                SortExpression = "PLATE_NBR";
            }
            else if (SortExpression == "SuppNo")
            {
                SortExpression = "SUP_NBR";
            }
            else if (SortExpression == "Vin")
            {
                SortExpression = "VIN_ID";
            }
            // Sort text is joined directly into the ORDER BY clause, so it is limited to letters,
            // digits, underscore and dot, with UNIT_NBR used otherwise; for example "PLATE_NBR; x"
            // becomes "UNIT_NBR".
            SortExpression = toSafeSortColumn(SortExpression);

            // Any direction other than Ascending, including an unset value, sorts descending.
            string strSortDir = (SortDirection == SortDirection.Ascending) ? "ASC" : "DESC";

            // Holds the inputs only for the error log in the catch block; it is not used to build
            // the query. SortExpression is recorded after mapping, so the log shows the column
            // actually used.
            Dictionary<String, Object> map = new Dictionary<String, Object>();
            map.Add("supNo", suppNo);
            map.Add("accountNbr", accountNo);
            map.Add("fleetNo", fleetNo);
            map.Add("fleetExpCcyy", fleetExpCcyy);
            map.Add("fleetExpMonth", fleetExpMonth);
            map.Add("Startinedx", PageNo);
            map.Add("Endindex", BlockSize);
            map.Add("SortExpression", SortExpression);
            map.Add("SortDirection", SortDirection);
            map.Add("cabCardIssueDt", cabCardIssueDt);

            try
            {
                // Base query: the inner joins tie each supplement row to its vehicle by VEH_ID and
                // SEQ_NBR, to its registration, to an active fleet vehicle entry and to its
                // supplement header. Rows with service type DEV, AXF or AFF, supplement type AUD,
                // a NEW_PLATE_F other than 'A' or no cab card issue date are excluded.
                string sql = "SELECT A.FL_EXP_MM,A.SUP_NBR,C.UNIT_NBR,C.PLATE_NBR, SUP.SUP_TYPE_IND,\r\n" +
                        "B.VIN_ID,A.VEH_ID,A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.STKR_ASSIGN_F\r\n" +
                        "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH B, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG C, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH E , " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP SUP\r\n" +
                        "WHERE A.VEH_ID = B.VEH_ID \r\n" +
                        "AND A.SEQ_NBR=B.SEQ_NBR \r\n" +
                        "AND A.REG_ID = C.REG_ID \r\n" +
                        "AND A.ACCOUNT_NBR = E.ACCOUNT_NBR \r\n" +
                        "AND A.FL_NBR = E.FL_NBR \r\n" +
                        "AND A.FL_EXP_CCYY = E.FL_EXP_CCYY \r\n" +
                        "AND A.VEH_ID = E.VEH_ID\r\n" +
                        "AND SUP.ACCOUNT_NBR=A.ACCOUNT_NBR\r\n" +
                        "AND SUP.FL_NBR=A.FL_NBR\r\n" +
                        "AND SUP.FL_EXP_CCYY=A.FL_EXP_CCYY\r\n" +
                        "AND SUP.FL_EXP_MM=A.FL_EXP_MM\r\n" +
                        "AND SUP.SUP_NBR=A.SUP_NBR\r\n" +
                        "AND E.VEH_STATUS_IND = 'A' \r\n" +
                        "AND (A.NEW_PLATE_F = 'A' )\r\n" +
                        "AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')\r\n"
                        + "AND SUP.SUP_TYPE_IND NOT IN ('AUD')\r\n"
                        + "AND C.CAB_CARD_ISSUE_DT IS NOT NULL";

                // Each optional filter is appended through ConcateSqlQueryUtil with a named
                // placeholder and raises iFlag by one. The order of these blocks sets the
                // parameter positions used further down.
                if (accountNo != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    iFlag = iFlag + 1;
                }

                if (fleetNo != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_NBR = @FL_NBR ");
                    iFlag = iFlag + 1;
                }

                if (fleetExpCcyy != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    iFlag = iFlag + 1;
                }

                if (fleetExpMonth != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_EXP_MM = @FL_EXP_MM ");
                    iFlag = iFlag + 1;
                }

                if (suppNo != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.SUP_NBR = @SUP_NBR ");
                    iFlag = iFlag + 1;
                }

                // A string filter is applied only when StringUtil.isNotBlank accepts it; the value
                // bound later is trimmed, while the column is compared as stored.
                if (StringUtil.isNotBlank(vinId))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " B.VIN_ID = @VIN_ID ");
                    iFlag = iFlag + 1;
                }

                if (StringUtil.isNotBlank(unitno))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " C.UNIT_NBR = @UNIT_NBR ");
                    iFlag = iFlag + 1;
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " C.PLATE_NBR = @PLATE_NBR ");
                    iFlag = iFlag + 1;
                }

                // DateTime.MinValue is the "no date" marker; any other value requires an exact
                // match on CAB_CARD_ISSUE_DT in addition to the IS NOT NULL condition in the base
                // query.
                if (cabCardIssueDt != DateTime.MinValue)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " C.CAB_CARD_ISSUE_DT = @CAB_CARD_ISSUE_DT ");
                    iFlag = iFlag + 1;
                }

                // The chosen column sorts first, then account, fleet year descending and fleet
                // number break ties. With "PlateNo" and Ascending this reads " ORDER BY PLATE_NBR
                // ASC ,ACCOUNT_NBR, FL_EXP_CCYY DESC,FL_NBR ". The clause is kept in orderBy as
                // well, because it is passed to givePaged on its own.
                string orderBy = " ORDER BY " + SortExpression + " " + strSortDir + " ,ACCOUNT_NBR, FL_EXP_CCYY DESC,FL_NBR ";
                sql = sql + orderBy;

                // Next free slot in dataParameters, advanced by each populate call below.
                int i = 0;

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);

                // The array is sized from iFlag, so the conditions below must repeat the ones
                // above exactly and in the same order. An extra or missing block would shift every
                // later parameter or index past the end of the array.
                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(command, iFlag);

                // Parameter names match the @ placeholders added above; for example, when only
                // accountNo and plateno are given, iFlag is 2 and they take slots 0 and 1.
                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "ACCOUNT_NBR", accountNo);
                }

                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "FL_NBR", fleetNo);
                }

                if (fleetExpCcyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "FL_EXP_CCYY", fleetExpCcyy);
                }

                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "FL_EXP_MM", fleetExpMonth);
                }

                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "SUP_NBR", suppNo);
                }

                if (StringUtil.isNotBlank(vinId))
                {
                    // Trimming here lets " 1HG... " match a VIN stored without spaces; the
                    // database column itself is not trimmed in this method.
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "VIN_ID", vinId.Trim());
                }

                if (StringUtil.isNotBlank(unitno))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "UNIT_NBR", unitno.Trim());
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "PLATE_NBR", plateno.Trim());
                }

                if (cabCardIssueDt != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "CAB_CARD_ISSUE_DT", cabCardIssueDt);
                }

                // The total is counted only when the caller passes 0. A caller that passes the
                // count back for later pages skips this query, but a stale count is then reused as
                // is.
                if (totalCount == 0)
                {
                    totalCount = _daoImpl.givePagedCount(connection, dataParameters, sql);
                }


                // givePaged returns the command that is actually run for the requested page; it
                // replaces the command created above and reuses the same parameters and SQL.
                command = _daoImpl.givePaged(connection, dataParameters, sql, PageNo, BlockSize, orderBy, "", totalCount);

                // Each row is copied into a new VehicleSelectionDto through the typed _daoImpl
                // getters; when no row matches, the loop never runs and an empty array is
                // returned.
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // This query also selects SUP_TYPE_IND and STKR_ASSIGN_F, so SuppType and
                    // StickerAssignF are filled only here and not in the other two methods.
                    VehicleSelectionDto vo = new VehicleSelectionDto();
                    vo.FltExpMonth = _daoImpl.getShortValue(reader, "FL_EXP_MM");
                    vo.SuppNo = _daoImpl.getShortValue(reader, "SUP_NBR");
                    vo.UnitNo = _daoImpl.getStringValue(reader, "UNIT_NBR");
                    vo.PlateNo = _daoImpl.getStringValue(reader, "PLATE_NBR");
                    vo.Vin = _daoImpl.getStringValue(reader, "VIN_ID");
                    vo.VehicleId = _daoImpl.getIntValue(reader, "VEH_ID");
                    vo.AccountNo = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                    vo.FleetNo = _daoImpl.getShortValue(reader, "FL_NBR");
                    vo.FltExpYear = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
                    vo.FltExpYear = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
                    vo.SuppType = _daoImpl.getStringValue(reader, "SUP_TYPE_IND");
                    vo.StickerAssignF = _daoImpl.getStringValue(reader, "STKR_ASSIGN_F");
                    list.Add(vo);
                }



            }
            catch (Exception e)
            {
                // Any failure is logged with the serialized input map and rethrown as a new
                // Exception that keeps the original as its inner exception. Callers therefore see
                // Exception rather than the provider's own type.
                logger.fatal("Exception occured in VehicleSupplementDaoSql.fetchvehiclesupplementforreprintCabcard()-Data[" + SerializationUtil.GiveStringOfParas(map) + "]" + e.Message, e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchvehiclesupplementforreprintCabcard() @ " + e.Message, e);
            }
            finally
            {
                // Both are null-checked because an exception can happen before either is assigned.
                if (connection != null)
                    connection.Close();

                if (reader != null)
                    reader.Close();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.fetchvehiclesupplementforreprintCabcard()");
            // The list is copied into a new array, so the caller owns the result.
            return list.ToArray();
        }

        /// <summary>
        /// Returns one page of rows that have an FS6T issue date and service type DEV. For each
        /// vehicle it keeps only the highest DEV supplement number within its account, fleet,
        /// expiry year and month. The filter markers and the totalCount contract match the cab card
        /// search, but there is no date filter.
        /// </summary>
        public VehicleSelectionDto[] fetchVehicleforReprintFS6T(String SortExpression, SortDirection SortDirection, short suppNo, int accountNo, short fleetNo, short fleetExpCcyy, Int16 fleetExpMonth, String plateno, String vinId, String unitno, int PageNo, int BlockSize, ref int totalCount)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleforReprintFS6T()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            int iFlag = 0;
            List<VehicleSelectionDto> list = new List<VehicleSelectionDto>();

            if (SortExpression == "UnitNo")
            {
                SortExpression = "UNIT_NBR";
            }
            else if (SortExpression == "PlateNo")
            {
                SortExpression = "PLATE_NBR";
            }
            else if (SortExpression == "SuppNo")
            {
                SortExpression = "SUP_NBR";
            }
            else if (SortExpression == "Vin")
            {
                SortExpression = "VIN_ID";
            }
            SortExpression = toSafeSortColumn(SortExpression);

            string strSortDir = (SortDirection == SortDirection.Ascending) ? "ASC" : "DESC";

            Dictionary<String, Object> map = new Dictionary<String, Object>();
            map.Add("supNo", suppNo);
            map.Add("accountNbr", accountNo);
            map.Add("fleetNo", fleetNo);
            map.Add("fleetExpCcyy", fleetExpCcyy);
            map.Add("fleetExpMonth", fleetExpMonth);
            map.Add("Startinedx", PageNo);
            map.Add("Endindex", BlockSize);
            map.Add("SortExpression", SortExpression);
            map.Add("SortDirection", SortDirection);

            try
            {
                // Joins the supplement header as S on all five key columns, which is what
                // restricts results to supplements that have a header row. The base filter keeps
                // only DEV service rows whose registration has an FS6T issue date.
                string sql = "SELECT A.FL_EXP_MM,A.SUP_NBR,C.UNIT_NBR,C.PLATE_NBR, \r\n" +
                        "B.VIN_ID,A.VEH_ID,A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY\r\n" +
                        "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH B, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG C, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S\r\n" +
                        "WHERE A.VEH_ID = B.VEH_ID \r\n" +
                        "AND A.SEQ_NBR=B.SEQ_NBR \r\n" +
                        "AND A.REG_ID = C.REG_ID \r\n" +
                        "AND A.ACCOUNT_NBR=S.ACCOUNT_NBR\r\n" +
                        "AND A.FL_EXP_CCYY=S.FL_EXP_CCYY\r\n" +
                        "AND A.FL_NBR=S.FL_NBR\r\n" +
                        "AND A.FL_EXP_MM = S.FL_EXP_MM\r\n" +
                        "AND A.SUP_NBR=S.SUP_NBR\r\n" +
                        "AND C.FS6T_ISSUE_DT IS NOT NULL\r\n" +
                        "AND A.SRVC_TYPE_IND IN('DEV') ";
                // Same filter blocks and order as the parameter blocks further down; keep both
                // lists in step.
                if (accountNo != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    iFlag = iFlag + 1;
                }

                if (fleetNo != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_NBR = @FL_NBR ");
                    iFlag = iFlag + 1;
                }

                if (fleetExpCcyy != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    iFlag = iFlag + 1;
                }

                if (fleetExpMonth != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_EXP_MM = @FL_EXP_MM ");
                    iFlag = iFlag + 1;
                }

                if (suppNo != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.SUP_NBR = @SUP_NBR ");
                    iFlag = iFlag + 1;
                }

                if (StringUtil.isNotBlank(vinId))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " B.VIN_ID = @VIN_ID ");
                    iFlag = iFlag + 1;
                }

                if (StringUtil.isNotBlank(unitno))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "  C.UNIT_NBR = @UNIT_NBR ");
                    iFlag = iFlag + 1;
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " C.PLATE_NBR = @PLATE_NBR ");
                    iFlag = iFlag + 1;
                }
                // The correlated subquery compares each row with the largest DEV SUP_NBR for the
                // same vehicle, account, fleet, expiry year and month. For example, if a vehicle
                // has DEV supplements 2 and 5, only 5 is returned, and a suppNo filter of 2 then
                // returns nothing for it.
                sql = sql + " AND A.SUP_NBR = (SELECT MAX(SUP_NBR) FROM MCS_IR_VEH_SUP V2 WHERE V2.ACCOUNT_NBR=A.ACCOUNT_NBR AND V2.FL_NBR=A.FL_NBR AND V2.FL_EXP_CCYY=A.FL_EXP_CCYY AND V2.FL_EXP_MM=A.FL_EXP_MM AND V2.VEH_ID=A.VEH_ID AND V2.SRVC_TYPE_IND  IN('DEV')) ";

                // The tie-break columns are qualified with A. because MCS_IR_SUP S has columns
                // with the same names in this join.
                string orderBy = " ORDER BY " + SortExpression + " " + strSortDir + " ,A.ACCOUNT_NBR, A.FL_EXP_CCYY DESC, A.FL_NBR ";
                sql = sql + orderBy;

                int i = 0;

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);

                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(command, iFlag);

                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "ACCOUNT_NBR", accountNo);
                }

                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "FL_NBR", fleetNo);
                }

                if (fleetExpCcyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "FL_EXP_CCYY", fleetExpCcyy);
                }

                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "FL_EXP_MM", fleetExpMonth);
                }

                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "SUP_NBR", suppNo);
                }

                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "VIN_ID", vinId.Trim());
                }

                if (StringUtil.isNotBlank(unitno))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "UNIT_NBR", unitno.Trim());
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "PLATE_NBR", plateno.Trim());
                }

                // Same rule as above: the count is run only when the caller passes 0.
                if (totalCount == 0)
                {
                    totalCount = _daoImpl.givePagedCount(connection, dataParameters, sql);
                }


                // The page is read through givePaged with the ORDER BY clause and the known total.
                command = _daoImpl.givePaged(connection, dataParameters, sql, PageNo, BlockSize, orderBy, "", totalCount);

                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    VehicleSelectionDto vo = new VehicleSelectionDto();
                    vo.FltExpMonth = _daoImpl.getShortValue(reader, "FL_EXP_MM");
                    vo.SuppNo = _daoImpl.getShortValue(reader, "SUP_NBR");
                    vo.UnitNo = _daoImpl.getStringValue(reader, "UNIT_NBR");
                    vo.PlateNo = _daoImpl.getStringValue(reader, "PLATE_NBR");
                    vo.Vin = _daoImpl.getStringValue(reader, "VIN_ID");
                    vo.VehicleId = _daoImpl.getIntValue(reader, "VEH_ID");
                    vo.AccountNo = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                    vo.FleetNo = _daoImpl.getShortValue(reader, "FL_NBR");
                    vo.FltExpYear = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
                    list.Add(vo);
                }

            }
            catch (Exception e)
            {
                // Logged with the input map and wrapped with the original as inner exception, as
                // in the cab card search.
                logger.fatal("Exception occured in FleetVehicleDaoDb2sp.fetchVehicleforReprintFS6T()-Data[" + SerializationUtil.GiveStringOfParas(map) + "]" + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoDb2sp.fetchVehicleforReprintFS6T() @ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();

                if (reader != null)
                    reader.Close();
            }
            logger.debug("Exiting FleetVehicleDaoDb2sp.fetchVehicleforReprintFS6T()");
            return list.ToArray();
        }

        /// <summary>
        /// Returns one page of supplement rows for vehicle permit reprints, limited for each
        /// vehicle to its highest non DEV, AXF or AFF supplement number. Unlike the other two
        /// methods, it reads from BasicDao.SCHEMA rather than SCHEMA_TRANS and does not join the
        /// fleet vehicle or supplement header tables.
        /// </summary>
        public VehicleSelectionDto[] fetchVehicleforReprintVehiclePermit(String SortExpression, SortDirection SortDirection, short suppNo, int accountNo, short fleetNo, short fleetExpCcyy, Int16 fleetExpMonth, String plateno, String vinId, String unitno, int PageNo, int BlockSize, ref int totalCount)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleforReprintVehiclePermit()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            int iFlag = 0;
            List<VehicleSelectionDto> list = new List<VehicleSelectionDto>();

            if (SortExpression == "UnitNo")
            {
                SortExpression = "UNIT_NBR";
            }
            else if (SortExpression == "PlateNo")
            {
                SortExpression = "PLATE_NBR";
            }
            else if (SortExpression == "SuppNo")
            {
                SortExpression = "SUP_NBR";
            }
            else if (SortExpression == "Vin")
            {
                SortExpression = "VIN_ID";
            }
            SortExpression = toSafeSortColumn(SortExpression);

            string strSortDir = (SortDirection == SortDirection.Ascending) ? "ASC" : "DESC";

            Dictionary<String, Object> map = new Dictionary<String, Object>();
            map.Add("supNo", suppNo);
            map.Add("accountNbr", accountNo);
            map.Add("fleetNo", fleetNo);
            map.Add("fleetExpCcyy", fleetExpCcyy);
            map.Add("fleetExpMonth", fleetExpMonth);
            map.Add("Startinedx", PageNo);
            map.Add("Endindex", BlockSize);
            map.Add("SortExpression", SortExpression);
            map.Add("SortDirection", SortDirection);

            try
            {
                // There is no issue date condition here, so any vehicle with a qualifying
                // supplement can match.
                string sql = "SELECT A.FL_EXP_MM,A.SUP_NBR,C.UNIT_NBR,C.PLATE_NBR, \r\n" +
                        "B.VIN_ID,A.VEH_ID,A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY\r\n" +
                        "FROM " + BasicDao.SCHEMA + ".MCS_IR_VEH_SUP A, " + BasicDao.SCHEMA + ".MCS_IR_VEH B, " + BasicDao.SCHEMA + ".MCS_IR_REG C\r\n" +
                        "WHERE A.VEH_ID = B.VEH_ID \r\n" +
                        "AND A.SEQ_NBR=B.SEQ_NBR \r\n" +
                        "AND A.REG_ID = C.REG_ID \r\n" +
                        "AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')";
                if (accountNo != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    iFlag = iFlag + 1;
                }

                if (fleetNo != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_NBR = @FL_NBR ");
                    iFlag = iFlag + 1;
                }

                if (fleetExpCcyy != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    iFlag = iFlag + 1;
                }

                if (fleetExpMonth != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_EXP_MM = @FL_EXP_MM ");
                    iFlag = iFlag + 1;
                }

                if (suppNo != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.SUP_NBR = @SUP_NBR ");
                    iFlag = iFlag + 1;
                }

                if (StringUtil.isNotBlank(vinId))
                {
                    // Both sides are trimmed in SQL, so stored values with leading or trailing
                    // spaces still match the trimmed input; this differs from the exact
                    // comparisons in the other two methods.
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " rtrim(ltrim(B.VIN_ID)) = rtrim(ltrim(@VIN_ID)) ");
                    iFlag = iFlag + 1;
                }

                if (StringUtil.isNotBlank(unitno))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "  rtrim(ltrim(C.UNIT_NBR)) = rtrim(ltrim(@UNIT_NBR)) ");
                    iFlag = iFlag + 1;
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " rtrim(ltrim(C.PLATE_NBR)) = rtrim(ltrim(@PLATE_NBR)) ");
                    iFlag = iFlag + 1;
                }

                // The latest supplement subquery and the ORDER BY are joined into sql in one step,
                // so the ORDER BY is part of the text that is counted and paged. No separate
                // orderBy string exists here.
                sql = sql + " AND A.SUP_NBR = (SELECT MAX(SUP_NBR) FROM MCS_IR_VEH_SUP V2 WHERE V2.ACCOUNT_NBR=A.ACCOUNT_NBR AND V2.FL_NBR=A.FL_NBR AND V2.FL_EXP_CCYY=A.FL_EXP_CCYY AND V2.FL_EXP_MM=A.FL_EXP_MM AND V2.VEH_ID=A.VEH_ID AND SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')) ORDER BY " + SortExpression + " " + strSortDir + " ,A.ACCOUNT_NBR, A.FL_EXP_CCYY DESC, A.FL_NBR ";

                int i = 0;

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);

                // As above, the array size comes from iFlag, and the blocks below must match the
                // filter blocks one for one.
                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(command, iFlag);

                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "ACCOUNT_NBR", accountNo);
                }

                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "FL_NBR", fleetNo);
                }

                if (fleetExpCcyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "FL_EXP_CCYY", fleetExpCcyy);
                }

                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "FL_EXP_MM", fleetExpMonth);
                }

                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "SUP_NBR", suppNo);
                }

                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "VIN_ID", vinId.Trim());
                }

                if (StringUtil.isNotBlank(unitno))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "UNIT_NBR", unitno.Trim());
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "PLATE_NBR", plateno.Trim());
                }

                if (totalCount == 0)
                {
                    totalCount = _daoImpl.givePagedCount(connection, dataParameters, sql);
                }

                // Here the sort column and direction are passed separately and -1 is given in
                // place of the total, unlike the other two methods, which pass orderBy and
                // totalCount.
                command = _daoImpl.givePaged(connection, dataParameters, sql, PageNo, BlockSize, SortExpression, strSortDir, -1);

                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    VehicleSelectionDto vo = new VehicleSelectionDto();
                    vo.FltExpMonth = _daoImpl.getShortValue(reader, "FL_EXP_MM");
                    vo.SuppNo = _daoImpl.getShortValue(reader, "SUP_NBR");
                    vo.UnitNo = _daoImpl.getStringValue(reader, "UNIT_NBR");
                    vo.PlateNo = _daoImpl.getStringValue(reader, "PLATE_NBR");
                    vo.Vin = _daoImpl.getStringValue(reader, "VIN_ID");
                    vo.VehicleId = _daoImpl.getIntValue(reader, "VEH_ID");
                    vo.AccountNo = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                    vo.FleetNo = _daoImpl.getShortValue(reader, "FL_NBR");
                    vo.FltExpYear = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
                    list.Add(vo);
                }

            }
            catch (DbException e)
            {
                // Database errors and all other exceptions are handled the same way: logged with
                // the input map, then wrapped with the original as inner exception.
                logger.fatal("Exception occured in FleetVehicleDaoDb2sp.fetchVehicleforReprintVehiclePermit()-Data[" + SerializationUtil.GiveStringOfParas(map) + "]" + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoDb2sp.fetchVehicleforReprintVehiclePermit() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoDb2sp.fetchVehicleforReprintVehiclePermit()-Data[" + SerializationUtil.GiveStringOfParas(map) + "]" + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoDb2sp.fetchVehicleforReprintVehiclePermit() @ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();

                if (reader != null)
                    reader.Close();
            }
            logger.debug("Exiting FleetVehicleDaoDb2sp.fetchVehicleforReprintVehiclePermit()");
            return list.ToArray();
        }

        // Only plain column names may be placed into an ORDER BY clause.
        private static String toSafeSortColumn(String sortExpression)
        {
            // Null or empty input falls back to UNIT_NBR, so callers always get a column to sort
            // by.
            if (String.IsNullOrEmpty(sortExpression))
                return "UNIT_NBR";

            // Each character is checked; a single space, comma, quote or parenthesis rejects the
            // whole value. Char.IsLetterOrDigit also accepts non-ASCII letters and digits.
            foreach (char c in sortExpression)
            {
                if (!(Char.IsLetterOrDigit(c) || c == '_' || c == '.'))
                    return "UNIT_NBR";
            }
            // Accepted values are returned unchanged, including dotted forms such as "A.VIN_ID";
            // the input is not checked against a list of column names.
            return sortExpression;
        }
    }
}
