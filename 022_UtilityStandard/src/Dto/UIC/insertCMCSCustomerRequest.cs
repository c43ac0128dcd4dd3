/*
 * Lets an insert request start from an existing client record. The class is itself an
 * EntClientDto, and setEntClientDtoValues assigns a fixed list of that record's members onto this
 * instance one by one. Members of EntClientDto that are not in the list keep whatever value this
 * instance already had.
 */
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Dto.UIC
{
    public class insertCMCSCustomerRequest : EntClientDto
    {
        /// <summary>
        /// A null entClientDto throws NullReferenceException at the first assignment, before
        /// anything is changed. A member added to EntClientDto later is carried over only if a line
        /// for it is added here. The order of the lines does not affect the result unless a
        /// property setter has side effects.
        /// </summary>
        public void setEntClientDtoValues(EntClientDto entClientDto)
        {
            this.address = entClientDto.address;
            this.BadCheckLastDate = entClientDto.BadCheckLastDate;
            this.BankEndDate = entClientDto.BankEndDate;
            this.BondF = entClientDto.BondF;
            this.BondExp_Dt = entClientDto.BondExp_Dt;
            this.bussClient = entClientDto.bussClient;
            this.can = entClientDto.can;
            this.carrierType = entClientDto.carrierType;
            this.CashOnly_F = entClientDto.CashOnly_F;
            this.clientAppType = entClientDto.clientAppType;
            this.clientStatus = entClientDto.clientStatus;
            this.clientType = entClientDto.clientType;
            this.comment = entClientDto.comment;
            this.ContactSupervisorF = entClientDto.ContactSupervisorF;
            this.CredLangPref = entClientDto.CredLangPref;
            this.custType = entClientDto.custType;
            this.Cvor = entClientDto.Cvor;
            this.dupCan = entClientDto.dupCan;
            this.E_filer_Flg = entClientDto.E_filer_Flg;
            this.ESCROW_ALLOWED_F = entClientDto.ESCROW_ALLOWED_F;
            this.INFO_FRM_GRATIS_F = entClientDto.INFO_FRM_GRATIS_F;
            this.IR_Last_Date = entClientDto.IR_Last_Date;
            this.irpLegacyNbr = entClientDto.irpLegacyNbr;
            this.lastUpdTs = entClientDto.lastUpdTs;
            this.lastUpdUserId = entClientDto.lastUpdUserId;
            this.LegacyIRPNo = entClientDto.LegacyIRPNo;
            this.nameChangeCondition = entClientDto.nameChangeCondition;
            this.NscExempCode = entClientDto.NscExempCode;
            this.NscNo = entClientDto.NscNo;
            this.NSFFlag = entClientDto.NSFFlag;
            this.NyId = entClientDto.NyId;
            // GratisCustomerId, tin, uid and usdotNo are assigned the same way as every other
            // member; nothing here checks or transforms them.
            this.GratisCustomerId = entClientDto.GratisCustomerId;
            this.OfficeId = entClientDto.OfficeId;
            this.OwnerRin = entClientDto.OwnerRin;
            this.Penalty_YR_QTR = entClientDto.Penalty_YR_QTR;
            this.PrePaidF = entClientDto.PrePaidF;
            this.RecordRetentionF = entClientDto.RecordRetentionF;
            this.RefundToEscrow = entClientDto.RefundToEscrow;
            this.regType = entClientDto.regType;
            this.RetentionDate = entClientDto.RetentionDate;
            this.RinCoveInd = entClientDto.RinCoveInd;
            this.tin = entClientDto.tin;
            this.tinType = entClientDto.tinType;
            this.uid = entClientDto.uid;
            this.usdotNo = entClientDto.usdotNo;
            this.UsdotTypeF = entClientDto.UsdotTypeF;
            this.Bond_M = entClientDto.Bond_M;
            this.Bond_Nbr = entClientDto.Bond_Nbr;
            this.ContactTitle = entClientDto.ContactTitle;
        }
    }
}
