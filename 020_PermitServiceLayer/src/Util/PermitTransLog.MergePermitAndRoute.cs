/*
 * Builds one combined record from three versions of the same row: the database copy, the
 * transaction's after image and its before image. There are methods for permit, route, supplement
 * and saved-route-trip records. Each method takes the three source DTOs plus a target DTO supplied
 * by the caller. It fills the target field by field with the result of margeData, or mergeData for
 * a few supplement fields, always passing the database, after and before values in that order.
 * Only the target is assigned to, and any of its fields not listed keep whatever the caller put
 * there. Each method returns a bool that the supplement and saved-route-trip methods raise when
 * chosen key fields differ between the database and after images.
 */
using GenUtil.Util;
using GenServiceLayer.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;

namespace PermitServiceLayer.Util {
    public partial class PermitTransLog : TransLog
    {

        /// <summary>
        /// Fills newDto with one margeData result per permit field, each drawn from the database,
        /// after and before permits in that order. All four arguments are dereferenced, starting
        /// with dbPermitDto on the first line, so a null in any of them throws a
        /// NullReferenceException before anything is written. Each field is handled by its own
        /// call, so the outcome for one field never depends on another. A field added to
        /// ODPermitDto is left as newDto already held it until a matching line is added here.
        /// </summary>
        private bool margePermitOdowDto(ODPermitDto dbPermitDto, ODPermitDto transAfterPermitDto, ODPermitDto transBeforePermitDto, ODPermitDto newDto)
        {
            // Nothing in this method assigns the flag again, so callers of the permit merge
            // receive the value set here.
            bool isMarged = false;
            // The argument order of database value, after value and then before value is the same
            // on every line in this file, and margeData relies on position. Swapping two arguments
            // on one line would silently change how that single field is resolved.
            newDto.setAccountNbr(margeData(dbPermitDto.getAccountNbr(), transAfterPermitDto.getAccountNbr(), transBeforePermitDto.getAccountNbr()));
            newDto.setPermitCD(margeData(dbPermitDto.getPermitCD(), transAfterPermitDto.getPermitCD(), transBeforePermitDto.getPermitCD()));
            newDto.setPermitCCYY(margeData(dbPermitDto.getPermitCCYY(), transAfterPermitDto.getPermitCCYY(), transBeforePermitDto.getPermitCCYY()));
            newDto.setSeqNbr(margeData(dbPermitDto.getSeqNbr(), transAfterPermitDto.getSeqNbr(), transBeforePermitDto.getSeqNbr()));
            newDto.setAccUID(margeData(dbPermitDto.getAccUID(), transAfterPermitDto.getAccUID(), transBeforePermitDto.getAccUID()));
            // Timestamp and date fields go through the same margeData call as text and code
            // fields. Whatever overload matches the getter's type decides how these values are
            // compared.
            newDto.setPermitIssueTS(margeData(dbPermitDto.getPermitIssueTS(), transAfterPermitDto.getPermitIssueTS(), transBeforePermitDto.getPermitIssueTS()));
            newDto.setPermitEffDT(margeData(dbPermitDto.getPermitEffDT(), transAfterPermitDto.getPermitEffDT(), transBeforePermitDto.getPermitEffDT()));
            newDto.setPermitExpDT(margeData(dbPermitDto.getPermitExpDT(), transAfterPermitDto.getPermitExpDT(), transBeforePermitDto.getPermitExpDT()));
            newDto.setPermitStatus(margeData(dbPermitDto.getPermitStatus(), transAfterPermitDto.getPermitStatus(), transBeforePermitDto.getPermitStatus()));
            newDto.setPermitStatusDT(margeData(dbPermitDto.getPermitStatusDT(), transAfterPermitDto.getPermitStatusDT(), transBeforePermitDto.getPermitStatusDT()));
            newDto.setRequesterName(margeData(dbPermitDto.getRequesterName(), transAfterPermitDto.getRequesterName(), transBeforePermitDto.getRequesterName()));
            newDto.setRequesterNbr(margeData(dbPermitDto.getRequesterNbr(), transAfterPermitDto.getRequesterNbr(), transBeforePermitDto.getRequesterNbr()));
            newDto.setRequestDt(margeData(dbPermitDto.getRequestDt(), transAfterPermitDto.getRequestDt(), transBeforePermitDto.getRequestDt()));
            newDto.setRequestType(margeData(dbPermitDto.getRequestType(), transAfterPermitDto.getRequestType(), transBeforePermitDto.getRequestType()));
            newDto.setGrossWGT(margeData(dbPermitDto.getGrossWGT(), transAfterPermitDto.getGrossWGT(), transBeforePermitDto.getGrossWGT()));
            newDto.setTotalAxles(margeData(dbPermitDto.getTotalAxles(), transAfterPermitDto.getTotalAxles(), transBeforePermitDto.getTotalAxles()));
            newDto.setEscortF(margeData(dbPermitDto.getEscortF(), transAfterPermitDto.getEscortF(), transBeforePermitDto.getEscortF()));
            newDto.setIssueTo(margeData(dbPermitDto.getIssueTo(), transAfterPermitDto.getIssueTo(), transBeforePermitDto.getIssueTo()));
            newDto.setIssueToLimit(margeData(dbPermitDto.getIssueToLimit(), transAfterPermitDto.getIssueToLimit(), transBeforePermitDto.getIssueToLimit()));
            newDto.setRoutingReqF(margeData(dbPermitDto.getRoutingReqF(), transAfterPermitDto.getRoutingReqF(), transBeforePermitDto.getRoutingReqF()));
            newDto.setIsConsecutiveDays(margeData(dbPermitDto.getIsConsecutiveDays(), transAfterPermitDto.getIsConsecutiveDays(), transBeforePermitDto.getIsConsecutiveDays()));
            newDto.setSafetyUsdot(margeData(dbPermitDto.getSafetyUsdot(), transAfterPermitDto.getSafetyUsdot(), transBeforePermitDto.getSafetyUsdot()));
            newDto.setLessorName(margeData(dbPermitDto.getLessorName(), transAfterPermitDto.getLessorName(), transBeforePermitDto.getLessorName()));
            // Audit fields such as the create and last-update timestamp and user are merged like
            // data fields, not stamped afresh. The target therefore carries whichever audit values
            // margeData picks from the three images.
            newDto.setCreateTS(margeData(dbPermitDto.getCreateTS(), transAfterPermitDto.getCreateTS(), transBeforePermitDto.getCreateTS()));
            newDto.setCreateUserId(margeData(dbPermitDto.getCreateUserId(), transAfterPermitDto.getCreateUserId(), transBeforePermitDto.getCreateUserId()));
            newDto.setLastUpdTs(margeData(dbPermitDto.getLastUpdTs(), transAfterPermitDto.getLastUpdTs(), transBeforePermitDto.getLastUpdTs()));
            newDto.setLastUpdUserId(margeData(dbPermitDto.getLastUpdUserId(), transAfterPermitDto.getLastUpdUserId(), transBeforePermitDto.getLastUpdUserId()));
            // From here on the permit DTO exposes its fields as properties instead of get/set
            // pairs. The merge is the same: each property is assigned the margeData result of the
            // three source properties.
            newDto.OfficeId = margeData(dbPermitDto.OfficeId, transAfterPermitDto.OfficeId, transBeforePermitDto.OfficeId);
            newDto.IdenticalPermits = margeData(dbPermitDto.IdenticalPermits, transAfterPermitDto.IdenticalPermits, transBeforePermitDto.IdenticalPermits);
            newDto.BilingualF = margeData(dbPermitDto.BilingualF, transAfterPermitDto.BilingualF, transBeforePermitDto.BilingualF);
            newDto.MailingAddrUid = margeData(dbPermitDto.MailingAddrUid, transAfterPermitDto.MailingAddrUid, transBeforePermitDto.MailingAddrUid);
            newDto.ExemptionCode = margeData(dbPermitDto.ExemptionCode, transAfterPermitDto.ExemptionCode, transBeforePermitDto.ExemptionCode);
            newDto.FarmPltVehF = margeData(dbPermitDto.FarmPltVehF, transAfterPermitDto.FarmPltVehF, transBeforePermitDto.FarmPltVehF);
            newDto.SrvcLocation = margeData(dbPermitDto.SrvcLocation, transAfterPermitDto.SrvcLocation, transBeforePermitDto.SrvcLocation);
            newDto.PermitAppStatus = margeData(dbPermitDto.PermitAppStatus, transAfterPermitDto.PermitAppStatus, transBeforePermitDto.PermitAppStatus);
            newDto.AppStatusDate = margeData(dbPermitDto.AppStatusDate, transAfterPermitDto.AppStatusDate, transBeforePermitDto.AppStatusDate);
            newDto.OriginalApplicationF = margeData(dbPermitDto.OriginalApplicationF, transAfterPermitDto.OriginalApplicationF, transBeforePermitDto.OriginalApplicationF);
            newDto.EvaluationOnlyF = margeData(dbPermitDto.EvaluationOnlyF, transAfterPermitDto.EvaluationOnlyF, transBeforePermitDto.EvaluationOnlyF);
            newDto.SuppNbr = margeData(dbPermitDto.SuppNbr, transAfterPermitDto.SuppNbr, transBeforePermitDto.SuppNbr);
            newDto.WeekendTravelF = margeData(dbPermitDto.WeekendTravelF, transAfterPermitDto.WeekendTravelF, transBeforePermitDto.WeekendTravelF);
            // The second and third effective/expiry date pairs are each resolved by separate
            // calls. Nothing in this method checks that the chosen effective and expiry dates of a
            // pair belong together.
            newDto.PermitEffDt2 = margeData(dbPermitDto.PermitEffDt2, transAfterPermitDto.PermitEffDt2, transBeforePermitDto.PermitEffDt2);
            newDto.PermitExpDt2 = margeData(dbPermitDto.PermitExpDt2, transAfterPermitDto.PermitExpDt2, transBeforePermitDto.PermitExpDt2);
            newDto.PermitMm = margeData(dbPermitDto.PermitMm, transAfterPermitDto.PermitMm, transBeforePermitDto.PermitMm);
            newDto.ContactUid = margeData(dbPermitDto.ContactUid, transAfterPermitDto.ContactUid, transBeforePermitDto.ContactUid);
            newDto.SrvcProviderMailingAddF = margeData(dbPermitDto.SrvcProviderMailingAddF, transAfterPermitDto.SrvcProviderMailingAddF, transBeforePermitDto.SrvcProviderMailingAddF);
            newDto.PermitEffDt3 = margeData(dbPermitDto.PermitEffDt3, transAfterPermitDto.PermitEffDt3, transBeforePermitDto.PermitEffDt3);
            newDto.PermitExpDt3 = margeData(dbPermitDto.PermitExpDt3, transAfterPermitDto.PermitExpDt3, transBeforePermitDto.PermitExpDt3);

            // Returns the flag unchanged from its initial value, since no comparison is made in
            // the permit merge.
            return isMarged;
        }
        /// <summary>
        /// Fills newDto with the margeData result for each route field, reading the database, after
        /// and before route DTOs in that order. Every argument is dereferenced, so none may be
        /// null. A route field absent from the list below keeps the value newDto held on entry.
        /// </summary>
        private bool margMcsPermitRouteDto(McsPermitRouteDto dbRouteDto, McsPermitRouteDto transAfterMcsPermitRouteDto
                , McsPermitRouteDto transBeforMcsPermitRouteDto, McsPermitRouteDto newDto)
        {
            // As in the permit merge, no line below changes this flag.
            bool isMarged = false;
            // The route's identifying RouteUid and SeqNbr are merged like any other field. The
            // resulting newDto can therefore carry keys taken from a different image than its
            // other fields if margeData selects them so.
            newDto.RouteUid = margeData(dbRouteDto.RouteUid, transAfterMcsPermitRouteDto.RouteUid, transBeforMcsPermitRouteDto.RouteUid);
            newDto.SeqNbr = margeData(dbRouteDto.SeqNbr, transAfterMcsPermitRouteDto.SeqNbr, transBeforMcsPermitRouteDto.SeqNbr);
            newDto.Origin = margeData(dbRouteDto.Origin, transAfterMcsPermitRouteDto.Origin, transBeforMcsPermitRouteDto.Origin);
            newDto.Destination = margeData(dbRouteDto.Destination, transAfterMcsPermitRouteDto.Destination, transBeforMcsPermitRouteDto.Destination);
            newDto.ViaPoints = margeData(dbRouteDto.ViaPoints, transAfterMcsPermitRouteDto.ViaPoints, transBeforMcsPermitRouteDto.ViaPoints);
            newDto.RouteDirection = margeData(dbRouteDto.RouteDirection, transAfterMcsPermitRouteDto.RouteDirection, transBeforMcsPermitRouteDto.RouteDirection);
            newDto.RouteDetails = margeData(dbRouteDto.RouteDetails, transAfterMcsPermitRouteDto.RouteDetails, transBeforMcsPermitRouteDto.RouteDetails);
            newDto.TempBarriers = margeData(dbRouteDto.TempBarriers, transAfterMcsPermitRouteDto.TempBarriers, transBeforMcsPermitRouteDto.TempBarriers);
            newDto.MuncipalityList = margeData(dbRouteDto.MuncipalityList, transAfterMcsPermitRouteDto.MuncipalityList, transBeforMcsPermitRouteDto.MuncipalityList);
            // TotalDist is merged on its own, independent of Origin, Destination and ViaPoints.
            // The stored distance is not recalculated from the route points chosen above.
            newDto.TotalDist = margeData(dbRouteDto.TotalDist, transAfterMcsPermitRouteDto.TotalDist, transBeforMcsPermitRouteDto.TotalDist);
            newDto.Bridges = margeData(dbRouteDto.Bridges, transAfterMcsPermitRouteDto.Bridges, transBeforMcsPermitRouteDto.Bridges);
            newDto.RouteReason = margeData(dbRouteDto.RouteReason, transAfterMcsPermitRouteDto.RouteReason, transBeforMcsPermitRouteDto.RouteReason);
            newDto.RouteStatus = margeData(dbRouteDto.RouteStatus, transAfterMcsPermitRouteDto.RouteStatus, transBeforMcsPermitRouteDto.RouteStatus);
            newDto.Warnings = margeData(dbRouteDto.Warnings, transAfterMcsPermitRouteDto.Warnings, transBeforMcsPermitRouteDto.Warnings);
            // Creation and last-update audit values are taken through margeData, not set to the
            // current time or user.
            newDto.CreateTs = margeData(dbRouteDto.CreateTs, transAfterMcsPermitRouteDto.CreateTs, transBeforMcsPermitRouteDto.CreateTs);
            newDto.CreateUserid = margeData(dbRouteDto.CreateUserid, transAfterMcsPermitRouteDto.CreateUserid, transBeforMcsPermitRouteDto.CreateUserid);
            newDto.LastUpdTs = margeData(dbRouteDto.LastUpdTs, transAfterMcsPermitRouteDto.LastUpdTs, transBeforMcsPermitRouteDto.LastUpdTs);
            newDto.LastUpdUserid = margeData(dbRouteDto.LastUpdUserid, transAfterMcsPermitRouteDto.LastUpdUserid, transBeforMcsPermitRouteDto.LastUpdUserid);
            newDto.OfficeId = margeData(dbRouteDto.OfficeId, transAfterMcsPermitRouteDto.OfficeId, transBeforMcsPermitRouteDto.OfficeId);
            newDto.Etr407F = margeData(dbRouteDto.Etr407F, transAfterMcsPermitRouteDto.Etr407F, transBeforMcsPermitRouteDto.Etr407F);
            // The tractor plate, the three trailer plates and the transponder number are each
            // merged by a separate call, so the slots are resolved independently of each other.
            newDto.TractorPlateNbr = margeData(dbRouteDto.TractorPlateNbr, transAfterMcsPermitRouteDto.TractorPlateNbr, transBeforMcsPermitRouteDto.TractorPlateNbr);
            newDto.TrailerPlateNbr1 = margeData(dbRouteDto.TrailerPlateNbr1, transAfterMcsPermitRouteDto.TrailerPlateNbr1, transBeforMcsPermitRouteDto.TrailerPlateNbr1);
            newDto.TrailerPlateNbr2 = margeData(dbRouteDto.TrailerPlateNbr2, transAfterMcsPermitRouteDto.TrailerPlateNbr2, transBeforMcsPermitRouteDto.TrailerPlateNbr2);
            newDto.TrailerPlateNbr3 = margeData(dbRouteDto.TrailerPlateNbr3, transAfterMcsPermitRouteDto.TrailerPlateNbr3, transBeforMcsPermitRouteDto.TrailerPlateNbr3);
            newDto.TransponderNbr = margeData(dbRouteDto.TransponderNbr, transAfterMcsPermitRouteDto.TransponderNbr, transBeforMcsPermitRouteDto.TransponderNbr);
            newDto.ViaPoints = margeData(dbRouteDto.ViaPoints, transAfterMcsPermitRouteDto.ViaPoints, transBeforMcsPermitRouteDto.ViaPoints);
            newDto.RouteStatusDate = margeData(dbRouteDto.RouteStatusDate, transAfterMcsPermitRouteDto.RouteStatusDate, transBeforMcsPermitRouteDto.RouteStatusDate);
            newDto.ViaRouteStops = margeData(dbRouteDto.ViaRouteStops, transAfterMcsPermitRouteDto.ViaRouteStops, transBeforMcsPermitRouteDto.ViaRouteStops);
            newDto.LaneType = margeData(dbRouteDto.LaneType, transAfterMcsPermitRouteDto.LaneType, transBeforMcsPermitRouteDto.LaneType);

            // Returns the flag as initialised, since the route merge performs no comparison.
            return isMarged;
        }
        /// <summary>
        /// Fills newDto from the database, after and before supplement DTOs, like the other merges.
        /// It also reports whether any of six key fields differ between the database and after
        /// images: account number, permit code, permit year, supplement sequence number, supplement
        /// number and PermitMm. Differences in the remaining fields are merged but do not affect
        /// the returned flag. All four arguments must be non-null, since each is dereferenced.
        /// </summary>
        private bool margeOdowSupplementDto(ODSupplementDto dbFleetDto, ODSupplementDto transAfterFleetDto, ODSupplementDto transBeforeFleetDto, ODSupplementDto newDto)
        {
            // The flag becomes true if at least one key field compares unequal and stays false
            // otherwise. For example, database account "A1" against after account "A2" makes
            // StringUtil.isEqual false, so the flag is raised whatever the permit code, year and
            // other keys hold.
            bool isMarged = false;
            string sqlWhere = "";
            // Each key comparison reads the source DTOs before the matching field is written to
            // newDto. So even if a caller passes the database DTO as the target, the comparison
            // still sees the database value as it was before the merge.
            if (!StringUtil.isEqual(dbFleetDto.getAccountNbr(), transAfterFleetDto.getAccountNbr()))
            {
                isMarged = true;
                sqlWhere += "[ACCOUNT_NBR]";
            }
            // The merge of a key field runs whether or not the comparison above found a
            // difference. The flag only records the mismatch and never skips or alters the
            // assignment.
            newDto.setAccountNbr(margeData(dbFleetDto.getAccountNbr(), transAfterFleetDto.getAccountNbr(), transBeforeFleetDto.getAccountNbr()));
            if (!StringUtil.isEqual(dbFleetDto.getPermitCode(), transAfterFleetDto.getPermitCode()))
            {
                isMarged = true;
                sqlWhere += "[PERMIT_CD]";
            }
            newDto.setPermitCode(margeData(dbFleetDto.getPermitCode(), transAfterFleetDto.getPermitCode(), transBeforeFleetDto.getPermitCode()));
            if (!StringUtil.isEqual(dbFleetDto.getPermitYear(), transAfterFleetDto.getPermitYear()))
            {
                isMarged = true;
                sqlWhere += "[PERMIT_CCYY]";
            }
            newDto.setPermitYear(margeData(dbFleetDto.getPermitYear(), transAfterFleetDto.getPermitYear(), transBeforeFleetDto.getPermitYear()));
            if (!StringUtil.isEqual(dbFleetDto.getSupplimentSeqNbr(), transAfterFleetDto.getSupplimentSeqNbr()))
            {
                isMarged = true;
                sqlWhere += "[SEQ_NBR]";
            }
            newDto.setSupplimentSeqNbr(margeData(dbFleetDto.getSupplimentSeqNbr(), transAfterFleetDto.getSupplimentSeqNbr(), transBeforeFleetDto.getSupplimentSeqNbr()));
            if (!StringUtil.isEqual(dbFleetDto.getSuppNbr(), transAfterFleetDto.getSuppNbr()))
            {
                isMarged = true;
                sqlWhere += "[SUP_NBR]";
            }
            newDto.setSuppNbr(margeData(dbFleetDto.getSuppNbr(), transAfterFleetDto.getSuppNbr(), transBeforeFleetDto.getSuppNbr()));
            // PermitMm is compared and merged through the property rather than a getter. It is the
            // last of the six key fields that feed the returned flag.
            if (!StringUtil.isEqual(dbFleetDto.PermitMm, transAfterFleetDto.PermitMm))
            {
                isMarged = true;
                sqlWhere += "[PERMIT_MM]";
            }
            newDto.PermitMm = margeData(dbFleetDto.PermitMm, transAfterFleetDto.PermitMm, transBeforeFleetDto.PermitMm);
            // From this line on, fields are merged with no comparison against the after image. A
            // change in a supplement's type, state, dates, financial or delivery data leaves the
            // flag as the key checks left it.
            newDto.setSuppTypeInd(margeData(dbFleetDto.getSuppTypeInd(), transAfterFleetDto.getSuppTypeInd(), transBeforeFleetDto.getSuppTypeInd()));
            newDto.setSuppStateInd(margeData(dbFleetDto.getSuppStateInd(), transAfterFleetDto.getSuppStateInd(), transBeforeFleetDto.getSuppStateInd()));
            newDto.setStatusEffDate(margeData(dbFleetDto.getStatusEffDate(), transAfterFleetDto.getStatusEffDate(), transBeforeFleetDto.getStatusEffDate()));
            newDto.setSuppEffDate(margeData(dbFleetDto.getSuppEffDate(), transAfterFleetDto.getSuppEffDate(), transBeforeFleetDto.getSuppEffDate()));
            newDto.setFinancialTrans(margeData(dbFleetDto.getFinancialTrans(), transAfterFleetDto.getFinancialTrans(), transBeforeFleetDto.getFinancialTrans()));
            newDto.setSessionNbr(margeData(dbFleetDto.getSessionNbr(), transAfterFleetDto.getSessionNbr(), transBeforeFleetDto.getSessionNbr()));
            newDto.setInvoiceNbr(margeData(dbFleetDto.getInvoiceNbr(), transAfterFleetDto.getInvoiceNbr(), transBeforeFleetDto.getInvoiceNbr()));
            newDto.setInvoiceD(margeData(dbFleetDto.getInvoiceD(), transAfterFleetDto.getInvoiceD(), transBeforeFleetDto.getInvoiceD()));
            newDto.setBillDate(margeData(dbFleetDto.getBillDate(), transAfterFleetDto.getBillDate(), transBeforeFleetDto.getBillDate()));
            // The fee, waiver and payment fields are merged one by one. The combined supplement
            // can hold a payment mode from one image and a payment date from another if margeData
            // resolves them differently.
            newDto.setAdminFeeAmount(margeData(dbFleetDto.getAdminFeeAmount(), transAfterFleetDto.getAdminFeeAmount(), transBeforeFleetDto.getAdminFeeAmount()));
            newDto.setWaiverF(margeData(dbFleetDto.getWaiverF(), transAfterFleetDto.getWaiverF(), transBeforeFleetDto.getWaiverF()));
            newDto.setPaymentMode(margeData(dbFleetDto.getPaymentMode(), transAfterFleetDto.getPaymentMode(), transBeforeFleetDto.getPaymentMode()));
            newDto.setPaymentD(margeData(dbFleetDto.getPaymentD(), transAfterFleetDto.getPaymentD(), transBeforeFleetDto.getPaymentD()));
            newDto.setShipmentD(margeData(dbFleetDto.getShipmentD(), transAfterFleetDto.getShipmentD(), transBeforeFleetDto.getShipmentD()));
            newDto.setDeliveryType(margeData(dbFleetDto.getDeliveryType(), transAfterFleetDto.getDeliveryType(), transBeforeFleetDto.getDeliveryType()));
            newDto.setInsuranceF(margeData(dbFleetDto.getInsuranceF(), transAfterFleetDto.getInsuranceF(), transBeforeFleetDto.getInsuranceF()));
            newDto.setFinancialStatF(margeData(dbFleetDto.getFinancialStatF(), transAfterFleetDto.getFinancialStatF(), transBeforeFleetDto.getFinancialStatF()));
            newDto.TariffF = margeData(dbFleetDto.TariffF, transAfterFleetDto.TariffF, transBeforeFleetDto.TariffF);
            newDto.setReportF(margeData(dbFleetDto.getReportF(), transAfterFleetDto.getReportF(), transBeforeFleetDto.getReportF()));
            newDto.setSafetyCertF(margeData(dbFleetDto.getSafetyCertF(), transAfterFleetDto.getSafetyCertF(), transBeforeFleetDto.getSafetyCertF()));
            newDto.setLdUid(margeData(dbFleetDto.getLdUid(), transAfterFleetDto.getLdUid(), transBeforeFleetDto.getLdUid()));
            newDto.setRouteUid(margeData(dbFleetDto.getRouteUid(), transAfterFleetDto.getRouteUid(), transBeforeFleetDto.getRouteUid()));
            newDto.setMcsComment(margeData(dbFleetDto.getMcsComment(), transAfterFleetDto.getMcsComment(), transBeforeFleetDto.getMcsComment()));
            newDto.setQueueId(margeData(dbFleetDto.getQueueId(), transAfterFleetDto.getQueueId(), transBeforeFleetDto.getQueueId()));
            newDto.setTripPermit(margeData(dbFleetDto.getTripPermit(), transAfterFleetDto.getTripPermit(), transBeforeFleetDto.getTripPermit()));
            // The permit count is read through the PermitCount property on each source but written
            // through the setPermitCount setter on the target.
            newDto.setPermitCount(margeData(dbFleetDto.PermitCount, transAfterFleetDto.PermitCount, transBeforeFleetDto.PermitCount));
            // Start and end permit numbers are merged separately, so no check here keeps the range
            // they describe consistent with the merged PermitCount.
            newDto.setStartPermitNbr(margeData(dbFleetDto.getStartPermitNbr(), transAfterFleetDto.getStartPermitNbr(), transBeforeFleetDto.getStartPermitNbr()));
            newDto.setEndPermitNbr(margeData(dbFleetDto.getEndPermitNbr(), transAfterFleetDto.getEndPermitNbr(), transBeforeFleetDto.getEndPermitNbr()));
            newDto.setCreateTS(margeData(dbFleetDto.getCreateTS(), transAfterFleetDto.getCreateTS(), transBeforeFleetDto.getCreateTS()));
            newDto.setCreateUserId(margeData(dbFleetDto.getCreateUserId(), transAfterFleetDto.getCreateUserId(), transBeforeFleetDto.getCreateUserId()));
            newDto.setLastUpdTs(margeData(dbFleetDto.getLastUpdTs(), transAfterFleetDto.getLastUpdTs(), transBeforeFleetDto.getLastUpdTs()));
            newDto.setLastUpdUserId(margeData(dbFleetDto.getLastUpdUserId(), transAfterFleetDto.getLastUpdUserId(), transBeforeFleetDto.getLastUpdUserId()));
            // The remaining supplement fields are exposed only as properties, and each is assigned
            // the margeData result of the three source properties.
            newDto.OfficeId = margeData(dbFleetDto.OfficeId, transAfterFleetDto.OfficeId, transBeforeFleetDto.OfficeId);
            newDto.DeliveryMethod = margeData(dbFleetDto.DeliveryMethod, transAfterFleetDto.DeliveryMethod, transBeforeFleetDto.DeliveryMethod);
            newDto.CourierN = margeData(dbFleetDto.CourierN, transAfterFleetDto.CourierN, transBeforeFleetDto.CourierN);
            newDto.CourierAcctNbr = margeData(dbFleetDto.CourierAcctNbr, transAfterFleetDto.CourierAcctNbr, transBeforeFleetDto.CourierAcctNbr);
            newDto.CourierPhone = margeData(dbFleetDto.CourierPhone, transAfterFleetDto.CourierPhone, transBeforeFleetDto.CourierPhone);
            newDto.CourierPhoneExt = margeData(dbFleetDto.CourierPhoneExt, transAfterFleetDto.CourierPhoneExt, transBeforeFleetDto.CourierPhoneExt);
            newDto.PickupLocation = margeData(dbFleetDto.PickupLocation, transAfterFleetDto.PickupLocation, transBeforeFleetDto.PickupLocation);
            newDto.PermitDefSeqNbr = margeData(dbFleetDto.PermitDefSeqNbr, transAfterFleetDto.PermitDefSeqNbr, transBeforeFleetDto.PermitDefSeqNbr);
            newDto.IndividualFee = margeData(dbFleetDto.IndividualFee, transAfterFleetDto.IndividualFee, transBeforeFleetDto.IndividualFee);
            newDto.ApplicationNbr = margeData(dbFleetDto.ApplicationNbr, transAfterFleetDto.ApplicationNbr, transBeforeFleetDto.ApplicationNbr);
            newDto.PermitNbr = margeData(dbFleetDto.PermitNbr, transAfterFleetDto.PermitNbr, transBeforeFleetDto.PermitNbr);
            newDto.TowTruckCertificatePath = margeData(dbFleetDto.TowTruckCertificatePath, transAfterFleetDto.TowTruckCertificatePath, transBeforeFleetDto.TowTruckCertificatePath);
            newDto.RefsAnPermitNbr = margeData(dbFleetDto.RefsAnPermitNbr, transAfterFleetDto.RefsAnPermitNbr, transBeforeFleetDto.RefsAnPermitNbr);
            newDto.FleetPermitF = margeData(dbFleetDto.FleetPermitF, transAfterFleetDto.FleetPermitF, transBeforeFleetDto.FleetPermitF);
            newDto.GenSvcPermitName = margeData(dbFleetDto.GenSvcPermitName, transAfterFleetDto.GenSvcPermitName, transBeforeFleetDto.GenSvcPermitName);
            newDto.AuthMvmtE = margeData(dbFleetDto.AuthMvmtE, transAfterFleetDto.AuthMvmtE, transBeforeFleetDto.AuthMvmtE);
            newDto.AuthMvmtF = margeData(dbFleetDto.AuthMvmtF, transAfterFleetDto.AuthMvmtF, transBeforeFleetDto.AuthMvmtF);
            newDto.HoldStartDate = margeData(dbFleetDto.HoldStartDate, transAfterFleetDto.HoldStartDate, transBeforeFleetDto.HoldStartDate);
            newDto.HoldEndDate = margeData(dbFleetDto.HoldEndDate, transAfterFleetDto.HoldEndDate, transBeforeFleetDto.HoldEndDate);
            newDto.QueueId = margeData(dbFleetDto.QueueId, transAfterFleetDto.QueueId, transBeforeFleetDto.QueueId);
            // The last five supplement fields are combined through mergeData instead of margeData.
            // A maintainer changing merge rules must look at both helpers to cover every
            // supplement field.
            newDto.DeliveryTypeValue = mergeData(dbFleetDto.DeliveryTypeValue, transAfterFleetDto.DeliveryTypeValue, transBeforeFleetDto.DeliveryTypeValue);
            newDto.SrvcProviderCan = mergeData(dbFleetDto.SrvcProviderCan, transAfterFleetDto.SrvcProviderCan, transBeforeFleetDto.SrvcProviderCan);
            newDto.NoOfLoads = mergeData(dbFleetDto.NoOfLoads, transAfterFleetDto.NoOfLoads, transBeforeFleetDto.NoOfLoads);
            newDto.FarmPlateNbr = mergeData(dbFleetDto.FarmPlateNbr, transAfterFleetDto.FarmPlateNbr, transBeforeFleetDto.FarmPlateNbr);
            newDto.PreviousNbrOfPermitPurchased = mergeData(dbFleetDto.PreviousNbrOfPermitPurchased, transAfterFleetDto.PreviousNbrOfPermitPurchased, transBeforeFleetDto.PreviousNbrOfPermitPurchased);
            // Returns true only when one or more of the six key fields checked above differed
            // between the database and after supplements.
            return isMarged;

        }

