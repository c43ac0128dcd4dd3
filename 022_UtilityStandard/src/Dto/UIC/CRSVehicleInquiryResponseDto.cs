/*
 * Describes the reply to a vehicle inquiry, extending ResponseDto with the owning customer and
 * safety identifiers, the vehicle description with weights and axle counts, and title, owner and
 * plate details. getCRSVehicleRequest carries the VIN that a request looks up.
 */
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
    /// <summary>
    /// DataContract together with DataMember on every property means each listed property is
    /// serialized.
    /// </summary>
    [DataContract]
    public class CRSVehicleInquiryResponseDto : ResponseDto
    {
        [DataMember]
        public int Customer_Id { get; set; }
        [DataMember]
        public int Safety_USDOT { get; set; }
        [DataMember]
        public int Safety_TIN { get; set; }
        [DataMember]
        public string VIN { get; set; }
        [DataMember]
        public string Unit_No { get; set; }
        /// <summary>
        /// GVW and Purchase_Date are strings while Year and Unladen_Weight are ints, so unset
        /// numbers read 0 and no date is parsed here.
        /// </summary>
        [DataMember]
        public string GVW { get; set; }
        [DataMember]
        public int Year { get; set; }
        [DataMember]
        public string Body_Type { get; set; }
        [DataMember]
        public string Make { get; set; }
        [DataMember]
        public int Axles { get; set; }
        [DataMember]
        public int Combined_Axles { get; set; }
        [DataMember]
        public string Fuel_Type { get; set; }
        [DataMember]
        public int Seats { get; set; }
        [DataMember]
        public string Vehicle_Color { get; set; }
        [DataMember]
        public int Unladen_Weight { get; set; }
        [DataMember]
        public string Purchase_Date { get; set; }
        [DataMember]
        public string Title_Jurisdiction { get; set; }
        [DataMember]
        public string Title_No { get; set; }
        [DataMember]
        public string Owner_Name { get; set; }
        [DataMember]
        public string Plate_No { get; set; }
        [DataMember]
        public string Plate_Type { get; set; }
        [DataMember]
        public string Plate_Year { get; set; }
    }

    /// <summary>
    /// Wraps one VIN string behind a private field; it stays null until set.
    /// </summary>
    public class getCRSVehicleRequest
    {
        private string vin;

        public string Vin
        {
            get { return vin; }
            set { vin = value; }
        }
    }
}
