/*
 * Loads the fee calculator configurations once per process and answers lookups from them. Each
 * FeeCalcConfig holds a jurisdiction and maps effective dates to calculator instances that
 * DynamicClass creates from class names. A boolean setting picks the source: rows from a fee
 * calculator table through the fee DAO, or the fee-calculators.xml file. The private constructor
 * runs during type initialization, so the load happens once. getFeeCalculator then finds a
 * jurisdiction's config and asks it for the calculator in force on a date. Failures are logged as
 * warnings and leave a partial or empty list.
 */
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.dto;
using int_logger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace com.welvidex.feecalc.util
{
    public class FeeCalculatorParser
    {
        private static string JURISDICTION = "jurisdiction";
        private static string DESCRIPTION = "description";
        private static string EFFECTIVE_DATE = "effective-date";
        private static string CALCULATOR_CLASS = "calc-class";
        private static string CLASS = "class";
        private static string FEE_CALCULATOR = "fee-calculator";

        /// <summary>
        /// Holds FeeCalcConfig objects in load order. Only the constructor writes it, and
        /// getFeeCalculator reads it.
        /// </summary>
        private ArrayList feeCalculators = null;

        /// <summary>
        /// Static initializers run in textual order, so logger must stay above thisObject. The
        /// constructor logs before its try block, and it would fail type initialization if logger
        /// were still null.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(FeeCalculatorParser));

        private static FeeCalculatorParser thisObject = new FeeCalculatorParser();

        private FeeCalculatorParser()
        {
            logger.Debug("ENTRY");
            try
            {
                if (ConfigManager.getBooleanValue("feecalc-config", "fee-calc-table-based"))
                {
                    logger.Debug("Parsing FeeCalculator from Database");
                    feeCalculators = parseFeeCalcFromDB();
                    logger.Debug("Parsing FeeCalculator from Database");
                }
                else
                {
                    logger.Debug("Parsing FeeCalculator XML");
                    feeCalculators = parseFeeCalcXML();
                    logger.Debug("Parsed FeeCalculator XML");
                }
            }
            catch (Exception e)
            {
                // A load failure is only logged. feeCalculators then holds an empty list, and
                // every lookup returns null.
                logger.Warn("Exception --> " + e);
                feeCalculators = new ArrayList();
            }
            logger.Debug("EXIT");
        }
        private ArrayList parseFeeCalcXML()
        {
           

            logger.Debug("ENTRY");

            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities that the file
            // references.
            doc.XmlResolver = null;

            string currentDirectory = null;

            currentDirectory = System.IO.Directory.GetCurrentDirectory();
          

            // The configured folder has '~' removed and '\' turned into '/' before being appended
            // to the current directory, so "~/Config/" gives "/Config/fee-calculators.xml" under
            // it.
            doc.Load(currentDirectory +(Settings.FeeConfigFilePath + "fee-calculators.xml").Replace("~", string.Empty).Replace('\\', '/'));

            // Matches fee-calculator elements at any depth, in document order. That order becomes
            // the order getFeeCalculator searches.
            XmlNodeList feeCalculator = doc.GetElementsByTagName(FEE_CALCULATOR);

            XmlNodeList feeCalculatorKids = null;
            ArrayList feeCalculators = new ArrayList();
            FeeCalcConfig feeCalcConfig = null;
            for (int i = 0; i < feeCalculator.Count; i++)
            {
                XmlNode thisNode = feeCalculator.Item(i);
                if (thisNode.NodeType != XmlNodeType.Text)
                {
                    if (thisNode.NodeType == XmlNodeType.Element)
                    {
                        logger.Debug("feeCalculator --> " + thisNode);
                        feeCalculatorKids = thisNode.ChildNodes;
                        logger.Debug("feeCalculatorKids --> " + feeCalculatorKids);

                        // Each element becomes its own config. If two elements name the same
                        // jurisdiction, there are two entries and only the earlier one is ever
                        // found.
                        feeCalcConfig = parseFeeCalculatorNode(feeCalculatorKids);
                        logger.Debug("feeCalcConfig --> " + feeCalcConfig);
                        feeCalculators.Add(feeCalcConfig);
                    }
                }

            }
            logger.Debug("FeeCalculatorsList --> " + feeCalculators);
            
            logger.Debug("EXIT");
            return feeCalculators;

        }

        private FeeCalcConfig parseFeeCalculatorNode(XmlNodeList  feeCalculatorKids)
        {
            logger.Debug("ENTRY");
            FeeCalcConfig feeCalcConfig = new FeeCalcConfig();

            for( int i=0; i<feeCalculatorKids.Count; i++ )
            {
                XmlNode thisNode = feeCalculatorKids.Item(i);
                if (thisNode.NodeType != XmlNodeType.Text)
                {
                    if (thisNode.NodeType == XmlNodeType.Element)
                    {
                        String name = thisNode.Name;
                        String nodeValue = getNodeValue(thisNode);
                        logger.Debug(name + "--> " + nodeValue);
                        if (JURISDICTION.Equals(name))
                        {
                            logger.Debug("jurisdiction --> " + nodeValue);
                            feeCalcConfig.setJurisdiction(nodeValue);
                        }
                        else if (DESCRIPTION.Equals(name))
                        {
                            logger.Debug("description --> " + nodeValue);
                            feeCalcConfig.setDescription(nodeValue);
                        }
                        else if (CALCULATOR_CLASS.Equals(name))
                        {
                            parseCalculatorClassNode(thisNode.ChildNodes, feeCalcConfig);
                        }
                    }
                }

            }
            logger.Debug("EXIT");
            return feeCalcConfig;
        }


        /// <summary>
        /// Pairs each class element with the effective-date element read before it inside the same
        /// calc-class. For
        /// &lt;effective-date&gt;01-JUL-2004&lt;/effective-date&gt;&lt;class&gt;C&lt;/class&gt;, C
        /// is instantiated and registered under 1 July 2004, and more pairs may follow.
        /// </summary>
        private void parseCalculatorClassNode(XmlNodeList calculatorClass, FeeCalcConfig feeCalcConfig)
        {
            logger.Debug("ENTRY");
            String effectiveDate = null;
            String fcClazz = null;
            for( int j=0; j<calculatorClass.Count; j++ )
            {
                XmlNode thisNode = calculatorClass.Item(j);
                if (thisNode.NodeType != XmlNodeType.Text)
                {
                    if (thisNode.NodeType == XmlNodeType.Element)
                    {
                        String name = thisNode.Name;
                        String nodeValue = getNodeValue(thisNode);
                        logger.Debug(name + "--> " + nodeValue);
                        if (EFFECTIVE_DATE.Equals(name))
                        {
                            effectiveDate = nodeValue;
                            logger.Debug("effective-date --> " + nodeValue);
                        }
                        else if (CLASS.Equals(name))
                        {
                            logger.Debug("class --> " + nodeValue);
                            fcClazz = nodeValue;		            	
                            logger.Debug(effectiveDate + "--> " + fcClazz);
                            try
                            {							
                                // The instance is created before the date is parsed. A failure in
                                // either step drops only this pair after a warning. So does a
                                // duplicate date, which the config's dictionary rejects.
                                VehicleFeeCalculator fc = (VehicleFeeCalculator)DynamicClass.getInstance(fcClazz);
                                // Parsing uses the current culture. A class with no preceding date
                                // passes a null string, which Convert.ToDateTime turns into
                                // DateTime.MinValue.
                                DateTime date = Convert.ToDateTime(effectiveDate);
                                feeCalcConfig.setFeeCalculator(date, fc);		          
                            }
                            catch (Exception ex ) {
                                logger.Warn(ex.ToString());
                            }
                            // Both values are cleared after every class, so each class needs its
                            // own effective-date before it.
                            effectiveDate = null;
                            fcClazz = null;
                        }
                    }
                }
            }

            logger.Debug("EXIT");
        }

        /// <summary>
        /// For &lt;jurisdiction&gt;NY&lt;/jurisdiction&gt;, the first child is a text node whose
        /// Value is "NY". An empty element returns null. A leading element child also gives null,
        /// because element nodes have no Value.
        /// </summary>
        private String getNodeValue(XmlNode node)
        {

            // The Text is stored as a child of the true node. This node
            // has no children; it stands alone holding a string
            // representing its value.

            if (node.FirstChild != null)
            {
                return node.FirstChild.Value;
            }
            else return null;

        }

        /// <summary>
        /// Only the first config with an equal jurisdiction is consulted, and the loop stops there.
        /// Every config needs a non-null jurisdiction, because the jurisdiction is dereferenced for
        /// the comparison.
        /// </summary>
        public static VehicleFeeCalculator getFeeCalculator(String jurisdiction, DateTime effectiveDate )
	    {
            VehicleFeeCalculator  feeCalculator  = null;
            FeeCalcConfig feeCalcConfig = null;
		    for( int i=0; i<thisObject.feeCalculators.Count; i++ ) 
		    {
                feeCalcConfig = (FeeCalcConfig)thisObject.feeCalculators[i];
                if (feeCalcConfig.getJurisdiction().Equals(jurisdiction))
                {
                    // Takes the latest effective date on or before the given date, or the latest
                    // of all when the date precedes every entry. With 2004-07-01 and 2006-07-01, a
                    // date of 2005-03-01 gives the 2004 calculator and 2003-01-01 gives the 2006
                    // one. The same instance is shared across calls, and its rule effective date
                    // is overwritten on each call.
                    feeCalculator = feeCalcConfig.getFeeCalculator(effectiveDate);
                    logger.Debug("VehicleFeeCalculator[" + jurisdiction + ", " + effectiveDate.ToString() + "] --> " + feeCalculator.ToString());
                    break;
                }

            }
	    	// Null is returned when no config matches, including when the load failed and the list
	    	// is empty.
	    	if (feeCalculator == null)
            {
                logger.Debug("VehicleFeeCalculator[" + jurisdiction + ", " + effectiveDate.ToString() + "] --> " + feeCalculator);
            }
		    return feeCalculator;
	    }

        /// <summary>
        /// Method to parse all the fee calculators from DB
        /// </summary>
        /// <returns>The fee calculator configurations, one per jurisdiction</returns>
        private ArrayList parseFeeCalcFromDB()
        {

            String calcClass = "";
            ArrayList pFeeCalculators = new ArrayList();

            try
            {

                List<McsIrStagFeeCalcDto> mcsIrStagFeeCalcList = new List<McsIrStagFeeCalcDto>();

                // Rows must arrive grouped by jurisdiction. A new config starts whenever JurCd
                // differs from the current group's, so rows NY, PA, NY produce two NY configs, and
                // only the first is searched.
                mcsIrStagFeeCalcList = FeeDaoFactory.getMCSFeeDriverDAO().getMcsIrStagFeeCalcDtosAll();

                // Starts as a placeholder with a null jurisdiction. A first row with a non-null
                // JurCd therefore opens a new config.
                FeeCalcConfig feeCalcConfig = new FeeCalcConfig();

                foreach (McsIrStagFeeCalcDto mcsDto in mcsIrStagFeeCalcList)
                {
                    try
                    {
                    if (feeCalcConfig.getJurisdiction() == mcsDto.JurCd)
                    {
                        calcClass = mcsDto.CalcClass;
                        VehicleFeeCalculator fc = (VehicleFeeCalculator)DynamicClass.getInstance(calcClass);
                        DateTime date = mcsDto.CalcClassEffDt;
                        // Two rows with the same date for one jurisdiction make Dictionary.Add
                        // throw, and that row is logged and skipped.
                        feeCalcConfig.setFeeCalculator(date, fc);

                    }
                    else if (feeCalcConfig.getJurisdiction() != mcsDto.JurCd)
                    {

                        // A finished group is stored only when it has a jurisdiction, which keeps
                        // the initial placeholder out.
                        if (feeCalcConfig.getJurisdiction() != null)
                        {
                            pFeeCalculators.Add(feeCalcConfig);
                        }
                        feeCalcConfig = new FeeCalcConfig();
                        feeCalcConfig.setJurisdiction(mcsDto.JurCd);
                        calcClass = mcsDto.CalcClass;
                        VehicleFeeCalculator fc = (VehicleFeeCalculator)DynamicClass.getInstance(calcClass);                       
                        DateTime date = mcsDto.CalcClassEffDt;
                        feeCalcConfig.setFeeCalculator(date, fc);

                    }
                    }
                    catch (Exception ex)
                    {
                        logger.Warn(ex.ToString());
                    }

                    // No jurisdiction change ever closes the last group, so it is stored once the
                    // final row is handled, whether or not that row succeeded. An empty table adds
                    // nothing.
                    if (mcsDto == mcsIrStagFeeCalcList[mcsIrStagFeeCalcList.Count - 1])
                    {
                        pFeeCalculators.Add(feeCalcConfig);
                    }
                    
                }

            }
            catch (Exception e)
            {
                // A failure reading the table ends the load, and only the configs completed so
                // far are returned. A failing row is logged and skipped.
                logger.Warn(e.ToString());
            }

            return pFeeCalculators;

        }

    }//end of class
}
