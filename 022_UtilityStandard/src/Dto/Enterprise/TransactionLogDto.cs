/*
 * Carries the filters and values for one transaction log entry: account, fleet and supplement
 * numbers, table selection flags, a time range, row image and audit data, plus permit and tax
 * return keys. Most fields are reachable both through a C# property and a Java-style get/set or
 * is/set method pair on the same private field, so either style sees the same value. The permit,
 * return, location and application fields have properties only. Nothing validates or links the
 * values; each member is independent storage.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <description>
    /// Transaction Logging.
    /// </description>    
    public class TransactionLogDto
    {
        /// <summary>
        /// These fields are the only storage; every property and method below reads or writes one
        /// of them directly, with no copying or conversion.
        /// </summary>
        private int accountNo;
        private string db2TableName;
        /// <summary>
        /// Fleet expiry month and year are separate shorts, so a complete expiry needs both set.
        /// </summary>
        private short fleetExpMonth;
        private short fleetExpYear;
        private short fleetNo;
        /// <summary>
        /// fromTs and toTs are non-nullable DateTime; an unset bound reads as DateTime.MinValue, so
        /// a caller cannot tell an unset range end from that value.
        /// </summary>
        private DateTime fromTs;
        /// <summary>
        /// The six table flags start false and are independent; nothing here makes them exclusive
        /// or clears the others when one is set.
        /// </summary>
        private bool _isAccountTable = false;
        private bool _isAllTable = false;
        private bool _isAuditTable = false;
        private bool _isFlletTable = false;
        private bool _isSuppTable = false;
        private bool _isTaxReturnTable = false;
        private DateTime lastUpdTs;
        private string programGroupInd;
        private string rowImageTypeInd;
        private short suppNo;
        private string tableActionInd;
        private DateTime toTs;
        /// <summary>
        /// transId is an int, so transaction IDs above Int32.MaxValue do not fit.
        /// </summary>
        private int transId;
        private string userId;
        private string backout;
        private string bsNm;
        private string suppSt;
        private string suppTp;
        private string progGrId;
        private string rowImageTxt;
        /// <summary>
        /// logSrvcTs is an int, not a DateTime; its getter, setter and property all use int.
        /// </summary>
        private int logSrvcTs;
        private string lastUpdUserId;
        private string flag;
        private string _officeId;
        /// <summary>
        /// The explicit 0 initializers equal the defaults, so unset permit, return, amendment,
        /// location and application numbers read as 0.
        /// </summary>
        private int permitNbr = 0;
        private int permitYear = 0;
        private string ooPermitNbr;
        private string permitType;
        private string workStationId;
        private int returnYear = 0;
        private int returnQuarter = 0;
        private string fuelType;
        private int amendmentNo = 0;
        private int locationNo = 0;
        private int applicationNo = 0;
        /// <summary>
        /// isTaxReturn is its own field, separate from _isTaxReturnTable; setting one leaves the
        /// other unchanged.
        /// </summary>
        private bool isTaxReturn = false;

        public int AccountNo { get => accountNo; set => accountNo = value; }

        public int getAccountNo()
        {
            return accountNo;
        }

        public void setAccountNo(int value)
        {
            this.accountNo = value;
        }

        /// <summary>
        /// getDb2TableName, setDb2TableName and the Db2TableName property all work on db2TableName.
        /// </summary>
        public String getDb2TableName()
        {
            return db2TableName;
        }

        public void setDb2TableName(String value)
        {
            this.db2TableName = value;
        }

        public String Db2TableName { get => db2TableName; set => db2TableName = value; }
        public short FleetExpMonth { get => fleetExpMonth; set => fleetExpMonth = value; }

        public short getFleetExpMonth()
        {
            return fleetExpMonth;
        }

        public void setFleetExpMonth(short value)
        {
            this.fleetExpMonth = value;
        }

        public short FleetExpYear { get => fleetExpYear; set => fleetExpYear = value; }

        public short getFleetExpYear()
        {
            return fleetExpYear;
        }

        public void setFleetExpYear(short value)
        {
            this.fleetExpYear = value;
        }

        public short FleetNo { get => fleetNo; set => fleetNo = value; }

        public short getFleetNo()
        {
            return fleetNo;
        }

        public void setFleetNo(short value)
        {
            this.fleetNo = value;
        }

        public DateTime FromTs { get => fromTs; set => fromTs = value; }

        public DateTime getFromTs()
        {
            return fromTs;
        }

        public void setFromTs(DateTime value)
        {
            this.fromTs = value;
        }

        /// <summary>
        /// The property names keep a leading underscore, so serializers or binders that match by
        /// name see _IsAccountTable, not IsAccountTable.
        /// </summary>
        public bool _IsAccountTable { get => _isAccountTable; set => _isAccountTable = value; }

        /// <summary>
        /// Boolean getters use the is prefix and setters drop it, so the pair is isAccountTable()
        /// and setAccountTable(bool).
        /// </summary>
        public bool isAccountTable()
        {
            return _isAccountTable;
        }

        public void setAccountTable(bool value)
        {
            this._isAccountTable = value;
        }

        public bool _IsAllTable { get => _isAllTable; set => _isAllTable = value; }

        public bool isAllTable()
        {
            return _isAllTable;
        }

        public void setAllTable(bool value)
        {
            this._isAllTable = value;
        }

        public bool _IsAuditTable { get => _isAuditTable; set => _isAuditTable = value; }

        public bool isAuditTable()
        {
            return _isAuditTable;
        }

        public void setAuditTable(bool value)
        {
            this._isAuditTable = value;
        }

        /// <summary>
        /// Fllet is spelled this way in the field, the property and both methods; callers must
        /// match it.
        /// </summary>
        public bool _IsFlletTable { get => _isFlletTable; set => _isFlletTable = value; }

        public bool isFlletTable()
        {
            return _isFlletTable;
        }

        public void setFlletTable(bool value)
        {
            this._isFlletTable = value;
        }

        public bool _IsSuppTable { get => _isSuppTable; set => _isSuppTable = value; }

        public bool isSuppTable()
        {
            return _isSuppTable;
        }

        public void setSuppTable(bool value)
        {
            this._isSuppTable = value;
        }

        public bool _IsTaxReturnTable { get => _isTaxReturnTable; set => _isTaxReturnTable = value; }

        public bool isTaxReturnTable()
        {
            return _isTaxReturnTable;
        }

        public void setTaxReturnTable(bool value)
        {
            this._isTaxReturnTable = value;
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }

        /// <summary>
        /// programGroupInd and progGrId are different fields; writing ProgramGroupInd does not
        /// change ProgGrId.
        /// </summary>
        public String getProgramGroupInd()
        {
            return programGroupInd;
        }

        public void setProgramGroupInd(String value)
        {
            this.programGroupInd = value;
        }

        public String ProgramGroupInd { get => programGroupInd; set => programGroupInd = value; }

        public String getRowImageTypeInd()
        {
            return rowImageTypeInd;
        }

        public void setRowImageTypeInd(String value)
        {
            this.rowImageTypeInd = value;
        }

        public String RowImageTypeInd { get => rowImageTypeInd; set => rowImageTypeInd = value; }

        public short getSuppNo()
        {
            return suppNo;
        }

        public void setSuppNo(short value)
        {
            this.suppNo = value;
        }

        /// <summary>
        /// suppNo is a short like fleetNo, so supplement numbers range from -32768 to 32767.
        /// </summary>
        public short SuppNo { get => suppNo; set => suppNo = value; }

        public String getTableActionInd()
        {
            return tableActionInd;
        }

        public void setTableActionInd(String value)
        {
            this.tableActionInd = value;
        }

        public String TableActionInd { get => tableActionInd; set => tableActionInd = value; }

        public DateTime ToTs { get => toTs; set => toTs = value; }

        public DateTime getToTs()
        {
            return toTs;
        }

        public void setToTs(DateTime value)
        {
            this.toTs = value;
        }

        public int getTransId()
        {
            return transId;
        }

        public void setTransId(int value)
        {
            this.transId = value;
        }

        public int TransId { get => transId; set => transId = value; }

        /// <summary>
        /// userId and lastUpdUserId are separate fields with separate accessors.
        /// </summary>
        public string UserId { get => userId; set => userId = value; }

        public String getUserId()
        {
            return userId;
        }

        public void setUserId(String value)
        {
            this.userId = value;
        }

        /// <summary>
        /// The methods spell Backout while the property is BackOut; both use the backout field.
        /// </summary>
        public String getBackout()
        {
            return backout;
        }

        public void setBackout(String value)
        {
            this.backout = value;
        }

        public String BackOut { get => backout; set => backout = value; }
        /// <summary>
        /// BsNm, SuppSt and SuppTp are free-form strings with both property and method access.
        /// </summary>
        public String BsNm { get => bsNm; set => bsNm = value; }

        public String getBsNm()
        {
            return bsNm;
        }

        public void setBsNm(String value)
        {
            this.bsNm = value;
        }

        public String getSuppSt()
        {
            return suppSt;
        }

        public void setSuppSt(String value)
        {
            this.suppSt = value;
        }

        public String SuppSt { get => suppSt; set => suppSt = value; }

        public String getSuppTp()
        {
            return suppTp;
        }

        public void setSuppTp(String value)
        {
            this.suppTp = value;
        }

        public String SuppTp { get => suppTp; set => suppTp = value; }
        public string ProgGrId { get => progGrId; set => progGrId = value; }

        public string getProgGrId()
        {
            return progGrId;
        }

        public void setProgGrId(string value)
        {
            this.progGrId = value;
        }

        /// <summary>
        /// rowImageTxt is a plain string with no length or format check.
        /// </summary>
        public String getRowImageTxt()
        {
            return rowImageTxt;
        }

        public void setRowImageTxt(String value)
        {
            this.rowImageTxt = value;
        }

        public String RowImageTxt { get => rowImageTxt; set => rowImageTxt = value; }

        public int getLogSrvcTs()
        {
            return logSrvcTs;
        }

        public void setLogSrvcTs(int value)
        {
            this.logSrvcTs = value;
        }

        public int LogSrvcTs { get => logSrvcTs; set => logSrvcTs = value; }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        public String LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }
        /// <summary>
        /// Read-only and computed on every get from logSrvcTs; it has no setter and no backing
        /// field of its own.
        /// </summary>
        public String LogSrvcTsString
        {
            get
            {
                return logSrvcTs.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF");
            }

        }
        /// <summary>
        /// Flag has a property and get/set methods; from OfficeId down, members have properties
        /// only.
        /// </summary>
        public String Flag { get => flag; set => flag = value; }

        public string getFlag()
        {
            return flag;
        }

        public void setFlag(String value)
        {
            this.flag = value;
        }

        public String OfficeId { get => _officeId; set => _officeId = value; }

        public int PermitNbr { get => permitNbr; set => permitNbr = value; }

        /// <summary>
        /// The property casing is Permityear, not PermitYear; name-based mapping must match it.
        /// </summary>
        public int Permityear { get => permitYear; set => permitYear = value; }

        /// <summary>
        /// OOPermitNbr is text while PermitNbr is an int, so the two cannot be compared directly.
        /// </summary>
        public string OOPermitNbr { get => ooPermitNbr; set => ooPermitNbr = value; }

        public string PermitType { get => permitType; set => permitType = value; }
        public string WorkStationId { get => workStationId; set => workStationId = value; }

        /// <summary>
        /// Return year and quarter are separate ints that default to 0; nothing checks the
        /// quarter's range.
        /// </summary>
        public int ReturnYear { get => returnYear; set => returnYear = value; }

        public int ReturnQuarter { get => returnQuarter; set => returnQuarter = value; }

        public string FuelType { get => fuelType; set => fuelType = value; }

        public int AmendmentNo { get => amendmentNo; set => amendmentNo = value; }

        public int LocationNo { get => locationNo; set => locationNo = value; }

        public int ApplicationNo { get => applicationNo; set => applicationNo = value; }

        /// <summary>
        /// IsTaxReturn is a property only, with no method pair, unlike the table flags above.
        /// </summary>
        public bool IsTaxReturn { get => isTaxReturn; set => isTaxReturn = value; }
    }
}
