/*
 * Declares factory-price operations: insert, a decimal price lookup by body style, vehicle year
 * and axles, and a paged, sorted listing with a separate count query.
 */
using Utility.Standard.Dto.IRP;
using System.Data;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface FactoryPriceDao
    {

        void insertFactoryPrice(FactoryPriceDto factoryPriceDto);

        decimal getFactoryPrice(string bodyStyle, string vehicleYear, short axles_Q);

        DataSet getfactorypriceinformation(string bodystyle, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);

        int getfactorypriceinformationcount(string bodystyle);
    }
}
