/*
 * Compares two versions of a fleet record to build the list of field names that differ, so they
 * can be highlighted, and copies stored document data onto the fleet model.
 * CompareModelsForHighlightFields adds names to the controller's highlightedProperties collection
 * in three passes. The first compares every public property by reflection. The second compares
 * address entries by index. The third covers the reporting-services block, where the client record
 * behind each version's service provider ID is fetched and compared. FillDocumentSection and
 * FillVehicleDocumentSection each walk a list of document relations, fetch each document by its
 * number and route its status and numbers into model properties chosen by DocType.
 * loadDataForInsertFleet binds posted form values onto a model and renders the FleetDetails view.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Fleet;
using Utility.Core.MVC;
using IRPMvc.Core;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Core.Models;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using System;
using Microsoft.AspNetCore.Http;

namespace IRPMvc.Core.Controllers
{
    public partial class FleetController : BaseController
    {
        /// <summary>
        /// Adds to highlightedProperties the name of each value that differs between the old and
        /// new model, and never removes a name. Names take three shapes: plain property names from
        /// the reflection pass, "Addressess[i].Field" paths for address entries, and names from
        /// cNameFor for reporting-services fields. Both models and their reportingServices must be
        /// non-null, since all of them are dereferenced without checks.
        /// </summary>
        private void CompareModelsForHighlightFields(FleetModel newFleetModel, FleetModel oldFleetModel)
        {
            // Upper bound for the address index loop. It is set to the shorter list's count so
            // that indexing both lists with m stays in range.
            var mcount = 0;
            // Properties are taken from the old model's runtime type and then read from the new
            // model as well, so GetValue on the new model relies on it having that same type.
            foreach (System.Reflection.PropertyInfo fieldName in oldFleetModel.GetType().GetProperties())
            {
                // Get the object's current property value
                object oldValue = fieldName.GetValue(oldFleetModel, null);
                // A null on either side is replaced with an empty string before Equals, so null
                // against null and null against "" both count as equal; Trim on the empty literal
                // changes nothing. Equals is the runtime type's own: strings and boxed values
                // compare by content, while types that don't override it compare by reference.
                // Example: old "ABC" and new "abc" are not equal, so the property name is added.
                object newValue = fieldName.GetValue(newFleetModel, null);
                if ((oldValue ?? string.Empty.Trim()).Equals(newValue ?? string.Empty.Trim()) == false)

                {
                    // Only the bare property name goes in here. Fields inside reportingServices
                    // get their own names from the explicit checks further down.
                    highlightedProperties.Add(fieldName.Name);
                }
                #region Addressess
                // Addresses get a second, per-entry pass on top of the whole-property comparison
                // above, which adds "Addressess" itself whenever that comparison finds a
                // difference.
                if (fieldName.Name == "Addressess")
                {
                    // The cast to the non-generic IEnumerable lets reflection walk the old entries
                    // without knowing their element type. The entries only supply the property
                    // list; values are read by index from both models' Addressess.
                    foreach (var oldDetails in (System.Collections.IEnumerable)oldValue)
                    {
                        // The property list comes from each old entry's runtime type. For each
                        // property, every index below mcount is compared, and the whole index loop
                        // runs again for every old entry.
                        foreach (System.Reflection.PropertyInfo addfield in oldDetails.GetType().GetProperties())
                        {
                            // Only positions that exist in both lists are compared. Example: 3 old
                            // addresses and 2 new ones give mcount 2, so indices 0 and 1 are
                            // checked and the third old entry is not compared field by field.
                            if (newFleetModel.Addressess.Count < oldFleetModel.Addressess.Count)
                            {

                                mcount = newFleetModel.Addressess.Count;

                            }
                            else
                            {
                                mcount = oldFleetModel.Addressess.Count;
                            }

                            for (var m = 0; m < mcount; m = m + 1)
                            {
                                // Values are paired by position, so an address moved to another
                                // index shows as changed at both positions.
                                object oldAddValue = addfield.GetValue(oldFleetModel.Addressess[m], null);
                                object newAddValue = addfield.GetValue(newFleetModel.Addressess[m], null);
                                // Applies the same null-to-empty rule as the top-level comparison.
                                if ((oldAddValue ?? string.Empty.Trim()).Equals(newAddValue ?? string.Empty.Trim()) == false)
                                {
                                    // Example: a changed City on the second entry adds
                                    // "Addressess[1].City".
                                    highlightedProperties.Add("Addressess[" + m + "]." + addfield.Name);
                                }
                            }

                        }
                    }
                }
                #endregion
            }

            // Client records behind the new and old service provider IDs. Each stays null when its
            // ID is blank, and which of the two are non-null decides which branch below runs.
            EntClientDto entClientDtonew = null;
            EntClientDto entClientDtoold = null;

            // The ID is held as a string and converted with ConvertToInt for the
            // getEntClientDtoByCan lookup, costing one service call per non-blank ID.
            if (StringUtil.isNotBlank(newFleetModel.reportingServices.ServiceProviderID))
                entClientDtonew = _iCustomerQueryService.getEntClientDtoByCan(StringUtil.ConvertToInt(newFleetModel.reportingServices.ServiceProviderID));

            // The old version gets the same lookup on its own ID, so an unchanged provider is
            // still fetched twice.
            if (StringUtil.isNotBlank(oldFleetModel.reportingServices.ServiceProviderID))
                entClientDtoold = _iCustomerQueryService.getEntClientDtoByCan(StringUtil.ConvertToInt(oldFleetModel.reportingServices.ServiceProviderID));

            // These four reporting-services values are compared as strings through
            // Convert.ToString and equalsIgnoreCase, apart from the client lookups. A changed
            // provider ID is therefore marked even when neither lookup yields a client.
            if (!StringUtil.equalsIgnoreCase((Convert.ToString(oldFleetModel.reportingServices.ServiceProviderID)), (Convert.ToString(newFleetModel.reportingServices.ServiceProviderID))))
            {
                // The name comes from cNameFor applied to the property expression, not from
                // PropertyInfo.Name as in the reflection pass.
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.ServiceProviderID).ToString());
            }
            if (!StringUtil.equalsIgnoreCase((Convert.ToString(oldFleetModel.reportingServices.PowerOfAttEffDate)), (Convert.ToString(newFleetModel.reportingServices.PowerOfAttEffDate))))
            {
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.PowerOfAttEffDate).ToString());
            }
            if (!StringUtil.equalsIgnoreCase((Convert.ToString(oldFleetModel.reportingServices.PowerOfAttExpDate)), (Convert.ToString(newFleetModel.reportingServices.PowerOfAttExpDate))))
            {
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.PowerOfAttExpDate).ToString());
            }
            if (!StringUtil.equalsIgnoreCase((Convert.ToString(oldFleetModel.reportingServices.checkedPwrattoony)), (Convert.ToString(newFleetModel.reportingServices.checkedPwrattoony))))
            {
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.checkedPwrattoony).ToString());
            }

            // When only the new version has a client, every client-derived field is marked without
            // comparing values, since there is no old record to compare against. When only the old
            // version has a client, or neither does, no client-derived field is added, and only
            // the ID check above marks the change.
            if ((entClientDtonew != null) && (entClientDtoold == null))
            {
                #region

                // These ten names are the same ten that the both-clients branch below can add one
                // at a time.
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.LegalName).ToString());
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.DBAName).ToString());
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.EmailID).ToString());
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.PhoneNo).ToString());
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.Fax).ToString());
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.Street1).ToString());
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.City).ToString());
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.Jur).ToString());
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.ZipCode).ToString());
                highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.Country).ToString());

                #endregion
            }
            else if ((entClientDtoold != null) && (entClientDtonew != null))
            {
                #region
                // With both clients present, name, DBA name, email, phone and fax are compared on
                // the fetched bussClient records rather than on the values held in the two models.
                if (!(StringUtil.equalsIgnoreCase(Convert.ToString(entClientDtoold.bussClient.BussName), (Convert.ToString(entClientDtonew.bussClient.BussName)))))
                {
                    highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.LegalName).ToString());
                }

                if (!(StringUtil.equalsIgnoreCase((Convert.ToString(entClientDtoold.bussClient.dbaName)), (Convert.ToString(entClientDtonew.bussClient.dbaName)))))
                {
                    highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.DBAName).ToString());
                }
                if (!(StringUtil.equalsIgnoreCase((Convert.ToString(entClientDtoold.bussClient.emailId)), (Convert.ToString(entClientDtonew.bussClient.emailId)))))
                {
                    highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.EmailID).ToString());
                }
                if (!(StringUtil.equalsIgnoreCase((Convert.ToString(entClientDtoold.bussClient.busPhone)), (Convert.ToString(entClientDtonew.bussClient.busPhone)))))
                {
                    highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.PhoneNo).ToString());
                }
                if (!(StringUtil.equalsIgnoreCase((Convert.ToString(entClientDtoold.bussClient.busFax)), (Convert.ToString(entClientDtonew.bussClient.busFax)))))
                {
                    highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.Fax).ToString());
                }

                // Address fields are judged once per entry in the new client's address list, so an
                // empty list adds nothing here. Example: two new addresses and an old client with
                // no address list add the five address names twice.
                foreach (EntClientAddressDto address in entClientDtonew.address)
                {
                    // When the old client has no address list, the new addresses have nothing to
                    // compare with, so all five address fields are marked.
                    if (entClientDtoold.address == null)
                    {
                        highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.Street1).ToString());
                        highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.City).ToString());
                        highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.Jur).ToString());
                        highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.ZipCode).ToString());
                        highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.Country).ToString());
                    }
                    else
                    {
                        // When the old client has addresses, the comparison uses the street, city,
                        // Jur, zip and country held on the two models' reportingServices, not the
                        // client address records.
                        if (!(StringUtil.equalsIgnoreCase((Convert.ToString(oldFleetModel.reportingServices.Street1)), (Convert.ToString(newFleetModel.reportingServices.Street1)))))
                        {
                            highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.Street1).ToString());
                        }
                        if (!(StringUtil.equalsIgnoreCase((Convert.ToString(oldFleetModel.reportingServices.City)), (Convert.ToString(newFleetModel.reportingServices.City)))))
                        {
                            highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.City).ToString());
                        }
                        if (!(StringUtil.equalsIgnoreCase((Convert.ToString(oldFleetModel.reportingServices.Jur)), (Convert.ToString(newFleetModel.reportingServices.Jur)))))
                        {
                            highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.Jur).ToString());
                        }
                        if (!(StringUtil.equalsIgnoreCase((Convert.ToString(oldFleetModel.reportingServices.ZipCode)), (Convert.ToString(newFleetModel.reportingServices.ZipCode)))))
                        {
                            highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.ZipCode).ToString());
                        }
                        if (!(StringUtil.equalsIgnoreCase((Convert.ToString(oldFleetModel.reportingServices.Country)), (Convert.ToString(newFleetModel.reportingServices.Country)))))
                        {
                            highlightedProperties.Add(CelticGenericHtmlHelper.cNameFor(_FleetModelHelper, a => a.reportingServices.Country).ToString());
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// For each relation, fetches the document by DocNbr, then DocType selects which model
        /// properties receive its status indicator, its stored number and, in most cases, its
        /// reference number. A DocType with no matching case is skipped after its fetch. When the
        /// list holds two relations of the same type, the later one overwrites the earlier.
        /// </summary>
        private void FillDocumentSection(List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, FleetModel model)
        {
            foreach (var document in mcsDocumentRelIrpDtoList)
            {
                // One service call is made per relation, before the type is checked, so relations
                // with unhandled types still cost a lookup.
                var mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto((document.DocNbr));
                // Type codes are exact string matches, so case and spacing must match the stored
                // value.
                switch (document.DocType)
                {
                    // Each case below follows the same steps: copy the status, copy the stored
                    // number as text, then copy or clear the reference number.
                    case "PBQUE":
                        model.PlaceofBusQuesDoc = mcsDocumentDto.DocStatInd;
                        model.PlaceofBusQuesDocNbr = mcsDocumentDto.DocNbr.ToString();
                        // A reference number of 0 is treated as none, and the field becomes an
                        // empty string rather than "0". Example: DocNbr 512 with DocRefNbr 0 gives
                        // PlaceofBusQuesDocNbr "512" and PlaceofBusQuesDocRefNbr "".
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.PlaceofBusQuesDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.PlaceofBusQuesDocRefNbr = string.Empty;
                        }
                        break;
                    case "BSREG":
                        model.BusRegDoc = mcsDocumentDto.DocStatInd;
                        model.BusRegDocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.BusRegDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.BusRegDocRefNbr = string.Empty;
                        }
                        break;
                    case "LAUTH":
                        model.LetterofAuthDoc = mcsDocumentDto.DocStatInd;
                        model.LetterofAuthDocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.LetterofAuthDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.LetterofAuthDocRefNbr = string.Empty;
                        }
                        break;
                    case "SGN":
                        model.SignaturePage = mcsDocumentDto.DocStatInd;
                        // SGN keeps its stored and reference numbers in SGNDBDocNbr and
                        // SGNDocNumber, which do not follow the DocNbr/DocRefNbr naming used
                        // above.
                        model.SGNDBDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.SGNDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.SGNDocNumber = string.Empty;
                        }
                        break;
                    case "IRP31":
                        model.IRP31 = mcsDocumentDto.DocStatInd;
                        // SGNDBDocNbr is also written by the SGN, VDOT, VOSOS, PPUCR and IDOCP
                        // cases. It ends up holding the stored number of whichever of these types
                        // comes last in the list.
                        model.SGNDBDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.IRP31DocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.IRP31DocNumber = string.Empty;
                        }
                        break;
                    case "VDOT":
                        model.VerificationofDOT = mcsDocumentDto.DocStatInd;
                        model.SGNDBDocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.VerificationofDOTDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.VerificationofDOTDocNumber = string.Empty;
                        }
                        break;
                    case "VOSOS":
                        model.VerificationofSecretaryofState = mcsDocumentDto.DocStatInd;
                        model.SGNDBDocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.VerificationofSecretaryofStateDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.VerificationofSecretaryofStateDocNumber = string.Empty;
                        }
                        break;
                    case "PPUCR":
                        model.ProofofPaidUCR = mcsDocumentDto.DocStatInd;
                        model.SGNDBDocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.ProofofPaidUCRDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.ProofofPaidUCRDocNumber = string.Empty;
                        }
                        break;
                    case "POA":
                        model.PowerOfAttorney = mcsDocumentDto.DocStatInd;
                        model.POADBDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.POADocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.POADocNumber = string.Empty;
                        }
                        break;
                    case "IDOCP":
                        model.DriverlicenseofContactPerson = mcsDocumentDto.DocStatInd;
                        model.SGNDBDocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.DriverlicenseofContactPersonDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.DriverlicenseofContactPersonDocNumber = string.Empty;
                        }
                        break;
                    // UCR records only the status indicator; no stored or reference number is
                    // copied for it.
                    case "UCR":
                        model.UcrRegistration = mcsDocumentDto.DocStatInd;
                        break;
                    case "AMR":
                        model.AgreementMaintainRecord = mcsDocumentDto.DocStatInd;
                        model.AgreementMaintainRecordDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.AgreementMaintainRecordDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.AgreementMaintainRecordDocNumber = string.Empty;
                        }
                        break;
                    case "S15":
                        model.IRPSchedule = mcsDocumentDto.DocStatInd;
                        model.IRPScheduleDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.IRPScheduleDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.IRPScheduleDocNumber = string.Empty;
                        }
                        break;
                    case "POS":
                        model.PropertyTax = mcsDocumentDto.DocStatInd;
                        model.PropertyTaxDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.PropertyTaxDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.PropertyTaxDocNumber = string.Empty;
                        }
                        break;
                    case "CWR":
                        model.CertificationofPellavel = mcsDocumentDto.DocStatInd;
                        model.CertificationofPellavelDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.CertificationofPellavelDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.CertificationofPellavelDocNumber = string.Empty;
                        }
                        break;
                    case "DAU":
                        model.DesignatedAuthority = mcsDocumentDto.DocStatInd;
                        model.DesignatedAuthorityDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.DesignatedAuthorityDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.DesignatedAuthorityDocNumber = string.Empty;
                        }
                        break;
                    case "ITA":
                        model.InstallmentAgreement = mcsDocumentDto.DocStatInd;
                        model.InstallmentAgreementDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.InstallmentAgreementDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.InstallmentAgreementDocNumber = string.Empty;
                        }
                        break;

                    case "IRF":
                        model.IRPRequirementsForm = mcsDocumentDto.DocStatInd;
                        model.IRPRequirementsFormDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.IRPRequirementsFormDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.IRPRequirementsFormDocNumber = string.Empty;
                        }
                        break;
                    case "SOU":
                        model.StatementOfUnderstanding = mcsDocumentDto.DocStatInd;
                        model.StatementOfUnderstandingDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.StatementOfUnderstandingDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.StatementOfUnderstandingDocNumber = string.Empty;
                        }
                        break;
                    case "DIC":
                        model.DistanceCertification = mcsDocumentDto.DocStatInd;
                        model.DistanceCertificationDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.DistanceCertificationDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.DistanceCertificationDocNumber = string.Empty;
                        }
                        break;
                    case "INSF":
                        model.InsuranceDocumentForFlt = mcsDocumentDto.DocStatInd;
                        model.InsuranceDocumentForFltDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.InsuranceDocumentForFltDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.InsuranceDocumentForFltDocNumber = string.Empty;
                        }
                        break;
                    case "ELD":
                        model.ELDCertification = mcsDocumentDto.DocStatInd;
                        model.ELDCertificationDocNbr = mcsDocumentDto.DocNbr.ToString();

                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.ELDCertificationDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        else
                        {
                            model.ELDCertificationDocNumber = string.Empty;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Vehicle-level counterpart of FillDocumentSection, using the same fetch-then-switch flow
        /// with its own set of DocType codes. Every handled case sets a status and a stored number.
        /// Unlike the fleet version, a DocRefNbr of 0 leaves the reference field untouched, so a
        /// value set earlier by a prior relation or by the caller survives.
        /// </summary>
        private void FillVehicleDocumentSection(List<McsDocumentRelIrpDto> vehmcsDocumentRelIrpDtoList, FleetModel model)
        {
            foreach (var document in vehmcsDocumentRelIrpDtoList)
            {
                var mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto((document.DocNbr));
                // A relation carrying one of the fleet-level codes matches no case here and
                // changes nothing on the model.
                switch (document.DocType)
                {
                    case "HVUT":
                        model.HVUTForm2290 = mcsDocumentDto.DocStatInd;
                        model.HVUTDBDocNbr = mcsDocumentDto.DocNbr.ToString();
                        // There is no else branch, so with DocRefNbr 0 HVUTDocNumber keeps its
                        // previous value instead of being cleared.
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.HVUTDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        break;
                    case "BOSL":
                        model.BillOfSale = mcsDocumentDto.DocStatInd;
                        model.BillOfSaleDbDocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.BillOfSaleDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        break;
                    case "SRF":
                        model.SafetyResponsibilityForm = mcsDocumentDto.DocStatInd;
                        model.SafetyResponsibilityFormNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.SafetyResponsibilityFormRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        break;
                    case "OPR":
                        model.OwnerPermissionToRegister = mcsDocumentDto.DocStatInd;
                        model.OwnerPermissionToRegisterNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.OwnerPermissionToRegisterRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        break;
                    case "TTL":
                        model.TitleDocument = mcsDocumentDto.DocStatInd;
                        model.TitleDocumentNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.TitleDocumentDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        break;
                    case "INS":
                        model.InsuranceDocument = mcsDocumentDto.DocStatInd;
                        model.InsuranceDocumentNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.InsuranceDocumentDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        break;
                    case "CBR":
                        model.ProofOfOwnership = mcsDocumentDto.DocStatInd;
                        model.ProofOfOwnershipNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.ProofOfOwnershipDocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        break;
                    case "EDS": // multiple vehicles can have an EDS Statement
                        // Each EDS relation overwrites these fields in turn, so the model ends
                        // with the status and stored number of the last EDS document. Its
                        // reference number may still come from an earlier one if the last has
                        // DocRefNbr 0.
                        model.EstimatedDistanceStatementdoc = mcsDocumentDto.DocStatInd;
                        model.EstimatedDistanceStatementdocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.EstimatedDistanceStatementdocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        break;
                    case "POW":  // multiple vehicles can have a Current base state reg Doc
                        // Follows the same last-one-wins rule as EDS: only one set of POW values
                        // is kept however many vehicles have one.
                        model.CurrentbaseStateRegdoc = mcsDocumentDto.DocStatInd;
                        model.CurrentbaseStateRegdocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.CurrentbaseStateRegdocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// NonAction keeps this public method from being routed as an action, so it runs only when
        /// called from other controller code. Form values are bound onto the model through
        /// bindValuesOnFleetPage before the view result is built, so FleetDetails renders the model
        /// as it stands after binding.
        /// </summary>
        [NonAction]
        public ActionResult loadDataForInsertFleet(FleetModel model, IFormCollection incommingFormCollection)
        {
            bindValuesOnFleetPage(model, incommingFormCollection);
            // The view name is given explicitly, so FleetDetails is rendered whichever action
            // calls this method.
            return View("FleetDetails", model);
        }
    }
}
