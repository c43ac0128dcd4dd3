/*
 * Validates a fleet detail page model and gathers the failures it finds into one AppErrors
 * collection, which it returns to the caller. The single method reads the FleetModelVo, the
 * SessionContext (internal or external user, IRP function, trailer and intrastate flags) and
 * global settings such as UtilSettings.BaseJuris and Constants.IsDemo, and most rules switch on
 * these values. It runs its checks in sequence: contact and phone, USDOT and TIN ranges, dates and
 * power of attorney, required fields and zip codes for the physical, mailing and shipping
 * addresses, document statuses by jurisdiction, and the USDOT change address. For internal ID
 * users on the RWC function it can also reset the model's HVUTForm2290 and query the vehicle,
 * registrant and supplement services to list recently bought heavy vehicles. Message text comes
 * from UtilSettings.ErrorMessages or ApplicationMessages and is formatted with resource labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants.ErrorMessages;
using Resources = Utility.Standard.Resources;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService;

public partial class FleetQueryService : IFleetQueryService
{
    /// <summary>
    /// Runs every fleet-page check in a fixed order and returns all errors found, so one call
    /// reports every problem at once. It can throw before returning: Addressess must have an entry
    /// at index 0, exactly one mailing ("M") entry, and at most one each of "P" and "S". A
    /// non-numeric UsdotNbr or TinNbr converts to 0.
    /// </summary>
    public AppErrors ValidateFleetDetailPage(FleetModelVo fleetModel, SessionContext context)
    {
        // Every check below appends to this one collection and none of them returns early. Later
        // checks therefore still run after earlier ones fail, and the errors come out in the same
        // order as the checks.
        var appErrorsVar = new AppErrors();
        if (StringUtil.isBlank(fleetModel.ContactName))
        {
            // The contact-name label is the format argument for the GEN1226 template, so one
            // template can serve any field name.
            appErrorsVar.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1226),
                Resources.AppResources.lblContactName));
        }

        // Extension is optional but may be at most 5 characters once trimmed.
        if (StringUtil.isNotBlank(fleetModel.ExtensionNumber))
        {
            // Trimming before counting means surrounding spaces are not counted. For example, "
            // 12345 " trims to 5 characters and passes, while "123456" has 6 and adds GEN1020.
            if (fleetModel.ExtensionNumber.Trim().Length > 5)
            {
                // GEN1020 is added as plain message text with no format arguments.
                appErrorsVar.addAppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1020));
            }
        }

        if (StringUtil.isNotBlank(fleetModel.ContactName))
        {
            if (StringUtil.IsNumber(fleetModel.ContactName))
            {
            }
        }

        if (!StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), "RWC", "update_fleet"))
        {
        }

        // Asking to change the address on USDOT needs a USDOT number. A blank or non-numeric value
        // converts to 0 here.
        if (fleetModel.changeAddrOnUsdot && StringUtil.ConvertToInt(fleetModel.UsdotNbr) == 0)
        {
            // This uses the three-argument AppError constructor, with empty strings on both sides
            // of the formatted message. The message takes two labels: the change-address-on-USDOT
            // label and the fleet label.
            appErrorsVar.addAppError(new AppError(string.Empty,
                string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT100),
                    Resources.AppResources.lblChangeAddressOnUSDOT, Resources.AppResources.lblFleet), string.Empty));
        }

        // The effective and expiration dates go to ValidateDate whether they are filled or not, so
        // any required or format rule for them is decided inside AppUtil.
        appErrorsVar.addAppErrors(
            AppUtil.ValidateDate(Resources.AppResources.lblEffectiveDate, fleetModel.FltEffDate));
        appErrorsVar.addAppErrors(
            AppUtil.ValidateDate(Resources.AppResources.lblExpirationDate, fleetModel.FltExpDate));
        // The first operation date is validated only when it is given, so leaving it blank never
        // adds an error here.
        if (StringUtil.isNotBlank(fleetModel.FirstOperationDate))
            appErrorsVar.addAppErrors(AppUtil.ValidateDate(Resources.AppResources.lblFirstOperateDate,
                fleetModel.FirstOperationDate));
        // Only passed to ValidateDate for the power-of-attorney dates. It is false in demo mode
        // and for the listed base jurisdictions.
        var valueVar = true;
        if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "WV", "ID", "CT",
                "AB", "BC"))
        {
            // Demo mode is tested first, so in demo mode the jurisdiction list makes no difference
            // to the result.
            valueVar = false;
        }

        // When reportingServices is null, this whole block is skipped, so neither the
        // power-of-attorney date checks nor the service-provider rule can add errors.
        if (fleetModel.reportingServices != null)
        {
            // Skips the check when the field still holds the date-format placeholder text rather
            // than a real date.
            if (!StringUtil.equalsIgnoreCase(fleetModel.reportingServices.PowerOfAttEffDate, Constants.DateFormat) &&
                StringUtil.isNotBlank(fleetModel.reportingServices.PowerOfAttEffDate))
            {
                // Reading the parentheses, valueVar is the second argument of addAppErrors, next
                // to the errors that ValidateDate returns. How the flag changes the way those
                // errors are added is decided by addAppErrors.
                appErrorsVar.addAppErrors(
                    AppUtil.ValidateDate(Resources.AppResources.lblPowerOfAttEffDate,
                        fleetModel.reportingServices
                            .PowerOfAttEffDate), valueVar);
            }

            if (!StringUtil.equalsIgnoreCase(fleetModel.reportingServices.PowerOfAttExpDate, Constants.DateFormat) &&
                StringUtil.isNotBlank(fleetModel.reportingServices.PowerOfAttExpDate))
            {
                // The expiry date follows the same path as the effective date: it is skipped when
                // it is blank or still holds the placeholder, and otherwise its errors are added
                // with the same valueVar flag.
                appErrorsVar.addAppErrors(
                    AppUtil.ValidateDate(Resources.AppResources.lblPowerOfAttExpDate,
                        fleetModel.reportingServices
                            .PowerOfAttExpDate), valueVar);
            }

            // Naming a service provider requires the power-of-attorney box to be checked.
            if (fleetModel.reportingServices.ServiceProviderID != null)
            {
                // Any non-null ServiceProviderID triggers the rule, whatever its value. Only the
                // checkbox decides whether IRPFLT42 is added.
                if (!fleetModel.reportingServices.checkedPwrattoony)
                {
                    // This message comes from ApplicationMessages rather than ErrorMessages. Both
                    // lookups are used throughout the method, so check which one a code belongs to
                    // before moving it.
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT42));
                }
            }
        }

        // Email is tested for null before Trim is called, because Trim on a null string throws.
        // The trimmed value is what gets validated, so surrounding spaces alone do not cause an
        // email error.
        if (fleetModel.Email != null && StringUtil.isNotBlank(fleetModel.Email.Trim()))
        {
            appErrorsVar.addAppErrors(AppUtil.ValidateEmailId(Resources.AppResources.lblEmailAddress,
                fleetModel.Email.Trim()));
        }

        if (fleetModel.PhoneNumber != null)
        {
            // Dashes are removed before counting, so "555-123-4567" counts as 10 digits. A blank
            // number passes here; only a null one gets ENTCLT73.
            var stringVar = fleetModel.PhoneNumber.Replace("-", "");
            // Only dashes are removed, so other punctuation still counts. For example, "(555)
            // 123-4567" becomes "(555) 1234567", which is 13 characters and adds ENTCLT94 with the
            // business-phone label.
            if (StringUtil.isNotBlank(stringVar) && stringVar.Length != 10)
            {
                appErrorsVar.addAppError(UtilSettings.ApplicationMessages("ENTCLT94",
                    Resources.AppResources.lblBusinessPhone));
            }
        }
        else
        {
            // A null phone number adds ENTCLT73, and then no digit count is tried.
            appErrorsVar.addAppError(UtilSettings.ApplicationMessages(ENTCLT73));
        }

        // Carrier types starting with "O" skip the USDOT range check entirely.
        if (StringUtil.substring(fleetModel.CarrierType, 0, 1) != "O")
        {
            // When both UsdotNbr and TinNbr are blank, the range check is skipped, so an empty
            // USDOT field adds no GEN1077 here. For example, UsdotNbr "0" converts to 0 and fails
            // the lower bound, and "1000000000" fails the upper bound of 999999999.
            if (StringUtil.isNotBlank(fleetModel.UsdotNbr) || StringUtil.isNotBlank(fleetModel.TinNbr))
            {
                // Non-numeric text, and a blank UsdotNbr with a non-blank TinNbr, convert to 0 and
                // fail the range check. Values above Int32.MaxValue (2147483647) still throw.
                if ((fleetModel.UsdotNbr == null ||
                     StringUtil.ConvertToInt(fleetModel.UsdotNbr) < 1) ||
                    StringUtil.ConvertToInt(fleetModel.UsdotNbr) > 999999999)
                {
                    // GEN1077 goes through string.Format with no arguments, so the template is
                    // used as it stands. The false flag is passed to the two-argument AppError
                    // constructor.
                    appErrorsVar.addAppError(new AppError(
                        string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1077)), false));
                }
            }
        }

        // TIN errors (GEN1076) are added only for the ID base jurisdiction. Every other
        // jurisdiction adds no TIN error in this method.
        if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
        {
            // Only the "ID" base jurisdiction reports an out-of-range TIN. A null TIN passes here,
            // while a non-numeric one converts to 0 and is reported.
            if (fleetModel.TinNbr != null && (StringUtil.ConvertToInt(fleetModel.TinNbr) < 1 ||
                                              StringUtil.ConvertToInt(fleetModel.TinNbr) > 999999999))
            {
                // For example, a TinNbr of "1234567890" is below Int32.MaxValue, so it converts,
                // exceeds 999999999 and is reported. "0" converts to 0 and fails the lower bound.
                appErrorsVar.addAppError(new AppError(
                    string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1076)), false));
            }
        }
        else
        {
            if (fleetModel.TinNbr == null || StringUtil.ConvertToInt(fleetModel.TinNbr) < 1 ||
                StringUtil.ConvertToInt(fleetModel.TinNbr) > 999999999)
            {
            }
        }

        // A null reportingServices counts as no power of attorney checked, so the dereferences
        // below stay unreached.
        var valueVar2 = fleetModel.reportingServices?.checkedPwrattoony ?? false;
        // Both expiry-date checks below need the power-of-attorney box to be checked. An unchecked
        // box skips them even when both dates are filled.
        if (valueVar2)
        {
            // ID is left out of these date comparisons. It is also left out of the later
            // RenewalDayRange check, so no power-of-attorney date ordering is enforced for ID in
            // this method.
            if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
            {
                // Both dates must be non-blank before they are converted and compared, so a
                // half-filled pair adds neither IRPFLT120 nor IRPFLT123 in this block.
                if (StringUtil.isNotBlank(fleetModel.reportingServices.PowerOfAttEffDate) &&
                    StringUtil.isNotBlank(fleetModel.reportingServices.PowerOfAttExpDate))
                {
                    // An expiry before the effective date is reported here. The block from line
                    // 378 can add the same IRPFLT120 message again for the same dates.
                    if (StringUtil.ConvertToDateTime(fleetModel.reportingServices.PowerOfAttExpDate.Trim())
                        < StringUtil.ConvertToDateTime(
                            fleetModel.reportingServices.PowerOfAttEffDate.Trim()))
                        appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT120,
                            Resources.AppResources.lblPowerOfAttExpDate));

                    // Compares against the date only, so an expiry of today is still accepted.
                    if (StringUtil.ConvertToDateTime(fleetModel.reportingServices.PowerOfAttExpDate.Trim()) <
                        DateTime.Today)
                        appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT123));
                }
            }
        }

        // Index 0 is read as the physical address by position. It is not matched by AddressType,
        // so the order of Addressess matters. An empty list throws here.
        IDictionary<string, string> idictionaryVar = new Dictionary<string, string>
        {
            { Resources.AppResources.lblFleetNo, fleetModel.FleetNbr.ToString() },
            { Resources.AppResources.lblFleetType, fleetModel.FltType },
            {
                Resources.AppResources.lblPhysicalAddress + " - " + Resources.AppResources.lblStreet1,
                fleetModel.Addressess[0].AddrLine1
            },
            {
                Resources.AppResources.lblPhysicalAddress + " - " + Resources.AppResources.lblCity,
                fleetModel.Addressess[0].City
            },
            {
                Resources.AppResources.lblPhysicalAddress + " - " + Resources.AppResources.lblJur,
                fleetModel.Addressess[0].Jur
            },
            {
                Resources.AppResources.lblPhysicalAddress + " - " + Resources.AppResources.lblZipCode,
                fleetModel.Addressess[0].Zip
            },
            {
                Resources.AppResources.lblPhysicalAddress + " - " + Resources.AppResources.lblCountry,
                fleetModel.Addressess[0].Country
            }
        };
        // The proof-of-insurance field only becomes required for internal users outside demo mode
        // and the listed jurisdictions.
        if (context.IsInternal && (!Constants.IsDemo && !StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID",
                "DC", "CT", "AB", "BC", "MO", "ON")))
        {
            // Dictionary.Add throws ArgumentException on a duplicate key. Each resource label used
            // as a key must therefore have text different from every other key in the dictionary,
            // or the validation throws instead of reporting. The signature page value is checked
            // here under the proof-of-insurance label.
            idictionaryVar.Add(Resources.AppResources.lblproofofIns, fleetModel.SignaturePage);
        }

        // For trailer fleets, commodity class is never added, so it is not required.
        if (!context.IsTrailerFleet)
            idictionaryVar.Add(new KeyValuePair<string, string>(Resources.AppResources.lblCommodityClass,
                fleetModel.CommodityClass));

        // The whole dictionary goes to ValidateForRequiredFields in one call, with each key used
        // as the label of a value. How blanks are judged, and how ApplicationType affects that, is
        // decided inside AppUtil.
        appErrorsVar.addAppErrors(AppUtil.ValidateForRequiredFields(idictionaryVar, context.ApplicationType));
        // Find returns null when no entry matches, so the Single calls inside only run once an
        // entry exists. Single still throws if two entries share the type.
        if (fleetModel.Addressess.Find(a => a.AddressType == "P") != null)
        {
            // The required-field check above reads index 0, while this zip check picks the entry
            // whose AddressType is "P". If index 0 is not the "P" entry, two different addresses
            // get checked under the physical-address label.
            appErrorsVar.addAppErrors(AppUtil.validateZipCode(
                fleetModel.Addressess.Single(a => a.AddressType == "P").Jur,
                fleetModel.Addressess.Single(a => a.AddressType == "P").Zip,
                Resources.AppResources.lblPhysicalAddress));
        }

        // The mailing field checks apply only when at least one mailing field is filled. The zip
        // check below runs whether or not any field is filled.
        if (fleetModel.Addressess.Find(a => a.AddressType == "M") != null)
        {
            // County and AttnTo count toward "filled", but only five fields are required
            // afterwards. For example, an entry with only County filled enters this block and gets
            // five errors: IRPFLT23, IRPFLT22, IRPFLT39, IRPFLT32 and IRPFLT121.
            if (StringUtil.isNotBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").AddrLine1) ||
                StringUtil.isNotBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").City) ||
                StringUtil.isNotBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").Zip) ||
                StringUtil.isNotBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").Jur) ||
                StringUtil.isNotBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").County) ||
                StringUtil.isNotBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").Country) ||
                StringUtil.isNotBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").AttnTo))
            {
                // Each missing field is tested on its own and gets its own code, so a partly
                // filled mailing address reports every gap in one pass instead of stopping at the
                // first.
                if (StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").City))
                {
                    // These errors use the one-argument AppError constructor, with text taken
                    // straight from ErrorMessages and no label formatting.
                    var appErrorVar1 = new AppError(UtilSettings.ErrorMessages(IRPFLT23));
                    appErrorsVar.addAppError(appErrorVar1);
                }

                if (StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").Zip))
                {
                    var appErrorVar2 = new AppError(UtilSettings.ErrorMessages(IRPFLT22));
                    appErrorsVar.addAppError(appErrorVar2);
                }

                if (StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").AddrLine1))
                {
                    var appErrorVar3 = new AppError(UtilSettings.ErrorMessages(IRPFLT39));
                    appErrorsVar.addAppError(appErrorVar3);
                }

                if (StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").Jur))
                {
                    var appErrorVar4 = new AppError(UtilSettings.ErrorMessages(IRPFLT32));
                    appErrorsVar.addAppError(appErrorVar4);
                }

                if (StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").Country))
                {
                    var appErrorVar5 = new AppError(UtilSettings.ErrorMessages(IRPFLT121));
                    appErrorsVar.addAppError(appErrorVar5);
                }

                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                {
                    if (StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").AttnTo))
                    {
                    }
                }
            }

            // Jurisdiction and zip are passed together, so whether a zip is accepted depends on
            // the jurisdiction given with it. This call also runs for a wholly blank mailing
            // entry.
            appErrorsVar.addAppErrors(AppUtil.validateZipCode(
                fleetModel.Addressess.Single(a => a.AddressType == "M").Jur,
                fleetModel.Addressess.Single(a => a.AddressType == "M").Zip,
                Resources.AppResources.lblMailingAddress));
        }

        // Same pattern as the mailing address. A wholly blank shipping entry is allowed.
        if (fleetModel.Addressess.Find(a => a.AddressType == "S") != null)
        {
            // The shipping "filled" test leaves out County and AttnTo, unlike the mailing test. An
            // entry with only AttnTo filled therefore counts as blank and gets no required-field
            // errors.
            if (StringUtil.isNotBlank(fleetModel.Addressess.Single(a => a.AddressType == "S").AddrLine1) ||
                StringUtil.isNotBlank(fleetModel.Addressess.Single(a => a.AddressType == "S").City) ||
                StringUtil.isNotBlank(fleetModel.Addressess.Single(a => a.AddressType == "S").Zip) ||
                StringUtil.isNotBlank(fleetModel.Addressess.Single(a => a.AddressType == "S").Jur) ||
                StringUtil.isNotBlank(fleetModel.Addressess.Single(a => a.AddressType == "S").Country))
            {
                // The shipping fields use their own codes, IRPFLT151 to IRPFLT155, so the messages
                // tell shipping gaps apart from mailing gaps.
                if (StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "S").City))
                {
                    var appErrorVar6 = new AppError(UtilSettings.ErrorMessages(IRPFLT151));
                    appErrorsVar.addAppError(appErrorVar6);
                }

                if (StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "S").Zip))
                {
                    var appErrorVar7 = new AppError(UtilSettings.ErrorMessages(IRPFLT152));
                    appErrorsVar.addAppError(appErrorVar7);
                }

                if (StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "S").AddrLine1))
                {
                    var appErrorVar8 = new AppError(UtilSettings.ErrorMessages(IRPFLT153));
                    appErrorsVar.addAppError(appErrorVar8);
                }

                if (StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "S").Jur))
                {
                    var appErrorVar9 = new AppError(UtilSettings.ErrorMessages(IRPFLT154));
                    appErrorsVar.addAppError(appErrorVar9);
                }

                if (StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "S").Country))
                {
                    var appErrorVar10 = new AppError(UtilSettings.ErrorMessages(IRPFLT155));
                    appErrorsVar.addAppError(appErrorVar10);
                }

                if (StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "S").AttnTo))
                {
                }
            }

            // The shipping zip check runs with the shipping-address label, whether or not any
            // shipping field is filled.
            appErrorsVar.addAppErrors(AppUtil.validateZipCode(
                fleetModel.Addressess.Single(a => a.AddressType == "S").Jur,
                fleetModel.Addressess.Single(a => a.AddressType == "S").Zip,
                Resources.AppResources.lblShippingAdd));
        }

        // This lookup has no Find guard, so a fleet with no mailing address, or with two, throws
        // here instead of producing an error. A maintainer who relaxes the mailing-address rule
        // must add a guard first.
        if (fleetModel.Addressess.Single(a => a.AddressType == "M").IsNonDeliverableAddr)
        {
            // All five fields must be present for a non-deliverable mailing address, and one
            // IRPFLT149 error covers any number of gaps. It can appear alongside the per-field
            // errors above: a blank City with this flag set adds both IRPFLT23 and IRPFLT149.
            if (StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").AddrLine1) ||
                StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").City) ||
                StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").Jur) ||
                StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").Zip) ||
                StringUtil.isBlank(fleetModel.Addressess.Single(a => a.AddressType == "M").Country))
            {
                // string.Format is called with no arguments, so the IRPFLT149 template is used as
                // it stands.
                var appErrorVar11 = new AppError(string.Format(UtilSettings.ErrorMessages(IRPFLT149)));
                appErrorsVar.addAppError(appErrorVar11);
            }
        }

        // Document-status checks vary by base jurisdiction. WY and MO reject both outstanding and
        // not-required power of attorney, WV and CT use IRPFLT92 for outstanding, and DC uses
        // IRPFLT90.
        if (fleetModel.reportingServices != null)
        {
            // The document-status checks below run only for internal users when a legal name is
            // present. External users, or a null LegalName, skip them entirely.
            if (context.IsInternal && fleetModel.reportingServices.LegalName != null)
            {
                if (StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "WY", "MO"))
                {
                    // Here the status is compared with ==, which in C# is an exact, case-sensitive
                    // match against the DocumentStatus constants.
                    if (fleetModel.PowerOfAttorney == Constants.DocumentStatus.OUTSTANDING ||
                        fleetModel.PowerOfAttorney == Constants.DocumentStatus.NOTREQUIRED)
                    {
                        appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT122,
                            Resources.AppResources.lblPowerofAttoney));
                    }
                }

                // Because of the else-if, at most one of IRPFLT92 (outstanding) or IRPFLT122 (not
                // required) is added for WV and CT.
                if (StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "WV", "CT"))
                {
                    if (StringUtil.equalsIgnoreCase(fleetModel.PowerOfAttorney, Constants.DocumentStatus.OUTSTANDING))
                    {
                        appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT92,
                            Resources.AppResources.lblPowerofAttoney, Resources.AppResources.lblOutstandingBill));
                    }
                    else if (StringUtil.equalsIgnoreCase(fleetModel.PowerOfAttorney, Constants.DocumentStatus.NOTREQUIRED)
                            )
                    {
                        appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT122,
                            Resources.AppResources.lblPowerofAttoney));
                    }
                }

                // For DC both statuses use IRPFLT90 and differ only in the second label. The two
                // tests are separate, but one value cannot equal both constants, so at most one
                // error is added.
                if (StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "DC"))
                {
                    if (StringUtil.equalsIgnoreCase(fleetModel.PowerOfAttorney, Constants.DocumentStatus.OUTSTANDING))
                    {
                        appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT90,
                            Resources.AppResources.lblPowerofAttoney, Resources.AppResources.lblOutstandingBill));
                    }

                    if (StringUtil.equalsIgnoreCase(fleetModel.PowerOfAttorney, Constants.DocumentStatus.NOTREQUIRED))
                    {
                        appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT90,
                            Resources.AppResources.lblPowerofAttoney, Resources.AppResources.lblNotRequiredBill));
                    }
                }
            }
            else if (!fleetModel.reportingServices.checkedPwrattoony &&
                     fleetModel.reportingServices.ServiceProviderID != null)
            {
            }

            // This test covers only the empty string and null, not blanks, so a whitespace-only
            // date reaches isDateInFormat. That call then decides whether any comparison happens.
            if (fleetModel.reportingServices.PowerOfAttEffDate != "" &&
                fleetModel.reportingServices.PowerOfAttEffDate != null)
            {
                if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                {
                    // The format check must pass before any conversion happens, so a malformed
                    // effective date adds neither GEN5011 nor IRPFLT120 here. Unlike the earlier
                    // block, this one does not need the checkbox to be checked.
                    if (StringUtil.isDateInFormat(fleetModel.reportingServices.PowerOfAttEffDate.ToString().Trim()))
                    {
                        // Effective date may lie at most RenewalDayRange days before the fleet
                        // effective date. For example, with a range of 90 and a fleet effective
                        // date of 1 Mar, anything before 1 Dec of the prior year is rejected.
                        var intVar = Constants.IrpSettings.RenewalDayRange;
                        var datetimeVar1 = StringUtil.ConvertToDateTime(fleetModel.reportingServices.PowerOfAttEffDate);
                        if (datetimeVar1.CompareTo(StringUtil.ConvertToDateTime(fleetModel.FltEffDate).AddDays(-intVar)) <
                            0)
                        {
                            // GEN5011 is filled with three values: the configured day count, the
                            // lower-cased "days" label and the fleet-effective-date label.
                            appErrorsVar.addAppError(UtilSettings.ApplicationMessages(GEN5011,
                                Constants.IrpSettings.RenewalDayRange.ToString(),
                                Resources.AppResources.lblDays.ToLower(), Resources.AppResources.lblFleetEfDt));
                        }

                        // DateTime.MinValue is treated as no expiry date given, so a blank expiry
                        // is not compared.
                        var datetimeVar2 = StringUtil.ConvertToDateTime(fleetModel.reportingServices.PowerOfAttExpDate);
                        if (datetimeVar2 != DateTime.MinValue &&
                            datetimeVar2 < StringUtil.ConvertToDateTime(
                                fleetModel.reportingServices.PowerOfAttEffDate))
                            appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT120,
                                Resources.AppResources.lblPowerOfAttExpDate));
                    }
                }
            }

            // For WY with a legal name, both power-of-attorney dates are required. The test is for
            // null only, so an empty string passes.
            if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "WY") &&
                fleetModel.reportingServices.LegalName != null)
            {
                // The expiry date is tested before the effective date, so when both are null
                // IRPFLT127 comes before IRPFLT128 in the returned list.
                if (fleetModel.reportingServices.PowerOfAttExpDate == null)
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT127));
                }

                if (fleetModel.reportingServices.PowerOfAttEffDate == null)
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT128));
                }
            }
        }

        // Place-of-business questionnaire may not be outstanding when adding an account or fleet
        // ("AAC", "AFL").
        if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "AAC", "AFL"))
        {
            // With a single candidate, equalsIgnoreCaseOr acts as one case-insensitive comparison
            // against the outstanding status.
            if (StringUtil.equalsIgnoreCaseOr(fleetModel.PlaceofBusQuesDoc, Constants.DocumentStatus.OUTSTANDING))
            {
                appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT90,
                    Resources.AppResources.lblPlaceOfBusQues, Resources.AppResources.chkOutstanding));
            }
        }

        if (context.IsInternal)
        {
            // An outstanding proof of insurance uses IRPFLT92 for WV and IRPFLT90 for every other
            // jurisdiction. A not-required status uses IRPFLT90 with the not-required label in all
            // jurisdictions.
            if (StringUtil.equalsIgnoreCase(fleetModel.SignaturePage, Constants.DocumentStatus.OUTSTANDING))
            {
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "WV"))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT92,
                        Resources.AppResources.lblproofofIns,
                        Resources.AppResources.lblOutstandingBill));
                }
                else
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT90,
                        Resources.AppResources.lblproofofIns,
                        Resources.AppResources.lblOutstandingBill));
                }
            }
            else if (StringUtil.equalsIgnoreCase(fleetModel.SignaturePage, Constants.DocumentStatus.NOTREQUIRED))
            {
                appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT90,
                    Resources.AppResources.lblproofofIns, Resources.AppResources.lblNotRequiredBill));
            }

            // The designated-authority document is checked only for WV. The else-if means at most
            // one error is added for it.
            if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "WV"))
            {
                if (StringUtil.equalsIgnoreCase(fleetModel.DesignatedAuthority, Constants.DocumentStatus.OUTSTANDING))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT92,
                        Resources.AppResources.lblDesignatedAuthority,
                        Resources.AppResources.lblOutstandingBill));
                }
                else if (StringUtil.equalsIgnoreCase(fleetModel.DesignatedAuthority,
                             Constants.DocumentStatus.NOTREQUIRED))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT90,
                        Resources.AppResources.lblDesignatedAuthority,
                        Resources.AppResources.lblNotRequiredBill));
                }
            }

            // The not-required branch for the requirements form excludes ID and demo even though
            // both enter this block.
            if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID", "AB",
                    "BC"))
            {
                // For example, with base jurisdiction AB a not-required requirements form adds
                // IRPFLT90, while with ID or in demo mode the same status adds nothing. An
                // outstanding form adds IRPFLT92 in all four cases.
                if (StringUtil.equalsIgnoreCase(fleetModel.IRPRequirementsForm, Constants.DocumentStatus.OUTSTANDING))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT92,
                        Resources.AppResources.lblIRPRequirementsForm,
                        Resources.AppResources.lblOutstandingBill));
                }
                else if (StringUtil.equalsIgnoreCase(fleetModel.IRPRequirementsForm,
                             Constants.DocumentStatus.NOTREQUIRED) && !StringUtil.equalsIgnoreCase(
                             UtilSettings.BaseJuris, "ID") && !Constants.IsDemo)
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT90,
                        Resources.AppResources.lblIRPRequirementsForm,
                        Resources.AppResources.lblNotRequiredBill));
                }

                // The statement of understanding and the installment agreement are checked only
                // for outstanding status in this group. Not-required is accepted for both.
                if (StringUtil.equalsIgnoreCase(fleetModel.StatementOfUnderstanding,
                        Constants.DocumentStatus.OUTSTANDING))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT92,
                        Resources.AppResources.lblStatementOfUnderstanding,
                        Resources.AppResources.lblOutstandingBill));
                }

                if (StringUtil.equalsIgnoreCase(fleetModel.InstallmentAgreement, Constants.DocumentStatus.OUTSTANDING))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT92,
                        Resources.AppResources.lblInstallmentAgreement, Resources.AppResources.lblOutstandingBill));
                }
            }

            // For DC the four documents are tested independently, so up to four IRPFLT90 errors
            // can be added, one for each outstanding document.
            if (StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "DC"))
            {
                if (StringUtil.equalsIgnoreCase(fleetModel.StatementOfUnderstanding,
                        Constants.DocumentStatus.OUTSTANDING))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT90,
                        Resources.AppResources.lblStatementOfUnderstanding,
                        Resources.AppResources.lblOutstandingBill));
                }

                if (StringUtil.equalsIgnoreCase(fleetModel.DistanceCertification, Constants.DocumentStatus.OUTSTANDING))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT90,
                        Resources.AppResources.lblDistanceCertification, Resources.AppResources.lblOutstandingBill));
                }

                if (StringUtil.equalsIgnoreCase(fleetModel.ELDCertification, Constants.DocumentStatus.OUTSTANDING))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT90,
                        Resources.AppResources.lblEldCertification, Resources.AppResources.lblOutstandingBill));
                }

                // InsuranceDocumentForFlt is checked here for DC with IRPFLT90, and again in the
                // CT block with IRPFLT92. Only one of the two blocks applies for a given base
                // jurisdiction.
                if (StringUtil.equalsIgnoreCase(fleetModel.InsuranceDocumentForFlt, Constants.DocumentStatus.OUTSTANDING)
                   )
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT90,
                        Resources.AppResources.lblInsuranceDocument, Resources.AppResources.lblOutstandingBill));
                }
            }

            // For CT, IRP31 is checked only when adding an account or fleet. The other six
            // documents are checked for every function, each adding its own IRPFLT92 error when
            // outstanding.
            if (StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "CT"))
            {
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "AAC", "AFL"))
                {
                    if (StringUtil.equalsIgnoreCase(fleetModel.IRP31, Constants.DocumentStatus.OUTSTANDING))
                    {
                        appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT92,
                            Resources.AppResources.lblirp31, Resources.AppResources.lblOutstandingBill));
                    }
                }

                if (StringUtil.equalsIgnoreCase(fleetModel.VerificationofDOT, Constants.DocumentStatus.OUTSTANDING))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT92,
                        Resources.AppResources.lblverificationofDOT, Resources.AppResources.lblOutstandingBill));
                }

                if (StringUtil.equalsIgnoreCase(fleetModel.VerificationofSecretaryofState,
                        Constants.DocumentStatus.OUTSTANDING))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT92,
                        Resources.AppResources.lblverificationofsecretary, Resources.AppResources.lblOutstandingBill));
                }

                if (StringUtil.equalsIgnoreCase(fleetModel.ProofofPaidUCR, Constants.DocumentStatus.OUTSTANDING))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT92,
                        Resources.AppResources.lblproofUCR, Resources.AppResources.lblOutstandingBill));
                }

                if (StringUtil.equalsIgnoreCase(fleetModel.DriverlicenseofContactPerson,
                        Constants.DocumentStatus.OUTSTANDING))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT92,
                        Resources.AppResources.lbldriverlicense, Resources.AppResources.lblOutstandingBill));
                }

                if (StringUtil.equalsIgnoreCase(fleetModel.InsuranceDocumentForFlt, Constants.DocumentStatus.OUTSTANDING)
                   )
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT92,
                        Resources.AppResources.lblInsuranceDocument, Resources.AppResources.lblOutstandingBill));
                }

                if (StringUtil.equalsIgnoreCase(fleetModel.IRPSchedule, Constants.DocumentStatus.OUTSTANDING))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT92,
                        Resources.AppResources.lblIRPSchedule, Resources.AppResources.lblOutstandingBill));
                }
            }
        }

        if (context.IsInternal && StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID"))
        {
            // The HVUT, safety and vehicle checks below apply only to internal ID users on the RWC
            // function. Every other combination skips them.
            if (StringUtil.equalsIgnoreCase(context.IrpFunction, "RWC"))
            {
                // Order matters: for the listed fleet types an outstanding HVUT form is reported,
                // then set to not-required. That changes the caller's model and means the next
                // check no longer counts it as outstanding.
                if (StringUtil.equalsIgnoreCaseOr(Constants.DocumentStatus.OUTSTANDING, fleetModel.HVUTForm2290) &&
                    StringUtil.equalsIgnoreCaseOr(fleetModel.FltType, Constants.CMVFleetTypes.Foreign_Power_Fleet,
                        Constants.CMVFleetTypes.Annual_Trailer_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type,
                        Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Constants.CMVFleetTypes.Rental_Trailer_Fleet))
                {
                    // The IRPVEH478 text is filled with the fleet type's description from the
                    // FLTTYPEI code table in the user's language. Its Message is then wrapped in a
                    // new AppError with the false flag.
                    appErrorsVar.addAppError(new AppError(UtilSettings.ApplicationMessages(IRPVEH478,
                        _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI",
                            fleetModel.FltType, context.UserLanguagePref)).Message, false));
                    fleetModel.HVUTForm2290 = Constants.DocumentStatus.NOTREQUIRED;
                }

                // The outstanding constant is the first argument, and it is compared against the
                // three documents, so any one of them being outstanding adds a single IRPVEH477.
                // An exempt fleet whose only outstanding document was HVUT gets IRPVEH478 above
                // but not IRPVEH477, because the line above has already reset HVUT.
                if (StringUtil.equalsIgnoreCaseOr(Constants.DocumentStatus.OUTSTANDING, fleetModel.HVUTForm2290,
                        fleetModel.SafetyResponsibilityForm,
                        fleetModel.OwnerPermissionToRegister))
                {
                    appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPVEH477));
                }

                // Only non-exempt fleet types reach the vehicle scan. It lists heavy vehicles
                // bought within the last 60 days.
                if (StringUtil.equalsIgnoreCaseOr(Constants.DocumentStatus.NOTREQUIRED, fleetModel.HVUTForm2290))
                {
                    // Exempt fleet types that were reset to not-required above still fail this
                    // test. The scan therefore runs only for non-exempt types whose HVUT was
                    // already not required.
                    if (!StringUtil.equalsIgnoreCaseOr(fleetModel.FltType,
                            Constants.CMVFleetTypes.Foreign_Power_Fleet,
                            Constants.CMVFleetTypes.Annual_Trailer_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type,
                            Constants.CMVFleetTypes.Permanent_Trailer_Fleet,
                            Constants.CMVFleetTypes.Rental_Trailer_Fleet))
                    {
                        // The active vehicles are fetched with the context's OldFleetExpCcYy and
                        // OldFleetExpMm, while the weight lookup below uses FleetExpCcYy and
                        // FleetExpMm.
                        var activeVehicleArr = _fleetVehicleDao
                            .fetchActiveVehicle(context.AccountNumber, context.FleetNumber, context.OldFleetExpCcYy,
                                context.OldFleetExpMm);
                        var recentHeavyVins = new List<string>();
                        var i = 0;

                        // A null array skips the loop. Otherwise each vehicle costs one registrant
                        // lookup, plus a weight lookup for interstate fleets, so the number of
                        // service calls grows with the fleet size.
                        while (activeVehicleArr != null && i < activeVehicleArr.Length)
                        {
                            var registrantVar = _registrantDao.fetchRegistrantDetails(activeVehicleArr[i].RegId);
                            // A vehicle with no registrant details adds no VIN and no error. It is
                            // simply passed over.
                            if (registrantVar != null)
                            {
                                var grossWeight = 0;
                                // Interstate fleets take weight from the supplement service;
                                // intrastate fleets use the registrant's own gross weight.
                                if (!context.IsIntrastateFleet)
                                    grossWeight = _iVehicleSupplementCommandSevice.getGVW(context.AccountNumber,
                                        context.FleetNumber,
                                        context.FleetExpCcYy, context.FleetExpMm, 0, registrantVar.WeightGroupNo,
                                        UtilSettings.BaseJuris);
                                else
                                    grossWeight = registrantVar.GrossWgtQ;

                                // PurchaseDt is converted once per vehicle and compared against
                                // the cutoff below.
                                var datetimeVar1 = StringUtil.ConvertToDateTime(registrantVar.PurchaseDt);
                                var datetimeVar2 = DateTime.Now;
                                // Only the date part of now is kept, so the 60-day window is
                                // counted in whole days.
                                datetimeVar2 = StringUtil.ConvertToDateTime(datetimeVar2.Date);
                                // The cutoff is today minus 60 days, and the comparison below is
                                // strictly greater. A purchase exactly 60 days ago equals the
                                // cutoff and is left out, while one 59 days ago is collected.
                                var datetimeVar3 = datetimeVar2.AddDays(-60.0);
                                // With Is60DaysValidation off, the loop still fetches registrants
                                // and weights but collects no VINs, so IRPVEH344 is never added.
                                if (Constants.Is60DaysValidation)
                                {
                                    // Vehicles above the GVW54999 setting and purchased after
                                    // today minus 60 days are collected, only when
                                    // Is60DaysValidation is on.
                                    if (grossWeight > StringUtil.ConvertToInt(UtilSettings.GVW54999) &&
                                        datetimeVar1 > datetimeVar3)
                                    {
                                        // A vehicle with no details is skipped. Each VIN is
                                        // upper-cased, so "abc" and "ABC" become one entry after
                                        // Distinct below.
                                        var vehicleVar = _vehicleDao.getAllVehicleDetails(registrantVar.VehicleID);
                                        if (vehicleVar != null)
                                            recentHeavyVins.Add(vehicleVar.VIN.ToUpper());
                                    }
                                }
                            }

                            // The index moves on whether or not a registrant was found, so each
                            // array element is visited exactly once.
                            i++;
                        }

                        if (recentHeavyVins.Count > 0)
                        {
                            // A VIN can repeat across active vehicles, so duplicates are removed
                            // before the list goes into the message.
                            recentHeavyVins = recentHeavyVins.Distinct().ToList();
                            // The message is the IRPVEH344 text followed by the VINs, which
                            // getCommaSeparatedStringFromList joins, inside square brackets. The
                            // last argument passes the user's internal flag into the AppError.
                            appErrorsVar.addAppError(new AppError(
                                UtilSettings.ErrorMessages(IRPVEH344) + " For VIN ID: [" +
                                StringUtil.getCommaSeparatedStringFromList(recentHeavyVins.ToList()) + "].", false,
                                false, context.IsInternal));
                        }
                    }
                }
            }
        }

        if (!context.IsInternal)
        {
            // External users cannot register a trailer fleet type.
            if (StringUtil.equalsIgnoreCase(fleetModel.FltType, FleetTypes.Trailer))
            {
                // External users selecting the trailer type get GEN1444, filled with the
                // hyphenated description from the FLTTYPE code table. That is a different table
                // from the FLTTYPEI table used above.
                appErrorsVar.addAppError(UtilSettings.ApplicationMessages(GEN1444,
                    _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE",
                        fleetModel.FltType, context.UserLanguagePref)));
            }
        }

        // Both conditions must hold. A USDOT change address that is present, but with the change
        // flag off, is not validated at all.
        if (fleetModel.UsDotChangeAddress != null && fleetModel.changeAddrOnUsdot)
        {
            // Required-field checks apply only when the USDOT change address is in the base
            // jurisdiction. The zip check always runs. A non-null but empty UsDotChangeAddress
            // throws at index 0.
            if (StringUtil.equalsIgnoreCase(fleetModel.UsDotChangeAddress[0].Jur, UtilSettings.BaseJuris))
            {
                // Only the first USDOT change address is checked. Each key joins the
                // USDOT-change-address label with a field label, in the same way as the
                // physical-address keys above.
                var idictionaryVar2 = new Dictionary<string, string>
                {
                    {
                        Resources.AppResources.lblUsdotChangAddr + " - "
                                                                  + Resources.AppResources.lblStreet1,
                        fleetModel.UsDotChangeAddress[0].AddrLine1
                    },
                    {
                        Resources.AppResources.lblUsdotChangAddr + " - "
                                                                  + Resources.AppResources.lblCity,
                        fleetModel.UsDotChangeAddress[0].City
                    },
                    {
                        Resources.AppResources.lblUsdotChangAddr + " - "
                                                                  + Resources.AppResources.lblJur,
                        fleetModel.UsDotChangeAddress[0].Jur
                    },
                    {
                        Resources.AppResources.lblUsdotChangAddr + " - "
                                                                  + Resources.AppResources.lblZipCode,
                        fleetModel.UsDotChangeAddress[0].Zip
                    },
                    {
                        Resources.AppResources.lblUsdotChangAddr + " - "
                                                                  + Resources.AppResources.lblCountry,
                        fleetModel.UsDotChangeAddress[0].Country
                    }
                };
                // The same ValidateForRequiredFields call as for the fleet fields is used, with
                // the application type passed through.
                appErrorsVar.addAppErrors(AppUtil.ValidateForRequiredFields(idictionaryVar2,
                    context.ApplicationType));
            }

            // The zip check runs for any jurisdiction, so an out-of-jurisdiction USDOT change
            // address still has its zip validated against its own jurisdiction.
            appErrorsVar.addAppErrors(AppUtil.validateZipCode(fleetModel.UsDotChangeAddress[0].Jur,
                fleetModel.UsDotChangeAddress[0].Zip, Resources.AppResources.lblUsdotChangAddr));
        }

        // A CVOR value that is given must be exactly 9 characters after trimming.
        if (StringUtil.isNotBlank(fleetModel.FlCvor))
        {
            if (fleetModel.FlCvor.Trim().Length != 9)
            {
                // For example, "12345678 " trims to 8 characters and adds IRPFLT95, while "
                // 123456789 " trims to 9 and passes.
                appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT95));
            }
        }

        // A BN value that is given must be exactly 9 characters after trimming.
        if (StringUtil.isNotBlank(fleetModel.BN))
        {
            if (fleetModel.BN.Trim().Length != 9)
            {
                // BN follows the same rule as CVOR but reports IRPFLT74. A blank value adds
                // nothing.
                appErrorsVar.addAppError(UtilSettings.ApplicationMessages(IRPFLT74));
            }
        }

        // The collection comes back empty when no check added anything. Besides this result, the
        // caller's model may have had HVUTForm2290 changed during the ID checks.
        return appErrorsVar;
    }
}
