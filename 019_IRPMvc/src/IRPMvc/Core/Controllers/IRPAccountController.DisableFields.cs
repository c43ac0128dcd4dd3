/*
 * Builds the lists of account detail fields to lock and to require, then hands both lists to the
 * view model passed in. The single private method starts with a fixed set of account, contact and
 * per-address field names. It then adds more names based on the base jurisdiction setting, whether
 * the web context is internal, the current IRP function code, and the user's role as checked
 * against comma-separated role settings. Top-level names come from cNameFor on
 * _AccountDetailVMHelper1, and address-row names are built by hand as indexed strings. The require
 * list reaches the model only on the internal path, while the disable list is applied once, after
 * every rule has run.
 */
using Utility.Core.MVC;
using Utility.Core.Models;
using IRPServiceLayer.Standard;
using GenServiceLayer.Standard;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Account;
using Utility.Core.Models.IRPAccount;
using IRPDataLayer.Standard;
using Utility.Core.Util;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace IRPMvc.Core.Controllers
{
    public partial class IRPAccountController : BaseController
    {
        /// <summary>
        /// This method is used to handle disable and required fields based on business rules. 
        /// </summary>
        /// <param name="mdlAccountDetail"></param>
        /// <returns></returns>
        private AccountDetailVM diasableFields(AccountDetailVM mdlAccountDetail)
        {
            // Both lists only collect names here; nothing reaches the model until setRequiredProps
            // or setDisableProp is called with them.
            List<string> propertiesToDisable = new List<string>();
            List<string> propertiesToRequire = new List<string>();
            // These entries are added for every caller, whatever the jurisdiction, function or
            // role.
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1,m => m.AccountNo).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1,m => m.RegistrantType).ToString());
            // The jurisdiction check ignores case, so a setting of "mo" also locks MCECustomerID.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.MCECustomerID).ToString());
            }
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.LegalName).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.ClientStatus).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.CarrierType).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.DBA).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.BN).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.ParentRin).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.CvorRinTypeID).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.CvorRinTypeIDDesc).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.NscNumber).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.ChkExempCode).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.CredLangPref).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.EscrowAllowed).ToString());
            // Address fields are named by hand in indexed form, ten names per row. For two
            // addresses this adds twenty entries, "Addressess[0].AddressType" through
            // "Addressess[1].AttnTo". With an empty list it adds none, and a null Addressess would
            // throw on Count.
            for (int i = 0; i < mdlAccountDetail.Addressess.Count; i++)
            {
                propertiesToDisable.Add("Addressess[" + i + "].AddressType");
                propertiesToDisable.Add("Addressess[" + i + "].AddrLine1");
                propertiesToDisable.Add("Addressess[" + i + "].AddrLine2");
                propertiesToDisable.Add("Addressess[" + i + "].City");
                propertiesToDisable.Add("Addressess[" + i + "].Country");
                propertiesToDisable.Add("Addressess[" + i + "].County");
                propertiesToDisable.Add("Addressess[" + i + "].CountyCode");
                propertiesToDisable.Add("Addressess[" + i + "].Jur");
                propertiesToDisable.Add("Addressess[" + i + "].Zip");
                propertiesToDisable.Add("Addressess[" + i + "].AttnTo");
            }
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.USDOTNo).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.TIN).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.ConatactName).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.EmailAddress).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.PrimaryPhone).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.PrimaryPhoneExt).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.AlternatePhone).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.FaxNo).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.CellPhoneCarrier).ToString());
            propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.MobileIND).ToString());
            //if fields is  internal then set startDate is required
            if (!webContext.IsInternal)
            {
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.StatusEffectiveDate).ToString());
            }
            else
            {
                propertiesToRequire.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.StatusEffectiveDate).ToString());
                // setRequiredProps is called only on this internal branch, so external requests
                // never pass a require list to the model.
                mdlAccountDetail.setRequiredProps(propertiesToRequire);
            }
            // IFTAAccountNo is locked when the base jurisdiction is DC for any user, or for
            // external users elsewhere. Under ID, the next check locks it for internal users as
            // well. For an external user under ID, the name is therefore added twice.
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
            {
                if (!webContext.IsInternal)
                {
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.IFTAAccountNo).ToString());
                }
            }
            else
            {
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.IFTAAccountNo).ToString());
            }
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
            {
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.IFTAAccountNo).ToString());
            }
            // Function codes are compared without regard to case. Only one of the three branches
            // below runs, and any other function code adds nothing beyond the entries above.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AAC"))
            {
                // For AAC, AccountStatus is locked for everyone and RecordRetention only for
                // external users.
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.AccountStatus).ToString());
                if (!webContext.IsInternal)
                {
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.RecordRetention).ToString());
                }
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "update_account"))
            {
                // For update_account, RecordRetention is locked for everyone, and the remaining
                // fields depend on the caller's role.
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.RecordRetention).ToString());
                // Both settings are comma-separated role lists. A role found in either list keeps
                // the lock, suspension and cash flags below editable.
                string[] superRoles = Constants.IrpSettings.SuperRoles.Split(new char[] { ',' });
                string[] rolessLBP = Constants.UtilSettings.RoleLBP.Split(new char[] { ',' });
                // The flags are locked only when the role matches neither the super-role list nor
                // the LBP list.
                if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, superRoles) && !StringUtil.equalsIgnoreCaseOr(webContext.Role, rolessLBP))
                {
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.TAPrivilegeSuspension).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.AccountLock).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.LockForAudit).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.LockForLatePayment).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.LockForPaymentPlan).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.LockForTA).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.NoLock).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.NoPurge).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.NoSuspention).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.LastDateTAPrivilegeSuspended).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.FaxNotification).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.CashOnly).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.ReturnNotice).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.ReturnNoticeType).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.CashOnlyLastDate).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.ReturnDate).ToString());
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.CertifiedChequeDate).ToString());
                }
                // This supervisor check is separate from the super-role check above. A super role
                // that is not also listed here still gets ContactSupervisor locked.
                string[] supervisor = Constants.UtilSettings.ContactSupervisor.Split(new char[] { ',' });
                if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, supervisor))
                {
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.ContactSupervisor).ToString());
                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC", "RNC" }))
            {
                // For RWC and RNC, AccountStatus is locked only for external users.
                // AccountStatusDesc and the remaining flags below are locked for everyone.
                if (!webContext.IsInternal)
                {
                    propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.AccountStatus).ToString());
                }
                // StatusEffectiveDate is added below for everyone. Internal users therefore hold
                // it in both the require list passed earlier and this disable list.
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.AccountStatusDesc).ToString());
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.FaxNotification).ToString());
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.LastDateTAPrivilegeSuspended).ToString());
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.LockForAudit).ToString());
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.LockForTA).ToString());
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.MCSIPLevel).ToString());
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.MCSIPLevelDesc).ToString());
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.NoPurge).ToString());
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.NoQuarterlypaymentdate).ToString());
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.NoSuspention).ToString());
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.RecordRetention).ToString());
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.SelfIssuePlateAccounts).ToString());
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.StatusEffectiveDate).ToString());
                propertiesToDisable.Add(CelticGenericHtmlHelper.cNameFor(_AccountDetailVMHelper1, m => m.TAPrivilegeSuspension).ToString());
            }
            // Every rule must add its names before this call, since the disable list is handed to
            // the model only once.
            mdlAccountDetail.setDisableProp(propertiesToDisable);
            // The same instance that came in is returned, now carrying the disable list and, for
            // internal users, the require list.
            return mdlAccountDetail;
        }
    }
}
