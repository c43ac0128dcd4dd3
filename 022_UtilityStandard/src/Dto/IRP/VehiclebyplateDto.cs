/*
 * Stores thirteen vehicle-related values and exposes each one twice: as a C# property and as a
 * get/set method pair, and both routes read and write the same private field. Nothing is
 * validated, converted or defaulted, so values come back exactly as they were assigned; numbers
 * start at 0 and strings at null. The class is marked [Serializable] and also holds an AppLogger
 * that is created for its own type each time an instance is built.
 */
using System;
using Utility.Standard.Util;
using System.Reflection;

namespace Utility.Standard.Dto.IRP 
{
    [Serializable]
    public class VehiclebyplateDto 
    { 
        /// <summary>
        /// MethodInfo.GetCurrentMethod() runs in a field initializer, which executes as part of the
        /// constructor, so DeclaringType resolves to VehiclebyplateDto and the logger is created
        /// for this class.
        /// </summary>
        AppLogger logger = new AppLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private short fltno;
        private short fltexpmm;
        private int accountno;
        private string vin;
        private string modelCcYy;
        private string modelMakeInd;
        private string bodyStyleInd;
        private string unitNo;
        private string plateNbr;
        private string stkrNbr;
        private int unladenWgt;
        private string vehStsInd;
        private short fltExpCcYy;

        /// <summary>
        /// FleetNo and the getFleetNo/setFleetNo pair share fltno, so a value set through either
        /// route can be read through the other.
        /// </summary>
        public short FleetNo{
           get{  return this.fltno;} 
           set{  this.fltno = value;} 
        }

        public short getFleetNo(){
           return this.fltno;} 

        public void setFleetNo(short value){
           this.fltno = value;} 


        public short FleetexpMm{
           get{  return this.fltexpmm;} 
           set{  this.fltexpmm = value;} 
        }

        public short getFleetexpMm(){
           return this.fltexpmm;} 

        public void setFleetexpMm(short value){
           this.fltexpmm = value;} 


        public int AccountNo{
           get{  return this.accountno;} 
           set{  this.accountno = value;} 
        }

        public int getAccountNo(){
           return this.accountno;} 

        public void setAccountNo(int value){
           this.accountno = value;} 


        /// <summary>
        /// The property is named VIN while the methods are getVin and setVin; the names differ, but
        /// all three reach the same field.
        /// </summary>
        public string VIN{
           get{  return this.vin;} 
           set{  this.vin = value;} 
        }

        public string getVin(){
           return this.vin;} 

        public void setVin(string value){
           this.vin = value;} 


        /// <summary>
        /// The model year is held as a string here, while the fleet expiry year further down is a
        /// short, so the two need different handling when compared.
        /// </summary>
        public string ModelCCYY{
           get{  return this.modelCcYy;} 
           set{  this.modelCcYy = value;} 
        }

        public string getModelCcYy(){
           return this.modelCcYy;} 

        public void setModelCcYy(string value){
           this.modelCcYy = value;} 


        public string ModelMakeInd{
           get{  return this.modelMakeInd;} 
           set{  this.modelMakeInd = value;} 
        }

        public string getModelMakeInd(){
           return this.modelMakeInd;} 

        public void setModelMakeInd(string value){
           this.modelMakeInd = value;} 


        public string BodyStyleInd{
           get{  return this.bodyStyleInd;} 
           set{  this.bodyStyleInd = value;} 
        }

        public string getBodyStyleInd(){
           return this.bodyStyleInd;} 

        public void setBodyStyleInd(string value){
           this.bodyStyleInd = value;} 


        public string UnitNo{
           get{  return this.unitNo;} 
           set{  this.unitNo = value;} 
        }

        public string getUnitNo(){
           return this.unitNo;} 

        public void setUnitNo(string value){
           this.unitNo = value;} 


        public string PlateNbr{
           get{  return this.plateNbr;} 
           set{  this.plateNbr = value;} 
        }

        public string getPlateNbr(){
           return this.plateNbr;} 

        public void setPlateNbr(string value){
           this.plateNbr = value;} 


        public string StkrNbr{
           get{  return this.stkrNbr;} 
           set{  this.stkrNbr = value;} 
        }

        public string getStkrNbr(){
           return this.stkrNbr;} 

        public void setStkrNbr(string value){
           this.stkrNbr = value;} 


        /// <summary>
        /// The property is named UnladenWeight while the methods use UnladenWgt; both read and
        /// write unladenWgt.
        /// </summary>
        public int UnladenWeight{
           get{  return this.unladenWgt;} 
           set{  this.unladenWgt = value;} 
        }

        public int getUnladenWgt(){
           return this.unladenWgt;} 

        public void setUnladenWgt(int value){
           this.unladenWgt = value;} 


        public string VehStsInd{
           get{  return this.vehStsInd;} 
           set{  this.vehStsInd = value;} 
        }

        public string getVehStsInd(){
           return this.vehStsInd;} 

        public void setVehStsInd(string value){
           this.vehStsInd = value;} 


        /// <summary>
        /// Together with FleetexpMm this gives the fleet expiry as two separate shorts; nothing
        /// checks that they form a valid date.
        /// </summary>
        public short FltExpCcYy{
           get{  return this.fltExpCcYy;} 
           set{  this.fltExpCcYy = value;} 
        }

        public short getFltExpCcYy(){
           return this.fltExpCcYy;} 

        public void setFltExpCcYy(short value){
           this.fltExpCcYy = value;} 


     /// <summary>
     /// Leaves every value field at its default, while the logger initializer above still runs for
     /// each new instance.
     /// </summary>
     public VehiclebyplateDto() 
    {
       // No instantiation needed here at this time
    }

    } 
} 
