/*
 * Carries vehicle search values: account number, PlateNo, UnitNo, Vin, the mcs150F, fedVehUseTaxF
 * and tfr180DayF flags, VehId, SeqNo, the fleet values, SuppNo, and TempAuthNbr with its date.
 * Most values are reached by both a property and a get/set method pair over one field. The account
 * number and the three flags have only the method pair. The class is marked Serializable, so
 * runtime serialization works on its private fields.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    [Serializable]
    public class SearchVehicleDto
    {
        /// <summary>
        /// accountNo has no property, so code that binds by property name cannot reach it.
        /// getAccountNo and setAccountNo are the only way to read or write it.
        /// </summary>
        public int getAccountNo()
        {
            return accountNo;
        }

        public void setAccountNo(int accountNo)
        {
            this.accountNo = accountNo;
        }

        public string getPlateNo()
        {
            return plateNo;
        }

        /// <summary>
        /// Starts null, so a search object that never set a plate returns null here, not an empty
        /// string.
        /// </summary>
        public string PlateNo
        {
            get
            {
                return plateNo;
            }
            set
            {
                plateNo = value;
            }
        }

        public string getUnitNo()
        {
            return unitNo;
        }

        public string UnitNo
        {
            get
            {
                return unitNo;
            }
            set
            {
                unitNo = value;
            }
        }

        public string getVin()
        {
            return vin;
        }

        public string Vin
        {
            get
            {
                return vin;
            }
            set
            {
                vin = value;
            }
        }

        /// <summary>
        /// setPlateNo, setUnitNo and setVin write the same fields as the PlateNo, UnitNo and Vin
        /// properties, so a value set through either path reads the same through the other.
        /// </summary>
        public void setPlateNo(string plateno)
        {
            plateNo = plateno;
        }

        public void setUnitNo(string unitno)
        {
            unitNo = unitno;
        }

        public void setVin(string value)
        {
            vin = value;
        }

        /// <summary>
        /// The three flags also have only method access. Each starts null rather than empty, so
        /// callers must check for null before calling methods on the result.
        /// </summary>
        public string getMcs150F()
        {
            return mcs150F;
        }

        public string getFedVehUseTaxF()
        {
            return fedVehUseTaxF;
        }

        public string getTfr180DayF()
        {
            return tfr180DayF;
        }

        public void setMcs150F(string mcs150f)
        {
            mcs150F = mcs150f;
        }

        public void setFedVehUseTaxF(string fedvehusetaxf)
        {
            fedVehUseTaxF = fedvehusetaxf;
        }

        public void setTfr180DayF(string tfr180dayf)
        {
            tfr180DayF = tfr180dayf;
        }

        public int getSeqNo()
        {
            return seqNo;
        }

        public int SeqNo
        {
            get
            {
                return seqNo;
            }
            set
            {
                seqNo = value;
            }
        }

        public int getVehId()
        {
            return vehId;
        }

        public int VehId
        {
            get
            {
                return vehId;
            }
            set
            {
                vehId = value;
            }
        }

        public void setSeqNo(int i)
        {
            seqNo = i;
        }

        public void setVehId(int i)
        {
            vehId = i;
        }

        /// <summary>
        /// Expiry month and year are separate shorts with no range check, so a month of 0 or 13 is
        /// stored as given.
        /// </summary>
        public short getFleetExpMm()
        {
            return fleetExpMm;
        }

        public short FleetExpMm
        {
            get
            {
                return fleetExpMm;
            }
            set
            {
                fleetExpMm = value;
            }
        }

        public short getFleetExpYy()
        {
            return fleetExpYy;
        }

        public short FleetExpYy
        {
            get
            {
                return fleetExpYy;
            }
            set
            {
                fleetExpYy = value;
            }
        }

        public short getFleetNo()
        {
            return fleetNo;
        }

        public short FleetNo
        {
            get
            {
                return fleetNo;
            }
            set
            {
                fleetNo = value;
            }
        }

        public short getSuppNo()
        {
            return suppNo;
        }

        public short SuppNo
        {
            get
            {
                return suppNo;
            }
            set
            {
                suppNo = value;
            }
        }

        public void setFleetExpMm(short s)
        {
            fleetExpMm = s;
        }

        public void setFleetExpYy(short s)
        {
            fleetExpYy = s;
        }

        public void setFleetNo(short s)
        {
            fleetNo = s;
        }

        public void setSuppNo(short s)
        {
            suppNo = s;
        }

        /// <summary>
        /// The TempAuthNbr property and the getTmpAuthNbr/setTmpAuthNbr methods share the field
        /// tmpAuthNbr despite the spelling difference.
        /// </summary>
        public string TempAuthNbr
        {
            get
            {
                return tmpAuthNbr;
            }
            set
            {
                tmpAuthNbr = value;
            }
        }

        public string getTmpAuthNbr()
        {
            return tmpAuthNbr;
        }

        public void setTmpAuthNbr(string value)
        {
            tmpAuthNbr = value;
        }

        /// <summary>
        /// Reads DateTime.MinValue until set, since the field has no initializer.
        /// </summary>
        public DateTime TempAuthEffDt
        {
            get
            {
                return tmpAuthEffDt;
            }
            set
            {
                tmpAuthEffDt = value;
            }
        }

        public DateTime getTmpAuthEffDt()
        {
            return tmpAuthEffDt;
        }

        public void setTmpAuthEffDt(DateTime date)
        {
            tmpAuthEffDt = date;
        }

        /// <summary>
        /// The string fields are set to null explicitly, which is also their default. The numeric
        /// fields start at 0.
        /// </summary>
        private string unitNo = null;

        private string vin = null;

        private string plateNo = null;

        private string mcs150F = null;

        private string tfr180DayF = null;

        private string fedVehUseTaxF = null;

        private int vehId;

        private int seqNo;

        /// <summary>
        /// Declared as Int16 while the properties and methods use short; the two names denote the
        /// same type, so no conversion takes place.
        /// </summary>
        private Int16 fleetNo;

        private Int16 fleetExpYy;

        private Int16 fleetExpMm;

        private Int16 suppNo;

        private int accountNo;

        private string tmpAuthNbr;

        private DateTime tmpAuthEffDt;
    }
}
