using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary> This WeightGroupSelectionDao interface defines the data acces methods for the
	/// services to implement this interface, to integrated user service
	/// process to the underlying data store.
    /// </summary>
    public interface WeightGroupSelectionDao
    {

        /// <summary>  
        /// insert method inserts records in the underlying data store.
        /// </summary>

        void insertWeightGroupSelection(WeightDto weightDto);

        /// <summary>  
        /// fetches array of weightdtos.records in the underlying data store.
        /// </summary>
        WeightDto[] fetchWeight(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>  
        /// Deletes particular records identified by the given database values in
        /// the underlying data store, based on the key fields.
        /// </summary>

        void deleteWeight(int carrierAcNbr, short fleetNbr, int weightGroupNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>  
        /// Deletes particular records identified by the given database values in
        /// the underlying data store, based on the key fields.
        /// </summary>

        WeightDto deleteWeightForJuris(int carrierAcNbr, short fleetNbr, int weightGroupNbr, short flExpCcYy, short flExpMm, short supNbr, System.String jur);

        /// <summary>  
        /// Deletes particular records identified by the given database values in
        /// the underlying data store, based on the key fields.
        /// </summary>

        void deleteWeightForJuris(int carrierAcNbr, short fleetNbr, int weightGroupNbr, short flExpCcYy, short flExpMm, System.String jur);

        /// <summary>  
        /// Retrieves 'WeightGroupSelectionDto' instance for the specified database values
        /// underlying data store, based on the key fields.
        /// </summary>

        WeightDto fetchWeightGroupSelection(int carrierAcNbr, short fleetNbr, int weightGroupNbr, System.String juris, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>  
        /// Retrieves 'WeightGroupSelectionDto' instance for the specified database values
        /// underlying data store, based on the key fields.
        /// </summary>
        WeightDto getWeight(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr, string jur, int WgtGrpNbr);

        /// <summary>  
        /// Retrieves 'WeightGroupSelectionDto' instance for the specified database values
        /// underlying data store, based on the key fields.
        /// </summary>

        WeightDto[] getWtForJuris(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr, string jur);

        /// <summary>  
        /// updates method updates records in the underlying data store.
        /// </summary>
        void updateWeightGroupSelection(WeightDto weightDto);


        /// <summary>  
        /// Fetches records identified by the given database values in the
        /// underlying data store, based on the key fields.
        /// </summary>


        WeightGroupDto[] fetchWgtGrForAudit(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm);

        /// <summary>  
        /// Retrieves 'fetchWeightGroupEod instance for the specified database values
        /// underlying data store, based on the key fields.
        /// </summary>

        WeightDto fetchWeightGroupEod(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>
        /// Same key as fetchWeightDtos below, but used for error correction.
        /// </summary>
        WeightDto[] fetchWeightForErrorcorrection(int carrierAcNbr, short fleetNbr,
         short flExpCcYy, short flExpMm, short supNbr, int weightGroupNo);

        /// <summary>fetches maximum supp record dto</summary>
        WeightDto fetchWeightByMaxSuppNbr(int accountNo, short fltNo, short fltExpYear,
           short fltExpMonth, System.String jur, int weightGroupNbr);

        /// <summary>  
        /// fetches array of weight dtos.records in the underlying data store.
        /// </summary>
        WeightDto[] fetchWeightDtos(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNbr, int weightGroupNbr);
        /// <summary>
        /// Maps the current row of an open reader to a DTO; the caller positions the reader and
        /// owns its disposal.
        /// </summary>
        WeightDto rsToDto(IDataReader rs);
        /// <summary>
        /// Same key fields as fetchWeightGroupSelection for one jurisdiction, but returns the prior
        /// weight for that key.
        /// </summary>
        WeightDto fetchPrevWeightDto(int carrierAcNbr, short fleetNbr, int weightGroupNbr,
         System.String juris, short flExpCcYy, short flExpMm, short supNbr);
        /// <summary>
        /// Keyed by account, fleet and weight group number only, so weights from all expiries and
        /// supplements can come back.
        /// </summary>
        List<WeightDto> getWeightByWgtGrpNbr(int account_Nbr, short fleet_Nbr, int wgtGrpNo);
        /// <summary>
        /// Overload without a jurisdiction that returns every jurisdiction weight of the group as
        /// an array.
        /// </summary>
        WeightDto[] fetchWeightGroupSelection(int carrierAcNbr, short fleetNbr,
            int weightGroupNbr, short flExpCcYy, short flExpMm, short supNbr);

    }
}
