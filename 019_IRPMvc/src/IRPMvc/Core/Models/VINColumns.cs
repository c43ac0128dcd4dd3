namespace IRPMvc.Core.Models
{
    /// <summary>
    /// Columns of the supplement grid of the VIN correction search, named as the supplement
    /// search returns them.
    /// </summary>
    public enum VINColumns
    {
        ACCOUNT_NBR,
        FL_NBR,
        CMV_FL_TYPE,
        FL_EXP_MM,
        FL_EXP_CCYY,
        SUP_NBR,
        SUP_TYPE_IND,
        SUP_STAT_IND
    }
}
