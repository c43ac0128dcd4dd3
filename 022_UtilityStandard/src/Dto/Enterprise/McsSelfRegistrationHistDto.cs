/*
 * Models a history row of a self-registration: every field of McsSelfRegistrationDto plus its own
 * HistUid1 key. Neither copy constructor calls a base copy constructor; each fills the inherited
 * properties one by one. The base parameterless constructor therefore runs first, and any
 * inherited member not listed keeps whatever that constructor gives it. Which of the two
 * constructors runs depends on the static type of the argument.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Inherits the self-registration properties unchanged. The only member added here is HistUid1.
    /// </summary>
    public class McsSelfRegistrationHistDto : McsSelfRegistrationDto
    {
        public McsSelfRegistrationHistDto()
        {

        }
        /// <summary>
        /// Chosen when the argument is typed as McsSelfRegistrationHistDto. It copies HistUid1
        /// along with the inherited fields, so a history row cloned this way keeps its key.
        /// </summary>
        public McsSelfRegistrationHistDto(McsSelfRegistrationHistDto mcsSelfRegistrationHistDto)
        {
            HistUid1 = mcsSelfRegistrationHistDto.HistUid1;
            BussName = mcsSelfRegistrationHistDto.BussName;
            BussType = mcsSelfRegistrationHistDto.BussType;
            BusFax = mcsSelfRegistrationHistDto.BusFax;
            BusPhone = mcsSelfRegistrationHistDto.BusPhone;
            BusPhoneExt = mcsSelfRegistrationHistDto.BusPhoneExt;
            CellPhone = mcsSelfRegistrationHistDto.CellPhone;
            CombLiability = mcsSelfRegistrationHistDto.CombLiability;
            ContactName = mcsSelfRegistrationHistDto.ContactName;
            CreateTs = mcsSelfRegistrationHistDto.CreateTs;
            CreateUserid = mcsSelfRegistrationHistDto.CreateUserid;
            CredLangPref = mcsSelfRegistrationHistDto.CredLangPref;
            DbaName = mcsSelfRegistrationHistDto.DbaName;
            EmailAddr = mcsSelfRegistrationHistDto.EmailAddr;
            InsCompanyName = mcsSelfRegistrationHistDto.InsCompanyName;
            InsExpDt = mcsSelfRegistrationHistDto.InsExpDt;
            InsPolicyNbr = mcsSelfRegistrationHistDto.InsPolicyNbr;
            LastUpdTs = mcsSelfRegistrationHistDto.LastUpdTs;
            LastUpdUserid = mcsSelfRegistrationHistDto.LastUpdUserid;
            OfficeId = mcsSelfRegistrationHistDto.OfficeId;
            RegType = mcsSelfRegistrationHistDto.RegType;
            RequestType = mcsSelfRegistrationHistDto.RequestType;
            SelfRegUid1 = mcsSelfRegistrationHistDto.SelfRegUid1;
            SrvcPrvdrF = mcsSelfRegistrationHistDto.SrvcPrvdrF;
            SrvcPrvdrId = mcsSelfRegistrationHistDto.SrvcPrvdrId;
            StatusInd = mcsSelfRegistrationHistDto.StatusInd;
            Tin = mcsSelfRegistrationHistDto.Tin;
            UsdotNbr = mcsSelfRegistrationHistDto.UsdotNbr;
            WorkstationId = mcsSelfRegistrationHistDto.WorkstationId;
            CellPhoneCarrier = mcsSelfRegistrationHistDto.CellPhoneCarrier;
        }
        /// <summary>
        /// Builds a history row from a registration. HistUid1 is not set and stays 0, so the caller
        /// must assign it if the row needs a key. A history object passed through a variable of the
        /// base type also lands here, and its key is dropped. For example, a source with HistUid1 =
        /// 7 typed as McsSelfRegistrationDto yields a copy with HistUid1 = 0.
        /// </summary>
        public McsSelfRegistrationHistDto(McsSelfRegistrationDto mcsSelfRegistrationDto)
        {
            BussName = mcsSelfRegistrationDto.BussName;
            BussType = mcsSelfRegistrationDto.BussType;
            BusFax = mcsSelfRegistrationDto.BusFax;
            BusPhone = mcsSelfRegistrationDto.BusPhone;
            BusPhoneExt = mcsSelfRegistrationDto.BusPhoneExt;
            CellPhone = mcsSelfRegistrationDto.CellPhone;
            CombLiability = mcsSelfRegistrationDto.CombLiability;
            ContactName = mcsSelfRegistrationDto.ContactName;
            CreateTs = mcsSelfRegistrationDto.CreateTs;
            CreateUserid = mcsSelfRegistrationDto.CreateUserid;
            CredLangPref = mcsSelfRegistrationDto.CredLangPref;
            DbaName = mcsSelfRegistrationDto.DbaName;
            EmailAddr = mcsSelfRegistrationDto.EmailAddr;
            InsCompanyName = mcsSelfRegistrationDto.InsCompanyName;
            InsExpDt = mcsSelfRegistrationDto.InsExpDt;
            InsPolicyNbr = mcsSelfRegistrationDto.InsPolicyNbr;
            LastUpdTs = mcsSelfRegistrationDto.LastUpdTs;
            LastUpdUserid = mcsSelfRegistrationDto.LastUpdUserid;
            OfficeId = mcsSelfRegistrationDto.OfficeId;
            RegType = mcsSelfRegistrationDto.RegType;
            RequestType = mcsSelfRegistrationDto.RequestType;
            SelfRegUid1 = mcsSelfRegistrationDto.SelfRegUid1;
            SrvcPrvdrF = mcsSelfRegistrationDto.SrvcPrvdrF;
            SrvcPrvdrId = mcsSelfRegistrationDto.SrvcPrvdrId;
            StatusInd = mcsSelfRegistrationDto.StatusInd;
            Tin = mcsSelfRegistrationDto.Tin;
            UsdotNbr = mcsSelfRegistrationDto.UsdotNbr;
            WorkstationId = mcsSelfRegistrationDto.WorkstationId;
            SrvcPrvdrF = mcsSelfRegistrationDto.SrvcPrvdrF;
            SrvcPrvdrId = mcsSelfRegistrationDto.SrvcPrvdrId;
            CellPhoneCarrier = mcsSelfRegistrationDto.CellPhoneCarrier;
        }
        /// <summary>
        /// Key of the history row itself, separate from SelfRegUid1, which both constructors copy
        /// from the source.
        /// </summary>
        public int HistUid1 { get; set; }
    }
}
