/*
 * Builds the alias and item records of accounting entries from payment, jurisdiction, account,
 * permit and fee data, and writes debit totals into a batch response's info text. The alias
 * builders copy or compute two fields each. The item builders set fixed codes or caller-supplied
 * ones. The admin-fee item builder then overrides them from a permit category looked up through
 * _ooRMSActivityService and the supplement's type indicator, and for single permits also from axle
 * weight sums and route distance. printPaymentDateTotalInLogger reads only the last entry of the
 * shared triplet4CreditDebit list, so that entry must already hold the totals to print.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;

using RMSAgent.Standard.Dto;
using RMSAgent.Standard.RMSOutBound.Service;

using Utility.Standard.Util;
using Utility.Standard.Dto;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.OO.Vo;
using Utility.Standard.Dto.Routing;
using Utility.Standard.Dto.Rms;

using System.ServiceModel;

namespace RMSAgent.Standard.Service.Impl
{
    public partial class RMSServiceImpl : RMSService
    {

        /// <summary>
        /// Writes a dash separator, the Canadian and US debit amounts of the last
        /// triplet4CreditDebit entry, and a second separator into the response's Info builder;
        /// earlier entries are not read or summed here.
        /// </summary>
        private void printPaymentDateTotalInLogger(RMSResponseDto responseDto)
        {

           // Without this guard an empty list would be indexed at Count - 1 = -1; with it, an
           // empty list writes nothing at all.
           if (triplet4CreditDebit.Count > 0)
            {
               
                StringBuilder sep = new StringBuilder();
                

                // Append(char, repeatCount) repeats the dash seperatorLength times, e.g. 5 gives
                // "-----"; zero gives an empty separator line and a negative length throws
                // ArgumentOutOfRangeException.
                string sepString = sep.Append('-', seperatorLength).ToString();

                responseDto.RmsBatchResponse.Info.AppendLine(sepString);

                responseDto.RmsBatchResponse.Info.AppendLine("Total Debit Amount for Canadian Juris : " + triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitCad);
                responseDto.RmsBatchResponse.Info.AppendLine("Total Debit Amount for US Juris : " + triplet4CreditDebit[triplet4CreditDebit.Count - 1].DebitUsd);
                responseDto.RmsBatchResponse.Info.AppendLine(sepString);
                
            }
            
        }



        /// <summary>
        /// The code comes from getPaymentMethodCode, which alone receives `can`, and the alias type
        /// from getAliasTypeIdentifierForPayTypes, which sees only PayType.
        /// </summary>
        private AccountingEntryAliasDto converFinPayMethodtToAccountingEntryAliasDto(String PayType, int can)
        {
            AccountingEntryAliasDto dtoAlias = new AccountingEntryAliasDto();
            dtoAlias.AlternateIdentifier = getPaymentMethodCode(PayType, can);
            dtoAlias.AliasTypeIdentifier = getAliasTypeIdentifierForPayTypes(PayType);

            return dtoAlias;
        }
        

        /// <summary>
        /// The jurisdiction code is copied unchanged, with no trimming or check, so a null jurCd
        /// gives a null identifier under alias type "J".
        /// </summary>
        private AccountingEntryAliasDto converJurisFeesToAccountingEntryAliasDto(String jurCd)
        {
            AccountingEntryAliasDto dtoAlias = new AccountingEntryAliasDto();
            dtoAlias.AlternateIdentifier = jurCd;
            dtoAlias.AliasTypeIdentifier = "J";
            return dtoAlias;
        }

        /// <summary>
        /// The account number is written as its decimal string, e.g. 1234 gives "1234", under alias
        /// type "CI".
        /// </summary>
        private AccountingEntryAliasDto converBaseAndAdminFeesToAccountingEntryAliasDto(int accNo)
        {
            AccountingEntryAliasDto dtoAlias = new AccountingEntryAliasDto();
            dtoAlias.AlternateIdentifier = accNo.ToString();
            dtoAlias.AliasTypeIdentifier = "CI";
            return dtoAlias;
        }


        /// <summary>
        /// Both values are copied as given; the caller decides the alias type.
        /// </summary>
        private AccountingEntryAliasDto convertDenialnFeesToAccountingEntryAliasDto(String alternateId, String aliasType)
        {
            AccountingEntryAliasDto dtoAlias = new AccountingEntryAliasDto();
            dtoAlias.AlternateIdentifier = alternateId;
            dtoAlias.AliasTypeIdentifier = aliasType;
            return dtoAlias;
        }





        /// <summary>
        /// The category, option and term codes are fixed; only the type code depends on the cart,
        /// and the vehicle count becomes the statistics quantity.
        /// </summary>
        private AccountingEntryItemDto convertONFeesToAcciuntingEntryItemDto(int totalNoOfVeh , MvCartDto cartDto)
        {
            AccountingEntryItemDto dtoItem = new AccountingEntryItemDto();
            dtoItem.MajorCategoryIdentifier = "CAB";
            dtoItem.ProgramOptionIdentifier = "NEW";
            // The match is exact and case-sensitive, so "o/o" or any other area gives "IRP"; a
            // null ProgramArea throws NullReferenceException here.
            if(cartDto.ProgramArea.Equals("O/O"))
                dtoItem.TypeIdentifier = "OO";
            else
                dtoItem.TypeIdentifier = "IRP";

            dtoItem.TermIdentifier = "1Y";
            dtoItem.StatisticsQty = totalNoOfVeh;

            return dtoItem;
        }

        /// <summary>
        /// Only the category code depends on the permit type; every other field is fixed.
        /// </summary>
        private AccountingEntryItemDto convertPermitFeesToAcciuntingEntryItemDto(String permitType)
        {

           
            AccountingEntryItemDto dtoItem = new AccountingEntryItemDto();
            // Calling Equals on the literal means a null permitType simply compares false and
            // falls to "SPR", as does any other spelling or case.
            if ("IRPUNLADENWGTPERMIT".Equals(permitType))  { // IRP and not O/O
                dtoItem.MajorCategoryIdentifier = "TRP";
            }  else {
                dtoItem.MajorCategoryIdentifier = "SPR";
            }
            
            // Option and term are empty strings rather than null, and the quantity is zero
            // whatever the permit.
            dtoItem.ProgramOptionIdentifier = "";
            dtoItem.TypeIdentifier = "COM";
            dtoItem.TermIdentifier = "";
            dtoItem.Attribute1Identifier = "ULD";
            dtoItem.StatisticsQty = 0;

            return dtoItem;
        }

        /// <summary>
        /// Starts from the caller's category, option, type and vehicle count. When a supplement is
        /// given, the permit category and the supplement's type indicator may replace those codes.
        /// An indicator that a category does not list leaves the caller's values in place. Without
        /// a supplement, only Attribute1Identifier can change.
        /// </summary>
        private AccountingEntryItemDto convertAdminFeesToAcciuntingEntryItemDto(int totalNoOfVeh, String category, String programIdentifier,
            String typeIdentifier, String admFeeType , ODSupplementDto odSupplementDto)
        {
            AccountingEntryItemDto dtoItem = new AccountingEntryItemDto();
            dtoItem.MajorCategoryIdentifier = category;
            dtoItem.ProgramOptionIdentifier = programIdentifier;
            dtoItem.TypeIdentifier = typeIdentifier;
            if (StringUtil.equalsIgnoreCaseOr(admFeeType, "ADM")) {
                dtoItem.TermIdentifier = "00";
            } else {
                dtoItem.TermIdentifier = "";
            }
            dtoItem.TermIdentifier = "";
            dtoItem.StatisticsQty = totalNoOfVeh;
            // A null supplement skips every permit rule and goes to the admin fee type check at
            // the end.
            if (odSupplementDto != null) {


                // Any category other than the six tested below leaves the item as the caller built
                // it; a null result makes the following Equals throw NullReferenceException.
                String permitCategory = _ooRMSActivityService.getPermitCategoryByPermitCd(odSupplementDto.PermitCode);


                // Annual permits get type "OO" and category "PER"; the indicator picks the option:
                // APR NEW, RWC REN, RPT REP, CPR AMD, CPT REF.
                if (permitCategory.Equals("ANNUAL")) {

                    if (odSupplementDto.SuppTypeInd.Equals("APR")) {
                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "PER";
                        dtoItem.ProgramOptionIdentifier = "NEW";
                    } else if (odSupplementDto.SuppTypeInd.Equals("RWC")) {
                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "PER";
                        dtoItem.ProgramOptionIdentifier = "REN";
                    } else if (odSupplementDto.SuppTypeInd.Equals("RPT")) {
                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "PER";
                        dtoItem.ProgramOptionIdentifier = "REP";
                    } else if (odSupplementDto.SuppTypeInd.Equals("CPR")) {
                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "PER";
                        dtoItem.ProgramOptionIdentifier = "AMD";
                    } else if (odSupplementDto.SuppTypeInd.Equals("CPT")) {
                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "PER";
                        dtoItem.ProgramOptionIdentifier = "REF";
                        // The -1 replaces the vehicle count outright, so a call with 3 vehicles
                        // still records -1 for this indicator.
                        dtoItem.StatisticsQty = -1;
                    }

                } else if (permitCategory.Equals("PROJECT")) {



                    // Project permits use the same indicator-to-option table as annual ones, with
                    // category "PJP" in place of "PER".
                    if (odSupplementDto.SuppTypeInd.Equals("APR")) {

                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "PJP";
                        dtoItem.ProgramOptionIdentifier = "NEW";

                    } else if (odSupplementDto.SuppTypeInd.Equals("RWC")) {
                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "PJP";
                        dtoItem.ProgramOptionIdentifier = "REN";
                    } else if (odSupplementDto.SuppTypeInd.Equals("RPT")) {

                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "PJP";
                        dtoItem.ProgramOptionIdentifier = "REP";
                    } else if (odSupplementDto.SuppTypeInd.Equals("CPR")) {

                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "PJP";
                        dtoItem.ProgramOptionIdentifier = "AMD";
                    } else if (odSupplementDto.SuppTypeInd.Equals("CPT")) {

                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "PJP";
                        dtoItem.ProgramOptionIdentifier = "REF";
                        dtoItem.StatisticsQty = -1;
                    }



                } else if (permitCategory.Equals("SINGLE")) {

                    // Load and route are read once from the incoming supplement and used by the
                    // APR and CPR branches; the HPT branch reads them again from another
                    // supplement.
                    McsPermitOdowLoadDimDto loadDto = _ooRMSActivityService.getMcsPermitOdowLoadDimDto(odSupplementDto.LdUid);
                    // This empty list is replaced by the axle lookup whenever a load record
                    // exists.
                    List<PermitAxleWgtDtoVo> axleWgtList = new List<PermitAxleWgtDtoVo>();


                    McsPermitRouteDto routeDto = _ooRMSActivityService.getMaxMcsPermitRouteDto(odSupplementDto.RouteUid);

                    if (odSupplementDto.SuppTypeInd.Equals("APR")) {




                        // With no load record neither the weight rule nor the distance rule runs,
                        // even when a route exists, so the caller's codes stay.
                        if (loadDto != null) {


                            axleWgtList = _ooRMSActivityService.getMcsPermitAxleWgtDtos(loadDto.AxleUid);

                            if (axleWgtList.Count > 0) {

                                // Axle weights are summed and must exceed 120000, e.g. 50000 +
                                // 40000 + 35000 = 125000 qualifies, while a sum of exactly 120000
                                // does not.
                                if (axleWgtList.Sum(a => a.ReqWgtPerAxle) > 120000) {

                                    dtoItem.TypeIdentifier = "ODM";
                                    dtoItem.MajorCategoryIdentifier = "PER";
                                    dtoItem.ProgramOptionIdentifier = "NEW";
                                    dtoItem.Attribute1Identifier = "SWT";

                                }
                            }

                            // The distance rule runs after the weight rule and rewrites all four
                            // fields, so whenever a route exists its OWG/TRP result replaces any
                            // ODM result set above.
                            if (routeDto != null) {



                                // TotalDist is trimmed and parsed as a decimal each time; a null
                                // value throws on Trim and non-numeric text throws
                                // FormatException. The three bands cover every number: " 99.5 "
                                // gives "100", "100" and "500" give "500", "500.01" gives "501".
                                if (Convert.ToDecimal(routeDto.TotalDist.Trim()) < 100) {
                                    dtoItem.TypeIdentifier = "OWG";
                                    dtoItem.MajorCategoryIdentifier = "TRP";
                                    dtoItem.ProgramOptionIdentifier = "NEW";
                                    dtoItem.Attribute1Identifier = "100";
                                } else if (Convert.ToDecimal(routeDto.TotalDist.Trim()) >= 100 && Convert.ToDecimal(routeDto.TotalDist.Trim()) <= 500) {
                                    dtoItem.TypeIdentifier = "OWG";
                                    dtoItem.MajorCategoryIdentifier = "TRP";
                                    dtoItem.ProgramOptionIdentifier = "NEW";
                                    dtoItem.Attribute1Identifier = "500";
                                } else if (Convert.ToDecimal(routeDto.TotalDist.Trim()) > 500) {
                                    dtoItem.TypeIdentifier = "OWG";
                                    dtoItem.MajorCategoryIdentifier = "TRP";
                                    dtoItem.ProgramOptionIdentifier = "NEW";
                                    dtoItem.Attribute1Identifier = "501";
                                }


                            }


                        }


                    } else if (odSupplementDto.SuppTypeInd.Equals("CPR")) {


                        // Same weight and distance rules as APR, but every result carries option
                        // "AMD".
                        if (loadDto != null) {


                            axleWgtList = _ooRMSActivityService.getMcsPermitAxleWgtDtos(loadDto.AxleUid);

                            if (axleWgtList.Count > 0) {

                                if (axleWgtList.Sum(a => a.ReqWgtPerAxle) > 120000) {


                                    dtoItem.TypeIdentifier = "ODM";
                                    dtoItem.MajorCategoryIdentifier = "PER";
                                    dtoItem.ProgramOptionIdentifier = "AMD";
                                    dtoItem.Attribute1Identifier = "SWT";

                                }
                            }

                            if (routeDto != null) {

                                if (Convert.ToDecimal(routeDto.TotalDist.Trim()) < 100) {
                                    dtoItem.TypeIdentifier = "OWG";
                                    dtoItem.MajorCategoryIdentifier = "TRP";
                                    dtoItem.ProgramOptionIdentifier = "AMD";
                                    dtoItem.Attribute1Identifier = "100";
                                } else if (Convert.ToDecimal(routeDto.TotalDist.Trim()) >= 100 && Convert.ToDecimal(routeDto.TotalDist.Trim()) <= 500) {
                                    dtoItem.TypeIdentifier = "OWG";
                                    dtoItem.MajorCategoryIdentifier = "TRP";
                                    dtoItem.ProgramOptionIdentifier = "AMD";
                                    dtoItem.Attribute1Identifier = "500";
                                } else if (Convert.ToDecimal(routeDto.TotalDist.Trim()) > 500) {
                                    dtoItem.TypeIdentifier = "OWG";
                                    dtoItem.MajorCategoryIdentifier = "TRP";
                                    dtoItem.ProgramOptionIdentifier = "AMD";
                                    dtoItem.Attribute1Identifier = "501";
                                }

                            }


                        }






                    } else if (odSupplementDto.SuppTypeInd.Equals("HPT")) {







                        // The supplement numbered one lower for the same account, permit code,
                        // year, sequence and month replaces the local reference, e.g. SuppNbr 4
                        // fetches supplement 3. Load and route below come from that earlier
                        // supplement. Convert.ToInt16 throws OverflowException outside the short
                        // range.
                        odSupplementDto = _ooRMSActivityService.getSupplement(odSupplementDto.AccountNbr, odSupplementDto.PermitCode,
                                              odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr,
                                                  Convert.ToInt16(odSupplementDto.SuppNbr - 1), odSupplementDto.PermitMm);

                        loadDto = _ooRMSActivityService.getMcsPermitOdowLoadDimDto(odSupplementDto.LdUid);

                        routeDto = _ooRMSActivityService.getMaxMcsPermitRouteDto(odSupplementDto.RouteUid);


                        // The same weight-then-distance order applies, with option "HLD" in each
                        // result.
                        if (loadDto != null) {


                            axleWgtList = _ooRMSActivityService.getMcsPermitAxleWgtDtos(loadDto.AxleUid);

                            if (axleWgtList.Count > 0) {

                                if (axleWgtList.Sum(a => a.ReqWgtPerAxle) > 120000) {

                                    dtoItem.TypeIdentifier = "ODM";
                                    dtoItem.MajorCategoryIdentifier = "PER";
                                    dtoItem.ProgramOptionIdentifier = "HLD";
                                    dtoItem.Attribute1Identifier = "SWT";

                                }

                            }


                            if (routeDto != null) {


                                if (Convert.ToDecimal(routeDto.TotalDist.Trim()) < 100) {
                                    dtoItem.TypeIdentifier = "OWG";
                                    dtoItem.MajorCategoryIdentifier = "TRP";
                                    dtoItem.ProgramOptionIdentifier = "HLD";
                                    dtoItem.Attribute1Identifier = "100";
                                } else if (Convert.ToDecimal(routeDto.TotalDist.Trim()) >= 100 && Convert.ToDecimal(routeDto.TotalDist.Trim()) <= 500) {
                                    dtoItem.TypeIdentifier = "OWG";
                                    dtoItem.MajorCategoryIdentifier = "TRP";
                                    dtoItem.ProgramOptionIdentifier = "HLD";
                                    dtoItem.Attribute1Identifier = "500";
                                } else if (Convert.ToDecimal(routeDto.TotalDist.Trim()) > 500) {
                                    dtoItem.TypeIdentifier = "OWG";
                                    dtoItem.MajorCategoryIdentifier = "TRP";
                                    dtoItem.ProgramOptionIdentifier = "HLD";
                                    dtoItem.Attribute1Identifier = "501";
                                }


                            }


                        }






                    } else if (odSupplementDto.SuppTypeInd.Equals("CPT")) {

                        // Unlike the annual and project tables, this refund uses category "TRP".
                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "TRP";
                        dtoItem.ProgramOptionIdentifier = "REF";
                        dtoItem.StatisticsQty = -1;
                    }





                } else if (permitCategory.Equals("SVC")) {





                    // Service permits use type "SVC" and category "PER", and this table also
                    // handles HPT, mapping it to option "HLD".
                    if (odSupplementDto.SuppTypeInd.Equals("APR")) {

                        dtoItem.TypeIdentifier = "SVC";
                        dtoItem.MajorCategoryIdentifier = "PER";
                        dtoItem.ProgramOptionIdentifier = "NEW";

                    } else if (odSupplementDto.SuppTypeInd.Equals("RWC")) {

                        dtoItem.TypeIdentifier = "SVC";
                        dtoItem.MajorCategoryIdentifier = "PER";
                        dtoItem.ProgramOptionIdentifier = "REN";
                    } else if (odSupplementDto.SuppTypeInd.Equals("RPT")) {

                        dtoItem.TypeIdentifier = "SVC";
                        dtoItem.MajorCategoryIdentifier = "PER";
                        dtoItem.ProgramOptionIdentifier = "REP";
                    } else if (odSupplementDto.SuppTypeInd.Equals("CPR")) {

                        dtoItem.TypeIdentifier = "SVC";
                        dtoItem.MajorCategoryIdentifier = "PER";
                        dtoItem.ProgramOptionIdentifier = "AMD";
                    } else if (odSupplementDto.SuppTypeInd.Equals("HPT")) {

                        dtoItem.TypeIdentifier = "SVC";
                        dtoItem.MajorCategoryIdentifier = "PER";
                        dtoItem.ProgramOptionIdentifier = "HLD";

                    } else if (odSupplementDto.SuppTypeInd.Equals("CPT")) {

                        // The refund case switches the type back to "OO" rather than "SVC".
                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "PER";
                        dtoItem.ProgramOptionIdentifier = "REF";
                        dtoItem.StatisticsQty = -1;
                    }

                } else if (permitCategory.Equals("VCE")) {



                    // This category uses category "EVL" and VWA, not APR, for new entries.
                    if (odSupplementDto.SuppTypeInd.Equals("VWA")) {

                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "EVL";
                        dtoItem.ProgramOptionIdentifier = "NEW";

                    } else if (odSupplementDto.SuppTypeInd.Equals("CPR")) {

                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "EVL";
                        dtoItem.ProgramOptionIdentifier = "AMD";
                    } else if (odSupplementDto.SuppTypeInd.Equals("CPT")) {
                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "EVL";
                        dtoItem.ProgramOptionIdentifier = "REF";
                        dtoItem.StatisticsQty = -1;
                    }

                } else if (permitCategory.Equals("CERTIFICATE")) {






                    // Any indicator other than CPT maps to option "NEW", so every certificate
                    // supplement overrides the caller's codes.
                    if (odSupplementDto.SuppTypeInd.Equals("CPT")) {
                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "CET";
                        dtoItem.ProgramOptionIdentifier = "REF";
                        dtoItem.StatisticsQty = -1;

                    } else {

                        dtoItem.TypeIdentifier = "OO";
                        dtoItem.MajorCategoryIdentifier = "CET";
                        dtoItem.ProgramOptionIdentifier = "NEW";

                    }


                }
            } else {
                // When admFeeType matches RTG, RPT, RVT or RTN through
                // StringUtil.equalsIgnoreCaseOr, Attribute1Identifier is set to "CPR"; other fee
                // types keep it unset.
                if (StringUtil.equalsIgnoreCaseOr(admFeeType, "RTG", "RPT", "RVT", "RTN")) {
                    dtoItem.Attribute1Identifier = "CPR";
                }
            }

            return dtoItem;
        }

        /// <summary>
        /// Maps a supplemental fee type code to a four-digit account identifier string.
        /// </summary>
        private String getAccountIdentifierForSuppFee(String feeType) //BusinessCode & SystemCode
        {
            String accountIdentifier = "";
            // Matching is exact and case-sensitive. Several codes share an identifier: ADM, BMV
            // and the R-codes give "0187", the NS codes "0018", TLL and 407 "0023", 13H and TXF
            // "0171", and the NPF group "0188".
            switch (feeType) {
                case "ADM":
                case "BMV": // the administration fee as the OH fee calculator names it (AdminFeeTypesInFees.BMV)
                    accountIdentifier = "0187"; //technical admin fee 
                    break;
                case "DFC":
                    accountIdentifier = "0024"; //document centre fees
                    break;
                case "TLL":
                    accountIdentifier = "0023"; //tolls
                    break;
                case "NSF":
                    accountIdentifier = "0018"; //non sufficient funds fees - Amount is included into 077 0564	GST EXPORTABLE/TAXABLE
                    break;
                case "NSA":
                    accountIdentifier = "0018"; //non sufficient funds fees - Amount is included into 077 0564	GST EXPORTABLE/TAXABLE
                    break;
                case "NSC":
                    accountIdentifier = "0018"; //non sufficient funds fees - Amount is included into 077 0564	GST EXPORTABLE/TAXABLE
                    break;
                case "NSP":
                    accountIdentifier = "0018"; //non sufficient funds fees - Amount is included into 077 0564	GST EXPORTABLE/TAXABLE
                    break;
                case "01H":
                    accountIdentifier = "0168"; //5,00 kg Overweights
                    break;
                case "05H":
                    accountIdentifier = "0169"; // 500,01 kg 1000,01 kg 
                    break;
                case "08H":
                    accountIdentifier = "0170"; // 1000,01 kg 2000,01 kg
                    break;
                case "13H":
                    accountIdentifier = "0171"; // Over 2000,00 kg
                    break;
                case "RST":
                    accountIdentifier = "0034"; //reissue fees Supplemental Reissue - Amount is included into 077 0564
                    break;
                case "RTG":
                    accountIdentifier = "0187";
                    break;
                case "RTN":
                    accountIdentifier = "0187";
                    break;
                case "RPT":
                    accountIdentifier = "0187";
                    break;
                case "RCC":
                    accountIdentifier = "0187";
                    break;
                case "RVT":
                    accountIdentifier = "0187";
                    break;
                case "407": // 407 TOLL FEE
                    accountIdentifier = "0023";
                    break;
                case "NPF": //not permitted highway
                case "NFP":
                case "VCF":
                case "RNF":
                case "RLF":
                case "AMF":
                case "RPF":
                case "RFP":
                case "HPT":
                    accountIdentifier = "0188";
                    break;
                 case "TXF":
                    accountIdentifier = "0171";
                    break;

                // Any unlisted code, including lowercase forms such as "adm" and a null feeType,
                // falls here and yields "0000".
                default:
                    accountIdentifier = "0000";
                    break;
            }
            return accountIdentifier;

        }

    }
}
