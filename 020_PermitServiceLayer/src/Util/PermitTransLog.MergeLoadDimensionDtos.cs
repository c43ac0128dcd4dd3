/*
 * Merges three versions of a permit-related record (stored, changed and original) into a
 * caller-supplied target, one field at a time, and reports whether any identifying field differs
 * between the stored and changed versions. Three independent private methods do this: one for the
 * load-dimension record, one for its history record, and one for the permit history record. Each
 * fills newDto through a separate margeData call per field and then returns a flag. The shown code
 * keeps no shared state between the methods, so they can be called in any order. The caller must
 * construct newDto before the call, because every method only sets members on it.
 */
namespace PermitServiceLayer.Util
{
    using GenUtil.Util;
    using PermitDataLayer.Dao;
    using GenServiceLayer.Util;
 
    public partial class PermitTransLog : TransLog
    {
        /// <summary>
        /// Merges one load-dimension record from three versions into newDto: the stored record, the
        /// changed record and the original record. Each field goes to margeData in that order:
        /// stored, changed, original. Returns true only when the load UID differs between the
        /// stored and changed versions. Differences in any other field never set the result. All
        /// four arguments are dereferenced without a null check, so each must be non-null or a
        /// NullReferenceException is thrown.
        /// </summary>
        private bool margePermitOdowLoadDimensionDto(GenUtil.Dto.OO.McsPermitOdowLoadDimDto dbLoadDimensionDto, GenUtil.Dto.OO.McsPermitOdowLoadDimDto transAfterLoadDimensionDto, GenUtil.Dto.OO.McsPermitOdowLoadDimDto transBeforeLoadDimensionDto, GenUtil.Dto.OO.McsPermitOdowLoadDimDto newDto)
        {
            // The flag starts false and only the key-mismatch branch below can change it. For
            // example, stored UID "A", changed UID "A" and original UID "B" return false, because
            // the original UID is never compared.
            bool ret = false;
            // The tag string is a local that starts empty on each call, so tags from an earlier
            // call never carry over into this one.
            string lockColUids = "";
            // The key check compares only the stored and changed versions; the original version
            // plays no part in the result. Keep the getter pair in this order so the comparison
            // stays stored against changed.
            if (!StringUtil.isEqual(dbLoadDimensionDto.getLoadUID(), transAfterLoadDimensionDto.getLoadUID()))
            {
                // Nothing later in the method clears the flag, so the field merges below cannot
                // turn a detected key mismatch back into false.
                ret = true;
                // Records the differing key as a bracketed column tag. If more keys were checked,
                // tags would be appended in check order, for example "[LD_UID][SEQ_NBR]".
                lockColUids += "[LD_UID]";
            }
            // The key comparison above is done on the inputs, not on newDto, so merging the UID
            // does not affect the returned flag.
            newDto.setLoadUID(this.margeData(dbLoadDimensionDto.getLoadUID(), transAfterLoadDimensionDto.getLoadUID(), transBeforeLoadDimensionDto.getLoadUID()));
            // Each margeData call gets the three values of one field only. No loop or reflection
            // walks the DTO, so a field with no line of its own here is left unset on newDto.
            newDto.setLoadCode(this.margeData(dbLoadDimensionDto.getLoadCode(), transAfterLoadDimensionDto.getLoadCode(), transBeforeLoadDimensionDto.getLoadCode()));
            // Height, length and width are separate calls with no cross-check between them, so a
            // merged record can combine values that came from different versions.
            newDto.setLoadHeight(this.margeData(dbLoadDimensionDto.getLoadHeight(), transAfterLoadDimensionDto.getLoadHeight(), transBeforeLoadDimensionDto.getLoadHeight()));
            newDto.setLoadLength(this.margeData(dbLoadDimensionDto.getLoadLength(), transAfterLoadDimensionDto.getLoadLength(), transBeforeLoadDimensionDto.getLoadLength()));
            newDto.setLoadWidth(this.margeData(dbLoadDimensionDto.getLoadWidth(), transAfterLoadDimensionDto.getLoadWidth(), transBeforeLoadDimensionDto.getLoadWidth()));
            // Every getter on a line must name the same field as its setter. If one getter were
            // swapped, the value of one field would be copied into another without any error.
            newDto.setLoadMfg(this.margeData(dbLoadDimensionDto.getLoadMfg(), transAfterLoadDimensionDto.getLoadMfg(), transBeforeLoadDimensionDto.getLoadMfg()));
            newDto.setOtherLoadType(this.margeData(dbLoadDimensionDto.getOtherLoadType(), transAfterLoadDimensionDto.getOtherLoadType(), transBeforeLoadDimensionDto.getOtherLoadType()));
            newDto.setSerialNo(this.margeData(dbLoadDimensionDto.getSerialNo(), transAfterLoadDimensionDto.getSerialNo(), transBeforeLoadDimensionDto.getSerialNo()));
            // Axle spacing, axle weight, group weight, axle count and total spacing are merged one
            // by one here. No total is recomputed from the merged parts.
            newDto.setAxleSpacing(this.margeData(dbLoadDimensionDto.getAxleSpacing(), transAfterLoadDimensionDto.getAxleSpacing(), transBeforeLoadDimensionDto.getAxleSpacing()));
            newDto.setAxleWeight(this.margeData(dbLoadDimensionDto.getAxleWeight(), transAfterLoadDimensionDto.getAxleWeight(), transBeforeLoadDimensionDto.getAxleWeight()));
            newDto.setGroupWeight(this.margeData(dbLoadDimensionDto.getGroupWeight(), transAfterLoadDimensionDto.getGroupWeight(), transBeforeLoadDimensionDto.getGroupWeight()));
            newDto.setAxles(this.margeData(dbLoadDimensionDto.getAxles(), transAfterLoadDimensionDto.getAxles(), transBeforeLoadDimensionDto.getAxles()));
            newDto.setTotalAxleSpacing(this.margeData(dbLoadDimensionDto.getTotalAxleSpacing(), transAfterLoadDimensionDto.getTotalAxleSpacing(), transBeforeLoadDimensionDto.getTotalAxleSpacing()));
            // The front and rear deck pairs (used and not used) are four separate members, and
            // each goes through the same stored, changed, original argument order.
            newDto.setFNTDeckUsed(this.margeData(dbLoadDimensionDto.getFNTDeckUsed(), transAfterLoadDimensionDto.getFNTDeckUsed(), transBeforeLoadDimensionDto.getFNTDeckUsed()));
            newDto.setFNTDeckNotUsed(this.margeData(dbLoadDimensionDto.getFNTDeckNotUsed(), transAfterLoadDimensionDto.getFNTDeckNotUsed(), transBeforeLoadDimensionDto.getFNTDeckNotUsed()));
            newDto.setRARDeckUsed(this.margeData(dbLoadDimensionDto.getRARDeckUsed(), transAfterLoadDimensionDto.getRARDeckUsed(), transBeforeLoadDimensionDto.getRARDeckUsed()));
            newDto.setRARDeckNotUsed(this.margeData(dbLoadDimensionDto.getRARDeckNotUsed(), transAfterLoadDimensionDto.getRARDeckNotUsed(), transBeforeLoadDimensionDto.getRARDeckNotUsed()));
            // The front and rear overhang values are merged on their own and are not derived from
            // the deck values above.
            newDto.setFNTOverhang(this.margeData(dbLoadDimensionDto.getFNTOverhang(), transAfterLoadDimensionDto.getFNTOverhang(), transBeforeLoadDimensionDto.getFNTOverhang()));
            newDto.setRAROverhang(this.margeData(dbLoadDimensionDto.getRAROverhang(), transAfterLoadDimensionDto.getRAROverhang(), transBeforeLoadDimensionDto.getRAROverhang()));
            // These two near-identical names are different members. Keep each getter paired with
            // its own setter when editing these lines.
            newDto.setHouseMoveLicNbr(this.margeData(dbLoadDimensionDto.getHouseMoveLicNbr(), transAfterLoadDimensionDto.getHouseMoveLicNbr(), transBeforeLoadDimensionDto.getHouseMoveLicNbr()));
            newDto.setHouseMoverLicNbr(this.margeData(dbLoadDimensionDto.getHouseMoverLicNbr(), transAfterLoadDimensionDto.getHouseMoverLicNbr(), transBeforeLoadDimensionDto.getHouseMoverLicNbr()));
            newDto.setComment(this.margeData(dbLoadDimensionDto.getComment(), transAfterLoadDimensionDto.getComment(), transBeforeLoadDimensionDto.getComment()));
            // The last-update stamp and user go through the same three-way merge as data fields,
            // so newDto does not get a fresh stamp here.
            newDto.setLastUpdTs(this.margeData(dbLoadDimensionDto.getLastUpdTs(), transAfterLoadDimensionDto.getLastUpdTs(), transBeforeLoadDimensionDto.getLastUpdTs()));
            // The user id gets its own margeData call, separate from the timestamp above. Nothing
            // here ties the two together, so each is chosen independently from its three values.
            newDto.setLastUpdUserId(this.margeData(dbLoadDimensionDto.getLastUpdUserId(), transAfterLoadDimensionDto.getLastUpdUserId(), transBeforeLoadDimensionDto.getLastUpdUserId()));
            // From here the fields are read as properties rather than through get/set methods.
            // They are merged with the same stored, changed, original argument order.
            newDto.NoOfTires = this.margeData(dbLoadDimensionDto.NoOfTires, transAfterLoadDimensionDto.NoOfTires, transBeforeLoadDimensionDto.NoOfTires);
            // Property assignments use the same call pattern as the setters above. Whatever types
            // these members have, the argument order stays stored, changed, original.
            newDto.TireRating = this.margeData(dbLoadDimensionDto.TireRating, transAfterLoadDimensionDto.TireRating, transBeforeLoadDimensionDto.TireRating);
            newDto.TireWidth = this.margeData(dbLoadDimensionDto.TireWidth, transAfterLoadDimensionDto.TireWidth, transBeforeLoadDimensionDto.TireWidth);
            // The chart and axle UIDs are merged like plain data. Neither one takes part in the
            // key check, so a difference in either leaves the result unchanged.
            newDto.LoadChartUid = this.margeData(dbLoadDimensionDto.LoadChartUid, transAfterLoadDimensionDto.LoadChartUid, transBeforeLoadDimensionDto.LoadChartUid);
            newDto.AxleUid = this.margeData(dbLoadDimensionDto.AxleUid, transAfterLoadDimensionDto.AxleUid, transBeforeLoadDimensionDto.AxleUid);
            // The office id is merged without any comparison, so a change to it alone still
            // returns false.
            newDto.OfficeId = this.margeData(dbLoadDimensionDto.OfficeId, transAfterLoadDimensionDto.OfficeId, transBeforeLoadDimensionDto.OfficeId);
            // Members ending in F are merged the same way as every other field here. The shown
            // code gives them no special handling.
            newDto.SpecialWgtF = this.margeData(dbLoadDimensionDto.SpecialWgtF, transAfterLoadDimensionDto.SpecialWgtF, transBeforeLoadDimensionDto.SpecialWgtF);
            newDto.CarrriersIdentification = this.margeData(dbLoadDimensionDto.CarrriersIdentification, transAfterLoadDimensionDto.CarrriersIdentification, transBeforeLoadDimensionDto.CarrriersIdentification);
            newDto.VceFileNbr = this.margeData(dbLoadDimensionDto.VceFileNbr, transAfterLoadDimensionDto.VceFileNbr, transBeforeLoadDimensionDto.VceFileNbr);
            newDto.UnitNbrGroup = this.margeData(dbLoadDimensionDto.UnitNbrGroup, transAfterLoadDimensionDto.UnitNbrGroup, transBeforeLoadDimensionDto.UnitNbrGroup);
            // The unit number, VIN and plate number groups are three separate members, each merged
            // by its own call.
            newDto.VinGroup = this.margeData(dbLoadDimensionDto.VinGroup, transAfterLoadDimensionDto.VinGroup, transBeforeLoadDimensionDto.VinGroup);
            newDto.PlateNbrGroup = this.margeData(dbLoadDimensionDto.PlateNbrGroup, transAfterLoadDimensionDto.PlateNbrGroup, transBeforeLoadDimensionDto.PlateNbrGroup);
            newDto.Make = this.margeData(dbLoadDimensionDto.Make, transAfterLoadDimensionDto.Make, transBeforeLoadDimensionDto.Make);
            newDto.ModelNbr = this.margeData(dbLoadDimensionDto.ModelNbr, transAfterLoadDimensionDto.ModelNbr, transBeforeLoadDimensionDto.ModelNbr);
            newDto.VceAnPermitNbr = this.margeData(dbLoadDimensionDto.VceAnPermitNbr, transAfterLoadDimensionDto.VceAnPermitNbr, transBeforeLoadDimensionDto.VceAnPermitNbr);
            newDto.LdDesc = this.margeData(dbLoadDimensionDto.LdDesc, transAfterLoadDimensionDto.LdDesc, transBeforeLoadDimensionDto.LdDesc);
            // The vehicle and trailer measurements are merged independently of the load
            // measurements set earlier. No check makes them agree.
            newDto.VehLength = this.margeData(dbLoadDimensionDto.VehLength, transAfterLoadDimensionDto.VehLength, transBeforeLoadDimensionDto.VehLength);
            newDto.TrailerWidth = this.margeData(dbLoadDimensionDto.TrailerWidth, transAfterLoadDimensionDto.TrailerWidth, transBeforeLoadDimensionDto.TrailerWidth);
            newDto.TrailerLength = this.margeData(dbLoadDimensionDto.TrailerLength, transAfterLoadDimensionDto.TrailerLength, transBeforeLoadDimensionDto.TrailerLength);
            newDto.LdWeigth = this.margeData(dbLoadDimensionDto.LdWeigth, transAfterLoadDimensionDto.LdWeigth, transBeforeLoadDimensionDto.LdWeigth);
            newDto.MfgRating = this.margeData(dbLoadDimensionDto.MfgRating, transAfterLoadDimensionDto.MfgRating, transBeforeLoadDimensionDto.MfgRating);
            newDto.BillLadingNbr = this.margeData(dbLoadDimensionDto.BillLadingNbr, transAfterLoadDimensionDto.BillLadingNbr, transBeforeLoadDimensionDto.BillLadingNbr);
            // Both the gross-weight flag and the registered gross weight are plain merges, so one
            // can come from a different version than the other.
            newDto.GrossWeightHtaF = this.margeData(dbLoadDimensionDto.GrossWeightHtaF, transAfterLoadDimensionDto.GrossWeightHtaF, transBeforeLoadDimensionDto.GrossWeightHtaF);
            newDto.RegGrossVehWeight = this.margeData(dbLoadDimensionDto.RegGrossVehWeight, transAfterLoadDimensionDto.RegGrossVehWeight, transBeforeLoadDimensionDto.RegGrossVehWeight);
            // The overall dimensions are separate members from the load height, length and width
            // above. Both sets are written to newDto.
            newDto.OverAllLength = this.margeData(dbLoadDimensionDto.OverAllLength, transAfterLoadDimensionDto.OverAllLength, transBeforeLoadDimensionDto.OverAllLength);
            newDto.OverAllWidth = this.margeData(dbLoadDimensionDto.OverAllWidth, transAfterLoadDimensionDto.OverAllWidth, transBeforeLoadDimensionDto.OverAllWidth);
            newDto.OverAllHeight = this.margeData(dbLoadDimensionDto.OverAllHeight, transAfterLoadDimensionDto.OverAllHeight, transBeforeLoadDimensionDto.OverAllHeight);
            newDto.DisassembleLoadF = this.margeData(dbLoadDimensionDto.DisassembleLoadF, transAfterLoadDimensionDto.DisassembleLoadF, transBeforeLoadDimensionDto.DisassembleLoadF);
            newDto.ElreriaCarrierF = this.margeData(dbLoadDimensionDto.ElreriaCarrierF, transAfterLoadDimensionDto.ElreriaCarrierF, transBeforeLoadDimensionDto.ElreriaCarrierF);
            newDto.IrpApportionedCabcardF = this.margeData(dbLoadDimensionDto.IrpApportionedCabcardF, transAfterLoadDimensionDto.IrpApportionedCabcardF, transBeforeLoadDimensionDto.IrpApportionedCabcardF);
            newDto.VceWeightType = this.margeData(dbLoadDimensionDto.VceWeightType, transAfterLoadDimensionDto.VceWeightType, transBeforeLoadDimensionDto.VceWeightType);
            newDto.CodeType = this.margeData(dbLoadDimensionDto.CodeType, transAfterLoadDimensionDto.CodeType, transBeforeLoadDimensionDto.CodeType);
            newDto.BoomF = this.margeData(dbLoadDimensionDto.BoomF, transAfterLoadDimensionDto.BoomF, transBeforeLoadDimensionDto.BoomF);
            newDto.CounterWgtF = this.margeData(dbLoadDimensionDto.CounterWgtF, transAfterLoadDimensionDto.CounterWgtF, transBeforeLoadDimensionDto.CounterWgtF);
            newDto.OutTriggerF = this.margeData(dbLoadDimensionDto.OutTriggerF, transAfterLoadDimensionDto.OutTriggerF, transBeforeLoadDimensionDto.OutTriggerF);
            newDto.AuxillaryWinchF = this.margeData(dbLoadDimensionDto.AuxillaryWinchF, transAfterLoadDimensionDto.AuxillaryWinchF, transBeforeLoadDimensionDto.AuxillaryWinchF);
            newDto.BoomScopedF = this.margeData(dbLoadDimensionDto.BoomScopedF, transAfterLoadDimensionDto.BoomScopedF, transBeforeLoadDimensionDto.BoomScopedF);
            // The boom-scoped flag and the boom-scoped value are distinct members, and neither
            // assignment depends on the other.
            newDto.BoomScoped = this.margeData(dbLoadDimensionDto.BoomScoped, transAfterLoadDimensionDto.BoomScoped, transBeforeLoadDimensionDto.BoomScoped);
            // The crane weight flag, location and date are merged one after another, with no check
            // that they match each other.
            newDto.CraneWgtF = this.margeData(dbLoadDimensionDto.CraneWgtF, transAfterLoadDimensionDto.CraneWgtF, transBeforeLoadDimensionDto.CraneWgtF);
            newDto.CraneWgtLoc = this.margeData(dbLoadDimensionDto.CraneWgtLoc, transAfterLoadDimensionDto.CraneWgtLoc, transBeforeLoadDimensionDto.CraneWgtLoc);
            newDto.CraneWgtDate = this.margeData(dbLoadDimensionDto.CraneWgtDate, transAfterLoadDimensionDto.CraneWgtDate, transBeforeLoadDimensionDto.CraneWgtDate);
            newDto.NbrOfAxlePwrUnit = this.margeData(dbLoadDimensionDto.NbrOfAxlePwrUnit, transAfterLoadDimensionDto.NbrOfAxlePwrUnit, transBeforeLoadDimensionDto.NbrOfAxlePwrUnit);
            // newDto is fully assigned before the return whatever the flag is, so the caller gets
            // a merged record even when the result is true.
            return ret;
        }

