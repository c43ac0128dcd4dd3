/*
 * Carries one individual customer read from JSON: name parts, a birth date, physical description,
 * and status and indicator values. These sit on top of the properties it inherits from
 * CmvsCustomerDto. Each property declares its JSON name through JsonProperty, and the three date
 * properties use MicrosecondEpochConverter for their JSON form. The copy constructor copies
 * inherited and declared properties one by one, so a property added here must also be added there,
 * or copies will hold its default.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using Utility.Standard.Converters.Json;

namespace Utility.Standard.Dto.CMVS
{
    /// <summary>
    /// No property here carries DataMember, so DataContractSerializer would skip them. Json.NET
    /// still includes them because each one carries JsonProperty.
    /// </summary>
    [DataContract]
    public class CmvsCustomerIndividualResponseDto : CmvsCustomerDto
    {

        public CmvsCustomerIndividualResponseDto()
        {
        }
        /// <summary>
        /// Sets twelve inherited properties and all twenty-six declared here from the source. A
        /// null source throws NullReferenceException on the first read.
        /// </summary>
        public CmvsCustomerIndividualResponseDto(CmvsCustomerIndividualResponseDto cmvsCustomerIndividualDtoResponse)
        {
            Can = cmvsCustomerIndividualDtoResponse.Can;
            CreateTs = cmvsCustomerIndividualDtoResponse.CreateTs;
            CreateUserId = cmvsCustomerIndividualDtoResponse.CreateUserId;
            CustStatInd = cmvsCustomerIndividualDtoResponse.CustStatInd;
            CustStatTs = cmvsCustomerIndividualDtoResponse.CustStatTs;
            CustType = cmvsCustomerIndividualDtoResponse.CustType;
            Email = cmvsCustomerIndividualDtoResponse.Email;
            InfoRelInd = cmvsCustomerIndividualDtoResponse.InfoRelInd;
            LastUpdTs = cmvsCustomerIndividualDtoResponse.LastUpdTs;
            LastUpdUserId = cmvsCustomerIndividualDtoResponse.LastUpdUserId;
            WorkstationId = cmvsCustomerIndividualDtoResponse.WorkstationId;
            ClientId = cmvsCustomerIndividualDtoResponse.ClientId;
            AltName = cmvsCustomerIndividualDtoResponse.AltName;
            DeceasedDocNbr = cmvsCustomerIndividualDtoResponse.DeceasedDocNbr;
            DeceasedDocStatInd = cmvsCustomerIndividualDtoResponse.DeceasedDocStatInd;
            DeceasedDt = cmvsCustomerIndividualDtoResponse.DeceasedDt;
            DeceasedInd = cmvsCustomerIndividualDtoResponse.DeceasedInd;
            DisableElgbltyEndDtForPermanent = cmvsCustomerIndividualDtoResponse.DisableElgbltyEndDtForPermanent;
            DOB = cmvsCustomerIndividualDtoResponse.DOB;
            ExpressShipF = cmvsCustomerIndividualDtoResponse.ExpressShipF;
            EyeColor = cmvsCustomerIndividualDtoResponse.EyeColor;
            FirstName = cmvsCustomerIndividualDtoResponse.FirstName;
            FnameSndx = cmvsCustomerIndividualDtoResponse.FnameSndx;
            Gender = cmvsCustomerIndividualDtoResponse.Gender;
            HairColor = cmvsCustomerIndividualDtoResponse.HairColor;
            Height = cmvsCustomerIndividualDtoResponse.Height;
            HeightType = cmvsCustomerIndividualDtoResponse.HeightType;
            LastName = cmvsCustomerIndividualDtoResponse.LastName;
            LnameSndx = cmvsCustomerIndividualDtoResponse.LnameSndx;
            MidName = cmvsCustomerIndividualDtoResponse.MidName;
            OrganDonorInd = cmvsCustomerIndividualDtoResponse.OrganDonorInd;
            Race = cmvsCustomerIndividualDtoResponse.Race;
            SSN = cmvsCustomerIndividualDtoResponse.SSN;
            Suffix = cmvsCustomerIndividualDtoResponse.Suffix;
            USCitizenInd = cmvsCustomerIndividualDtoResponse.USCitizenInd;
            USCitizenshipElegibilityEndDt = cmvsCustomerIndividualDtoResponse.USCitizenshipElegibilityEndDt;
            Weight = cmvsCustomerIndividualDtoResponse.Weight;
            WeightType = cmvsCustomerIndividualDtoResponse.WeightType;
        }

        #region Properties

        [JsonProperty("altName")]
        public string AltName { get; set; }

        [JsonProperty("deceasedDocNbr")]
        public string DeceasedDocNbr { get; set; }

        [JsonProperty("deceasedDocStatInd")]
        public string DeceasedDocStatInd { get; set; }

        /// <summary>
        /// Nullable, so JSON without this value leaves it null and an absent date stays distinct
        /// from a real one. DOB below is not nullable and stays at default(DateTime) when absent.
        /// </summary>
        [JsonProperty(PropertyName = "deceasedDt")]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        public DateTime? DeceasedDt { get; set; }

        [JsonProperty("deceasedInd")]
        public string DeceasedInd { get; set; }

        [JsonProperty("disableElgbltyEndDtForPermanent")]
        public string DisableElgbltyEndDtForPermanent { get; set; }

        [JsonProperty(PropertyName = "dob")]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        public DateTime DOB { get; set; }

        /// <summary>
        /// A plain bool, so a response without this value reads as false.
        /// </summary>
        [JsonProperty("expressShipF")]
        public bool ExpressShipF { get; set; }

        [JsonProperty("eyeColor")]
        public string EyeColor { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("fnameSndx")]
        public string FnameSndx { get; set; }

        [JsonProperty("gender")]
        public string Gender { get; set; }

        [JsonProperty("hairColor")]
        public string HairColor { get; set; }

        /// <summary>
        /// A non-nullable double, so a missing height reads as 0, the same as for Weight.
        /// </summary>
        [JsonProperty("height")]
        public double Height { get; set; }

        [JsonProperty("heightType")]
        public string HeightType { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("lnameSndx")]
        public string LnameSndx { get; set; }

        [JsonProperty("midName")]
        public string MidName { get; set; }

        [JsonProperty("organDonorInd")]
        public string OrganDonorInd { get; set; }

        [JsonProperty("race")]
        public string Race { get; set; }

        [JsonProperty("ssn")]
        public string SSN { get; set; }

        [JsonProperty("suffix")]
        public string Suffix { get; set; }

        [JsonProperty("usCitizenInd")]
        public string USCitizenInd { get; set; }

        /// <summary>
        /// Nullable like DeceasedDt, so an absent value stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty("usCitizenshipElegibilityEndDt")]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        public DateTime? USCitizenshipElegibilityEndDt { get; set; }


        [JsonProperty("weight")]
        public double Weight { get; set; }

        [JsonProperty("weightType")]
        public string WeightType { get; set; }
        #endregion
    }
}
