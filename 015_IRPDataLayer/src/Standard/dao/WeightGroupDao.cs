using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// This WeightGroupDao interface defines the data acces methods for the
	/// services to implement this interface, to integrated user service
	/// process to the underlying data store.
    /// </summary>
    public interface WeightGroupDao
    {

        /// <summary>  
        /// insert method inserts records in the underlying data store.
        /// </summary>

        void insertWeightGroup(WeightGroupDto weightGroupDto);

        /// <summary>  
        /// update method updates records in the underlying data store.
        /// </summary>

        void updateWeightGroup(WeightGroupDto weightGroupDto);

        /// <summary>  
        /// Retrieves 'WeightGroupDto' instance for the specified database values
        /// underlying data store, based on the key fields.
        /// </summary>

        WeightGroupDto fetchWeightGroupForInquiry(int carrierAcNbr, short fleetNbr, int weightGroupNbr);
        /// <summary>
        /// Unlike fetchWeightGroupForInquiry, this lookup is narrowed to one expiry year, expiry
        /// month and supplement number, so one weight group number can resolve to a different row
        /// per supplement.
        /// </summary>
        WeightGroupDto fetchWeightGroup(int carrierAcNbr, short fleetNbr, int weightNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>  
        /// Retrieves 'WeightDto' instance for the specified database values
        /// underlying data store.
        /// </summary>
        WeightDto fetchWeight(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, string jur, int weightGrpNo);

        /// <summary>performs search involving account, fleet number and
        /// other key identification numbers.
        /// </summary>
        WeightDto[] fetchWeightForAudit(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm);
        /// <summary>
        /// Narrows fetchWeightForAudit to one weight group number within the given expiry year and
        /// month.
        /// </summary>
        WeightDto[] fetchWeightForInquiry(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm, int weightgrpNbr);
        /// <summary>
        /// Takes no expiry or supplement arguments, so the result can span every registration year
        /// and supplement of the weight group.
        /// </summary>
        WeightDto[] fetchWeightInquiry(int accountNbr, short fleetNbr, int weightgrpNbr);
        /// <summary>
        /// Like fetchWeightForInquiry, but also bound to one supplement number, so it returns only
        /// that supplement's jurisdiction weights.
        /// </summary>
        WeightDto[] fetchWeightInquiryUsingSuppNbr(int accountNbr, short fleetNbr, short fltExpYear, short fltExpMM, short supNbr, int weightgrpNbr);

        /// <summary>
        /// Retrieves 'WeightGroupSearchDtos' instance for the specified database values
        /// underlying data store, based on search criteria.
        /// </summary>

        WgtGroupSearchDto[] commonSearchWeightGroup(int accountNo, short fleetNo, short fleetExpYear, int weightGroupNo, int tin,
            int usdotNo, string acronymRegName
           );

        /// <summary>
        /// Takes the same criteria as commonSearchWeightGroup but returns a count, so callers can
        /// size a result before fetching rows.
        /// </summary>
        int commonSearchWeightGroupCountForInquiry(int accountNo, short fleetNo, short fleetExpYear, int weightGroupNo, int tin,
           int usdotNo, string acronymRegName
          );

        /// <summary>
        /// Count for the supplement-level search; unlike the inquiry count it takes an expiry month
        /// and supplement number in place of tin, usdot number and acronym name.
        /// </summary>
        int commonSearchWeightGroupSuppCountForInquiry(int accountNo, short fleetNo, short fleetExpYear,short fleetExpMonth, int weightGroupNo, short suppno
           );

        /// <summary>performs search involving number and identification
        /// numbers.
        /// </summary>

        DataSet fetchWeightGroupForInquiryTree(int carrierAcNbr, short fleetNbr, short FlExpYear, int startIndex, int count);
        /// <summary>
        /// Returns a List rather than an array and is keyed by expiry year and month without a
        /// supplement number, so groups from every supplement of that expiry can appear.
        /// </summary>
        System.Collections.Generic.List<WeightGroupDto> fetchWeightGroupdtosOfFleet(int accountNbr, short fleetNbr, short FlExpYear, short FlExpMm);
        /// <summary>
        /// Works with fetchWeightGroupForInquiryTree: the returned index locates a weight group
        /// number in that paged tree, so a caller can pick the startIndex that shows it.
        /// </summary>
        int fetchWeightGroupIndexForInquiryTree(int carrierAcNbr, short fleetNbr, short FlExpYear, int wgtNbr);
        /// <summary>
        /// Total for the paged inquiry tree, taking the same account, fleet and expiry year as
        /// fetchWeightGroupForInquiryTree.
        /// </summary>
        int fetchWeightGroupCountForInquiryTree(int carrierAcNbr, short fleetNbr, short FlExpYear);

        /// <summary>
        /// Takes the same key as fetchWeightGroup with a weight number, but is a separate lookup
        /// that returns a single DTO.
        /// </summary>
        WeightGroupDto fetchMaxWeightGroup(int carrierAcNbr, short fleetNbr, int weightNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary> performs search involving number and identification numbers.</summary>
        System.Data.DataSet commonSearchWeightGroupSuppDS(int accountNo, short fleetNo, short fleetExpYear, int weightGroupNo,
          short suppno, int currentindex, System.String sortExpression, SortDirection SortDirection, int count, ref int totalCount);

        /// <summary> performs search involving number and identification numbers.</summary>
        DataSet commonSearchWeightGroupDS(int accountNo, short fleetNo, short fleetExpYear, int weightGroupNo, int tin,
            int cvor, int currentindex, System.String sortExpression, SortDirection SortDirection, int count, ref int totalCount);


        /// <summary>
        /// Takes only account and fleet, with no expiry or supplement, so any number it yields is
        /// for the fleet as a whole.
        /// </summary>
        int getNextWeightGroupNbr(int carrierAcNbr, short fleetNbr);


        /// <summary>
        /// This overload has no weight number and returns every weight group for the supplement as
        /// an array.
        /// </summary>
        WeightGroupDto[] fetchWeightGroup(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);


        /// <summary>
        /// Keyed only by account and fleet, so groups from every expiry and supplement can be
        /// returned together.
        /// </summary>
        WeightGroupDto[] fetchWeightGroupFor(int carrierAcNbr, short fleetNbr);
        /// <summary>
        /// Same key as fetchWeightGroup with a weight number, but returns only an int rather than
        /// the DTO.
        /// </summary>
        int fetchWeightGroupNo(int carrierAcNbr, short fleetNbr, int weightNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>
        /// Adds a maxGrossWeight argument to the supplement key, so results are bound to that
        /// weight as well.
        /// </summary>
        WeightGroupDto[] getWeightGroupNoMaxWeightTbl(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr,
            int maxGrossWeight);

        /// <summary>
        /// Renewal variant of the supplement-keyed array fetch.
        /// </summary>
        WeightGroupDto[] fetchWeightGroupRen(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);
        /// <summary>
        /// Batch renewal variant; IrpFunction is passed on as a plain string, so its allowed values
        /// are fixed by the implementation.
        /// </summary>
        WeightGroupDto[] fetchWeightGroupRenBatch(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm,
            short supNbr, System.String IrpFunction);

        /// <summary>fetches weights for future supplements for a renewed
        /// WeightGroup DTO.
        /// </summary>
        WeightGroupDto[] fetchWeightGroupFutureSupp(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>
        /// Takes the same five key fields as the supplement-keyed fetches, written with
        /// underscores.
        /// </summary>
        WeightGroupDto[] getWeightGroupFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr);

        /// <summary>
        /// Adds one jurisdiction code to the supplement key, so only weight groups for that
        /// jurisdiction are wanted.
        /// </summary>
        WeightGroupDto[] getWeightGroupJurFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr, string jur);

        /// <summary>
        /// Deletes one weight group by the full key including expiry and supplement; other
        /// supplements holding the same group number are outside the key.
        /// </summary>
        void deleteWeightGroup(int carrierAcNbr, short fleetNbr, int weightGroupNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>
        /// Removes only the weight for one jurisdiction within a weight group and leaves the group
        /// and its other jurisdictions to other calls.
        /// </summary>
        void deleteWeightForJur(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string jur, int weightgrpNbr);

        /// <summary>
        /// Returns weight group DTOs, not numbers, for the supplement key.
        /// </summary>
        WeightGroupDto[] getWeightGroupNo(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>
        /// Returns DTOs for the supplement key, like getWeightGroupNo.
        /// </summary>
        WeightGroupDto[] getWeightGroupNoMaxWeight(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>  
        /// Retrieves 'fetchVehWeightGroup' instance for the specified database values
        /// underlying data store, based on the key fields.
        /// </summary>


        WeightGroupDto[] fetchVehWeightGroup(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);


        /// <summary> performs search involving account, fleet number and
        /// other key identification numbers.
        /// </summary>

        WeightGroupDto[] fetchWeightGroupSearch(int carrierAcNbr, short fltNbr, short regYear, int weightgrpNbr);
        /// <summary>
        /// Keyed by account, fleet, expiry year and weight group number only, so it can validate a
        /// weight group across every supplement of that year.
        /// </summary>
        WeightGroupDto validateAddedWgtGrp(int accountNbr, short flNbr, short flExpYear, int wgtGrpNbr);

        /// <summary>
        /// Five key fields plus one weight group number, returning that group's jurisdiction
        /// weights for the supplement.
        /// </summary>
        WeightDto[] fetchwgtdtoforWgtGroupSuppBase(int account_nbr, short fl_nbr, short fl_exp_ccyy, short fl_exp_mm, short supp_nbr, int WgtGroup_nbr);

        /// <summary>
        /// Supplement-keyed variant with a Cwt suffix.
        /// </summary>
        WeightGroupDto[] fetchVehWeightGroupForCwt(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>
        /// Supplement-keyed variant whose name points to groups with a max gross weight of 0.
        /// </summary>
        WeightGroupDto[] fetchVehWeightGroupForMaxGrossWgt0(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>
        /// Returns a bool for whether the weight group number is found only in the given
        /// supplement.
        /// </summary>
        bool isWeightGroupExistsOnlyInCurrentSupplements(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int weightGroupNo);

        /// <summary>
        /// Returns a List keyed by account, fleet and weight group number with no expiry or
        /// supplement, so rows from all years can appear.
        /// </summary>
        List<WeightGroupDto> CheckWeightGroup(int can, short fleetNo, int wgtGrpNo);
        /// <summary>
        /// The expiry year argument is the year the lookup is set against, since it returns weights
        /// from other years.
        /// </summary>
        List<WeightDto> getWeightDtosInOtherYear(int can, short fleetNo, int wgtGrpNo, short flExpCcYy);

        /// <summary>
        /// Expiry year and month are ints here, not the shorts used elsewhere in this interface.
        /// </summary>
        List<WeightGroupDto> fetchWeightGroupForaudit(int carrierAcNbr, short fleetNbr, int fltExpYr, int fltExpMnth);

        /// <summary>
        /// Returns a List where the other supplement-keyed fetches return arrays.
        /// </summary>
        List<WeightGroupDto> getWeightGroupDtosForCurrentSupplement(int account_Nbr, short fleet_Nbr, short flExpCcYy, short flExpMm, short supNbr);

    }
}
