using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Constants = Utility.Standard.Util.Constants;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Util
{

    /// <summary>
    /// GenerateReport
    /// <c> GenerateReport </c>
    /// </summary>
    /// 

    public partial class GenerateReport
    {
        /// <summary>
        /// Builds the invoice vehicle document checklist PDF for the supplement in the session,
        /// exports it, queues it for printing and returns its path. The page count of the new PDF
        /// is added to totalNoOfPages, so callers can sum pages across several reports. The return
        /// value stays empty when no report is produced.
        /// </summary>
        public string generateInvoiceDocument(SessionContext context, ref int totalNoOfPages, string[] SuppTypeFees, bool isDisplayPageNbr = true)
        {
            string reportPath = "";
            decimal escrowEnterDeficiency = 0.0M;
            decimal escrowIrpDeficiency = 0.0M;
            string unitNo = "";
            string vinNo = "";
            string movAddr = "";
            string movAddrCountryAndZip = "";
            int accountNo = Convert.ToInt32(context.getAccountNumber());
            short fleetNo = context.getFleetNumber();
            short supplementNbr = context.getSupplementNbr();
            short expYear = context.getFleetExpCcYy();
            decimal totExchRatefee = 0.00M;
            decimal tottrlapportfee = 0.00M;
            string temp = "";
            VehicleDto _vehicleDto = null;
            RegistrantDto _registrantDto = null;
            List<SelectListItemVo> documents = new List<SelectListItemVo>();
            string _reportFilePath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath;
            if (!Directory.Exists(_reportFilePath))
            {
                Directory.CreateDirectory(_reportFilePath);
            }
            string fileNameOnly = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");

            try
            {
                DataSet ds_InvoiceDoc = new DataSet();

                _fleetDto = _iFleetQueryService.getFleet(accountNo, fleetNo, expYear, context.getFleetExpMm());

                ds_InvoiceDoc.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                string documentName = "InvoicevehchkList_" + accountNo.ToString() + "." + fleetNo.ToString() + "." + expYear.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + supplementNbr.ToString() + "." + fileNameOnly;

                documentName = appUtil.getReportFileName(documentName, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);

                if (!Directory.Exists(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath))
                {
                    Directory.CreateDirectory(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath);
                }

                DataTable _dtFleetInfo = ds_InvoiceDoc.Tables["FleetInfo"];
                DataRow _drFleetInfo = _dtFleetInfo.NewRow();

                DataTable _dtAccountInfo = ds_InvoiceDoc.Tables["AccountInfo"];
                DataRow _drAccountInfo = _dtAccountInfo.NewRow();

                DataTable _dtInvInfo = ds_InvoiceDoc.Tables["InvoiceInfo"];
                DataRow _drInvInfo = _dtInvInfo.NewRow();

                DataTable _dtDocInfo = ds_InvoiceDoc.Tables["DocumentInfo"];
                DataTable _dtVehInfo = ds_InvoiceDoc.Tables["VehicleInfo"];

                DataTable _dtFeesInfoProd = ds_InvoiceDoc.Tables["FeesInfoProd"];
                DataRow _drFeesInfoProd = _dtFeesInfoProd.NewRow();

                DataTable _dtReportInfo = ds_InvoiceDoc.Tables["ReportInfo"];
                DataRow _drReportInfo = _dtReportInfo.NewRow();

                DataTable _dtComment = ds_InvoiceDoc.Tables["Comment"];

                if (_fleetDto != null)
                {
                    _supplementDto = _iSupplementQueryService.getSupplement(accountNo, fleetNo, expYear, _fleetDto.getFltExpMonth(), supplementNbr);
                }

                // Counts registered months from the supplement effective month through the fleet
                // expiry month, including both ends. For example, effective month 3 of one year
                // and expiry month 2 of the next year gives 2 + (1 * 12 + 1) - 3 = 12.
                int totalNumberofRegisteredMonths = (_supplementDto.getFltExpMm()) + (((_supplementDto.getFltExpCcYy()) - (_supplementDto).getSuppEffDate().Year) * 12 + 1) - _supplementDto.getSuppEffDate().Month;

                int TractorCount = _vehicleSupplementDao.fetchVehicleSuppCountByType(accountNo, fleetNo, expYear, _fleetDto.getFltExpMonth(), _supplementDto.getSuppNbr(), true);
                int TrailerCount = _vehicleSupplementDao.fetchVehicleSuppCountByType(accountNo, fleetNo, expYear, _fleetDto.getFltExpMonth(), _supplementDto.getSuppNbr(), false);

                _drReportInfo["Header1"] = "";
                _drReportInfo["isDisplayPageNbr"] = (isDisplayPageNbr ? "Y" : "N");

                string watermark = "";
                watermark = this.irpSettings.WaterMarkTxt;
                _drReportInfo["watermark"] = watermark;

                bool needToGenerate = true;
                if (_supplementDto != null)
                {
                    VehicleSupplementDto[] vehSuppDetailsDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNo, fleetNo, expYear, _fleetDto.getFltExpMonth(), supplementNbr);
                    RegistrantDto[] registrantDtos = _registrantDao.getRegDetails(accountNo, fleetNo, expYear, _fleetDto.getFltExpMonth(), supplementNbr);

                    // AXF and VCF service types never appear on the checklist.
                    vehSuppDetailsDtos = (from a in vehSuppDetailsDtos
                                          where !StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, "AXF", "VCF")
                                          select a).ToArray();
                    // DEV vehicles are held apart so they stay out of the unit number sort and are
                    // appended after the sorted vehicles.
                    List<VehicleSupplementDto> developmentVehicles = vehSuppDetailsDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, "DEV")).ToList();
                    vehSuppDetailsDtos = (from a in vehSuppDetailsDtos
                                          where !StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, "DEV")
                                          select a).ToArray();

                    // The join keeps only vehicles that have a registrant with the same RegId, so
                    // a vehicle with no match is dropped. Unit numbers are padded to 10 before
                    // sorting so that numeric units sort by value rather than by text.
                    vehSuppDetailsDtos = (from a in (
                                              from reg in registrantDtos
                                              join vehSup in vehSuppDetailsDtos on reg.RegID equals vehSup.RegId
                                              select new { reg, vehSup }
                                          ).OrderBy(a => StringUtil.PadNumbers(a.reg.UnitNo, 10))
                                          select a.vehSup).ToArray();

                    //For future use of Development vehicles, so added them back at the end without any order.
                    vehSuppDetailsDtos = vehSuppDetailsDtos.Concat(developmentVehicles).ToArray();

                    foreach (VehicleSupplementDto vehDto in vehSuppDetailsDtos)
                    {
                        // On a renewal supplement (RWC), development vehicles are left off the
                        // checklist altogether.
                        if (_supplementDto != null && StringUtil.equalsIgnoreCase(_supplementDto.SuppTypeInd, "RWC"))
                        {
                            if (StringUtil.equalsIgnoreCase(vehDto.SrvcTypeInd, "DEV")) continue;
                        }
                        //unit no
                        _registrantDto = _registrantDao.fetchRegistrantDetails(vehDto.getRegId());
                        unitNo = _registrantDto.getUnitNo();
                        //vin no
                        vinNo = "";
                        _vehicleDto = _vehicleDao.fetchVehicleDetails(vehDto.getVehId(), vehDto.getSeqNo());

                        if (_vehicleDto != null)
                        {
                            vinNo = _vehicleDto.getVin();
                        }
                        List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(vehDto.AccountNo, vehDto.FleetNo, vehDto.FltExpYr, vehDto.FltExpM, vehDto.SuppNo, vehDto.VehID, "VEH");
                       
                        // A DEV vehicle with no linked documents gets no row. This flag is reset
                        // for each vehicle, so after the loop it holds the result for the last
                        // vehicle processed. It stays true when there are no vehicles.
                        if (StringUtil.equalsIgnoreCaseOr(vehDto.SrvcTypeInd, "DEV") && mcsDocumentRelIrpDtoList.Count == 0)
                        {
                            needToGenerate = false;

                        }
                        else
                        {
                            needToGenerate = true;
                        }
                        if (needToGenerate)
                        {
                            DataRow _drDocInfo = _dtDocInfo.NewRow();
                            _drDocInfo["UNITNO"] = unitNo;
                            _drDocInfo["VINNO"] = vinNo;
                            RegistrantDto registrantDto = registrantDtos.FirstOrDefault(x => x.RegID == vehDto.RegId);
                            bool printNoPlate = false;
                            // "No plate" is printed only on a renewal when new plates are not
                            // assigned during renewal. It also requires the registrant's last
                            // trailer fee year to be earlier than the fleet expiry year. A blank
                            // last fee year never sets it.
                            if (StringUtil.equalsIgnoreCase(_supplementDto.SuppTypeInd, "RWC") && !Constants.AssignNewPlateduringRenewal)
                            {
                                if (StringUtil.isNotBlank(registrantDto.TrlLstFeeCcYy))
                                {
                                    if (StringUtil.ConvertToInt(registrantDto.TrlLstFeeCcYy) < _fleetDto.FltExpYear)
                                    {
                                        printNoPlate = true;
                                    }
                                }
                            }
                            _drDocInfo["StatusNoPlate"] = printNoPlate ? "Yes" : "No";
                            // Each linked document fills one status column of this vehicle's row.
                            // Several document types share a column: REG and TRL both fill PRPT,
                            // PF4 and POS both fill SLT, IFC and POT both fill INCO, and INS and
                            // INR both fill IRPPL. When two such documents are linked, the one
                            // handled later in the loop decides the printed status. A blank status
                            // prints as "N". A column with no linked document is left unset.
                            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
                            {
                                McsDocumentDto mcsDocumentDto = _mcsDocumentDao.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                                if (mcsDocumentDto != null)
                                {
                                    if (mcsDocumentRelIrpDto.DocType.Equals("LSC"))
                                    {
                                        _drDocInfo["LSC"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("HVUT"))
                                    {
                                        _drDocInfo["HVUT"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("BOSL"))
                                    {
                                        _drDocInfo["LINS"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("REG"))
                                    {
                                        _drDocInfo["PRPT"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("TTL"))
                                    {
                                        _drDocInfo["SRLV6"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("INS"))
                                    {
                                        _drDocInfo["IRPPL"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("SLT"))
                                    {
                                        _drDocInfo["STFMG"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("PVT"))
                                    {
                                        _drDocInfo["INS"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("PF4"))
                                    {
                                        _drDocInfo["SLT"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("SRF"))
                                    {
                                        _drDocInfo["TTL"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("OPR"))
                                    {
                                        _drDocInfo["OWP"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("INR") && !StringUtil.equalsIgnoreCase(this.utilSettings.BaseJuris, "CT"))
                                    {
                                        _drDocInfo["IRPPL"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("IFC"))
                                    {
                                        _drDocInfo["INCO"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("FADI"))
                                    {
                                        _drDocInfo["FADI"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("INQ"))
                                    {
                                        _drDocInfo["INQ"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("PLDT"))
                                    {
                                        _drDocInfo["PLDT"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("SLI"))
                                    {
                                        _drDocInfo["SLI"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("POW"))
                                    {
                                        _drDocInfo["POA"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("VI"))
                                    {
                                        _drDocInfo["VI"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("PLRTN"))
                                    {
                                        _drDocInfo["PLRTN"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("EDS"))
                                    {
                                        _drDocInfo["EMTST"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("CBR"))
                                    {
                                        _drDocInfo["OPCNL"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                    else if (mcsDocumentRelIrpDto.DocType.Equals("POS"))
                                    {
                                        _drDocInfo["SLT"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }

                                    else if (mcsDocumentRelIrpDto.DocType.Equals("POT"))
                                    {
                                        _drDocInfo["INCO"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }

                                    else if (mcsDocumentRelIrpDto.DocType.Equals("TRL"))
                                    {
                                        _drDocInfo["PRPT"] = (mcsDocumentDto.DocStatInd.Trim() == "" ? "N" : mcsDocumentDto.DocStatInd);
                                    }
                                }
                            }
                            _dtDocInfo.Rows.Add(_drDocInfo);
                            // Trailer apportioned fees are summed only for vehicles that got a row
                            // on the checklist.
                            tottrlapportfee += this._iPaymentQueryService.GetTrailerFeesCalculation(vehDto);

                        }
                    }
                }

                // A skipped DEV vehicle only loses its own row; the report is still produced.
                needToGenerate = true;
                // Every remaining table is filled, and the report is exported.
                if (needToGenerate)
                {

                    AddressDto _addressDtoObj = null;
                    string attName = string.Empty;
                    // Mailing address priority: the one-time mailing address (OM), but only when
                    // the supplement's one-time mail flag is Y. Then the mailing address (M), then
                    // the physical address (P).
                    if (StringUtil.equalsIgnoreCase(_supplementDto.OneTimeMailFlag, "Y")) _addressDtoObj = _addressDao.getAddress(accountNo, "OM", "I", fleetNo, expYear);
                    if (_addressDtoObj == null) _addressDtoObj = _addressDao.getAddress(accountNo, "M", "I", fleetNo, expYear);
                    if (_addressDtoObj == null) _addressDtoObj = _addressDao.getAddress(accountNo, "P", "I", fleetNo, expYear);

                    if (_addressDtoObj != null)
                    {
                        if (_addressDtoObj.AttnTo != null && StringUtil.isNotBlank(_addressDtoObj.AttnTo))
                        {
                            // The attention line is printed only when AttnTo has non-blank text.
                            attName = AppResources.lblAttn + _addressDtoObj.AttnTo;
                        }
                        movAddr = _addressDtoObj.Line1;
                        // Line 2, when present, is joined onto the first printed address line
                        // after a comma. The city, jurisdiction and ZIP line is the same in both
                        // branches.
                        if (_addressDtoObj.Line2 == null || _addressDtoObj.Line2 == String.Empty)
                        {
                            movAddrCountryAndZip = _addressDtoObj.CityDesc + "  " + _addressDtoObj.JUR + "  " + appUtil.convertZipCode(_addressDtoObj.ZIP, _addressDtoObj.JUR);
                        }
                        else
                        {
                            movAddr = movAddr + ", " + _addressDtoObj.Line2.Trim();
                            movAddrCountryAndZip = _addressDtoObj.CityDesc + "  " + _addressDtoObj.JUR + "  " + appUtil.convertZipCode(_addressDtoObj.ZIP, _addressDtoObj.JUR);
                        }
                        //Added For Barcode Generation
                        temp = _addressDtoObj.ZIP;
                    }

                    //FleetNo
                    _drFleetInfo["FleetNo"] = _fleetDto.getFleetNbr().ToString("000");
                    _drFleetInfo["SuppNo"] = _supplementDto.getSuppNbr().ToString("000");

                    //FleetExpDt
                    string fleetExpDt = _fleetDto.getFltExpMonth().ToString().PadLeft(2, '0') + "/" + _fleetDto.FltExpDay.ToString() + "/" + _fleetDto.getFltExpYear().ToString();
                    _drFleetInfo["FleetExpDt"] = fleetExpDt;

                    _drFleetInfo["FleetEffDt"] = StringUtil.DateToString(_supplementDto.SuppEffDate);

                    //VSUPP_EFF_DT
                    _drFleetInfo["SuppEffDate"] = StringUtil.DateToString(_supplementDto.getSuppEffDate());
                    _drFleetInfo["TEAR"] = getTierValue(_fleetDto.FlCvor);

                    //RegName
                    if (_fleetDto.RegistrantName.Length > 50)
                    {
                        _drFleetInfo["RegName"] = _fleetDto.RegistrantName;
                    }
                    else
                    {
                        _drFleetInfo["Name1"] = _fleetDto.RegistrantName;
                    }

                    //VSUPP_TYPE_CD
                    _drFleetInfo["SuppType"] = (_fleetDto.CMVFleetType == Constants.CMV_FLEET_TYPES.RESTRICTED ? _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", _supplementDto.getSuppTypeInd(), context.UserLanguagePref).Replace("IRP", "RESTRICTED") : (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && StringUtil.equalsIgnoreCaseOr(_supplementDto.getSuppTypeInd(), "AAC", "AFL")) ? (StringUtil.equalsIgnoreCase(_supplementDto.getSuppTypeInd(), "AAC")) ? "NEW INTRASTATE ACCOUNT" : "NEW INTRASTATE FLEET" : _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", _supplementDto.getSuppTypeInd(), context.UserLanguagePref));

                    //PRTL_REG
                    _drFleetInfo["NumberRegMonths"] = totalNumberofRegisteredMonths.ToString("00");

                    //NO_OF_TBR_VEH
                    _drFleetInfo["NoPowerVehicle"] = TractorCount;

                    //NO_OF_TRL_VEH
                    _drFleetInfo["NoTrailerVehicle"] = TrailerCount;

                    // Logo and permanent trailer fleets print the "permanent" label instead of a
                    // month/year. Month 4 of a given year prints as "04/" followed by the year.
                    _drFleetInfo["RegYear"] = !(_fleetDto == null || !StringUtil.equalsIgnoreCaseOr(_fleetDto.FltType, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Permanent_Trailer_Fleet)) ? AppResources.lblPermanent : _fleetDto.FltExpMonth.ToString("00") + "/" + _fleetDto.FltExpYear.ToString();
                    _drFleetInfo["FleetType"] = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", _fleetDto.FltType, context.UserLanguagePref).ToUpper();
                    _drFleetInfo["CommodityClass"] = _iCodeTableQueryService.getCodeTableDesc("COMMCLS", _fleetDto.CommodityClass, context.UserLanguagePref);
                    _drFleetInfo["OfficeId"] = _entInvoiceDto.OfficeId;
                    _drFleetInfo["Key1"] = _supplementDto.getSuppTypeInd();

                    // A non-zero exchange rate on the supplement is used as is. Otherwise the base
                    // trailer fee month is used; its ToString is never blank, so a zero rate
                    // always falls through to it.
                    totExchRatefee = totExchRatefee + ((_supplementDto.ExchangeRate != 0.000000M) ? _supplementDto.ExchangeRate : (StringUtil.isNotBlank(_supplementDto.BaseTrlFeeM.ToString()) ? _supplementDto.BaseTrlFeeM : _supplementDto.ExchangeRate));
                    _drFleetInfo["ExchangeRate"] = totExchRatefee;

                    _dtFleetInfo.Rows.Add(_drFleetInfo);
                    _drInvInfo["InvoiceNo"] = _entInvoiceDto.getInvoiceNo();
                    //The processor is printed as the user's initials, or as the user id when no name is known
                    string user = string.Empty;
                    // A user name of "Mary Ann Lee" prints as "MAL". Repeated spaces produce empty
                    // parts, which the blank check skips. A null name falls back to the user id.
                    if (context.UserName != null)
                    {
                        string[] names = context.UserName.Split(' ');
                        foreach (string val in names)
                        {
                            if (val.Trim() != "")
                            {
                                string sessionValue = val.Substring(0, 1);
                                if (StringUtil.isNotBlank(sessionValue))
                                {
                                    user += val.Substring(0, 1);
                                }
                            }
                        }
                    }
                    else
                    {
                        user = context.UserId;
                    }
                    _drInvInfo["Processor"] = user;
                    _drInvInfo["InvoiceDt"] = StringUtil.DateToString(_entInvoiceDto.getInvoiceDt());
                    _dtInvInfo.Rows.Add(_drInvInfo);
                    // Escrow balances are looked up per account, separately for ENT and IRP, and
                    // printed as amounts.
                    escrowEnterDeficiency = _iIRPUICPaymentQueryService.getApplicationEscrow(_fleetDto.getAccountNbr(), "ENT");
                    escrowIrpDeficiency = _iIRPUICPaymentQueryService.getApplicationEscrow(_fleetDto.getAccountNbr(), "IRP");

                    _drAccountInfo["AccountInfoCan"] = _fleetDto.getAccountNbr();
                    _drAccountInfo["PhAddr1"] = movAddr;
                    _drAccountInfo["PhAddr2"] = movAddrCountryAndZip;

                    _drAccountInfo["Name2"] = attName;
                    _drAccountInfo["EnterpriseEscrow"] = StringUtil.amtToString(escrowEnterDeficiency, true);
                    _drAccountInfo["IrpEscrow"] = StringUtil.amtToString(escrowIrpDeficiency, true);
                    _dtAccountInfo.Rows.Add(_drAccountInfo);
                    // The fees row is added empty, so the FeesInfoProd table always has one row
                    // for the report.
                    _dtFeesInfoProd.Rows.Add(_drFeesInfoProd);
                    // The document legend printed under the checklist depends on the fleet type.
                    // Interstate fleets get a short list when the base jurisdiction is MO and a
                    // broader one otherwise. Intrastate fleets get their own list. Only codes
                    // found in the VDOCTYP code table appear.
                    if (_fleetDto != null && !StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        Dictionary<string, string> resultDocument = _iCodeTableQueryService.getAllCodeTable("VDOCTYP", context.UserLanguagePref);
                        documents = appUtil.getSelectListItemsWithCode(resultDocument, false, "");

                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                        {
                            documents = documents.Where(a => StringUtil.equalsIgnoreCaseOr(a.Value, "HVUT", "TTL", "LSC")).ToList();
                        }
                        else
                        {
                            documents = documents.Where(a => StringUtil.equalsIgnoreCaseOr(a.Value, "HVUT", "BOSL", "SRF", "OPR", "TTL", "POS", "POT", "TRL")).ToList();
                        }

                    }
                    else
                    {
                        Dictionary<string, string> resultDocument = _iCodeTableQueryService.getAllCodeTable("VDOCTYP", context.UserLanguagePref);
                        documents = appUtil.getSelectListItemsWithCode(resultDocument, false, "");
                        documents = documents.Where(a => StringUtil.equalsIgnoreCaseOr(a.Value, "HVUT", "BOSL", "SRF", "OPR", "TTL", "INS", "EDS", "POW", "CBR", "POS", "POT", "TRL", "LSC")).ToList();
                    }
                    foreach (SelectListItemVo obj in documents)
                    {
                        DataRow _drComment = _dtComment.NewRow();
                        _drComment["Comment"] = obj.Text;
                        _dtComment.Rows.Add(_drComment);
                    }
                    // The file name from getReportFileName already includes the PDF suffix and the
                    // user id. The millisecond timestamp keeps repeated runs for the same
                    // supplement from reusing a name.
                    reportPath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath + documentName;

                    string _AddressReportFilePath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath;
                    // The barcode image name includes the last vehicle id processed, when one was
                    // fetched, and a timestamp to the second.
                    string _AddressReportFileName = "InvoicevehchkList_AddressBarcode" + accountNo.ToString() + "." + _supplementDto.FltNbr.ToString() + "." + _supplementDto.SuppNbr.ToString() + "." + (_vehicleDto != null ? _vehicleDto.getVehId().ToString() : "") + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg";
                    if (_addressDtoObj != null) _drReportInfo["AddressBarcodeImage"] = appUtil.generateAddressBarcode(_addressDtoObj.JUR, temp, _AddressReportFilePath, _AddressReportFileName);
                    _dtReportInfo.Rows.Add(_drReportInfo);
                    // The layout choice must match the legend choice above: intrastate fleets use
                    // the intrastate invoice layout.
                    if (_fleetDto != null && !StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.InvoiceDocReport, ds_InvoiceDoc, "", "", reportPath, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, null, null);
                    }
                    else
                    {
                        appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.IntrastateInvoiceDocReport, ds_InvoiceDoc, "", "", reportPath, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, null, null);
                    }
                    // The PDF must be exported before it is queued for printing and before its
                    // pages are counted.
                    printReport(reportPath, AppResources.hdrInvoiceDetails, context);
                    int count = XmlFileUtility.getNoOfPagesOfPdfReport(reportPath);
                    // A count of -1 means the page count could not be read, and the total is left
                    // unchanged.
                    if (count != -1)
                    {
                        totalNoOfPages = totalNoOfPages + count;
                    }
                    // The path is recorded with the other files generated in this run, and the
                    // run's report counter is increased.
                    taCabCardFiles.Add(reportPath);
                    totReportGenerated++;
                }

                return reportPath;
            }
            catch (Exception e)
            {
                // Any failure is logged and rethrown with the method name, and the original
                // exception is kept as the inner exception.
                logger.fatal("Exception in GenerateReport.generateInvoiceDocument() from database." + e.Message, e);
                throw new Exception("Exception at GenerateReport.generateInvoiceDocument() : " + e.Message, e);
            }

            finally
            {

            }

        }
    }
}
