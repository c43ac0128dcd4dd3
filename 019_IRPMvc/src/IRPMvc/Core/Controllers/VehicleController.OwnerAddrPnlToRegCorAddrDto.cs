using System;
using System.Collections.Generic;
using Utility.Core.MVC;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;


using Microsoft.Extensions.Options;
using Microsoft.Extensions.Configuration;
using System.Collections;
using System.Reflection;
using System.Data;
using Utility.Core.Models.Permit;
using IRPMvc.Core.Util;
using System.Web;
using System.Linq;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        private static AppLogger logger = new AppLogger(typeof(VehicleController));

        #region private methods

        /// <summary>
        /// To get the physical address as well as mail address and add to the McsIrCorRegOwnerAddrDto list
        /// </summary>
        /// <param name="vehicleDetailsVM">vehicleDetailsVM</param>
        /// <returns>Address as List</returns>
        private List<McsIrCorRegOwnerAddrDto> OwnerAddrPnlToRegCorAddrDto(VehicleDetailsVM vehicleDetailsVM)
        {
            // The physical address, when present, is always added before the mailing address. If
            // both are null, the list is empty.
            List<McsIrCorRegOwnerAddrDto> mcsIrCorRegOwnerAddrDtos = new List<McsIrCorRegOwnerAddrDto>();

            if (vehicleDetailsVM.OwnerAddress != null)
            {
                // Parts are read by position: street, city, zip, then state. A missing part
                // becomes empty, and a comma inside a part moves every later field along by one.
                List<string> ownerAddrList = vehicleDetailsVM.OwnerAddress.Split(',').ToList();
                McsIrCorRegOwnerAddrDto ownerRegAddrDto = new McsIrCorRegOwnerAddrDto();
                ownerRegAddrDto.AddressType = "P";//"Physical Address
                ownerRegAddrDto.AddrLine1 = ownerAddrList.Count > 0 ? ownerAddrList[0].Trim() : string.Empty;
                ownerRegAddrDto.AddrLine2 = string.Empty; //We are not showing this in DecisionDrivenVehicle screen for Vehilce Inf tab
                ownerRegAddrDto.City = ownerAddrList.Count > 1 ? ownerAddrList[1].Trim() : string.Empty;
                ownerRegAddrDto.Zip = ownerAddrList.Count > 2 ? ownerAddrList[2].Trim() : string.Empty;
                ownerRegAddrDto.Jur = ownerAddrList.Count > 3 ? ownerAddrList[3].Trim() : string.Empty;
                // Repairs a physical address whose state was run into the city. For example, "1
                // MAIN ST,DENVERCO,80202" gives City "DENVERCO" and no Jur, so Jur becomes "CO"
                // and City "DENVER". A city shorter than 2 characters is left as it is.
                if( string.IsNullOrEmpty(ownerRegAddrDto.Jur) && ownerRegAddrDto.City.Length >= 2)//This is added for the damaged records , wherein the Jur comes as empty for the Physical Address in VehicleDetailsVm.OwnerAddress is null.So building the dto with the available details
                {
                    ownerRegAddrDto.Jur = ownerRegAddrDto.City.Substring(ownerRegAddrDto.City.Length - 2, 2);
                    ownerRegAddrDto.City = ownerRegAddrDto.City.Substring(0, ownerRegAddrDto.City.Length - 2);
                    logger.info("ownerRegAddrDto.Jur for physical address in VehicleController.OwnerAddrPnlToRegCorAddrDto is:"+ ownerRegAddrDto.Jur);
                }
                ownerRegAddrDto.CityCd = " "; //We are not showing this in DecisionDrivenVehicle screen for Vehilce Inf tab
                ownerRegAddrDto.Country = " "; //We are not showing this in DecisionDrivenVehicle screen for Vehilce Inf tab
                ownerRegAddrDto.ZipDpbc = 0; //We are not showing this in DecisionDrivenVehicle screen for Vehilce Inf tab
                ownerRegAddrDto.Cnty = " "; //We are not showing this in DecisionDrivenVehicle screen for Vehilce Inf tab
                ownerRegAddrDto.CntyCd = ""; //We are not showing this in DecisionDrivenVehicle screen for Vehilce Inf tab
                mcsIrCorRegOwnerAddrDtos.Add(ownerRegAddrDto);
            }

            if (vehicleDetailsVM.OwnerMailAddress != null)
            {
                McsIrCorRegOwnerAddrDto ownerRegAddrDto = new McsIrCorRegOwnerAddrDto();
                List<string> ownerMailAddrList = vehicleDetailsVM.OwnerMailAddress.Split(',').ToList();
                ownerRegAddrDto.AddressType = "M"; //"Mailing Address
                ownerRegAddrDto.AddrLine1 = ownerMailAddrList.Count > 0 ? ownerMailAddrList[0].Trim() : string.Empty;
                ownerRegAddrDto.AddrLine2 = string.Empty; //We are not showing this in DecisionDrivenVehicle screen for Vehilce Inf tab
                ownerRegAddrDto.City = ownerMailAddrList.Count > 1 ? ownerMailAddrList[1].Trim() : string.Empty;
                ownerRegAddrDto.Zip = ownerMailAddrList.Count > 2 ? ownerMailAddrList[2].Trim() : string.Empty;
                ownerRegAddrDto.Jur = ownerMailAddrList.Count > 3 ? ownerMailAddrList[3].Trim() : string.Empty;
                ownerRegAddrDto.CityCd = " "; //We are not showing this in DecisionDrivenVehicle screen for Vehilce Inf tab
                ownerRegAddrDto.Country = " "; //We are not showing this in DecisionDrivenVehicle screen for Vehilce Inf tab
                ownerRegAddrDto.ZipDpbc = 0; //We are not showing this in DecisionDrivenVehicle screen for Vehilce Inf tab
                ownerRegAddrDto.Cnty = " "; //We are not showing this in DecisionDrivenVehicle screen for Vehilce Inf tab
                ownerRegAddrDto.CntyCd = ""; //We are not showing this in DecisionDrivenVehicle screen for Vehilce Inf tab
                string tempJur=ownerRegAddrDto.Jur;
                string tempZip = ownerRegAddrDto.Zip;
                // Repairs a mailing address whose zip and state are swapped. For example, "PO BOX
                // 1,DENVER,CO,80202" reads Zip "CO" and Jur "80202", which fails the check, so Zip
                // becomes "80202" and Jur "CO". Zip and Jur are never null here, because each is
                // either trimmed text or empty.
                if (ownerRegAddrDto.Zip.Length < 2 || ownerRegAddrDto.Jur.Length>2)// This is added for the damaged records , wherein the Jur comes as Zip and Zip comes as Jur 
                {
                    ownerRegAddrDto.Zip = tempJur;
                    ownerRegAddrDto.Jur = tempZip;
                    logger.info("ownerRegAddrDto.Jur for mailing address in VehicleController.OwnerAddrPnlToRegCorAddrDto is:" + ownerRegAddrDto.Jur+ "and Zip is:"+ ownerRegAddrDto.Zip);
                }
                mcsIrCorRegOwnerAddrDtos.Add(ownerRegAddrDto);
            }
            return mcsIrCorRegOwnerAddrDtos;
        }


        /// <summary>
        /// The grid reads these values by position, and the first column is kept empty.
        /// PhoenixVehId fills two of the columns.
        /// </summary>
        private string[] bld(VehicleSelectionDto t) => new string[] {
            "", t.UnitNo ,
            t.Vin.ToString() ,
            t.TitleNo.ToString() ,
            t.PhoenixVehId.ToString() ,
            t.ServiceTypeDescription.ToString() ,
            t.CC_PERMANENT_F.ToString() ,
            t.VehicleId.ToString() ,
            t.PhoenixVehId.ToString(),
            _serviceUtil.getCelticEncrypted(t.VehicleId.ToString() +"#"+t.PhoenixVehId.ToString() +"#"+t.ServiceTypeInd.ToString()),
            t.ServiceTypeInd.ToString()
        };

        private object[] blg(DataRow t) => new object[] {
            "",
            t.Field<object>("ACCOUNT_NBR").ToString(),
            Convert.ToInt32(t.Field<object>("FL_NBR")).ToString("000"),
            t.Field<object>("FL_CARRIER_TYPE_IND"),
            Convert.ToInt32(t.Field<object>("FL_EXP_MM")).ToString("00") + "/" + t.Field<object>("FL_EXP_CCYY").ToString(),
            t.Field<object>("VIN_ID"),
            t.Field<object>("PLATE_NBR"),
            t.Field<object>("UNIT_NBR").ToString().Replace(" ", "&nbsp;"),
            t.Field<object>("USDOT_NBR").ToString(),
            t.Field<object>("MCSIP_LEVEL").ToString(),
            getVehilceType((t.Field<string>("VEH_STATUS_IND")??string.Empty).ToString(),( t.Field<string>("REG_STATUS_CD")??string.Empty).ToString()),
            t.Field<object>("TITLE_NBR").ToString(),
            t.Field<object>("LCS_VEHICLE_STATUS").ToString(),
            _serviceUtil.getZenleVikForUrl(Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleRegistrationDetailsEdit.ToString()+Constants.CmndStrSep +
            t.Field<object>("ACCOUNT_NBR").ToString()+Constants.CmndStrSep +
            t.Field<object>("FL_NBR").ToString()+Constants.CmndStrSep +
            t.Field<object>("Fl_EXP_CCYY") + Constants.CmndStrSep +
            t.Field<object>("SUP_NBR").ToString()+Constants.CmndStrSep +
            t.Field<object>("UNIT_NBR").ToString()+Constants.CmndStrSep +
            t.Field<object>("FL_EXP_MM").ToString()+Constants.CmndStrSep +
            t.Field<object>("VEH_ID").ToString()   ) };

        /// <summary>
        /// Field&lt;object&gt; returns null for DBNull, so an empty FL_NBR, FL_EXP_MM or SUP_NBR
        /// shows as empty text. Otherwise the value is left-padded with zeros, so 5 becomes "005"
        /// and 12 becomes "012".
        /// </summary>
        private string[] blh(DataRow x) => new String[]
        {x.Field<object>("ACCOUNT_NBR").ToString(),
        x.Field<object>("FL_NBR") != null ? x.Field<object>("FL_NBR").ToString().PadLeft(3, '0') : string.Empty,
        x.Field<object>("FL_EXP_MM") != null ? x.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0') + "/" + x.Field<object>("FL_EXP_CCYY").ToString() : string.Empty,
        x.Field<object>("SUP_NBR") != null ? x.Field<object>("SUP_NBR").ToString().PadLeft(3, '0') : string.Empty,
        x.Field<object>("VIN_ID").ToString(),
        x.Field<object>("UNIT_NBR").ToString(),
        x.Field<object>("PLATE_NBR").ToString(),
        StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(x.Field<object>("LAST_UPD_TS"))),
        x.Field<object>("CON_INVOICE_NBR").ToString(),
        x.Field<object>("CRDT_TYPE_IND").ToString(),
        x.Field<object>("CON_CRDT_M").ToString(),
        x.Field<object>("ORIG_CRDT_M").ToString(),
        _iCodeTableQueryService.getCodeTableDesc("ESCSTAT", x.Field<object>("CRDT_STATUS_IND").ToString(), webContext.UserLanguagePref)
        };

        /// <summary>
        /// Returns the PropertyInfo of each property that differs between the two records and is on
        /// the list for the type of dto1. dto2 must have a property of the same name for every
        /// property of dto1. Any other type gives an empty list.
        /// </summary>
        private IList Compare(Object dto1, Object dto2)
        {
            logger.info("Entering VehicleController.cs : Compare()");
            IList dynamicList = new ArrayList();
            var props1 = dto1.GetType().GetProperties();

            foreach (var prop1 in props1)
            {
                // object.Equals compares the boxed values, so equal strings or numbers match,
                // while reference types without their own Equals match only when they are the same
                // instance.
                if (!object.Equals(prop1.GetValue(dto1, null), dto2.GetType().GetProperty(prop1.Name).GetValue(dto2, null)))
                {
                    if (dto1 is VehicleDto)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(prop1.Name, "BodyStyleInd", "CombinedAxles", "Seats"))
                            dynamicList.Add(prop1);
                    }
                    else if (dto1 is RegistrantDto)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(prop1.Name, "UnitNo", "WeightGroupNo", "InsurancePolicyNo", "PurchaseMCad", "PurchaseDt", "FactoryPrice"))
                            dynamicList.Add(prop1);
                    }
                    else if (dto1 is VehicleSupplementDto)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(prop1.Name, "LesseeCustNo", "PurchLoc", "TaxableM", "HstSalesTypeInd", "HstNbr", "HstSellDealerNbr", "HstSellDealerOvrNbr", "HstBuyerDealerNbr", "HstBuyerDealerOvrNbr", "HstExemptionCd",
                                "ChargeReplaceVehiclePermitF", "ChargeReplaceValueStickerF", "DelReasonInd", "ExistingPlateF", "ExistingPlateNbr",
                                "NewPlateF", "CalrarioF", "CalrarioTrlF", "RalrorelSpecialTrkInd", "MfrmUpdtF", "McoF"))
                        {
                            if (StringUtil.equalsIgnoreCase(prop1.Name, "NewPlateF")) //INC001114
                            {
                                // Only a flip between N and Y counts as a change here; any other
                                // difference, such as a blank against N, is left out of the
                                // result.
                                if (((prop1.GetValue(dto1, null)?.ToString() == "N" && prop1.GetValue(dto2, null)?.ToString() == "Y") || (prop1.GetValue(dto1, null)?.ToString() == "Y" && prop1.GetValue(dto2, null)?.ToString() == "N")))
                                    dynamicList.Add(prop1);
                            }

                            else
                            {
                                if (StringUtil.equalsIgnoreCaseOr(prop1.Name, "DelReasonInd", "PurchLoc", "HstExemptionCd"))
                                {
                                    // A null in the first record against a blank in the second is
                                    // not a change. The reverse, blank first and null second,
                                    // still counts.
                                    if (prop1.GetValue(dto1, null) == null && StringUtil.isBlank(dto2.GetType().GetProperty(prop1.Name).GetValue(dto2, null).ToString()))
                                        continue;
                                }
                                if (StringUtil.equalsIgnoreCaseOr(prop1.Name, "ChargeReplaceVehiclePermitF", "ChargeReplaceValueStickerF", "ExistingPlateF"))
                                {
                                    // A flag of N in the first record against a blank in the
                                    // second is treated as unchanged, so a defaulted N does not
                                    // show as a change.
                                    if (prop1.GetValue(dto1, null)?.ToString() == "N" && StringUtil.isBlank(dto2.GetType().GetProperty(prop1.Name).GetValue(dto2, null)))
                                        continue;
                                }
                                dynamicList.Add(prop1);
                            }

                        }
                    }
                }
            }
            logger.info("Exiting VehicleController.cs : Compare()");
            return dynamicList;
        }
        #endregion

        #region Private methods
        /// <summary>
        ///  Inner class for holding required properties for fields of data
        /// </summary>
        private static class RequiredFieldsForJur
        {
            /// <summary>
            /// This is set once, when the class is first used. It is true only when the base
            /// jurisdiction is WY or CT, ignoring case.
            /// </summary>
            public static bool VehicleDetailColor = StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "WY", "CT");


        }
        #endregion
    }
}