        /// <summary>
        /// Fills newDto from the database, after and before saved-route-trip DTOs. It reports
        /// whether the saved route identifier differs between the database and after images. All
        /// four arguments are dereferenced and must be non-null.
        /// </summary>
        private bool margeOdowSaveRouteTripDto(ODSaveRouteTripDto dbSaveRouteTripDto, ODSaveRouteTripDto transAfterSaveRouteTripDto, ODSaveRouteTripDto transBeforeSaveRouteTripDto, ODSaveRouteTripDto newDto)
        {
            // Only the SaveRouteUId comparison can raise this flag. For example, database "100"
            // and after "100" leave it false even when the route name or stops differ.
            bool isMarged = false;
            string sqlWhere = "";

            // The identifier is compared before it is written to newDto, so the check sees the
            // original database value even if the target is the same object as the database DTO.
            if (!StringUtil.isEqual(dbSaveRouteTripDto.getSaveRouteUId(), transAfterSaveRouteTripDto.getSaveRouteUId()))
            {
                isMarged = true;
                sqlWhere += "[SAVE_ROUTE_UID]";
            }
            // The identifier is merged regardless of the comparison result, and the flag has no
            // effect on the value chosen.
            newDto.setSaveRouteUId(margeData(dbSaveRouteTripDto.getSaveRouteUId(), transAfterSaveRouteTripDto.getSaveRouteUId(), transBeforeSaveRouteTripDto.getSaveRouteUId()));
            // The account, permit number, route name, stops, via stops and details are merged
            // without comparison. A difference in any of them alone returns false.
            newDto.setAccountNbr(margeData(dbSaveRouteTripDto.getAccountNbr(), transAfterSaveRouteTripDto.getAccountNbr(), transBeforeSaveRouteTripDto.getAccountNbr()));
            newDto.setPermitNbr(margeData(dbSaveRouteTripDto.getPermitNbr(), transAfterSaveRouteTripDto.getPermitNbr(), transBeforeSaveRouteTripDto.getPermitNbr()));
            newDto.setRouteName(margeData(dbSaveRouteTripDto.getRouteName(), transAfterSaveRouteTripDto.getRouteName(), transBeforeSaveRouteTripDto.getRouteName()));
            newDto.setRouteStops(margeData(dbSaveRouteTripDto.getRouteStops(), transAfterSaveRouteTripDto.getRouteStops(), transBeforeSaveRouteTripDto.getRouteStops()));
            newDto.setRouteViaStops(margeData(dbSaveRouteTripDto.getRouteViaStops(), transAfterSaveRouteTripDto.getRouteViaStops(), transBeforeSaveRouteTripDto.getRouteViaStops()));
            newDto.setRouteDetails(margeData(dbSaveRouteTripDto.getRouteDetails(), transAfterSaveRouteTripDto.getRouteDetails(), transBeforeSaveRouteTripDto.getRouteDetails()));

            // Returns true only when the saved route identifiers of the database and after images
            // compared unequal.
            return isMarged;
        }

    }
}
