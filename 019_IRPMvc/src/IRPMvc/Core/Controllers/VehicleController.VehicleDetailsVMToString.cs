/*
 * Flattens a VehicleDetailsVM into one text by writing its values in a fixed order. Each value
 * passes through StringUtil.trimToEmpty, is encrypted on its own by a single DtoEncryptDecrypt
 * instance and is ended with "##". Each document value and its reference number share one slot
 * joined by ":", and the whole comment list is packed into a single slot with its own Constants
 * separators. Two slots come from the controller's bkb lookups rather than from the model, with
 * keys built from buttonPrefix and _VehicleDetailsVMHelper. The method also writes to its
 * argument, giving DomicileAddress a one-entry list when it is null.
 */
#region Using Directive

using Newtonsoft.Json;
using System.Collections.Generic;
using Utility.Core.Models.Address;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Util;

#endregion Using Directive

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    ///  VehicleController
    /// </summary>
    public partial class VehicleController : BaseController
    {
 
        #region attributes 
        /// <summary>
        /// Builds the carried-over state of the vehicle screen as one text. Each value is encrypted
        /// on its own and followed by a plain "##" separator. No field names are written, so a
        /// value is known only by its position. Adding, removing or moving any line shifts every
        /// later slot, and whatever reads this text back must change in step.
        /// </summary>
        protected string vehicleDetailsVMToString(VehicleDetailsVM vehicleDetailsVM)
        {
            // The text is handed back only at the return, so if any step throws, the caller gets
            // no partial result.
            string rtnValue = string.Empty;
            // One encryptor instance serves every field. Because each value is encrypted
            // separately and the separators are added afterwards, the separators stay readable for
            // splitting.
            DtoEncryptDecrypt objEncryptDecrypt = new DtoEncryptDecrypt();
            // The VIN is always the first slot, and no separator comes before it.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlVin)) + "##";

            // Counting from 1, the account number is slot 2. A reader finds any field by counting
            // the "##"-ended writes above it, the single comment slot included, so the slot
            // numbers in these comments shift whenever a line above them is added or removed.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.AccountNo)) + "##";
            // Flag and panel values are written with ToString, so the reading side has to parse
            // that text form back. For a bool that form is "True" or "False".
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(((vehicleDetailsVM.AmmendVehiclePnl)).ToString()) + "##";
            // Slot 4 carries the cancel button's text as data, handled in the same way as the
            // field values around it.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CancelBtnText)) + "##";
            // Slots 5 to 8 hold the four ChangeVeh values in the order plate number, system VIN,
            // unit number and VIN. Swapping two of these lines would swap the values on the
            // reading side without any error, because every slot is a plain string.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.ChangeVehPlateNo)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.ChangeVehSystemVin)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.ChangeVehUnitNo)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.ChangeVehVIN)) + "##";
            // CMVFleetType (slot 9) and FleetType (slot 10) are distinct slots, and FltType,
            // written later as slot 27, is a third, separate one.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CMVFleetType)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.FleetType)) + "##";
            // The two Calrario flags go to trimToEmpty directly with no ToString, unlike the panel
            // values in slots 3 and 13.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CalrarioDistanceFlag)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CalrarioTrailerFlag)) + "##";
            // Slot 13 writes the ToString text of CopyFromThisVehiclePnl and also passes it
            // through trimToEmpty, a step that slot 3 leaves out.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.CopyFromThisVehiclePnl).ToString())) + "##";
            // Slots 14 to 16 hold the Copy plate number, unit number and VIN, in that order.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CopyPlateNo)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CopyUnitNo)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CopyVIN)) + "##";
            // DbaName is slot 17, while LegalName comes much later as slot 45. Positions follow no
            // grouping by meaning, so match a reader by slot number, not by the neighbouring field
            // names.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.DbaName)) + "##";
            // DisableProp and DisableProperties are separate slots, 18 and 19, each written
            // whatever its content.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.DisableProp)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.DisableProperties)) + "##";
            // EnableProperties is slot 20. The other property lists, HiddenProperties,
            // NotRequiredProperties, RequiredProperties, RequiredProps and VisibleProperties, each
            // get their own slot further down.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.EnableProperties)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.error4WgtGrp)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.ExistingPlate)) + "##";
            // The expiration month and year are two adjacent slots, 23 then 24, not one combined
            // value, so each is encrypted and split on its own.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.ExpirationMonth)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.ExpirationYear)) + "##";
            // FactoryPrice and the other amounts travel as the text the model holds. No number
            // formatting is applied, so the reading side gets back what trimToEmpty returned.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.FactoryPrice)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.FleetNo)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.FltType)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.ForUpdateChk).ToString())) + "##";
            // Slots 29 to 31 carry hidden-field values. They take part in the positional layout
            // like every other slot, so none can be dropped without shifting all later slots.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.grgValidateHidden)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.hdnFuleType)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.hdnNadaMakeInfo)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.HiddenAddressString)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.HiddenProperties)) + "##";
            // HLienH1Info and HLienH2Info take slots 34 and 35, in that order.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.HLienH1Info)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.HLienH2Info)) + "##";
            // Each document value shares one slot with its reference number, joined by ":". C#
            // concatenation turns null parts into empty text, so a missing value and number give
            // ":" rather than an empty slot. For example, "A" and "123" give "A:123", and two
            // nulls give ":". A ":" inside either part makes the split ambiguous.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.HVUTForm2290 + ":" + vehicleDetailsVM.HVUTDocNumber)) + "##";
            // IrpFunction, slot 37, is written as plain text. Nothing in this method branches on
            // it, so every function value produces the same slot layout.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.IrpFunction)) + "##";
            // Slots 38 to 43 are six flags in a row, IsDisplayGrid through IsUseExistingPlate, all
            // written with ToString and then trimToEmpty.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.IsDisplayGrid).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.IsLeaseExpectedToChange).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.IsNewPlateRequired).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.IsShowUsdotAddress).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.IsTearIndicator).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.IsUseExistingPlate).ToString())) + "##";
            // LeaseContract and its reference number form slot 44. With a contract value "L" and
            // no number, the slot holds "L:".
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.LeaseContract + ":" + vehicleDetailsVM.LeaseContractDocRefNbr)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.LegalName)) + "##";
            // Slots 46 to 49 are four more document pairs in a row: bill of sale, title, insurance
            // and sales tax receipt. Each value is joined to its number by ":".
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.BillOfSale + ":" + vehicleDetailsVM.BillOfSaleDocRefNbr)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.TitleDocument + ":" + vehicleDetailsVM.TitleDocumentDocRefNbr)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.InsuranceDocument + ":" + vehicleDetailsVM.InsuranceDocumentDocRefNbr)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.SalesTaxReceipt + ":" + vehicleDetailsVM.SalesTaxReceiptDocRefNbr)) + "##";
            // NewUsedF, slot 50, starts a run of plain string slots that lasts up to PlatNo at
            // slot 67, with only OldVehicleDetailsPnl in between going through ToString.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.NewUsedF)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.NADAHdnFld)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.NoOfVehicle)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.NotRequiredProperties)) + "##";
            // The OldVeh values are split around OldVehicleDetailsPnl. Permit number, deletion
            // date and deletion reason are slots 54 to 56, and plate number, plate status, unit
            // number and VIN are slots 58 to 61.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OldVehCurrentPermitNo)) + "##";
            // OldVehDeletionDate is passed on without any date conversion, so the slot keeps the
            // model's own text form of the date.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OldVehDeletionDate)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OldVehDeletionResion)) + "##";
            // OldVehicleDetailsPnl, slot 57, is the only ToString value among the OldVeh slots.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.OldVehicleDetailsPnl).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OldVehPlateNo)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OldVehPlateStatus)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OldVehUnitNo)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OldVehVIN)) + "##";
            // OverrideReason is slot 62, and the owner name and owner ID follow as slots 63 and
            // 64.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OverrideReason)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OwnerDtlName)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OwnerDtlOwnerID)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.ownerPhyHiddenValidate)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PhxVehIdHField)) + "##";
            // PlatNo, slot 67, is separate from ExistingPlate at slot 22 and from the plate
            // numbers of the Change, Copy and OldVeh groups.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PlatNo)) + "##";
            // CountyReg and its document number make slot 68. The ":" join happens before
            // trimToEmpty, so whatever that call does applies to the joined text as a whole, not
            // to each part.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CountyReg + ":" + vehicleDetailsVM.CountyRegDocNumber)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PrevBodystyle)) + "##";
            // PrimaryDocument, slot 70, is a single value with no ":" pair, unlike the document
            // slots around it.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PrimaryDocument)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.prvDdlBodyStyle)) + "##";
            // PurchaseDate and PurchasePrice are slots 72 and 73, passed as they are with no date
            // or number conversion.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PurchaseDate)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PurchasePrice)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.RegIdHField)) + "##";
            // RequiredProperties and RequiredProps are two distinct slots, 75 and 76.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.RequiredProperties)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.RequiredProps)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.SaftyChangeDuringYear)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.SearchDataForInquiry)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.SeqNoTxt)) + "##";
            // SuppEffectiveDate, SupplementDescription and SupplementNo follow as slots 80 to 82.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.SuppEffectiveDate)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.SupplementDescription)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.SupplementNo)) + "##";
            // typeOfParameterWirhValue is slot 83, the last one before the USDOT address block.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.typeOfParameterWirhValue)) + "##";
            // Only the first USDOT change address is written. The list must hold at least one
            // entry, because it is not defaulted the way DomicileAddress is further down.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.UsDotChangeAddress[0].AddrLine1)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.UsDotChangeAddress[0].Jur)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.UsDotChangeAddress[0].County)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.UsDotChangeAddress[0].City)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.UsDotChangeAddress[0].Zip)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.UsDotChangeAddress[0].Country)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.UTSpecialTruckFlag)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CoSpecialTruck)) + "##";
            // Slots 92 to 115 are the VehDtl values, from axles to year. VehDtlVin is not among
            // them because it was written first, as slot 1.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlAxles)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlBodyStyle)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlColor)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlCombinedAxles)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlCountyPlate)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlCountyPlateType)) + "##";
            // VehDtlCountyWeight (slot 98) and VehDtlIsChangeUsdotAddress (slot 100) are the only
            // VehDtl values in this run that go through ToString.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.VehDtlCountyWeight).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlFuleType)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.VehDtlIsChangeUsdotAddress).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlMake)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlMakeCd)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlMakeOther)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlMaxDesiredWeight)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlModel)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlRestrictedPlateType)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlSafetyTin)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlSafetyUsdot)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlSeats)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlTitleJurisdiction)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlTitleNo)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlUnitNo)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlUnladenWeight)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlWeightGroupNo)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlYear)) + "##";
            // VehicleIdTxt and vehStatus, slots 116 and 117, are separate from VehicleStatus,
            // which is written near the end as slot 205.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehicleIdTxt)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.vehStatus)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.HorsePowerBuses)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.Luggage)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.SpecialOverLengthPermit).ToString())) + "##";
            // LeaseOrOwner is slot 121, and the IsLease value at slot 148 is a separate slot.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.LeaseOrOwner)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.VINOverride).ToString())) + "##";
            // GVWAdjustmentAmount and OwnerPhoneNo, slots 123 and 124, are plain strings placed
            // between ToString flags.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.GVWAdjustmentAmount)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OwnerPhoneNo)) + "##";
            // Slots 125 to 129 are the five fee override flags, CabCard, Plate, TA, Stkr and Late,
            // in that order.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.CabCardFeeOverride).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.PlateFeeOverride).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.TAFeeOverride).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.StkrFeeOverride).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.LateFeeOverride).ToString())) + "##";
            // hfVINValidated, slot 130, is carried as text. Its address counterpart
            // hfAddrValidated appears much later, as slot 183.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.hfVINValidated)) + "##";
            // VisibleDocumentCollection and VisiblePnlOverride, slots 131 and 132, go through
            // ToString, and VisibleProperties after them does not.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.VisibleDocumentCollection).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.VisiblePnlOverride).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VisibleProperties)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.ModelQueryString)) + "##";
            // NoOfDays, slot 135, is passed as text, as NoOfVehicle is at slot 52.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.NoOfDays)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CoSpecialTruck)) + "##";
            // MSRPPrice is slot 137, apart from FactoryPrice at slot 25 and PurchasePrice at slot
            // 73.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.MSRPPrice)) + "##";
            // Slots 138 to 140 are three ToString flags in a row, ending with IsFirstVehicle.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.SetEffectiveDateToPurchaseDate).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.PurchaseDateWithinSupEffMMYY).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.IsFirstVehicle).ToString())) + "##";
            // CountyStateFeeAmount, CountyPlateExpiration and CountyFee are slots 141 to 143, all
            // plain text.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CountyStateFeeAmount)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CountyPlateExpiration)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CountyFee)) + "##";
            // OverrideAdministrativeFee, slot 144, comes from the model, while the admin fee
            // button value at slot 151 is read from bkb instead.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.OverrideAdministrativeFee).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.BaseJurCreditWaiveF).ToString())) + "##";
            // Slots 146 and 147 are the last document pairs before the comment slot. Their number
            // fields are named RefNbr instead of DocRefNbr, but the ":" layout is the same.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.SafetyResponsibilityForm + ":" + vehicleDetailsVM.SafetyResponsibilityFormRefNbr)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OwnerPermissionToRegister + ":" + vehicleDetailsVM.OwnerPermissionToRegisterRefNbr)) + "##";
            // IsLease is slot 148, the last one before the comment list, which is slot 149.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.IsLease).ToString())) + "##";
            // The whole comment list shares a single "##" slot. Within it, the nine fields of one
            // comment are joined by Constants.CmndStrSep, and comments are joined by
            // Constants.CmndStrSep2, with nothing after the last comment. For two comments the
            // slot reads: the fields of the first, then CmndStrSep2, then the fields of the
            // second. Both separators must differ from "##" and from each other, or the slot
            // cannot be split back apart.
            if (vehicleDetailsVM.commentsVM1 != null)
            {
                // When commentsVM1 is set, CommentList must not be null, because it is read
                // without a check.
                for (int i = 0; i < vehicleDetailsVM.commentsVM1.CommentList.Count; i++)
                {
                    // Comment fields are also encrypted one by one, so CmndStrSep and CmndStrSep2
                    // stay readable around them.
                    rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.commentsVM1.CommentList[i].AccessLevel)) + Constants.CmndStrSep;
                    // Inside each comment the nine fields come in a fixed order, AccessLevel,
                    // ApplicationType, CmntDeleted, CommentNbr, CommentTxt, commentType,
                    // DelAllowed, LastUpdUserid and LastUpdTs. After splitting on CmndStrSep they
                    // must be mapped by index 0 to 8.
                    rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.commentsVM1.CommentList[i].ApplicationType)) + Constants.CmndStrSep;
                    // CmntDeleted, CommentNbr, DelAllowed and LastUpdTs are written through
                    // ToString, so their text is whatever their type's ToString gives. For a
                    // DateTime, that text depends on the current culture.
                    rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.commentsVM1.CommentList[i].CmntDeleted.ToString())) + Constants.CmndStrSep;
                    rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.commentsVM1.CommentList[i].CommentNbr.ToString())) + Constants.CmndStrSep;
                    rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.commentsVM1.CommentList[i].CommentTxt)) + Constants.CmndStrSep;
                    rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.commentsVM1.CommentList[i].commentType)) + Constants.CmndStrSep;
                    rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.commentsVM1.CommentList[i].DelAllowed.ToString())) + Constants.CmndStrSep;
                    rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.commentsVM1.CommentList[i].LastUpdUserid)) + Constants.CmndStrSep;
                    // The last field of a comment gets no CmndStrSep. The comment separator below,
                    // or the closing "##", ends it instead.
                    rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.commentsVM1.CommentList[i].LastUpdTs.ToString()));
                    // This test leaves out the separator after the last comment. With three
                    // comments, CmndStrSep2 is written after the first and the second only, so the
                    // slot holds three comment groups and two separators.
                    if (i < vehicleDetailsVM.commentsVM1.CommentList.Count - 1)
                    {
                        // CmndStrSep2 is appended without encryption, like CmndStrSep and "##".
                        rtnValue = rtnValue + Constants.CmndStrSep2;
                    }
                }
            }
            // This is written even when commentsVM1 is null or has no comments. The comment slot
            // is then present but empty, and every later slot keeps its position.
            rtnValue = rtnValue + "##";
            // This flag is written as "Y" or "N" and defaults to "N" when the key is absent. The
            // earlier SpecialOverLengthPermit slot is written with ToString instead, so the two
            // slots need different parsing.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(bkb.Keys.Contains("SpecialOverLengthPermit") ? (bkb[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, bool>(_VehicleDetailsVMHelper, x => x.SpecialOverLengthPermit).ToString()] ? "Y" : "N") : "N") + "##";
            // An empty value is written when the admin fee button key is absent, which keeps the
            // slot in place.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(bkb.Keys.Contains(buttonPrefix + Buttons.ButtonVehicleMaintenanceAdminFee.ToString()) ? bkb[buttonPrefix + Buttons.ButtonVehicleMaintenanceAdminFee.ToString()].ToString() : "") + "##";
            // A null fee is written as an empty value rather than skipped, so the slot count does
            // not change.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.InspectionFee == null ? string.Empty : vehicleDetailsVM.InspectionFee.ToString())) + "##";
            // The reinspection and late inspection fees follow the same null rule as
            // InspectionFee, as slots 153 and 154.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.ReinspectionFee == null ? string.Empty : vehicleDetailsVM.ReinspectionFee.ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.LateInspectionFee == null ? string.Empty : vehicleDetailsVM.LateInspectionFee.ToString())) + "##";
            // Blank original fees also collapse to an empty value, keeping the slot.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(StringUtil.isBlank(vehicleDetailsVM.OriginalInspectionFee) ? string.Empty : vehicleDetailsVM.OriginalInspectionFee.ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(StringUtil.isBlank(vehicleDetailsVM.OriginalReinspectionFee) ? string.Empty : vehicleDetailsVM.OriginalReinspectionFee.ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(StringUtil.isBlank(vehicleDetailsVM.OriginalLateInspectionFee) ? string.Empty : vehicleDetailsVM.OriginalLateInspectionFee.ToString())) + "##";
            // ParkingFee, slot 158, uses the same blank rule as the three original fees before it,
            // slots 155 to 157.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(StringUtil.isBlank(vehicleDetailsVM.ParkingFee) ? string.Empty : vehicleDetailsVM.ParkingFee.ToString())) + "##";
            // The three inspection-related override flags are slots 159 to 161, written with
            // ToString.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.InspectionFeeOverride).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.ReInspectionFeeOverride).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.LateInspectionFeeOverride).ToString())) + "##";
            // Slots 162 to 170 are nine document pairs in a row, from InspectionReport to
            // PlateReturndoc, each value joined to its number by ":".
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.InspectionReport + ":" + vehicleDetailsVM.InspectionReportFormRefNbr)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.InspectionFeeCompliance + ":" + vehicleDetailsVM.InspectionFeeComplianceFormRefNbr)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VinInspection + ":" + vehicleDetailsVM.VinInspectionDocRefNbr)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.ProofOfOwnership + ":" + vehicleDetailsVM.ProofOfOwnershipDocRefNbr)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.FederalAnnualDOTInspection + ":" + vehicleDetailsVM.FederalAnnualDOTInspectionDocRefNbr)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.InspectorQualifications + ":" + vehicleDetailsVM.InspectorQualificationsDocRefNbr)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PermitLetterForDumpTrucks + ":" + vehicleDetailsVM.PermitLetterForDumpTrucksDocRefNbr)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.SalvageInspection + ":" + vehicleDetailsVM.SalvageInspectionDocRefNbr)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PlateReturndoc + ":" + vehicleDetailsVM.PlateReturndocRefNbr)) + "##";
            // VehDtlColortxt, slot 171, is separate from VehDtlColor at slot 94.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlColortxt)) + "##";
            // Only a null list is replaced, with one blank address, so the domicile slots below
            // are still written as empty values. The new list is assigned to the model that was
            // passed in, so the caller sees it afterwards. A list that exists but is empty is not
            // replaced and fails at index 0.
            if (vehicleDetailsVM.DomicileAddress == null)
            {
                // The new address is built with its default constructor and nothing is set on it,
                // so its properties keep their default values.
                AddressVM addressVM = new AddressVM();
                vehicleDetailsVM.DomicileAddress = new List<AddressVM>();
                vehicleDetailsVM.DomicileAddress.Add(addressVM);
            }
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].AddrLine1)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].City)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].County)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].Jur)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].Zip)) + "##";
            // Country ends the first domicile group at slot 177, and CitationF follows as slot
            // 178.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].Country)) + "##";
            // CitationF goes through ToString like the other flags.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.CitationF).ToString())) + "##";
            // A null return date gives an empty value, so the slot is kept.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.plateReturnDate == null ? string.Empty : vehicleDetailsVM.plateReturnDate.ToString())) + "##";
            // These domicile fields come after CitationF and the plate return date instead of next
            // to the other domicile fields above. Keep them in this order so the positions still
            // match the reading side.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].TownShipId)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].Township)) + "##";
            // ValidAddressInd, slot 182, is read from the domicile address itself, while
            // hfAddrValidated right after it, slot 183, is read from the model.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.DomicileAddress[0].ValidAddressInd)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.hfAddrValidated)) + "##";
            // Distance, DistanceType and OperationType are slots 184 to 186.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.Distance)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.DistanceType)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OperationType)) + "##";
            // This County, slot 187, is the model's own value. It is separate from the county of
            // either address, which are slots 86 and 174.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.County)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.HighwayDistrict)) + "##";
            // This statement spans two source lines but is a single write, slot 189, joined with
            // ":" like the other pairs.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.EstimatedDistanceStatementdoc
            + ":" + vehicleDetailsVM.EstimatedDistanceStatementdocRefNbr)) + "##";
            // Slot 190 is the last document pair in the layout.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CurrentbaseStateRegdoc
            + ":" + vehicleDetailsVM.CurrentbaseStateRegdocRefNbr)) + "##";
            // Credit permits are written as three fixed groups of issue date, permit number and
            // amount, in that order, whether or not each group is filled.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PermitIssueDate1)) + "##";
            // Credit permit group 1 takes slots 191 to 193, group 2 takes 194 to 196 and group 3
            // takes 197 to 199.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PermitNo1)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CreditPermitAmount1)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PermitIssueDate2)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PermitNo2)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CreditPermitAmount2)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PermitIssueDate3)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PermitNo3)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.CreditPermitAmount3)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.PermitNo1)) + "##";
            // OwnerRin, slot 201, is written with ToString, while OwnerAddress and
            // OwnerMailAddress after it are plain strings.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.OwnerRin).ToString())) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OwnerAddress)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.OwnerMailAddress)) + "##";
            // LcsBodyType, slot 204, is separate from VehDtlBodyStyle at slot 93 and from
            // PrevBodystyle and prvDdlBodyStyle.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.LcsBodyType)) + "##";
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(vehicleDetailsVM.VehicleStatus)) + "##";
            // Cylinders is slot 206, the last. The method writes 206 "##"-ended slots in all, so a
            // split on "##" gives 207 elements.
            rtnValue = rtnValue + objEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty((vehicleDetailsVM.Cylinders).ToString())) + "##";
            // Every slot, the last one included, ends with "##". Splitting the result on "##"
            // therefore yields one extra empty element at the end; for example, "a##b##" splits
            // into "a", "b" and "".
            return rtnValue;
        }
        #endregion attributes

    }

}
