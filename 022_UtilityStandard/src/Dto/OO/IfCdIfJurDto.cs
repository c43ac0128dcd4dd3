/*
 * Holds one jurisdiction code record: the jurisdiction name and code, a base-jurisdiction flag, a
 * maximum gross weight, an IFTA flag, and the jurisdiction's IFTA mailing and contact details with
 * a numeric TIN. It only stores values. Each field has a C# property and get/set methods that
 * share the same backing field, and none of them validates or converts input.
 */
using System;

using Utility.Standard.Util;



namespace Utility.Standard.Dto.OO
{
    public class IfCdIfJurDto
    {

        private String jurisdiction;
        private String juriCode;
        private String baseJuriFlag;
        /// <summary>
        /// The maximum gross weight is stored as text, so any numeric use must parse it; no
        /// conversion happens here.
        /// </summary>
        private String jurisMaxGrossWeight;

        /// <summary>
        /// Kept as a string, so the exact flag code stored by the caller is returned unchanged.
        /// </summary>
        private String iftaJuriFlag;
        private String iftaJurAddrLineOne;
        private String iftaJurAddrLineTwo;
        private String iftaJurCity;
        private String iftaJurZip;
        private String iftaJurContactName;
        private String iftaJurDeptName;
        /// <summary>
        /// The only field that is not a string, held as an int, so leading zeros in a TIN are not
        /// kept and an unset TIN reads as 0.
        /// </summary>
        private int iftaJurTin;
        /// <summary>
        /// Leaves every string field null and iftaJurTin at 0; callers fill the record through the
        /// setters or properties.
        /// </summary>
        public IfCdIfJurDto()
        {
        }

        #region Getter/Setter methods


        public String Jurisdiction
        {
            get { return jurisdiction; }
            set { this.jurisdiction = value; }
        }

        public String JuriCode
        {
            get { return juriCode; }
            set { this.juriCode = value; }
        }

        public String BaseJuriFlag
        {
            get { return baseJuriFlag; }
            set { this.baseJuriFlag = value; }
        }

        /// <summary>
        /// These getters return the same fields as the properties above; the matching setters
        /// follow after JurisMaxGrossWeight.
        /// </summary>
        public String getBaseJuriFlag() { return baseJuriFlag; }


        public String getJuriCode() { return juriCode; }


        public String getJurisdiction() { return jurisdiction; }

        public String JurisMaxGrossWeight
        {
            get { return jurisMaxGrossWeight; }
            set { this.jurisMaxGrossWeight = value; }
        }

        public String getJurisMaxGrossWeight() { return jurisMaxGrossWeight; }

        public void setBaseJuriFlag(String value) { baseJuriFlag = value; }
        public void setJuriCode(String value) { juriCode = value; }
        public void setJurisdiction(String value) { jurisdiction = value; }
        public void setJurisMaxGrossWeight(String value) { jurisMaxGrossWeight = value; }

        public String IftaJuriFlag
        {
            get { return iftaJuriFlag; }
            set { this.iftaJuriFlag = value; }
        }

        public String getIftaJuriFlag() { return iftaJuriFlag; }
        public void setIftaJuriFlag(String value) { iftaJuriFlag = value; }
        /// <summary>
        /// The property and its methods are spelled IftaJuraddrlineOne while the field is
        /// iftaJurAddrLineOne; callers must use the lower-case spelling.
        /// </summary>
        public String IftaJuraddrlineOne
        {
            get { return iftaJurAddrLineOne; }
            set { this.iftaJurAddrLineOne = value; }
        }

        public String getIftaJuraddrlineOne() { return iftaJurAddrLineOne; }
        public void setIftaJuraddrlineOne(String value) { iftaJurAddrLineOne = value; }

        public String IftaJuraddrlineTwo
        {
            get { return iftaJurAddrLineTwo; }
            set { this.iftaJurAddrLineTwo = value; }
        }

        public String getIftaJuraddrlineTwo() { return iftaJurAddrLineTwo; }
        public void setIftaJuraddrlineTwo(String value) { iftaJurAddrLineTwo = value; }
        public String IftaJurCity
        {
            get { return iftaJurCity; }
            set { this.iftaJurCity = value; }
        }

        public String getIftaJurCity() { return iftaJurCity; }
        public void setIftaJurCity(String value) { iftaJurCity = value; }
        public String IftaJurZip
        {
            get { return iftaJurZip; }
            set { this.iftaJurZip = value; }
        }

        public String getIftaJurZip() { return iftaJurZip; }
        public void setIftaJurZip(String value) { iftaJurZip = value; }

        public String IftaJurContactName
        {
            get { return iftaJurContactName; }
            set { this.iftaJurContactName = value; }
        }

        public String getIftaJurContactName() { return iftaJurContactName; }
        /// <summary>
        /// Spelled setIftaJurConatactName, so it does not pair by name with getIftaJurContactName;
        /// both still reach iftaJurContactName.
        /// </summary>
        public void setIftaJurConatactName(String value) { iftaJurContactName = value; }

        public String IftaJurDeptName
        {
            get { return iftaJurDeptName; }
            set { this.iftaJurDeptName = value; }
        }

        public String getIftaJurDeptName() { return iftaJurDeptName; }
        public void setIftaJurDeptName(String value) { iftaJurDeptName = value; }

        public int IftaJurTin
        {
            get { return iftaJurTin; }
            set { this.iftaJurTin = value; }
        }

        public int getIftaJurTin() { return iftaJurTin; }
        public void setIftaJurTin(int value) { iftaJurTin = value; }
        #endregion

    }
}