        /// <summary>
        /// Same three-way merge as the load-dimension version, for the load-dimension history
        /// record. Its key is the load UID plus the sequence number. Returns true if either key
        /// differs between the stored and changed versions. All four arguments must be non-null.
        /// </summary>
        private bool margePermitOdowLoadDimensionHistDto(GenUtil.Dto.OO.ODLoadDimensionHistDto dbLoadDimensionDto, GenUtil.Dto.OO.ODLoadDimensionHistDto transAfterLoadDimensionDto, GenUtil.Dto.OO.ODLoadDimensionHistDto transBeforeLoadDimensionDto, GenUtil.Dto.OO.ODLoadDimensionHistDto newDto)
        {
            // The flag starts false and can only be set by the two key checks. For example, stored
            // UID "A" with sequence "1" against changed UID "A" with sequence "2" returns true.
            bool ret = false;
            // This string is local and starts empty, so each call builds its own tag list from
            // nothing.
            string lockColUids = "";
            // Both key checks run even after the first one fails, so the tag string lists every
            // differing key. For example, both keys differing gives "[LD_UID][SEQ_NBR]" and the
            // result is true.
            if (!StringUtil.isEqual(dbLoadDimensionDto.getLoadUID(), transAfterLoadDimensionDto.getLoadUID()))
            {
                // Setting the flag here does not skip the sequence check below, because both
                // checks are plain if statements with no early return.
                ret = true;
                lockColUids += "[LD_UID]";
            }
            // The sequence number is compared with StringUtil.isEqual, as the load UID is, so it
            // is compared in the same way as the other key.
            if (!StringUtil.isEqual(dbLoadDimensionDto.getSeqNo(), transAfterLoadDimensionDto.getSeqNo()))
            {
                // Matching load UIDs do not prevent this branch from setting the flag. Either key
                // differing is enough to return true.
                ret = true;
                lockColUids += "[SEQ_NBR]";
            }
            // The sequence number is merged before the load UID here, unlike the key check order.
            // Each setter is independent, so the order of these assignments does not change
            // newDto.
            newDto.setSeqNo(this.margeData(dbLoadDimensionDto.getSeqNo(), transAfterLoadDimensionDto.getSeqNo(), transBeforeLoadDimensionDto.getSeqNo()));
            // The load UID is merged no matter what the key check found, so newDto receives a
            // value for it in every case.
            newDto.setLoadUID(this.margeData(dbLoadDimensionDto.getLoadUID(), transAfterLoadDimensionDto.getLoadUID(), transBeforeLoadDimensionDto.getLoadUID()));
            // From here on, the field list follows the load-dimension merge in the same order,
            // which lets the two methods be compared line by line.
            newDto.setLoadCode(this.margeData(dbLoadDimensionDto.getLoadCode(), transAfterLoadDimensionDto.getLoadCode(), transBeforeLoadDimensionDto.getLoadCode()));
            newDto.setLoadHeight(this.margeData(dbLoadDimensionDto.getLoadHeight(), transAfterLoadDimensionDto.getLoadHeight(), transBeforeLoadDimensionDto.getLoadHeight()));
            newDto.setLoadLength(this.margeData(dbLoadDimensionDto.getLoadLength(), transAfterLoadDimensionDto.getLoadLength(), transBeforeLoadDimensionDto.getLoadLength()));
            newDto.setLoadWidth(this.margeData(dbLoadDimensionDto.getLoadWidth(), transAfterLoadDimensionDto.getLoadWidth(), transBeforeLoadDimensionDto.getLoadWidth()));
            newDto.setLoadMfg(this.margeData(dbLoadDimensionDto.getLoadMfg(), transAfterLoadDimensionDto.getLoadMfg(), transBeforeLoadDimensionDto.getLoadMfg()));
            newDto.setOtherLoadType(this.margeData(dbLoadDimensionDto.getOtherLoadType(), transAfterLoadDimensionDto.getOtherLoadType(), transBeforeLoadDimensionDto.getOtherLoadType()));
            // The serial number is an ordinary merged field here, not part of the key, so a change
            // to it does not affect the result.
            newDto.setSerialNo(this.margeData(dbLoadDimensionDto.getSerialNo(), transAfterLoadDimensionDto.getSerialNo(), transBeforeLoadDimensionDto.getSerialNo()));
            newDto.setAxleSpacing(this.margeData(dbLoadDimensionDto.getAxleSpacing(), transAfterLoadDimensionDto.getAxleSpacing(), transBeforeLoadDimensionDto.getAxleSpacing()));
            newDto.setAxleWeight(this.margeData(dbLoadDimensionDto.getAxleWeight(), transAfterLoadDimensionDto.getAxleWeight(), transBeforeLoadDimensionDto.getAxleWeight()));
            newDto.setGroupWeight(this.margeData(dbLoadDimensionDto.getGroupWeight(), transAfterLoadDimensionDto.getGroupWeight(), transBeforeLoadDimensionDto.getGroupWeight()));
            newDto.setAxles(this.margeData(dbLoadDimensionDto.getAxles(), transAfterLoadDimensionDto.getAxles(), transBeforeLoadDimensionDto.getAxles()));
            newDto.setTotalAxleSpacing(this.margeData(dbLoadDimensionDto.getTotalAxleSpacing(), transAfterLoadDimensionDto.getTotalAxleSpacing(), transBeforeLoadDimensionDto.getTotalAxleSpacing()));
            newDto.setFNTDeckUsed(this.margeData(dbLoadDimensionDto.getFNTDeckUsed(), transAfterLoadDimensionDto.getFNTDeckUsed(), transBeforeLoadDimensionDto.getFNTDeckUsed()));
            newDto.setFNTDeckNotUsed(this.margeData(dbLoadDimensionDto.getFNTDeckNotUsed(), transAfterLoadDimensionDto.getFNTDeckNotUsed(), transBeforeLoadDimensionDto.getFNTDeckNotUsed()));
            newDto.setRARDeckUsed(this.margeData(dbLoadDimensionDto.getRARDeckUsed(), transAfterLoadDimensionDto.getRARDeckUsed(), transBeforeLoadDimensionDto.getRARDeckUsed()));
            newDto.setRARDeckNotUsed(this.margeData(dbLoadDimensionDto.getRARDeckNotUsed(), transAfterLoadDimensionDto.getRARDeckNotUsed(), transBeforeLoadDimensionDto.getRARDeckNotUsed()));
            // The overhang and deck values are merged as separate members, just as in the
            // load-dimension merge.
            newDto.setFNTOverhang(this.margeData(dbLoadDimensionDto.getFNTOverhang(), transAfterLoadDimensionDto.getFNTOverhang(), transBeforeLoadDimensionDto.getFNTOverhang()));
            newDto.setRAROverhang(this.margeData(dbLoadDimensionDto.getRAROverhang(), transAfterLoadDimensionDto.getRAROverhang(), transBeforeLoadDimensionDto.getRAROverhang()));
            newDto.setHouseMoveLicNbr(this.margeData(dbLoadDimensionDto.getHouseMoveLicNbr(), transAfterLoadDimensionDto.getHouseMoveLicNbr(), transBeforeLoadDimensionDto.getHouseMoveLicNbr()));
            newDto.setHouseMoverLicNbr(this.margeData(dbLoadDimensionDto.getHouseMoverLicNbr(), transAfterLoadDimensionDto.getHouseMoverLicNbr(), transBeforeLoadDimensionDto.getHouseMoverLicNbr()));
            // The comment text is merged like any other field, with no concatenation of the three
            // versions.
            newDto.setComment(this.margeData(dbLoadDimensionDto.getComment(), transAfterLoadDimensionDto.getComment(), transBeforeLoadDimensionDto.getComment()));
            // As in the load-dimension merge, the audit fields are merged rather than restamped.
            newDto.setLastUpdTs(this.margeData(dbLoadDimensionDto.getLastUpdTs(), transAfterLoadDimensionDto.getLastUpdTs(), transBeforeLoadDimensionDto.getLastUpdTs()));
            // The user id is merged separately from the timestamp above, so the two may come from
            // different versions.
            newDto.setLastUpdUserId(this.margeData(dbLoadDimensionDto.getLastUpdUserId(), transAfterLoadDimensionDto.getLastUpdUserId(), transBeforeLoadDimensionDto.getLastUpdUserId()));
            // The property-style fields from here on mirror those merged for the load-dimension
            // record one for one. A field added there would need the same line here, or the
            // history copy would leave it unset.
            newDto.NoOfTires = this.margeData(dbLoadDimensionDto.NoOfTires, transAfterLoadDimensionDto.NoOfTires, transBeforeLoadDimensionDto.NoOfTires);
            newDto.TireRating = this.margeData(dbLoadDimensionDto.TireRating, transAfterLoadDimensionDto.TireRating, transBeforeLoadDimensionDto.TireRating);
            // The tire fields are merged independently of one another.
            newDto.TireWidth = this.margeData(dbLoadDimensionDto.TireWidth, transAfterLoadDimensionDto.TireWidth, transBeforeLoadDimensionDto.TireWidth);
            newDto.LoadChartUid = this.margeData(dbLoadDimensionDto.LoadChartUid, transAfterLoadDimensionDto.LoadChartUid, transBeforeLoadDimensionDto.LoadChartUid);
            newDto.AxleUid = this.margeData(dbLoadDimensionDto.AxleUid, transAfterLoadDimensionDto.AxleUid, transBeforeLoadDimensionDto.AxleUid);
            // The office id is merged here without a key check, as in the load-dimension merge.
            newDto.OfficeId = this.margeData(dbLoadDimensionDto.OfficeId, transAfterLoadDimensionDto.OfficeId, transBeforeLoadDimensionDto.OfficeId);
            newDto.SpecialWgtF = this.margeData(dbLoadDimensionDto.SpecialWgtF, transAfterLoadDimensionDto.SpecialWgtF, transBeforeLoadDimensionDto.SpecialWgtF);
            newDto.CarrriersIdentification = this.margeData(dbLoadDimensionDto.CarrriersIdentification, transAfterLoadDimensionDto.CarrriersIdentification, transBeforeLoadDimensionDto.CarrriersIdentification);
            newDto.VceFileNbr = this.margeData(dbLoadDimensionDto.VceFileNbr, transAfterLoadDimensionDto.VceFileNbr, transBeforeLoadDimensionDto.VceFileNbr);
            newDto.UnitNbrGroup = this.margeData(dbLoadDimensionDto.UnitNbrGroup, transAfterLoadDimensionDto.UnitNbrGroup, transBeforeLoadDimensionDto.UnitNbrGroup);
            newDto.VinGroup = this.margeData(dbLoadDimensionDto.VinGroup, transAfterLoadDimensionDto.VinGroup, transBeforeLoadDimensionDto.VinGroup);
            newDto.PlateNbrGroup = this.margeData(dbLoadDimensionDto.PlateNbrGroup, transAfterLoadDimensionDto.PlateNbrGroup, transBeforeLoadDimensionDto.PlateNbrGroup);
            newDto.Make = this.margeData(dbLoadDimensionDto.Make, transAfterLoadDimensionDto.Make, transBeforeLoadDimensionDto.Make);
            newDto.ModelNbr = this.margeData(dbLoadDimensionDto.ModelNbr, transAfterLoadDimensionDto.ModelNbr, transBeforeLoadDimensionDto.ModelNbr);
            newDto.VceAnPermitNbr = this.margeData(dbLoadDimensionDto.VceAnPermitNbr, transAfterLoadDimensionDto.VceAnPermitNbr, transBeforeLoadDimensionDto.VceAnPermitNbr);
            newDto.LdDesc = this.margeData(dbLoadDimensionDto.LdDesc, transAfterLoadDimensionDto.LdDesc, transBeforeLoadDimensionDto.LdDesc);
            // The vehicle and trailer sizes follow the same three-way pattern, with no cross-field
            // validation.
            newDto.VehLength = this.margeData(dbLoadDimensionDto.VehLength, transAfterLoadDimensionDto.VehLength, transBeforeLoadDimensionDto.VehLength);
            newDto.TrailerWidth = this.margeData(dbLoadDimensionDto.TrailerWidth, transAfterLoadDimensionDto.TrailerWidth, transBeforeLoadDimensionDto.TrailerWidth);
            newDto.TrailerLength = this.margeData(dbLoadDimensionDto.TrailerLength, transAfterLoadDimensionDto.TrailerLength, transBeforeLoadDimensionDto.TrailerLength);
            newDto.LdWeigth = this.margeData(dbLoadDimensionDto.LdWeigth, transAfterLoadDimensionDto.LdWeigth, transBeforeLoadDimensionDto.LdWeigth);
            newDto.MfgRating = this.margeData(dbLoadDimensionDto.MfgRating, transAfterLoadDimensionDto.MfgRating, transBeforeLoadDimensionDto.MfgRating);
            newDto.BillLadingNbr = this.margeData(dbLoadDimensionDto.BillLadingNbr, transAfterLoadDimensionDto.BillLadingNbr, transBeforeLoadDimensionDto.BillLadingNbr);
            newDto.GrossWeightHtaF = this.margeData(dbLoadDimensionDto.GrossWeightHtaF, transAfterLoadDimensionDto.GrossWeightHtaF, transBeforeLoadDimensionDto.GrossWeightHtaF);
            newDto.RegGrossVehWeight = this.margeData(dbLoadDimensionDto.RegGrossVehWeight, transAfterLoadDimensionDto.RegGrossVehWeight, transBeforeLoadDimensionDto.RegGrossVehWeight);
            newDto.OverAllLength = this.margeData(dbLoadDimensionDto.OverAllLength, transAfterLoadDimensionDto.OverAllLength, transBeforeLoadDimensionDto.OverAllLength);
            newDto.OverAllWidth = this.margeData(dbLoadDimensionDto.OverAllWidth, transAfterLoadDimensionDto.OverAllWidth, transBeforeLoadDimensionDto.OverAllWidth);
            newDto.OverAllHeight = this.margeData(dbLoadDimensionDto.OverAllHeight, transAfterLoadDimensionDto.OverAllHeight, transBeforeLoadDimensionDto.OverAllHeight);
            // The flag members in this run are merged one per line, each through its own margeData
            // call.
            newDto.DisassembleLoadF = this.margeData(dbLoadDimensionDto.DisassembleLoadF, transAfterLoadDimensionDto.DisassembleLoadF, transBeforeLoadDimensionDto.DisassembleLoadF);
            newDto.ElreriaCarrierF = this.margeData(dbLoadDimensionDto.ElreriaCarrierF, transAfterLoadDimensionDto.ElreriaCarrierF, transBeforeLoadDimensionDto.ElreriaCarrierF);
            newDto.IrpApportionedCabcardF = this.margeData(dbLoadDimensionDto.IrpApportionedCabcardF, transAfterLoadDimensionDto.IrpApportionedCabcardF, transBeforeLoadDimensionDto.IrpApportionedCabcardF);
            newDto.VceWeightType = this.margeData(dbLoadDimensionDto.VceWeightType, transAfterLoadDimensionDto.VceWeightType, transBeforeLoadDimensionDto.VceWeightType);
            newDto.CodeType = this.margeData(dbLoadDimensionDto.CodeType, transAfterLoadDimensionDto.CodeType, transBeforeLoadDimensionDto.CodeType);
            newDto.BoomF = this.margeData(dbLoadDimensionDto.BoomF, transAfterLoadDimensionDto.BoomF, transBeforeLoadDimensionDto.BoomF);
            newDto.CounterWgtF = this.margeData(dbLoadDimensionDto.CounterWgtF, transAfterLoadDimensionDto.CounterWgtF, transBeforeLoadDimensionDto.CounterWgtF);
            newDto.OutTriggerF = this.margeData(dbLoadDimensionDto.OutTriggerF, transAfterLoadDimensionDto.OutTriggerF, transBeforeLoadDimensionDto.OutTriggerF);
            newDto.AuxillaryWinchF = this.margeData(dbLoadDimensionDto.AuxillaryWinchF, transAfterLoadDimensionDto.AuxillaryWinchF, transBeforeLoadDimensionDto.AuxillaryWinchF);
            newDto.BoomScopedF = this.margeData(dbLoadDimensionDto.BoomScopedF, transAfterLoadDimensionDto.BoomScopedF, transBeforeLoadDimensionDto.BoomScopedF);
            newDto.BoomScoped = this.margeData(dbLoadDimensionDto.BoomScoped, transAfterLoadDimensionDto.BoomScoped, transBeforeLoadDimensionDto.BoomScoped);
            newDto.CraneWgtF = this.margeData(dbLoadDimensionDto.CraneWgtF, transAfterLoadDimensionDto.CraneWgtF, transBeforeLoadDimensionDto.CraneWgtF);
            // The crane weight location and date get no special treatment in the merge.
            newDto.CraneWgtLoc = this.margeData(dbLoadDimensionDto.CraneWgtLoc, transAfterLoadDimensionDto.CraneWgtLoc, transBeforeLoadDimensionDto.CraneWgtLoc);
            newDto.CraneWgtDate = this.margeData(dbLoadDimensionDto.CraneWgtDate, transAfterLoadDimensionDto.CraneWgtDate, transBeforeLoadDimensionDto.CraneWgtDate);
            newDto.NbrOfAxlePwrUnit = this.margeData(dbLoadDimensionDto.NbrOfAxlePwrUnit, transAfterLoadDimensionDto.NbrOfAxlePwrUnit, transBeforeLoadDimensionDto.NbrOfAxlePwrUnit);
            // As in the load-dimension merge, newDto is fully assigned before this return whatever
            // the flag holds.
            return ret;
        }

