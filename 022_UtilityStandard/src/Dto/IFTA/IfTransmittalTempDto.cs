/*
 * Holds one transmittal row as fields with no access modifier, which C# makes private, each
 * wrapped by a property written setter first. Several property names differ from their fields: can
 * wraps Can, FleetNo wraps Fl_Nbr, AmendNbr wraps Amendement_Nbr, ReturnYear wraps Retrun_Year and
 * Total_Paid_Gallons wraps Tax_Paid_Gallons.
 */
using System;

namespace Utility.Standard.Dto.IFTA
{
    public class IfTransmittalTempDto
    {
        /// <summary>
        /// The field Can and the property can differ only by case. If the property body returned
        /// can instead of Can, the getter would call itself and recurse until the stack overflows.
        /// </summary>
        int Can;
        int Fl_Nbr;
        int Retrun_Year;
        int Return_Qtr;
        String Fuel_Type;
        int Amendement_Nbr;
        /// <summary>
        /// RateEffDate and FiledDT are non-nullable DateTime and read as DateTime.MinValue when
        /// never set.
        /// </summary>
        DateTime Rate_Eff_Date;
        String surcharfe_F;
        String jur;
        String TP_ID;
        String Return_Type;
        DateTime Filed_DT;
        int Total_Miles;
        int total_Tax_Miles;
        int taxable_Gallons;
        int Tax_Paid_Gallons;
        int net_Gallons;
        /// <summary>
        /// Total_Tax_Due, Total_Int_Due and Total_Due are decimal, while IfTransmittalReportVO
        /// keeps its due amounts as double, so copying between the two needs explicit casts.
        /// Total_Due is stored, not summed from the other two.
        /// </summary>
        decimal total_Tax_Due;
        decimal total_Int_Due;
        decimal total_Due;
        public int can
        {
            set { Can = value; }
            get { return Can; }
        }
        public int FleetNo
        {
            set { Fl_Nbr = value; }
            get { return Fl_Nbr; }
        }
        public int ReturnYear
        {
            set { Retrun_Year = value; }
            get { return Retrun_Year; }
        }
        public int ReturnQtr
        {
            set { Return_Qtr = value; }
            get { return Return_Qtr; }
        }
        public String FuelType
        {
            set { Fuel_Type = value; }
            get { return Fuel_Type; }
        }
        public int AmendNbr
        {
            set { Amendement_Nbr = value; }
            get { return Amendement_Nbr; }
        }
        public DateTime RateEffDate
        {
            set { Rate_Eff_Date = value; }
            get { return Rate_Eff_Date; }
        }
        public String Surcharfe_F
        {
            set { surcharfe_F = value; }
            get { return surcharfe_F; }
        }
        public String Jur
        {
            set { jur = value; }
            get { return jur; }
        }
        public String TPID
        {
            set { TP_ID = value; }
            get { return TP_ID; }
        }
        public String ReturnType
        {
            set { Return_Type = value; }
            get { return Return_Type; }
        }
        public DateTime FiledDT
        {
            set { Filed_DT = value; }
            get { return Filed_DT; }
        }
        public int TotalMiles
        {
            set { Total_Miles = value; }
            get { return Total_Miles; }
        }
        public int Total_Tax_Miles
        {
            set { total_Tax_Miles = value; }
            get { return total_Tax_Miles; }
        }
        public int Taxable_Galllons
        {
            set { taxable_Gallons = value; }
            get { return taxable_Gallons; }
        }
        public int Total_Paid_Gallons
        {
            set { Tax_Paid_Gallons = value; }
            get { return Tax_Paid_Gallons; }
        }
        public int Net_Gallons
        {
            set { net_Gallons = value; }
            get { return net_Gallons; }
        }
        public decimal Total_Tax_Due
        {
            set { total_Tax_Due = value; }
            get { return total_Tax_Due; }
        }
        public decimal Total_Int_Due
        {
            set { total_Int_Due = value; }
            get { return total_Int_Due; }
        }
        public decimal Total_Due
        {
            set { total_Due = value; }
            get { return total_Due; }
        }
    }
}
