/*
 * Reads jurisdictions through a DAO created once per service instance. getAllJurisdiction returns
 * the full list with the base jurisdiction from UtilSettings moved to the front for dropdowns.
 * getJurName and getJurisDtoByJurisCode look up a single jurisdiction by code. The first two let
 * DAO exceptions reach the caller unlogged; the last logs at fatal and wraps them.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Dao;
using GenUtil.Dto;
using GenUtil.Util;

namespace GenServiceLayer.service.Impl
{
    public class JurisdictionServiceImpl : JurisdictionService
    {
        private static AppLogger logger = new AppLogger(typeof(JurisdictionServiceImpl));

        private JurisdictionDao jurisdictionDao;


        public JurisdictionServiceImpl()
        {
            jurisdictionDao = GenDaoFactory.getJurisdictionDao();
        }

        public JurisdictionDto[] getAllJurisdiction()
        {
            List<JurisdictionDto> jurisdictionList = new List<JurisdictionDto>();
            try
            {
                jurisdictionList.AddRange(jurisdictionDao.getAllJurisdiction());
                //Moving Base Jurisdiction to start of juri Dropdown
                JurisdictionDto baseJuris = null;
                // Stops at the first code that matches UtilSettings.BaseJuris under
                // equalsIgnoreCase; any later matches stay where they are.
                foreach (JurisdictionDto jurisdictionIterator in jurisdictionList)
                {
                    if (jurisdictionIterator.JuriCode.equalsIgnoreCase(UtilSettings.BaseJuris))
                    {
                        baseJuris = jurisdictionIterator;
                        break;
                    }
                }

                // Moves the match to index 0 and leaves the rest in DAO order; for example, [AB,
                // BC, ON] with base ON becomes [ON, AB, BC]. With no match, the order is
                // unchanged.
                if (baseJuris != null)
                {
                    jurisdictionList.Remove(baseJuris);
                    jurisdictionList.Insert(0, baseJuris);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return jurisdictionList.ToArray();
        }

        /// <summary>
        /// Returns the DAO's name for the code unchanged.
        /// </summary>
        public string getJurName(string jurCode)
        {
            string jurName = null;
            try
            {
                jurName = jurisdictionDao.getJurName(jurCode);
            }
            catch (Exception e)
            {
                throw e;
            }

            return jurName;
        }

        public JurisdictionDto getJurisDtoByJurisCode(string jurisCode)
        {

            logger.debug("Entering JurisdictionServiceImpl.getJurisDtoByJurisCode()");

            JurisdictionDto jurisdictionDto = null;

            try
            {

                jurisdictionDto = jurisdictionDao.getJurisDtoByJurisCode(jurisCode);

            }

            catch (Exception e)
            {

                logger.fatal("Exception in JurisdictionServiceImpl.getJurisDtoByJurisCode():" + e);

                throw new Exception("Exception in JurisdictionServiceImpl.getJurisDtoByJurisCode():" + e.Message, e);

            }

            logger.debug("Exiting JurisdictionServiceImpl.getJurisDtoByJurisCode()");

            return jurisdictionDto;

        }
    }
}
