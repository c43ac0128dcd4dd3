/*
 * Builds the US-dollar and Canadian-dollar pay type choices for the current cart and writes them
 * onto each given PaymentVo and, when a collection model is passed, onto that model too. It loads
 * every pay type code, splits them by currency, and narrows them by settings, the caller's role,
 * the internal flag and vendor location. It also adds escrow, bond and similar types that depend
 * on the cart's invoices. Each currency is kept in two forms: a ListItemVo list that feeds the
 * PaymentVos and a code-to-description dictionary that feeds the model's select lists, and several
 * filters touch only one of the two. Invoices are read twice, and the checks after the role branch
 * use only the second read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class PaymentQueryService : IPaymentQueryService
    {
        /// <summary>
        /// This method obtains All Payment-Types and maps Appropriate ones to the Given PaymentVos
        /// </summary>
        public void setAllPayTypesUs(List<PaymentVo> paymentVos, PaymentCollectionVo payCollModel, SessionContext context, String countryCode, Boolean addCreditCardToGridToBind4InternalUser = false, String selectedValue = "")
        {
            // The dictionaries end up as the model's select lists, and the ListItemVo lists end up
            // on the PaymentVos, so the same code can be removed from one form and still be
            // present in the other.
            Dictionary<string, string> payTypeUsDictionary = new Dictionary<string, string>();//key = payType,value=payTypeDesc
            Dictionary<string, string> payTypeCadDictionary = new Dictionary<string, string>();//key = payType,value=payTypeDesc
            List<ListItemVo> payTypeUsList = new List<ListItemVo>();
            List<ListItemVo> payTypeCadList = new List<ListItemVo>();
            // Every pay type code is loaded once here, and every later list is a filtered subset
            // of these objects.
            List<CdPayTypeDto> payTypeDtos = _CdTabQueryService.getPayTypeDtos(context);
            // The currency match is an exact, case-sensitive comparison, so only codes marked
            // exactly "USD" or "CAD" land in either list.
            List<CdPayTypeDto> allUsList = payTypeDtos.Where(a => a.CurrencyType.Equals("USD")).ToList();//gets all Usd PayTypes
            List<CdPayTypeDto> allCadList = payTypeDtos.Where(a => a.CurrencyType.Equals("CAD")).ToList();//gets all Cad PayTypes
            // With the escrow setting off, the listed codes leave allUsList itself, so later
            // lookups of those codes (for example UIESCIFT in the IFTA branch) find nothing.
            if (!Constants.AllowEscrowPayTypes)
            {
                allUsList = allUsList.Where(x => !StringUtil.equalsIgnoreCaseOr(x.PayType,
                    "UIESCENT", "UIESCIRP",
                    "UIESCIFT", "UIESCLPG",
                    "UIESCPMT", "CIESCENT", 
                    "CIESCIRP", "CIESCIFT", 
                    "CIESCLPG" , "CIESCPMT")).Select(x => x).ToList();
            }
            // demoUsList feeds only the collection-role branch; it keeps everything except UIIPR
            // and CIIPR, and UIIPR can be put back further down.
            List<CdPayTypeDto> demoUsList = allUsList.Where(a => !StringUtil.equalsIgnoreCaseOr(a.PayType, "UIIPR", "CIIPR")).ToList();
            // demoUsList1 feeds every other role and drops whole prefix families, so any code
            // starting with UIESC, CIESC or UIOSC is excluded whatever its suffix.
            List<CdPayTypeDto> demoUsList1 = allUsList.Where(a => !a.PayType.StartsWith("UIESCENT") && !a.PayType.StartsWith("UIESC") && !a.PayType.StartsWith("CIESC") && !a.PayType.StartsWith("UIOSC")).ToList();
            // The prefix checks are case-sensitive, unlike the equalsIgnoreCaseOr filters used
            // above.
            demoUsList1 = demoUsList1.Where(a => !a.PayType.StartsWith("UIBND") && !a.PayType.StartsWith("CIBND")).ToList();//To Remove UIBND and CIBND
            demoUsList1 = demoUsList1.Where(a => !a.PayType.StartsWith("UIPRE") && !a.PayType.StartsWith("CIPRE")).ToList();//To Remove UIPRE and CIPRE

            // Collects extra pay types chosen from the invoices; only the non-collection branch
            // reads them, and only when there is no vendor location.
            List<CdPayTypeDto> falsePayTypeDtos = new List<CdPayTypeDto>();
            // Despite its name, this is filled from each invoice's InvoiceNo and later passed one
            // by one to getSupplemtDto.
            List<int> sessionNbr = new List<int>();

            // When the cart has invoice-payment rows, each invoice's details are fetched
            // separately by InvId; otherwise the cart's invoices come from
            // getMvInvoiceDtosGivenCartId.
            List<MvInvPayDto> list = _CartQueryService.getInvPayDtosGivenCartId(context.CartId);
            List<EntInvoiceDto> invoiceDtos = new List<EntInvoiceDto>();
            if (list.Count > 0)
            {
                foreach (MvInvPayDto dto in list)
                {
                    EntInvoiceDto ent = _EntInvoiceQueryService.fetchInvDtls(dto.InvId);
                    invoiceDtos.Add(ent);
                }
            }
            else
            {
                invoiceDtos = getMvInvoiceDtosGivenCartId(context.CartId, context);
            }
           

            // With no invoices this whole block is skipped, so falsePayTypeDtos stays empty and
            // UIIPR is never put back into demoUsList.
            if (invoiceDtos.Count > 0)
            {
                sessionNbr = invoiceDtos.Select(a => a.InvoiceNo).ToList();
                List<string> programAreas = invoiceDtos.Select(a => a.ProgramArea).ToList();
                List<string> escrowAndPrepaidAndBond = new List<string>();
                List<int> sessionNumbers = invoiceDtos.Select(a => a.SessionNbr).ToList();
                escrowAndPrepaidAndBond.Add("UIIPR");
                // The escrow lookup uses the first invoice's account with every invoice's program
                // area and session number, limited to UIIPR; only whether it returns anything is
                // used later.
                List<MvCustCrEscrowDto> availableEscrowList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(invoiceDtos[0].AccountNo, programAreas, sessionNumbers, escrowAndPrepaidAndBond, Constants.paymentStatusInd.AVIALABLE, true, false);
                // The application type is the text before the first ';' in the first invoice's
                // description, for example "IFTA;..." gives "IFTA".
                String applicationTypes = invoiceDtos[0].Description.Split(';')[0];
                // Extra types are added only when no invoice description mentions escrow, bond or
                // prepay, compared case-insensitively.
                if (!invoiceDtos.Any(a => StringUtil.containsIgnoreCase(a.Description, Constants.PayTypedESC.ESCROW) || StringUtil.containsIgnoreCase(a.Description, Constants.PayTypedESC.BOND) || StringUtil.containsIgnoreCase(a.Description, Constants.PayTypedESC.PRE_PAY)))
                {

                    // Service-provider roles get this type only when the setting that lets them
                    // use their own or the account's escrow is on.
                    if (!StringUtil.equalsIgnoreCase(((BaseSessionContext)context).Role, CustomRoles.ServiceProvider) || Constants.AllowServiceProviderToUseOwnOrAccountEscrow)
                    {
                        // FirstOrDefault picks whichever of the four codes comes first in
                        // allUsList; if none is present, a null is added and skipped later.
                        falsePayTypeDtos.Add(allUsList.Where(a => a.PayType.Equals("UIIPR") || a.PayType.Equals("CIIPR") ||a.PayType.Equals("CIISC") || a.PayType.Equals("UIISC")).FirstOrDefault());
                    }

                    // The per-type branches run only when every invoice has the same leading
                    // application type; a cart that mixes, say, IRP and LIC invoices gets none of
                    // them.
                    if (invoiceDtos.Count > 0 && invoiceDtos.All(a => a.Description.Split(';')[0] == applicationTypes))
                    {
                        String AppType = invoiceDtos[0].Description.Split(';')[0];
                        // An FTAX cart is resolved to its fuel type from the first description, so
                        // it can then match the LPG or CNG branch below.
                        if (StringUtil.equalsIgnoreCase(AppType, "FTAX"))
                        {
                            AppType = _iFTAXQueryService.getFTAXFuelType(invoiceDtos[0].Description);
                        }

                        if (StringUtil.equalsIgnoreCase(AppType, "IRP"))
                        {
                            if (!StringUtil.equalsIgnoreCase(((BaseSessionContext)context).Role, CustomRoles.ServiceProvider) || Constants.AllowServiceProviderToUseOwnOrAccountEscrow)
                            {
                                falsePayTypeDtos.Add(allUsList.Where(a => a.PayType.Equals("UIISC")).FirstOrDefault());
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(AppType, "LIC"))
                        {
                            falsePayTypeDtos.Add(allUsList.Where(a => a.PayType.Equals("UIESCOPA")).FirstOrDefault());
                        }
                        else if (StringUtil.equalsIgnoreCase(AppType, "IFTA"))
                        {
                            // Unlike the other branches, IFTA adds its escrow and bond types only
                            // when they exist, so no null is added here.
                            CdPayTypeDto cdPayType = allUsList.Where(a => a.PayType.Equals("UIESCIFT")).FirstOrDefault();
                            if (cdPayType != null)
                            {
                                falsePayTypeDtos.Add(cdPayType);
                            }

                            CdPayTypeDto bndPayType = allUsList.Where(a => a.PayType.Equals("UIBNDIFT")).FirstOrDefault();
                            if (bndPayType != null)
                            {
                                falsePayTypeDtos.Add(bndPayType);
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(AppType, "O/O"))
                        {
                            if (((BaseSessionContext)context).IsInternal)
                            {
                                falsePayTypeDtos.Add(allUsList.Where(a => a.PayType.Equals("UIBNDPMT")).FirstOrDefault());
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(AppType, "LPG"))
                        {
                            // LPG types are added only when every invoice, not just the first,
                            // carries the LPG fuel type.
                            if (invoiceDtos.All(a => _iFTAXCommandService.ContainFTAXCFuelType(a.Description, "LPG")))
                            {
                                falsePayTypeDtos.Add(allUsList.Where(a => a.PayType.Equals("UIESCLPG")).FirstOrDefault());
                                falsePayTypeDtos.Add(allUsList.Where(a => a.PayType.Equals("UIBNDLPG")).FirstOrDefault());
                            }
                        }else if (StringUtil.equalsIgnoreCase(AppType, "CNG"))
                        {
                            if (invoiceDtos.All(a => _iFTAXCommandService.ContainFTAXCFuelType(a.Description, "CNG")))
                            {
                                falsePayTypeDtos.Add(allUsList.Where(a => a.PayType.Equals("UIESCCNG")).FirstOrDefault());
                                falsePayTypeDtos.Add(allUsList.Where(a => a.PayType.Equals("UIBNDCNG")).FirstOrDefault());
                            }
                        }
                    }

                    // Checks each invoice number in turn and adds UIIPR as soon as one qualifies;
                    // the break stops after the first hit, so UIIPR is added at most once.
                    if (sessionNbr.Count > 0 && Constants.IsIRPAppPresent)
                    {
                        foreach (int nbr in sessionNbr)
                        {
                            SupplementDto supplementDto = _irpCancelPaymentQueryService.getSupplemtDto(nbr);
                            // A non-empty escrow list makes the very first number qualify,
                            // whatever its supplement record says.
                            if (availableEscrowList.Count > 0 || (supplementDto != null && supplementDto.PSCForm4 == "Y"))
                            {
                                falsePayTypeDtos.Add(allUsList.Where(a => a.PayType.Equals("UIIPR")).FirstOrDefault());
                                // Putting UIIPR back into demoUsList undoes its removal when
                                // demoUsList was built, so collection roles can see it.
                                demoUsList.Add(allUsList.Where(p => p.PayType.Equals("UIIPR")).FirstOrDefault());
                                break;
                            }
                        }
                    }
                }

            }
            // For internal users with manual card payment set to "N", card and EFT are removed
            // from demoUsList1 only; when a code is absent, FirstOrDefault gives null and Remove
            // leaves the list unchanged.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowCardPaymentManually, "N") && ((BaseSessionContext)context).IsInternal)
            {
                demoUsList1.Remove(demoUsList1.Where(a => a.PayType.Equals("UICRD")).FirstOrDefault());
                demoUsList1.Remove(demoUsList1.Where(a => a.PayType.Equals("UIECH")).FirstOrDefault());
            }
 
            // For external users under this base jurisdiction setting, both working lists shrink
            // to these three codes before any branch reads them.
            if (((BaseSessionContext)context).IsInternal == false && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
            {
                // Only allow these paytypes in Ixtavan jurisdiction
                //UIECH - UI EFT, UICRD - Credit Card, UIESCENT - UI Escrow Entity
                demoUsList = demoUsList.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, "UIECH", "UICRD", "UIESCENT")).ToList();
                demoUsList1 = demoUsList1.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, "UIECH", "UICRD", "UIESCENT")).ToList();
            }
            // CollectionRoles is a comma-separated setting; the role matches if it equals any
            // entry, ignoring case.
            String[] CollectionRoles = Constants.UtilSettings.CollectionRoles.Split(',');
            // A blank first entry is added to each list and dictionary so the dropdowns can start
            // with an empty choice; the empty key also means a pay type with an empty code is
            // never added to a dictionary.
            payTypeUsList.Add(new ListItemVo(" ", " "));
            payTypeCadList.Add(new ListItemVo(" ", " "));

            payTypeUsDictionary.Add("", "");
            payTypeCadDictionary.Add("", "");

            bool VendorLocationNbrAvailable = false;

            // When a vendor location is found, each branch below cuts its list down to UIVDPAY
            // alone; otherwise UIVDPAY is removed.
            VendorLocationNbrAvailable = CheckForVendorLocation(context);
            // Collection roles work from demoUsList and other roles from demoUsList1, so the two
            // branches start from different sets of codes.
            if (StringUtil.equalsIgnoreCaseOr(((BaseSessionContext)context).Role, CollectionRoles))
            {

                if (!invoiceDtos.Any(a => StringUtil.containsIgnoreCase(a.Description, Constants.PayTypedESC.ESCROW) || StringUtil.containsIgnoreCase(a.Description, Constants.PayTypedESC.BOND) || StringUtil.containsIgnoreCase(a.Description, Constants.PayTypedESC.PRE_PAY)))
                {
                    demoUsList = demoUsList.Where(a => !(a.PayType.StartsWith("UIESC") && a.PayType.StartsWith("CIESC") && a.PayType.StartsWith("UIBND") && a.PayType.StartsWith("CIBND") && a.PayType.StartsWith("UIPRE")) || !a.PayType.StartsWith("CIPRE")).ToList();
                }


                if (VendorLocationNbrAvailable)
                    demoUsList = demoUsList.Where(a => a.PayType == "UIVDPAY").ToList();
                else
                    demoUsList.Remove(allUsList.Where(a => a.PayType.Equals("UIVDPAY")).FirstOrDefault());

                // Unlike the check above, this applies to collection roles whether or not they are
                // internal.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowCardPaymentManually, "N"))
                {
                    demoUsList.Remove(demoUsList.Where(a => a.PayType.Equals("UICRD")).FirstOrDefault());
                    demoUsList.Remove(demoUsList.Where(a => a.PayType.Equals("UIECH")).FirstOrDefault());
                }

                // The dictionary keeps the first description for each code, while the list
                // receives every entry, duplicates included.
                foreach (var dto in demoUsList)
                {
                    if (!payTypeUsDictionary.ContainsKey(dto.PayType))
                    {
                        payTypeUsDictionary.Add(dto.PayType, dto.PayTypeDesc);
                    }
                    payTypeUsList.Add(new ListItemVo(dto.PayTypeDesc, dto.PayType));
                }

            }
            else
            {

                if (VendorLocationNbrAvailable)
                    demoUsList1 = demoUsList1.Where(a => a.PayType == "UIVDPAY").ToList();
                else
                    demoUsList1.Remove(demoUsList1.Where(a => a.PayType.Equals("UIVDPAY")).FirstOrDefault());


                // Requires at least one invoice, because the first invoice's AppType is read for
                // each pay type.
                foreach (CdPayTypeDto dto in demoUsList1)
                {
                    // Because && binds before ||, an entry passes when the first invoice's AppType
                    // is IRP and the description lacks "OO", or when the AppType is O/O and the
                    // description lacks "IRP"; with any other AppType, nothing from demoUsList1 is
                    // added.
                    if (!dto.PayTypeDesc.Contains("OO") && StringUtil.equalsIgnoreCase(invoiceDtos[0].AppType, "IRP") || !dto.PayTypeDesc.Contains("IRP") && StringUtil.equalsIgnoreCase(invoiceDtos[0].AppType, "O/O"))
                    {

                        // External users never see the listed cash, check and similar codes, while
                        // internal users get every code that passed the AppType test.
                        if (!(((BaseSessionContext)context).IsInternal))
                        {
                            if (!StringUtil.equalsIgnoreCaseOr(dto.PayType,
                            "UICSH", "UICHK", "UICEF", "UIMOR", "UICCH", "ACH",
                            "CICSH", "CICHK", "CICEF", "CIMOR", "CICCH"))
                            {
                                if (!payTypeUsDictionary.ContainsKey(dto.PayType))
                                {
                                    payTypeUsDictionary.Add(dto.PayType, dto.PayTypeDesc);
                                }
                                payTypeUsList.Add(new ListItemVo(dto.PayTypeDesc, dto.PayType));
                            }
                        }
                        else
                        {

                            if (!payTypeUsDictionary.ContainsKey(dto.PayType))
                            {
                                payTypeUsDictionary.Add(dto.PayType, dto.PayTypeDesc);
                            }
                            payTypeUsList.Add(new ListItemVo(dto.PayTypeDesc, dto.PayType));

                        }
                    }
                }

                // The invoice-based types are added only without a vendor location, skipping nulls
                // and any type whose description lacks "OO".
                if (!VendorLocationNbrAvailable)
                {
                    foreach (CdPayTypeDto dto in falsePayTypeDtos)
                    {
                        if (dto != null && dto.PayTypeDesc.Contains("OO"))
                        {
                            if (!payTypeUsDictionary.ContainsKey(dto.PayType))
                            {
                                payTypeUsDictionary.Add(dto.PayType, dto.PayTypeDesc);
                            }
                            payTypeUsList.Add(new ListItemVo(dto.PayTypeDesc, dto.PayType));
                        }

                    }
                }

            }
            // The invoices are read again through getMvInvoiceDtosGivenCartId whatever source was
            // used earlier, and every later check reads the first invoice of this list, so the
            // cart must have at least one.
            invoiceDtos = getMvInvoiceDtosGivenCartId(context.CartId, context);
            // For external users with a prepaid first invoice, UIISC leaves the US list here; the
            // dictionary is trimmed separately below.
            if (StringUtil.containsIgnoreCase(invoiceDtos.FirstOrDefault().Description, "PRE-PAID")
                && !((BaseSessionContext)context).IsInternal)
            {
                payTypeUsList.RemoveAll(a => a.Value == "UIISC");
            }
            // RemoveEFTIfRequired returns the list to keep, so its result replaces payTypeUsList.
            payTypeUsList = RemoveEFTIfRequired(payTypeUsList, context);
            // A prepaid O/O cart loses UIIPR and UIISC from the dictionary only, so they can still
            // reach the PaymentVos through payTypeUsList.
            if (StringUtil.containsIgnoreCase(invoiceDtos.FirstOrDefault().Description, "PRE-PAID")
                && StringUtil.containsIgnoreCase(invoiceDtos.FirstOrDefault().AppType, "O/O"))
            {
                payTypeUsDictionary.Remove("UIIPR");
                payTypeUsDictionary.Remove("UIISC");
            }
            // The CAD choices skip the role, escrow-setting and vendor filters and apply only the
            // same IRP and O/O description test to every CAD code.
            foreach (CdPayTypeDto dto in allCadList)
            {
                if (!dto.PayTypeDesc.Contains("OO") && StringUtil.equalsIgnoreCase(invoiceDtos[0].AppType, "IRP") || !dto.PayTypeDesc.Contains("IRP") && StringUtil.equalsIgnoreCase(invoiceDtos[0].AppType, "O/O"))
                {
                    if (!payTypeCadDictionary.ContainsKey(dto.PayType))
                    {
                        payTypeCadDictionary.Add(dto.PayType, dto.PayTypeDesc);
                    }
                    payTypeCadList.Add(new ListItemVo(dto.PayTypeDesc, dto.PayType));
                }

            }
            if (StringUtil.containsIgnoreCase(invoiceDtos.FirstOrDefault().Description, "PRE-PAID")
                && !((BaseSessionContext)context).IsInternal)
            {
                payTypeCadList.RemoveAll(a => a.Value == "CIISC");
            }

            payTypeCadList = RemoveEFTIfRequired(payTypeCadList, context);

            if (StringUtil.containsIgnoreCase(invoiceDtos.FirstOrDefault().Description, "PRE-PAID")
                && StringUtil.containsIgnoreCase(invoiceDtos.FirstOrDefault().AppType, "O/O"))
            {
                payTypeCadDictionary.Remove("CIIPR");
                payTypeCadDictionary.Remove("CIISC");
            }

            // Paytype Model property changes
            if (payCollModel != null)
            {
                // countryCode "CAD" fills only the CAD select list, and any other value fills only
                // the US one.
                if (StringUtil.equalsIgnoreCase(countryCode, "CAD"))
                {
                    if (!(((BaseSessionContext)context).IsInternal))
                    {
                        // External users lose cash, cash-equivalent, cheque and similar CAD codes,
                        // and also CIISC when the first invoice's program area contains
                        // "PRE-PAID".
                        if (payTypeCadDictionary != null && payTypeCadDictionary.Count() > 0)
                        {
                            if (payCollModel.invoiceVOs != null && payCollModel.invoiceVOs.Count() > 0)
                            {
                                String PgmArea = payCollModel.invoiceVOs[0].PgmArea;
                                if (PgmArea.Contains("PRE-PAID"))
                                {
                                    payTypeCadDictionary.Remove("CIISC");
                                    payTypeCadDictionary.Remove("CICSH");
                                    payTypeCadDictionary.Remove("CICEF");
                                    payTypeCadDictionary.Remove("CICHQ");
                                    payTypeCadDictionary.Remove("CIDEC");
                                }
                                else
                                {
                                    payTypeCadDictionary.Remove("CICSH");
                                    payTypeCadDictionary.Remove("CICEF");
                                    payTypeCadDictionary.Remove("CICHQ");
                                    payTypeCadDictionary.Remove("CIDEC");
                                }
                            }
                        }
                    }
                    // The trimmed dictionary becomes the model's select list, with selectedValue
                    // passed along to getSelectListItemsWithOutCode.
                    payCollModel.AllPayTypesCAD = Constants.AppUtil.getSelectListItemsWithOutCode(payTypeCadDictionary, false, selectedValue);
                }
                else
                {
                    if (!(((BaseSessionContext)context).IsInternal))
                    {
                        if (payTypeUsDictionary != null && payTypeUsDictionary.Count() > 0)
                        {
                            // External users lose UICHQ, and also UIISC when the first invoice's
                            // program area contains "PRE-PAID".
                            if (payCollModel.invoiceVOs != null && payCollModel.invoiceVOs.Count() > 0)
                            {
                                String PgmArea = payCollModel.invoiceVOs[0].PgmArea;
                                if (PgmArea.Contains("PRE-PAID"))
                                {
                                    payTypeUsDictionary.Remove("UICHQ");
                                    payTypeUsDictionary.Remove("UIISC");
                                }
                                else
                                {
                                    payTypeUsDictionary.Remove("UICHQ");
                                }
                            }
                        }
                    }
                    payCollModel.AllPayTypes = Constants.AppUtil.getSelectListItemsWithOutCode(payTypeUsDictionary, false, selectedValue);
                }
            }
            // For external users on an IRP program area, the US select list is rebuilt without
            // items whose text contains "OO", keeping the original order.
            if (!((BaseSessionContext)context).IsInternal && payCollModel != null && payCollModel.hdfProgramArea.Contains("IRP"))
            {
                if (payCollModel.AllPayTypes != null && payCollModel.AllPayTypes.Count() > 0)
                {
                    List<SelectListItemVo> SelectListCardItems = new List<SelectListItemVo>();
                    SelectListCardItems.AddRange(payCollModel.AllPayTypes);
                    payCollModel.AllPayTypes = new List<SelectListItemVo>();
                    for (int k = 0; k < SelectListCardItems.Count; k++)
                    {
                        if (!SelectListCardItems[k].Text.Contains("OO"))
                        {
                            payCollModel.AllPayTypes.Add(SelectListCardItems[k]);
                        }
                    }
                }
            }


            // Every PaymentVo gets the same trimmed list for its currency, and the external-user
            // removals below run for each PaymentVo in turn.
            for (int i = 0; i < paymentVos.Count; i++)
            {
                if (StringUtil.equalsIgnoreCase(countryCode, "CAD"))
                {
                    // The removals that follow act on whatever AllPayTypesCAD holds after this
                    // assignment.
                    paymentVos[i].AllPayTypesCAD = payTypeCadList;
                    if (!(((BaseSessionContext)context).IsInternal))
                    {
                        if (paymentVos[i].AllPayTypesCAD != null && paymentVos[i].AllPayTypesCAD.Count() > 0)
                        {
                            if (payCollModel != null && payCollModel.invoiceVOs != null && payCollModel.invoiceVOs.Count() > 0)
                            {
                                String PgmArea = payCollModel.invoiceVOs[0].PgmArea;
                                if (PgmArea.Contains("PRE-PAID"))
                                {
                                    // Remove with FirstOrDefault drops only the first entry with
                                    // each code, so a code listed twice keeps one copy.
                                    paymentVos[i].AllPayTypesCAD.Remove(paymentVos[i].AllPayTypesCAD.Where(x => x.Value == "CIISC").FirstOrDefault());
                                    paymentVos[i].AllPayTypesCAD.Remove(paymentVos[i].AllPayTypesCAD.Where(x => x.Value == "CICSH").FirstOrDefault());
                                    paymentVos[i].AllPayTypesCAD.Remove(paymentVos[i].AllPayTypesCAD.Where(x => x.Value == "CICEF").FirstOrDefault());
                                    paymentVos[i].AllPayTypesCAD.Remove(paymentVos[i].AllPayTypesCAD.Where(x => x.Value == "CICHQ").FirstOrDefault());
                                    paymentVos[i].AllPayTypesCAD.Remove(paymentVos[i].AllPayTypesCAD.Where(x => x.Value == "CIDEC").FirstOrDefault());
                                }
                                else
                                {
                                    paymentVos[i].AllPayTypesCAD.Remove(paymentVos[i].AllPayTypesCAD.Where(x => x.Value == "CICSH").FirstOrDefault());
                                    paymentVos[i].AllPayTypesCAD.Remove(paymentVos[i].AllPayTypesCAD.Where(x => x.Value == "CICEF").FirstOrDefault());
                                    paymentVos[i].AllPayTypesCAD.Remove(paymentVos[i].AllPayTypesCAD.Where(x => x.Value == "CICHQ").FirstOrDefault());
                                    paymentVos[i].AllPayTypesCAD.Remove(paymentVos[i].AllPayTypesCAD.Where(x => x.Value == "CIDEC").FirstOrDefault());
                                }
                            }
                        }
                    }
                }
                else
                {

                    // The US list gets the same treatment: UICHQ is always removed for external
                    // users, and UIISC also for prepaid program areas.
                    paymentVos[i].AllPayTypes = payTypeUsList;
                    if (!(((BaseSessionContext)context).IsInternal))
                    {
                        if (paymentVos[i].AllPayTypes != null && paymentVos[i].AllPayTypes.Count() > 0)
                        {
                            if (payCollModel != null && payCollModel.invoiceVOs != null && payCollModel.invoiceVOs.Count() > 0)
                            {
                                String PgmArea = payCollModel.invoiceVOs[0].PgmArea;
                                if (PgmArea.Contains("PRE-PAID"))
                                {
                                    paymentVos[i].AllPayTypes.Remove(paymentVos[i].AllPayTypes.Where(x => x.Value == "UICHQ").FirstOrDefault());
                                    paymentVos[i].AllPayTypes.Remove(paymentVos[i].AllPayTypes.Where(x => x.Value == "UIISC").FirstOrDefault());
                                }
                                else
                                {
                                    paymentVos[i].AllPayTypes.Remove(paymentVos[i].AllPayTypes.Where(x => x.Value == "UICHQ").FirstOrDefault());
                                }
                            }
                        }
                    }
                }

            }
            // The CAD select list gets the same "OO" text filter as the US one, applied after the
            // PaymentVos have been filled.
            if (!((BaseSessionContext)context).IsInternal && payCollModel != null && payCollModel.hdfProgramArea.Contains("IRP"))
            {
                if (payCollModel.AllPayTypesCAD != null && payCollModel.AllPayTypesCAD.Count() > 0)
                {
                    List<SelectListItemVo> SelectListCardItems = new List<SelectListItemVo>();
                    SelectListCardItems.AddRange(payCollModel.AllPayTypesCAD);
                    payCollModel.AllPayTypesCAD = new List<SelectListItemVo>();
                    for (int k = 0; k < SelectListCardItems.Count; k++)
                    {
                        if (!SelectListCardItems[k].Text.Contains("OO"))
                        {
                            payCollModel.AllPayTypesCAD.Add(SelectListCardItems[k]);
                        }
                    }
                }
            }

        }
    }
}
