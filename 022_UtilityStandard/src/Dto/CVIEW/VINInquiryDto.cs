/*
 * Carries one vehicle inquiry record as a data contract. Most values sit in lowercase private
 * fields marked [DataMember], each wrapped by an unmarked capitalized property, so they serialize
 * under the field names. Five auto-properties carry [DataMember] themselves and serialize under
 * their capitalized property names. Either way, reads and writes go straight to storage with no
 * checks.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Utility.Standard.Dto.CVIEW
{
    [Serializable]
    [DataContract]
    public class VINInquiryDto
    {

        [DataMember]
        string vehiclenumber;
        [DataMember]
        Int32 vehicleid;
        [DataMember]
        string vin;
        /// <summary>
        /// Weights are Int32 while axle and cylinder counts are Int16; the wrapper properties below
        /// expose these as int and short, the same types.
        /// </summary>
        [DataMember]
        Int32 grossvehicleweight;
        [DataMember]
        Int16 axlecount;
        /// <summary>
        /// The year is held as text, so no range or format is enforced.
        /// </summary>
        [DataMember]
        string vehicleyear;
        [DataMember]
        string vehicletype;
        [DataMember]
        string fueltype;
        [DataMember]
        Int32 vehicleunladenweight;
        [DataMember]
        Int16 numberofcylinders;
        [DataMember]
        string vehiclemake;

        [DataMember]
        string bodystyle;

        [DataMember]
        string colorcode1;

        [DataMember]
        string colorcode2;
        /// <summary>
        /// Marked directly, these serialize as PlateNbr, Model, PurchaseDate, RegId and AccountNbr,
        /// keeping their capital letters unlike the field-backed members.
        /// </summary>
        [DataMember]
        public string PlateNbr { get; set; }
        [DataMember]
        public string Model { get; set; }
        [DataMember]
        public string PurchaseDate { get; set; }
        [DataMember]
        public int RegId { get; set; }
        [DataMember]
        public int AccountNbr { get; set; }
        public string Vehiclenumber { get => vehiclenumber; set => vehiclenumber = value; }
        public int Vehicleid { get => vehicleid; set => vehicleid = value; }
        public string Vin { get => vin; set => vin = value; }
        public int Grossvehicleweight { get => grossvehicleweight; set => grossvehicleweight = value; }
        public short Axlecount { get => axlecount; set => axlecount = value; }
        public string Vehicleyear { get => vehicleyear; set => vehicleyear = value; }
        public string Vehicletype { get => vehicletype; set => vehicletype = value; }
        public string Fueltype { get => fueltype; set => fueltype = value; }
        public int Vehicleunladenweight { get => vehicleunladenweight; set => vehicleunladenweight = value; }
        public short Numberofcylinders { get => numberofcylinders; set => numberofcylinders = value; }
        public string Vehiclemake { get => vehiclemake; set => vehiclemake = value; }
        public string Bodystyle { get => bodystyle; set => bodystyle = value; }
        public string Colorcode1 { get => colorcode1; set => colorcode1 = value; }
        public string Colorcode2 { get => colorcode2; set => colorcode2 = value; }
    }
}