        /// <summary>
        /// Merges a permit history record from the stored, changed and original versions into
        /// newDto. The identifying fields are the account number, permit code, permit year and
        /// sequence number. Returns true if any of them differs between the stored and changed
        /// versions. The account UID and status are merged but never affect the result. All four
        /// arguments must be non-null.
        /// </summary>
        private bool margePermitOdowHistDto(GenUtil.Dto.OO.ODPermitHistDto dbPermitHistDto, GenUtil.Dto.OO.ODPermitHistDto transAfterPermitHistDto, GenUtil.Dto.OO.ODPermitHistDto transBeforePermitHistDto, GenUtil.Dto.OO.ODPermitHistDto newDto)
        {
            // The flag starts false and can only be set by the four key checks below. None of them
            // sets it back to false.
            bool ret = false;
            // This local tag string starts empty on every call.
            string lockColUids = "";
            // Each key is checked right before it is merged. The check reads only the input
            // records, so it gives the same result whether it runs before or after the setter.
            if (!StringUtil.isEqual(dbPermitHistDto.getAccountNbr(), transAfterPermitHistDto.getAccountNbr()))
            {
                ret = true;
                lockColUids += "[ACCOUNT_NBR]";
            }
            // The account number is merged even when the check above found a difference, so newDto
            // always receives a value.
            newDto.setAccountNbr(this.margeData(dbPermitHistDto.getAccountNbr(), transAfterPermitHistDto.getAccountNbr(), transBeforePermitHistDto.getAccountNbr()));
            // A mismatch in any one key is enough to return true; later matches never reset the
            // flag to false.
            if (!StringUtil.isEqual(dbPermitHistDto.getPermitCD(), transAfterPermitHistDto.getPermitCD()))
            {
                // A permit code mismatch sets the flag even when the account numbers matched.
                ret = true;
                lockColUids += "[PERMIT_CD]";
            }
            // The permit code merge, like the others, runs whatever the check result was.
            newDto.setPermitCD(this.margeData(dbPermitHistDto.getPermitCD(), transAfterPermitHistDto.getPermitCD(), transBeforePermitHistDto.getPermitCD()));
            // The permit year is compared the same way as the other keys, and that check runs even
            // if an earlier key already differed.
            if (!StringUtil.isEqual(dbPermitHistDto.getPermitCCYY(), transAfterPermitHistDto.getPermitCCYY()))
            {
                ret = true;
                // Tags accumulate in check order. For example, a differing account number and
                // sequence number give "[ACCOUNT_NBR][SEQ_NBR]".
                lockColUids += "[PERMIT_CCYY]";
            }
            newDto.setPermitCCYY(this.margeData(dbPermitHistDto.getPermitCCYY(), transAfterPermitHistDto.getPermitCCYY(), transBeforePermitHistDto.getPermitCCYY()));
            // The sequence number is the last key compared. For example, a record that differs
            // only here still returns true.
            if (!StringUtil.isEqual(dbPermitHistDto.getSeqNbr(), transAfterPermitHistDto.getSeqNbr()))
            {
                // The flag stays true from here, since the merges below never write to it.
                ret = true;
                lockColUids += "[SEQ_NBR]";
            }
            newDto.setSeqNbr(this.margeData(dbPermitHistDto.getSeqNbr(), transAfterPermitHistDto.getSeqNbr(), transBeforePermitHistDto.getSeqNbr()));
            // The account UID is merged without a key check, so a change to it alone leaves the
            // result false.
            newDto.setAccUID(this.margeData(dbPermitHistDto.getAccUID(), transAfterPermitHistDto.getAccUID(), transBeforePermitHistDto.getAccUID()));
            // The status is merged without a key check. For example, all four keys equal with only
            // the status changed returns false.
            newDto.setPermitStatus(this.margeData(dbPermitHistDto.getPermitStatus(), transAfterPermitHistDto.getPermitStatus(), transBeforePermitHistDto.getPermitStatus()));
            // The audit fields are merged last and follow the same three-way rule, so newDto keeps
            // whichever stamp margeData selects rather than a new one.
            newDto.setLastUpdTs(this.margeData(dbPermitHistDto.getLastUpdTs(), transAfterPermitHistDto.getLastUpdTs(), transBeforePermitHistDto.getLastUpdTs()));
            // The user id is merged in its own call, separate from the timestamp above.
            newDto.setLastUpdUserId(this.margeData(dbPermitHistDto.getLastUpdUserId(), transAfterPermitHistDto.getLastUpdUserId(), transBeforePermitHistDto.getLastUpdUserId()));
            // The return value reflects only the four key checks. newDto has been filled in both
            // cases.
            return ret;
        }
    }
}
