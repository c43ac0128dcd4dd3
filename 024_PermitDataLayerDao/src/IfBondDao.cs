/*
 * Declares bond access by can and flNbr, bond history inserts and reads, and report queries by
 * month and year or by a list of can values.
 */
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface IfBondDao
    {
        IfBondDto getBondDetails(int can, int flNbr);
        Boolean insertBondDetails(IfBondDto ifBondDto);
        Boolean updateBondDetails(IfBondDto ifBondDto);
        Boolean insertBondHistoryDetails(IfBondHistoryDto ifBondHistoryDto);
        int ExecuteBondHistorySEQ();
        List<IfBondDto> SelectBondForReport(int Mnth, int Year);
        List<IfBondDto> getBonds();
        /// <summary>
        /// Takes an int array of can values and returns an array, whereas SelectBondForReport
        /// returns a List.
        /// </summary>
        IfBondDto[] GetBondDetailReport(int[] CanList);
        IfBondHistoryDto GetBondHistory(int Can);
    }
}
