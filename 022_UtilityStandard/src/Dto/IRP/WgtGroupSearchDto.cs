/*
 * Carries eight search values, CarrierAcNbr, Tin, FltExpCcYy, Expirymonth, UsdotNbr, WgtGroupNbr,
 * RegistrantName and FltNbr, and contains no logic. Each field is reachable through a property and
 * through a get/set method pair, and both reach the same storage.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// The class is marked Serializable only, with no DataContract and no getString or setObject,
    /// so it has no encrypted string form.
    /// </summary>
    [Serializable]
    public class WgtGroupSearchDto
    {
        /// <summary>
        /// No field has a marker for an unset value. A criterion that is never set stays 0 or null,
        /// so a caller cannot tell an omitted value from an explicit zero.
        /// </summary>
        private int carrierAcNbr;
        private int tin;
        private short fltExpCcYy;
        /// <summary>
        /// The month is exposed as the Expirymonth property, but its method pair is named
        /// getFltExpmonth and setFltExpMonth with different capitalisation; all three reach this
        /// one field.
        /// </summary>
        private short expirymonth;
        private int usdotNbr;
        private int wgtGroupNbr;
        private string registrantName;
        private short fltNbr;

        public int CarrierAcNbr
        {
            get { return carrierAcNbr; }
            set { this.carrierAcNbr = value; }
        }
        public int getCarrierAcNbr()
        {
            return carrierAcNbr;
        }

        public void setCarrierAcNbr(int value)
        {
            this.carrierAcNbr = value;
        }

        public int Tin
        {
            get { return tin; }
            set { this.tin = value; }
        }
        public int getTin()
        {
            return tin;
        }

        public void setTin(int value)
        {
            this.tin = value;
        }

        public short FltExpCcYy
        {
            get { return fltExpCcYy; }
            set { this.fltExpCcYy = value; }
        }
        public short getFltExpCcYy()
        {
            return fltExpCcYy;
        }

        public void setFltExpCcYy(short value)
        {
            this.fltExpCcYy = value;
        }

        public short Expirymonth
        {
            get { return expirymonth; }
            set { this.expirymonth = value; }
        }
        public short getFltExpmonth()
        {
            return expirymonth;
        }

        public void setFltExpMonth(short value)
        {
            this.expirymonth = value;
        }

        public int UsdotNbr
        {
            get { return usdotNbr; }
            set { this.usdotNbr = value; }
        }
        public int getUsdotNbr()
        {
            return usdotNbr;
        }

        public void setUsdotNbr(int value)
        {
            this.usdotNbr = value;
        }

        public int WgtGroupNbr
        {
            get { return wgtGroupNbr; }
            set { this.wgtGroupNbr = value; }
        }
        public int getWgtGroupNbr()
        {
            return wgtGroupNbr;
        }

        public void setWgtGroupNbr(int value)
        {
            this.wgtGroupNbr = value;
        }

        public string RegistrantName
        {
            get { return registrantName; }
            set { this.registrantName = value; }
        }
        public string getRegistrantName()
        {
            return registrantName;
        }

        public void setRegistrantName(string value)
        {
            this.registrantName = value;
        }

        public short FltNbr
        {
            get { return fltNbr; }
            set { this.fltNbr = value; }
        }
        public short getFltNbr()
        {
            return fltNbr;
        }

        public void setFltNbr(short value)
        {
            this.fltNbr = value;
        }
    }
}
