namespace GenDataLayer.Dao
{
    using System;
    using System.Linq;
    using GenUtil.Dto.Enterprise;

    /// <summary>
    /// CdFunctionDaoSql interface.
    /// </summary>
    public interface CdFunctionDao
    {
        /// <summary>
        /// This method gets an Dto based on Function URL from table CD_FUNCTION
        /// </summary>
        /// <param name="functionTxt">functionUrl</param>
        /// <returns>CdFunctionDto</returns>
        CdFunctionDto getCdFunctionDto(String functionTxt);
    }
}
