/*
 * Carries a combined carrier and vehicle row: account number, fleet number and fleet expiry year
 * and month, VIN, DOT number, TIN, a user id, status and operation codes, a comment, and update
 * and entry timestamps. Most fields can be reached in two ways, through get- and set-prefixed
 * methods and through a property. Both routes touch the same private field, so a value written one
 * way is read back the other way. Nothing is validated or derived: unset numbers read as zero,
 * strings as null and dates as DateTime.MinValue.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Dto class for carrier and vehicle data from prism.
    /// </summary>

    [Serializable]
    public class PrismcensusvehicleDto
    {
        /// <summary>
        /// The TIN is held as an int, so leading zeros in a TIN written as text are not kept, and
        /// values above 2,147,483,647 cannot be stored.
        /// </summary>
        int accountNbr, usDotNo, tin, uId;
        /// <summary>
        /// A short ranges from -32,768 to 32,767, which is enough for a fleet number, a four-digit
        /// year such as 2025 and a month from 1 to 12.
        /// </summary>
        short fleetNo, fleetExpCcYy, fleetExpMm;
        string vin, mcsIpFlag, mcsIpLevel, operationType, comment, lastUpdUserId, carriarType, regStat;
        DateTime lastUpdTs, dateOfEntry;
        /// Getter/Setter for property accountNbr.

        public void setaccountNbr(int value)
        {
            accountNbr = value;
        }

        public int getaccountNbr()
        {
            return accountNbr;
        }

        /// <summary>
        /// This property reads and writes the same field as setaccountNbr and getaccountNbr; the
        /// same pairing holds for every property below that has matching methods.
        /// </summary>
        public int AccountNbr { get => accountNbr; set => accountNbr = value; }

        /// Getter/Setter for property fleetNo.

        public void setfleetNo(short value)
        {
            fleetNo = value;
        }

        public short getfleetNo()
        {
            return fleetNo;
        }

        public short FleetNo { get => fleetNo; set => fleetNo = value; }

        /// Getter/Setter for property fleetExpCcYy.

        public void setfleetExpCcYy(short value)
        {
            fleetExpCcYy = value;
        }

        public short getfleetExpCcYy()
        {
            return fleetExpCcYy;
        }

        public short FleetExpCcYy { get => fleetExpCcYy; set => fleetExpCcYy = value; }

        /// Getter/Setter for property fleetExpMm.

        public void setfleetExpMm(short value)
        {
            fleetExpMm = value;
        }

        public short getfleetExpMm()
        {
            return fleetExpMm;
        }

        public short FleetExpMm { get => fleetExpMm; set => fleetExpMm = value; }

        /// Getter/Setter for property vin.

        public void setvin(string value)
        {
            vin = value;
        }

        public string getvin()
        {
            return vin;
        }

        public string Vin { get => vin; set => vin = value; }

        /// Getter/Setter for property usDotNo.

        public void setusDotNo(int value)
        {
            usDotNo = value;
        }

        public int getusDotNo()
        {
            return usDotNo;
        }

        public int UsDotNo { get => usDotNo; set => usDotNo = value; }

        /// Getter/Setter for property tin.

        public void settin(int value)
        {
            tin = value;
        }

        public int gettin()
        {
            return tin;
        }

        public int Tin { get => tin; set => tin = value; }

        /// Getter/Setter for property uId.

        public void setuId(int value)
        {
            uId = value;
        }

        public int getuId()
        {
            return uId;
        }

        public int UId { get => uId; set => uId = value; }

        /// Getter/Setter for property mcsIpFlag.

        public void setmcsIpFlag(string value)
        {
            mcsIpFlag = value;
        }

        public string getmcsIpFlag()
        {
            return mcsIpFlag;
        }

        public string McsIpFlag { get => mcsIpFlag; set => mcsIpFlag = value; }

        /// Getter/Setter for property mcsIpLevel.

        public void setmcsIpLevel(string value)
        {
            mcsIpLevel = value;
        }

        public string getmcsIpLevel()
        {
            return mcsIpLevel;
        }

        public string McsIpLevel { get => mcsIpLevel; set => mcsIpLevel = value; }

        /// Getter/Setter for property operationType.

        public void setoperationType(string value)
        {
            operationType = value;
        }

        public string getoperationType()
        {
            return operationType;
        }

        public string OperationType { get => operationType; set => operationType = value; }

        /// Getter/Setter for property comment.

        public void setcomment(string value)
        {
            comment = value;
        }

        public string getcomment()
        {
            return comment;
        }

        public string Comment { get => comment; set => comment = value; }

        /// Getter/Setter for property lastUpdUserId.

        public void setlastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }

        public string getlastUpdUserId()
        {
            return lastUpdUserId;
        }

        public string LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }

        /// Getter/Setter for property lastUpdTs.

        public void setlastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        /// <summary>
        /// This parameterless overload of setlastUpdTs returns the stored timestamp; the overload
        /// with a DateTime parameter is the one that stores it.
        /// </summary>
        public DateTime setlastUpdTs()
        {
            return lastUpdTs;
        }

        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }

        /// Getter/Setter for property dateOfEntry.

        public void setdateOfEntry(DateTime value)
        {
            dateOfEntry = value;
        }

        /// <summary>
        /// As with setlastUpdTs, the parameterless overload reads the entry date and the overload
        /// taking a DateTime writes it.
        /// </summary>
        public DateTime setdateOfEntry()
        {
            return dateOfEntry;
        }
        public DateTime DateOfEntry { get => dateOfEntry; set => dateOfEntry = value; }
        /// <summary>
        /// CarriarType and RegStat have only properties, with no get or set methods, so callers
        /// that use the methods cannot reach these two values.
        /// </summary>
        public string CarriarType { get => carriarType; set => carriarType = value; }
        public string RegStat { get => regStat; set => regStat = value; }
    }
}
