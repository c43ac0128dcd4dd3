/*
 * Builds the permit-details view model for the IRP permit screen from the enterprise client record
 * and, in some workflow contexts, from the current supplement and permit records loaded through
 * query services. fillPermitView copies the client's identity and contact fields first. It then
 * reapplies fee-waiver flags posted back on the model and reads account, fleet, year and
 * supplement numbers from webContext to load the supplement. When the current action or IRP
 * function matches listed codes and a supplement exists, it also loads the permit, vehicles,
 * documents, comments, fees and owner addresses, overwriting many model fields. Helpers map
 * transaction-type codes to labels, copy the first vehicle-owner entry onto flat owner fields, and
 * build an address list from the client's addresses.
 */
using EntMvc.Core.Controllers;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Document;
using Utility.Core.Models.Permit;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using StringUtil = Utility.Standard.Util.StringUtil;


namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        /// <summary>
        /// Fills model in place and writes model.IrpFunction back into webContext. The AppErrors
        /// created at the start is returned as it is, so the caller's result is the changed model.
        /// The steps run in a fixed order: client fields, then waiver adjustment of any fee rows
        /// already on the model, then the permit load that may replace those rows, then the fax
        /// cleanup.
        /// </summary>
        private AppErrors fillPermitView(PermitDetailsVM model, EntClientDto entClientdto)
        {
            AppErrors e = new AppErrors();
            model.Can = entClientdto.can;
            model.LegalName = entClientdto.bussClient.BussName;
            model.DbaName = entClientdto.bussClient.dbaName;
            // A null phone counts as length 0. Only a phone of exactly ten characters is
            // formatted, for example "1234567890" becomes "123-4567890" after the first Insert and
            // "123-456-7890" after the second, because the second index counts the dash already
            // added. Any other length clears both the phone and the extension.
            if ((entClientdto.bussClient.busPhone ?? String.Empty).Length == 10)
            {
                model.PhoneNo = entClientdto.bussClient.busPhone.Insert(3, "-").Insert(7, "-");
                model.Ext = entClientdto.bussClient.busPhoneExt;
            }
            else
            {
                model.PhoneNo = string.Empty;
                model.Ext = string.Empty;
            }
            model.TIN = entClientdto.tin.ToString();
            // Pads to nine digits, so 1234 becomes "000001234", and zero or negative values show
            // as empty. The permit branch below sets this again from the permit's own USDOT
            // number.
            model.USDOTNo = entClientdto.usdotNo > 0 ? entClientdto.usdotNo.ToString().PadLeft(9, '0') : string.Empty;
            model.PrimaryContactName = entClientdto.bussClient.contactName;
            model.Email = entClientdto.bussClient.emailId;

            #region ActionBtn_Delete_Click

            #region  calc amount when Fee waived
            // Applies the waiver flags posted back in hdnWaiveF1 and hdnWaiveF2 to fee rows
            // already on the model. The first row takes hdnWaiveF1 and every later row takes
            // hdnWaiveF2. A waived row's amount is subtracted from TotalAmtDue and then set to
            // zero, so a second pass subtracts nothing more. For example, a total of 50 with rows
            // of 30 and 20 and only hdnWaiveF1 set ends at 20, with the first row at 0.
            if (model.FeeDetailRows != null)
            {
                int cntrfee = 1;
                foreach (var item in model.FeeDetailRows)
                {
                    item.WaiveF = (cntrfee == 1 ? model.hdnWaiveF1 : model.hdnWaiveF2);
                    if (item.WaiveF)
                    {
                        model.TotalAmtDue = model.TotalAmtDue - item.FeeAmount;
                        item.FeeAmount = 0;
                    }
                    cntrfee++;
                }
            }
            #endregion

            #region when fee waived  adding commenttype 
            // Tags the second comment set with the INVFO type whenever it holds entries. The
            // permit branch below loads that set with the same type code.
            if (model.CommentsVM2 != null && model.CommentsVM2.CommentList.Count > 0)
                model.CommentsVM2.commentType = "INVFO";
            #endregion

            #region Data retrieval
            // The account number is converted to an int here. The fleet number, fleet expiration
            // year and permit year come straight from webContext, and they key every lookup below.
            int can, expCcyy, fleetNbr, permitCcyy, suppNbr = 0;
            can = Convert.ToInt32(webContext.AccountNumber);
            fleetNbr = webContext.FleetNumber;
            expCcyy = webContext.FleetExpCcYy;
            permitCcyy = webContext.PermitCcYy;
            suppNbr = 0;
            #endregion
            // The supplement number from webContext replaces the zero set above. The supplement is
            // looked up by account, fleet expiration year, fleet number and that number. A null
            // result skips the whole permit-detail block.
            suppNbr = webContext.SupplementNbr;
            PermitSuppDto currentYearSup = _PermitSuppQueryService.getPermitSuppDto(can, expCcyy, fleetNbr, suppNbr);
            #region Get Supp and permit dto
            // Matching is case-insensitive, and either a listed current action or a listed IRP
            // function is enough. In any other context the model keeps only the client fields and
            // the waiver adjustment.
            if ((StringUtil.equalsIgnoreCaseOr(webContext.CurrentAction, "WIP_PERMIT", "USER_DASHBOARD", "CUST_DASHBOARD", "CPT"))
               || (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "TBT", "UWT")))
            {
                if (currentYearSup != null)
                {
                    // The permit is keyed by the supplement's start permit number and permit type
                    // together with the permit year and supplement number. SetContextIRPFunction
                    // then runs with the permit's previous permit number and the supplement type
                    // indicator. After it returns, model.IrpFunction is copied into webContext.
                    PermitDto permit = _PermitQueryService.getPermitDto(currentYearSup.getStartPermitNbr(), currentYearSup.getPermitType(), permitCcyy, can, suppNbr);
                    SetContextIRPFunction(model, permit.PreviousPermitNbr, currentYearSup.SupTypeInd);

                    webContext.IrpFunction = model.IrpFunction;

                    // Vehicle rows are fetched for the permit's own account, fleet year, fleet
                    // number and the context supplement number, passing an empty VIN argument. The
                    // year and numbers are narrowed to short for the service call.
                    List<McsPmtVehSupDto> vehicles = _permitVehSupQueryService.getMcsPmtVehSupDtoListByVin(permit.getCan(), (short)permit.getFleetExpCcyy(), (short)permit.getFleetNbr(), (short)suppNbr, string.Empty);
                    #region Fill TBT Owner Owner Details
                    // Only TBT permits fill the O-prefixed owner fields. They come from the
                    // registration found for permit.DisabledVehID in the fleet expiration year,
                    // plus the owner addresses fetched with type codes P and M.
                    if (StringUtil.equalsIgnoreCase(permit.PermitType, "TBT"))
                    {
                        VehicleInfo vehinfo = null;
                        vehinfo = _searchVehForPermitQuery.vehicleRegisteredInIrp(can, permit.DisabledVehID, expCcyy);

                        model.OOwnerTxt = vehinfo.RegistrantDto.OwnerName;
                        model.OUnitNbr = vehinfo.RegistrantDto.UnitNo;
                        model.OVIN = vehinfo.VehicleDto.VIN;
                        model.OYear = vehinfo.VehicleDto.ModelCCYY;
                        model.OMake = vehinfo.VehicleDto.ModelMakeInd;
                        model.OPlate = vehinfo.RegistrantDto.PlateNbr;
                        // These address lookups use model.Can, which holds the client account set
                        // at the top of the method. Convert.ToChar on a one-letter string yields
                        // that letter as the type code.
                        McsPmtOwnerAddrDto ophys = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(Convert.ToInt32(model.Can), Convert.ToInt16(permit.FleetExpCcyy), StringUtil.ConvertToShort(permit.SupNo.ToString()), Convert.ToChar("P"));
                        McsPmtOwnerAddrDto opmail = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(Convert.ToInt32(model.Can), Convert.ToInt16(permit.FleetExpCcyy), StringUtil.ConvertToShort(permit.SupNo.ToString()), Convert.ToChar("M"));
                        string PAdd = string.Empty;
                        string MAdd = string.Empty;
                        if (ophys != null)
                        {
                            if (!StringUtil.isEmpty(ophys.AddrLine1))
                                PAdd += ophys.AddrLine1;
                            if (!StringUtil.isEmpty(ophys.AddrLine2))
                                PAdd += ophys.AddrLine2;
                            if (!StringUtil.isEmpty(ophys.City))
                                PAdd += ", " + ophys.City;
                            if (!StringUtil.isEmpty(ophys.Zip))
                                PAdd += " , " + Constants.AppUtil.convertZipCode(ophys.Zip, ophys.Jur);
                            if (!StringUtil.isEmpty(ophys.Jur))
                                PAdd += ", " + ophys.Jur;
                            if (!StringUtil.isEmpty(ophys.County))
                                PAdd += ", " + ophys.County;


                        }
                        // The M address also appends AttnTo last, which the P address does not.
                        if (opmail != null)
                        {
                            if (!StringUtil.isEmpty(opmail.AddrLine1))
                                MAdd += opmail.AddrLine1;
                            if (!StringUtil.isEmpty(opmail.AddrLine2))
                                MAdd += opmail.AddrLine2;
                            if (!StringUtil.isEmpty(opmail.City))
                                MAdd += ", " + opmail.City;
                            if (!StringUtil.isEmpty(opmail.Zip))
                                MAdd += " , " + Constants.AppUtil.convertZipCode(opmail.Zip, opmail.Jur);
                            if (!StringUtil.isEmpty(opmail.Jur))
                                MAdd += ", " + opmail.Jur;
                            if (!StringUtil.isEmpty(opmail.County))
                                MAdd += ", " + opmail.County;
                            if (!StringUtil.isEmpty(opmail.AttnTo))
                                MAdd += ", " + opmail.AttnTo;
                        }
                        model.OOwnerPAdd = PAdd;
                        model.OOwnerMAdd = MAdd;

                    }
                    #endregion

                    #region Retrive Documnets, Comments 

                    // The empty list is replaced by the service result. Documents are queried by
                    // account, fleet expiration year, the supplement's number and the permit type,
                    // with zero for the other arguments.
                    List<McsDocumentRelIrpDto> documents = new List<McsDocumentRelIrpDto>();
                    List<CommentDtoVO> comments = new List<CommentDtoVO>();
                    documents = _DocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(webContext.AccountNumber, 0, (int)webContext.FleetExpCcYy, 0, currentYearSup.SupNo, 0, permit.PermitType);
                    // Comments are fetched twice: first by permit type into CommentsVM1, then by
                    // the INVFO type into CommentsVM2. In each case the view model is created if
                    // it is missing and its list is replaced. When nothing comes back, the
                    // existing view model and its list are left as they were.
                    comments = _CommentQueryService.getCommentDtosForIRP(webContext.ToSessionContext(), 0, permit.PermitType, 0);
                    if (comments != null && comments.Count > 0)
                    {
                        if (model.CommentsVM1 == null)
                        {
                            model.CommentsVM1 = new CommentsVM();
                        }
                        model.CommentsVM1.CommentList = model.CommentsVM1.SetCommentList(comments);
                    }
                    comments = _CommentQueryService.getCommentDtosForIRP(webContext.ToSessionContext(), 0, "INVFO", 0);
                    if (comments != null && comments.Count > 0)
                    {
                        if (model.CommentsVM2 == null)
                        {
                            model.CommentsVM2 = new CommentsVM();
                        }
                        model.CommentsVM2.CommentList = model.CommentsVM2.SetCommentList(comments);
                    }
                    // FillDocumentSection runs only when at least one document was returned.
                    if (documents.Count > 0)
                    {
                        FillDocumentSection(documents, model);
                    }
                    #endregion
                    model.EffDate = StringUtil.DateTimeToString(permit.getPermitEffDate());
                    model.ExpDate = StringUtil.DateTimeToString(permit.getPermitExpDate());


                    #region Set Supp properties
                    // A delivery type of P puts the delivery detail into Printer and E puts it
                    // into delEmail. Any other value sets neither field, and F instead triggers
                    // the fax cleanup at the end of the method.
                    model.EDC = currentYearSup.ElecDelType;
                    model.USDOTNo = permit.UsdotNo > 0 ? permit.UsdotNo.ToString().PadLeft(9, '0') : string.Empty;
                    if (currentYearSup.ElecDelType == "P")
                    {
                        model.Printer = currentYearSup.ElecDelDetail;
                    }
                    else if (currentYearSup.ElecDelType == "E")
                    { model.delEmail = currentYearSup.ElecDelDetail; }
                    // Replaces the client account set earlier with the permit's account, converted
                    // through a string.
                    model.Can = StringUtil.ConvertToInt(permit.getCan().ToString());
                    model.RegistrantTypeID = entClientdto.regType == null ? string.Empty : entClientdto.regType;
                    // Only a trip-permit code of G, in any case, shows "Permitting Service". Every
                    // other value, null included, shows "Individual".
                    model.TripPermit = StringUtil.equalsIgnoreCase(currentYearSup.getTripPermit(), "G") ? "Permitting Service" : "Individual";
                    #endregion
                    #region Set Perim properties
                    // Joins the code and its full name, then upper-cases the result, so a code
                    // "abc" with the name "Foo" becomes "ABC - FOO".
                    model.PermitType = StringUtil.upperCase(String.Format("{0} - {1}", permit.PermitType, GetPermitFullName(permit.PermitType)));
                    model.PermitNo = permit.PermitNbr;
                    model.PermittingPerson = permit.Requestor;
                    model.Lessee = permit.Lessor;
                    // The permit's email replaces the client email copied at the top of the
                    // method.
                    model.Email = permit.EmailAddr;
                    model.Fax = permit.Fax;
                    model.chkOwnership = StringUtil.equalsIgnoreCase(currentYearSup.VerifyOwnership, "Y") ? true : false;
                    // Shows the code followed by its label from GetFullNameTransType. For example,
                    // "NPMT" gives "NPMT - NEW PERMIT", and an unlisted code gives the code
                    // followed by " - " and nothing else.
                    model.TransactionType = string.Format("{0} - {1}", currentYearSup.SupTypeInd, GetFullNameTransType(currentYearSup.SupTypeInd));
                    model.Origin = permit.Origin;
                    model.Destination = permit.Destination;
                    model.Duration = permit.Duration;
                    model.NumberOfPermits = Convert.ToString(permit.NumberOfPermits);
                    model.HandIssuedF = StringUtil.equalsIgnoreCase(permit.HandIssuedF, "Y");
                    model.HandIssuedNbr = permit.HandIssuedNbr;
                    model.ExemptionType = permit.ExemtionType;
                    model.Commodity = permit.Commodity;
                    model.CitationNbr = permit.CitationNbr;
                    model.DriverName = permit.DriverName;
                    // Weight amounts of zero or less are shown as empty rather than "0".
                    model.OverWeightAmt = permit.OverWeightAmt > 0 ? Convert.ToString(permit.OverWeightAmt) : string.Empty;
                    model.OverWeightType = permit.OverWeightType;
                    model.PermitStatus = permit.PermitStatus;
                    model.PreviousPermitNbr = permit.PreviousPermitNbr;
                    model.ManifestNbr = permit.ManifestNbr;
                    model.EpaNbr = permit.EpaNbr;
                    model.ShippingName = permit.ShippingName;
                    model.VendorF = permit.VendorF != null && StringUtil.equalsIgnoreCase(permit.VendorF, "Y");
                    model.WgtIncreasedTo = permit.WgtIncreasedTo > 0 ? Convert.ToString(permit.WgtIncreasedTo) : string.Empty;

                    #endregion

                    #region Set Vehicle/Trailer Details
                    // Only the first vehicle row fills the single-vehicle fields. An unladen
                    // weight of zero or less shows as empty.
                    if (vehicles != null && vehicles.Count > 0)
                    {
                        McsPmtVehSupDto vehicle = null;
                        vehicle = vehicles.FirstOrDefault();
                        if (vehicle != null)
                        {
                            model.VIN = vehicle.VinId;
                            model.hdnVIN = vehicle.VinId;
                            model.UnitNbr = vehicle.UnitNbr;
                            model.Plate = vehicle.PlateNbr;
                            model.BodyType = vehicle.BodyType;
                            model.Make = vehicle.Make;
                            model.modelYear = vehicle.ModelCcyy;
                            model.TitleJur = vehicle.RegJur;
                            model.UnladenWgt = vehicle.UnladenWgt > 0 ? Convert.ToString(vehicle.UnladenWgt) : string.Empty;
                            model.GVW = Convert.ToString(vehicle.UnladenWgt);
                            model.Owner = vehicle.OwnerName;
                        }



                        List<McsPmtVehSupDto> trailers = null;
                        // For every permit type other than HMP, HSP and HAP, the trailer rows are
                        // the vehicle rows whose body type converts to an empty string. For those
                        // three types, trailers stays null and TrailerDetailRows is left as it
                        // was.
                        if (!StringUtil.equalsIgnoreCaseOr(permit.PermitType, "HMP", "HSP", "HAP"))
                        {
                            trailers = vehicles.Where(p => Convert.ToString(p.BodyType) == string.Empty).ToList();
                        }

                        if (trailers != null && trailers.Count > 0)
                        {
                            PermitDetailsVM.TrailerDetailRow trailer = null;
                            model.TrailerDetailRows = new List<PermitDetailsVM.TrailerDetailRow>();
                            foreach (var tr in trailers)

                            {
                                trailer = new PermitDetailsVM.TrailerDetailRow();
                                trailer.TrailerMake = tr.Make;
                                trailer.TrailerVIN = tr.VinId;
                                trailer.TrailerModelYear = tr.ModelCcyy;
                                model.TrailerDetailRows.Add(trailer);
                            }
                        }
                    }
                    #endregion
                    #region Get Fee Details
                    List<McsPmtSupFeeDto> fees = new List<McsPmtSupFeeDto>();
                    List<string> feeTypes = new List<string>();
                    // CFT looks up two fee types, one for FTP and one for CVT. SFT looks up FTP
                    // and SVT. Any other permit type looks up one fee type under its own code.
                    // Each lookup also passes the weight increase as a string, whether the vendor
                    // flag is Y, and the supplement type indicator.
                    if (StringUtil.equalsIgnoreCase(permit.PermitType, "CFT"))
                    {

                        feeTypes.Add(_permitSupFeeQueryService.getFeeTypeByPermitType("FTP", Convert.ToString(permit.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permit.VendorF, "Y"), currentYearSup.SupTypeInd));
                        feeTypes.Add(_permitSupFeeQueryService.getFeeTypeByPermitType("CVT", Convert.ToString(permit.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permit.VendorF, "Y"), currentYearSup.SupTypeInd));
                    }
                    else if (StringUtil.equalsIgnoreCase(permit.PermitType, "SFT"))
                    {
                        feeTypes.Add(_permitSupFeeQueryService.getFeeTypeByPermitType("FTP", Convert.ToString(permit.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permit.VendorF, "Y"), currentYearSup.SupTypeInd));
                        feeTypes.Add(_permitSupFeeQueryService.getFeeTypeByPermitType("SVT", Convert.ToString(permit.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permit.VendorF, "Y"), currentYearSup.SupTypeInd));

                    }
                    else
                    {
                        feeTypes.Add(_permitSupFeeQueryService.getFeeTypeByPermitType(permit.PermitType, Convert.ToString(permit.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permit.VendorF, "Y"), currentYearSup.SupTypeInd));
                    }
                    fees = _permitSupFeeQueryService.getMcsPmtSupFeeDtos(permit.getCan(), feeTypes, (short)permit.getFleetExpCcyy(), (short)permit.getFleetNbr(), (short)suppNbr);
                    // Rebuilds the fee rows from the stored fees, replacing any posted rows. Each
                    // fee, waived or not, is added to TotalAmtDue as it stands after the waiver
                    // step above. The first two rows' waive flags are stored in hdnWaiveF1 and
                    // hdnWaiveF2, so the waiver step can reapply them when the rows come back. For
                    // example, fees of 30 (waived) and 20 raise the total by 50 and set hdnWaiveF1
                    // to true.
                    if (fees != null && fees.Count > 0)
                    {
                        PermitDetailsVM.FeeDetailRow fee = null;
                        model.FeeDetailRows = new List<PermitDetailsVM.FeeDetailRow>();
                        int cntr = 1;
                        foreach (McsPmtSupFeeDto f in fees)
                        {
                            fee = new PermitDetailsVM.FeeDetailRow();
                            fee.FeeDescription = GetPermitFullNameForInquiry(f.AdmFeeType);
                            fee.FeeAmount = f.AdmFeeM;
                            fee.WaiveF = StringUtil.equalsIgnoreCase(f.WaiveF, "Y") ? true : false;
                            if (cntr == 1) model.hdnWaiveF1 = fee.WaiveF;
                            if (cntr == 2) model.hdnWaiveF2 = fee.WaiveF;
                            model.FeeDetailRows.Add(fee);
                            model.TotalAmtDue += f.AdmFeeM;
                            cntr++;
                        }
                    }
                    #endregion

                    #region Set Owner Phy and Mail Address
                    // Fetches the owner addresses again, this time keyed by the permit's account
                    // and supplement number. They fill both the flat display strings and
                    // structured AddressVM entries, with P at index 0 and M at index 1.
                    McsPmtOwnerAddrDto pmtOwnerAddrDtoPhy = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(permit.Can, Convert.ToInt16(permit.FleetExpCcyy), Convert.ToInt16(permit.SupNo), Convert.ToChar("P"));
                    McsPmtOwnerAddrDto pmtOwnerAddrDtoMail = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(permit.Can, Convert.ToInt16(permit.FleetExpCcyy), Convert.ToInt16(permit.SupNo), Convert.ToChar("M"));
                    // OwnerStreet collects the whole P address and OwnerCity the whole M address,
                    // each in the same format as the TBT strings above plus country and validity
                    // indicator.
                    string OwnerStreet = string.Empty;
                    string OwnerCity = string.Empty;
                    if (pmtOwnerAddrDtoPhy != null)
                    {
                        // The list is created only here, when a P address exists. The M entry
                        // below is appended to this list and addressed as index 1, so it relies on
                        // the P entry having been added first.
                        model.Addressess = new List<AddressVM>();
                        model.Addressess.Add(new AddressVM() { index = 0, ParentPropertyName = nameof(model.Addressess), AddressType = "P" });

                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoPhy.AddrLine1))
                        {
                            OwnerStreet += pmtOwnerAddrDtoPhy.AddrLine1;
                            model.Addressess[0].AddrLine1 = pmtOwnerAddrDtoPhy.AddrLine1;
                        }
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoPhy.AddrLine2))
                        {
                            OwnerStreet += pmtOwnerAddrDtoPhy.AddrLine2;
                            model.Addressess[0].AddrLine2 = pmtOwnerAddrDtoPhy.AddrLine2;
                        }
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoPhy.City))
                        {
                            OwnerStreet += ", " + pmtOwnerAddrDtoPhy.City;
                            model.Addressess[0].City = pmtOwnerAddrDtoPhy.City;
                        }
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoPhy.Zip))
                        {
                            OwnerStreet += " , " + Utility.Standard.Util.Constants.AppUtil.convertZipCode(pmtOwnerAddrDtoPhy.Zip, pmtOwnerAddrDtoPhy.Jur);
                            model.Addressess[0].Zip = Utility.Standard.Util.Constants.AppUtil.convertZipCode(pmtOwnerAddrDtoPhy.Zip, pmtOwnerAddrDtoPhy.Jur);

                        }
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoPhy.Jur))
                        {
                            OwnerStreet += ", " + pmtOwnerAddrDtoPhy.Jur;
                            model.Addressess[0].Jur = pmtOwnerAddrDtoPhy.Jur;
                        }
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoPhy.County))
                        {
                            OwnerStreet += ", " + pmtOwnerAddrDtoPhy.County;
                            model.Addressess[0].County = pmtOwnerAddrDtoPhy.County;
                        }
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoPhy.Country))
                        {
                            OwnerStreet += ", " + pmtOwnerAddrDtoPhy.Country;
                            model.Addressess[0].Country = pmtOwnerAddrDtoPhy.Country;
                        }
                        // The validity indicator is appended to the display string and also mapped
                        // to the override flag. A blank value or V gives "N" and anything else
                        // gives "Y", so for example "O" gives "Y". Because isEmpty has already
                        // passed, isBlank only catches whitespace-only values.
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoPhy.ValidAddressInd))
                        {
                            OwnerStreet += ", " + pmtOwnerAddrDtoPhy.ValidAddressInd;
                            model.Addressess[0].addressOverridenFlag = StringUtil.isBlank(pmtOwnerAddrDtoPhy.ValidAddressInd) || StringUtil.equalsIgnoreCase(pmtOwnerAddrDtoPhy.ValidAddressInd, "V") ? "N" : "Y";
                        }

                    }
                    if (pmtOwnerAddrDtoMail != null)
                    {
                        // The M entry also carries AttnTo, and its override flag uses the same
                        // V-to-"N" mapping as the P entry.
                        model.Addressess.Add(new AddressVM() { index = 1, ParentPropertyName = nameof(model.Addressess), AddressType = "M" });
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoMail.AddrLine1))
                        {
                            OwnerCity += pmtOwnerAddrDtoMail.AddrLine1;
                            model.Addressess[1].AddrLine1 = pmtOwnerAddrDtoMail.AddrLine1;
                        }
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoMail.AddrLine2))
                        {
                            OwnerCity += pmtOwnerAddrDtoMail.AddrLine2;
                            model.Addressess[1].AddrLine2 = pmtOwnerAddrDtoMail.AddrLine2;
                        }
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoMail.City))
                        {
                            OwnerCity += ", " + pmtOwnerAddrDtoMail.City;
                            model.Addressess[1].City = pmtOwnerAddrDtoMail.City;
                        }


                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoMail.Zip))
                        {
                            OwnerCity += " , " + Utility.Standard.Util.Constants.AppUtil.convertZipCode(pmtOwnerAddrDtoMail.Zip, pmtOwnerAddrDtoMail.Jur);
                            model.Addressess[1].Zip = Utility.Standard.Util.Constants.AppUtil.convertZipCode(pmtOwnerAddrDtoMail.Zip, pmtOwnerAddrDtoMail.Jur);

                        }
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoMail.Jur))
                        {
                            OwnerCity += ", " + pmtOwnerAddrDtoMail.Jur;
                            model.Addressess[1].Jur = pmtOwnerAddrDtoMail.Jur;
                        }
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoMail.County))
                        {
                            OwnerCity += ", " + pmtOwnerAddrDtoMail.County;
                            model.Addressess[1].County = pmtOwnerAddrDtoMail.County;
                        }
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoMail.Country))
                        {
                            OwnerCity += ", " + pmtOwnerAddrDtoMail.Country;
                            model.Addressess[1].Country = pmtOwnerAddrDtoMail.Country;
                        }
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoMail.AttnTo))
                        {
                            OwnerCity += ", " + pmtOwnerAddrDtoMail.AttnTo;
                            model.Addressess[1].AttnTo = pmtOwnerAddrDtoMail.AttnTo;
                        }
                        if (!StringUtil.isEmpty(pmtOwnerAddrDtoMail.ValidAddressInd))
                        {
                            OwnerCity += ", " + pmtOwnerAddrDtoMail.ValidAddressInd;
                            model.Addressess[1].addressOverridenFlag = StringUtil.isBlank(pmtOwnerAddrDtoMail.ValidAddressInd) || StringUtil.equalsIgnoreCase(pmtOwnerAddrDtoMail.ValidAddressInd, "V") ? "N" : "Y";
                        }

                    }
                    model.OwnerPhyAddr = OwnerStreet;
                    model.OwnerMailAddr = OwnerCity;
                    #endregion

                    #region Set Identification Details
                    model.IdentificationDetails = permit.IdentificationDetails;
                    #endregion

                    #region Set ID Viewed
                    // Unlike the other Y flags, this comparison is case-sensitive, so "y" reads as
                    // false.
                    model.IDViewed = permit.IdViewed == "Y" ? true : false;
                    #endregion


                    #region Set buttons visible
                    // Replaces any existing dictionary, so the return-to-view button is the only
                    // entry, marked visible.
                    Dictionary<String, bool> visiblePropDictionary = new Dictionary<String, bool>();
                    visiblePropDictionary.Add(Buttons.BTN_RETURNTOVIEW.ToString(), true);
                    model.VisiblePropDictionary = visiblePropDictionary;
                    #endregion
                }
            }

            #endregion
            #endregion
            // if EDC is F then removing - and _ from model.fax
            if (model.EDC != null)
            {
                // This cleanup runs whether or not the permit branch ran, so EDC may also come
                // from the posted model. With a trimmed EDC of F, the fax loses every '-' and '_',
                // so "123-456_7890" becomes "1234567890".
                if (model.EDC.Trim() == "F")
                {
                    model.Fax = model.Fax.Replace("-", "").Replace("_", "").Trim();
                }
            }
            return e;
        }

        /// <summary>
        /// Compares the code case-insensitively against four transaction codes. A null or unlisted
        /// code returns an empty string.
        /// </summary>
        private string GetFullNameTransType(string transType)
        {
            string fullName = string.Empty;
            if (StringUtil.equalsIgnoreCase(transType, "NPMT")) fullName = "NEW PERMIT";
            else if (StringUtil.equalsIgnoreCase(transType, "UPMT")) fullName = "UPDATE PERMIT";
            else if (StringUtil.equalsIgnoreCase(transType, "DPMT")) fullName = "DELETE PERMIT";
            else if (StringUtil.equalsIgnoreCase(transType, "RPMT")) fullName = "RENEW PERMIT";
            return fullName;

        }
        /// <summary>
        /// Reads only the first VehicleOwnerDetails entry. Each flat owner field takes that entry's
        /// value when it is non-null and otherwise keeps its current value. The jurisdiction list
        /// is rebuilt on every call. ValidAddrInd reverses the flag mapping used for addresses: a
        /// blank flag or N gives "V" and any other flag gives "O". So an indicator of V turned into
        /// the flag "N" comes back as "V".
        /// </summary>
        private void FillVehicleOwnerDetails(PermitDetailsVM model)
        {
            if (model.VehicleOwnerDetails != null)
            {
                model.Owner = model.VehicleOwnerDetails[0].OwnerName != null ? model.VehicleOwnerDetails[0].OwnerName : model.Owner;
                model.OwnerStreet = model.VehicleOwnerDetails[0].AddrLine1 != null ? model.VehicleOwnerDetails[0].AddrLine1 : model.OwnerStreet;
                model.OwnerCity = model.VehicleOwnerDetails[0].City != null ? model.VehicleOwnerDetails[0].City : model.OwnerCity;
                model.OwnerCounty = model.VehicleOwnerDetails[0].County != null ? model.VehicleOwnerDetails[0].County : model.OwnerCounty;
                model.OwnerCountry = model.VehicleOwnerDetails[0].Country != null ? model.VehicleOwnerDetails[0].Country : model.OwnerCountry;
                model.OwnerJur = model.VehicleOwnerDetails[0].Jur != null ? model.VehicleOwnerDetails[0].Jur : model.OwnerJur;
                model.OwnerZip = model.VehicleOwnerDetails[0].Zip != null ? model.VehicleOwnerDetails[0].Zip : model.OwnerZip;
                model.OwnerJurList = SelectListItemExtensions.ToSelectListItems(_cdJurQueryService.getJur(true));
                model.ValidAddrInd = (StringUtil.isBlank(model.VehicleOwnerDetails[0].addressOverridenFlag) || StringUtil.equalsIgnoreCase(model.VehicleOwnerDetails[0].addressOverridenFlag, "N") == true ? "V" : "O");
            }
        }

        /*To get address of an entity*/
        private void getAddressList(EntClientDto entClientDto, PermitDetailsVM mdlPermitDetails)
        {
            // Replaces the model's address list. One empty AddressVM is appended for each client
            // address before that address is written, so the list always grows to the client's
            // address count. Addresses of type other than P or M only add an empty entry.
            List<EntClientAddressDto> list = entClientDto.address;
            mdlPermitDetails.Addressess = new List<AddressVM>();
            foreach (EntClientAddressDto entClientAddressDto in list)
            {
                mdlPermitDetails.Addressess.Add(new AddressVM());
                // A P address always goes to slot 0 and an M address to slot 1, whatever position
                // it holds in the client list. Slot 1 exists only after two addresses have been
                // visited. When the code is non-blank, the jurisdiction is shown as the code, a
                // dash and the name looked up for the trimmed code. The country is derived from
                // the jurisdiction even when that code is blank.
                if (entClientAddressDto.getAddrType().Trim() == "P")
                {
                    mdlPermitDetails.Addressess[0].AddressType = entClientAddressDto.getAddrType();
                    mdlPermitDetails.Addressess[0].AddrLine1 = entClientAddressDto.getAddrlineOne();
                    mdlPermitDetails.Addressess[0].AddrLine2 = entClientAddressDto.getAddrlineTwo();
                    mdlPermitDetails.Addressess[0].City = entClientAddressDto.getCity();
                    mdlPermitDetails.Addressess[0].Zip = entClientAddressDto.getZip();
                    if (StringUtil.isNotBlank(entClientAddressDto.getJuris()))
                        mdlPermitDetails.Addressess[0].Jur = entClientAddressDto.juris + "-" + _cdJurQueryService.getIrpJurName(entClientAddressDto.getJuris().Trim());
                    mdlPermitDetails.Addressess[0].Country = Constants.AppUtil.getCountryCode(entClientAddressDto.juris.ToString());
                }
                else if (entClientAddressDto.getAddrType().Trim() == "M")
                {

                    // Fills the same fields as the P branch in slot 1. Here the jurisdiction is
                    // read through getJuris for the display and through the juris field for the
                    // country code.
                    mdlPermitDetails.Addressess[1].AddressType = entClientAddressDto.getAddrType();
                    mdlPermitDetails.Addressess[1].AddrLine1 = entClientAddressDto.getAddrlineOne();
                    mdlPermitDetails.Addressess[1].AddrLine2 = entClientAddressDto.getAddrlineTwo();
                    if (StringUtil.isNotBlank(entClientAddressDto.getJuris()))
                        mdlPermitDetails.Addressess[1].Jur = entClientAddressDto.getJuris() + "-" + _cdJurQueryService.getIrpJurName(entClientAddressDto.getJuris().Trim());
                    mdlPermitDetails.Addressess[1].City = entClientAddressDto.getCity();
                    mdlPermitDetails.Addressess[1].Zip = entClientAddressDto.getZip();
                    mdlPermitDetails.Addressess[1].Country = Constants.AppUtil.getCountryCode(entClientAddressDto.juris);
                }

            }
        }
    }
}
