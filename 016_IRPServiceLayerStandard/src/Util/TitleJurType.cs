/*
 * Builds a jurisdiction choice list, placing an empty entry first and then one entry per
 * jurisdiction, in the order the data access object returns them. Each entry pairs the code joined
 * to the name with a hyphen, such as J-Name, with the bare code.
 */
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Util
{
    public class TitleJurType
    {
        private readonly CdJurDao _cdJurDao;

        public TitleJurType(CdJurDao cdJurDao)
        {
            this._cdJurDao = cdJurDao;
        }
        
        public List<ListItemVo> getTitleJurList()
        {
            List<ListItemVo> titleJurisdictions = new List<ListItemVo>();
            // The blank entry keeps position zero, ahead of every real jurisdiction.
            titleJurisdictions.Add(new ListItemVo("", ""));
            var jurData = _cdJurDao.getAllJurisdictions();
            Utility.Standard.Dto.Enterprise.CdJurDto[] jurArray=jurData.ToArray();
            foreach (Utility.Standard.Dto.Enterprise.CdJurDto jurisdiction in jurArray)
            {
                string jur = jurisdiction.Jur;
                string jurVal = jur + "-" + jurisdiction.JurName;
                ListItemVo listItemVo = new ListItemVo(jurVal, jur);
                titleJurisdictions.Add(listItemVo);
            }

            return titleJurisdictions;
        }
    }
}
