/*
 * Holds identifying details of a vehicle record: unit number, VIN, tag, make, model text, permit
 * data, a deletion reason, deletion and plate-return dates, and a numeric vehicle ID. Each value
 * is exposed twice, as a C# property and as a get/set method pair, and both forms read and write
 * the same private field, so either style can be used. The constructors fill only subsets of the
 * fields, and the rest keep their default values.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
	/// <summary>
	/// Only Serializable is applied, with no DataContract. DataContractSerializer and
	/// BinaryFormatter therefore both work from every instance field, private ones included, and
	/// renaming a field changes the serialized form.
	/// </summary>
	[Serializable]
    public class OldVehicleDto
    {
        private string unitNo;
        public string UnitNo
        {
            get
            {
                return this.unitNo;
            }
            set
            {
                this.unitNo = value;
            }
        }

        /// <summary>
        /// Writing through the UnitNo property and reading back through getUnitNo, or the reverse,
        /// returns the same value because both use unitNo; the other method pairs below behave the
        /// same way.
        /// </summary>
        public string getUnitNo()
        {
            return this.unitNo;
        }

        public void setUnitNo(string value)
        {
            this.unitNo = value;
        }

        private string vin;
        public string Vin
        {
            get
            {
                return this.vin;
            }
            set
            {
                this.vin = value;
            }
        }

        public string getVin()
        {
            return this.vin;
        }
        public void setVin(string value)
        {
            this.vin = value;
        }

        private string tag;
        public string Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }

        public string getTag()
        {
            return this.tag;
        }
        public void setTag(string value)
        {
            this.tag = value;
        }

        /// <summary>
        /// Neither constructor sets delDt or pltReturnDt, so both read DateTime.MinValue until a
        /// property or setter assigns them.
        /// </summary>
        private DateTime delDt;
        public DateTime DelDt
        {
            get
            {
                return this.delDt;
            }
            set
            {
                this.delDt = value;
            }
        }

        public DateTime getDelDt()
        {
            return this.delDt;
        }

        public void setDelDt(DateTime date)
        {
            this.delDt = date;
        }

        private DateTime pltReturnDt;
        public DateTime PltReturnDt
        {
            get
            {
                return this.pltReturnDt;
            }
            set
            {
                this.pltReturnDt = value;
            }
        }
        public DateTime getPltReturnDt()
        {
            return this.pltReturnDt;
        }
        public void setPltReturnDt(DateTime date)
        {
            this.pltReturnDt = date;
        }


        private string delReasonInd;
        public string DelReasonInd
        {
            get
            {
                return this.delReasonInd;
            }
            set
            {
                this.delReasonInd = value;
            }
        }

        public string getDelReasonInd()
        {
            return this.delReasonInd;
        }

        /// <summary>
        /// The string is stored exactly as given, with no length or value check, as in the other
        /// setters.
        /// </summary>
        public void setDelReasonInd(string c)
        {
            this.delReasonInd = c;
        }

        private string makeInd;
        public string MakeInd
        {
            get
            {
                return this.makeInd;
            }
            set
            {
                this.makeInd = value;
            }
        }

        public string getMakeInd()
        {
            return this.makeInd;
        }


        public void setMakeInd(string value)
        {
            this.makeInd = value;
        }

        /// <summary>
        /// ModelCcYy is kept as raw text; nothing here parses or validates it.
        /// </summary>
        private string modelCcYy;
        public string ModelCcYy
        {
            get
            {
                return this.modelCcYy;
            }
            set
            {
                this.modelCcYy = value;
            }
        }

        public string getModelCcYy()
        {
            return this.modelCcYy;
        }

        public void setModelCcYy(string value)
        {
            this.modelCcYy = value;
        }

        private string tempPermitStr;
        public string TempPermitStr
        {
            get
            {
                return this.tempPermitStr;
            }
            set
            {
                this.tempPermitStr = value;
            }
        }

        public string getTempPermitStr()
        {
            return this.tempPermitStr;
        }


        public void setTempPermitStr(string value)
        {
            this.tempPermitStr = value;
        }

        private string permitNo;
        public string PermitNo
        {
            get
            {
                return this.permitNo;
            }
            set
            {
                this.permitNo = value;
            }
        }

        public string getPermitNo()
        {
            return this.permitNo;
        }

        public void setPermitNo(string value)
        {
            this.permitNo = value;
        }

        /// <summary>
        /// The explicit 0 is the same as the int default. Neither constructor assigns this field,
        /// so it stays 0 until the property or setPhoenixVehId changes it.
        /// </summary>
        private int phoenixVehId = 0;
        public int PhoenixVehId
        {
            get
            {
                return this.phoenixVehId;
            }
            set
            {
                this.phoenixVehId = value;
            }
        }

        public int getPhoenixVehId()
        {
            return this.phoenixVehId;
        }

        public void setPhoenixVehId(int value)
        {
            this.phoenixVehId = value;
        }

        

        /// <summary>
        /// The parameterless constructor leaves every string null.
        /// </summary>
        public OldVehicleDto() { }

        /// <summary>
        /// Sets only the unit number, VIN and tag; MakeInd, ModelCcYy, TempPermitStr, PermitNo and
        /// DelReasonInd stay null.
        /// </summary>
        public OldVehicleDto(string oldUnitNo, string oldVinNo, string oldTag)
        {
            this.unitNo = oldUnitNo;
            this.vin = oldVinNo;
            this.tag = oldTag;
        }

        /// <summary>
        /// Make and model text come between the VIN and the tag here, while the three-argument
        /// overload takes the tag third. A positional call written for one overload therefore
        /// cannot be copied to the other without reordering its arguments. PermitNo, DelReasonInd,
        /// PhoenixVehId and both dates keep their default values.
        /// </summary>
        public OldVehicleDto(string oldUnitNo, string oldVinNo, string makeInd, string modelCcYy,
            string oldTag, string tempPermitStr)
        {

            this.makeInd = makeInd;
            this.modelCcYy = modelCcYy;

            this.unitNo = oldUnitNo;
            this.vin = oldVinNo;
            this.tag = oldTag;
            this.tempPermitStr = tempPermitStr;
        }
    }
}
