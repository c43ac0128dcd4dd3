/*
 * Reads and rewrites base permit limits held in an XML file under the web application. The
 * constructor loads the whole file into memory; update writes height, length, width and weight
 * values into it; getPermitDimension reads them back into a PermitDimension; saveUpdate writes the
 * in-memory tree back to the same file. Records are picked by the caller's Section (the element
 * name under the root) and Type (the text of a Type child). Changes made by update exist only in
 * memory until saveUpdate is called. Each method that touches the file needs a current HTTP
 * request, because the path is resolved through HttpContext.Current.Server.MapPath.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Web;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;

/**
 * Permit Dimension Update XML File Updates.
 * Objective of this class:
 *      This class can be used to Read and Update Permit Dimension XML file
 *      
 *      Create Date:16-Jan-2017
 * 
 */

namespace PermitServiceLayer.Util
{
    public class PermitDimensionUpdate
    {
        /// <summary>
        /// Shared by all instances, for debug tracing and for logging failures before they are
        /// rethrown.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitDimensionUpdate)); //Get the Instance of Logger class
        /// <summary>
        /// The root element of the loaded file; update changes it in place and saveUpdate
        /// serializes it, so one instance should handle both steps.
        /// </summary>
        XElement xmlDoc = null;
        /// <summary>
        /// Kept as given by the caller, not mapped, so saveUpdate maps it again and writes back to
        /// the file that was loaded.
        /// </summary>
        string fileName = null;
        /**
         * PermitDimensionUpdate Constructor will read the existing Permit Dimension XML file. 
         * This method build the In-Memory object from the Permit Dimension XML File.
         * 
         */
        public PermitDimensionUpdate(string fileName)
        {
            // MapPath turns the virtual path into a physical one; outside a web request
            // HttpContext.Current is null and construction throws.
            xmlDoc = XElement.Load(HttpContext.Current.Server.MapPath(fileName));
            this.fileName = fileName;
        }

        /**
         * update method is used to update the Permit Dimensions in the Permit Dimension XML. 
         * This method update all the Base permit dimension values : It will not take care of the attachment part.
         * Parameter : Vehicle Dimension, Weight and Type
         * Return type: boolean
         */
        public Boolean update(PermitDimension dimension)
        {
            // Stays false only until the end of the try block; any failure is rethrown, so the
            // method returns true or throws.
            Boolean result = false;
            logger.debug("Entering in PermitDimensionUpdate.update()");
            try
            {
                // These queries are deferred: they run when each foreach enumerates them, and
                // every one repeats the same Section and Type filter. For a matching record with
                // no MaxHeight child, Element returns null, the loop gets a null node, and
                // SetElementValue throws, which the catch rethrows as BusinessException.
                var newHeights = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxHeight");
                var newLengths = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxLength");
                var newWidths = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxWidth");
                var newMaxGrossWeights = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxGrossWeight");
                var newMaxSingleAxleWeights = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxSingleAxleWeight");
                var newMaxTandemAxleWeights = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxTandemAxleWeight");
                var newMaxTripleAxleWeights = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxTripleAxleWeight");
                var newMaxQuadAxleWeights = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxQuadAxleWeight");

                foreach (XElement node in newHeights)
                {
                    // SetElementValue replaces the value of the "All" child, or adds that child if
                    // it is missing.
                    node.SetElementValue("All", dimension.Height);
                }

                foreach (XElement node in newLengths)
                {
                    // The layout of the existing file decides the branch: a MaxLength that already
                    // has "All" gets only TruckLength, and every other MaxLength gets four
                    // vehicle-specific children.
                    if (node.Element("All") != null)
                    {
                        node.SetElementValue("All", dimension.MaxLength.TruckLength);
                    }
                    else
                    {
                        node.SetElementValue("Truck", dimension.MaxLength.TruckLength);
                        node.SetElementValue("Tractor", dimension.MaxLength.TractorLength);
                        node.SetElementValue("SingleST", dimension.MaxLength.SingleSTLength);
                        node.SetElementValue("Tandem", dimension.MaxLength.TanemLength);
                    }
                }

                foreach (XElement node in newWidths)
                {
                    node.SetElementValue("All", dimension.Width);
                }

                foreach (XElement node in newMaxGrossWeights)
                {
                    node.SetElementValue("All", dimension.MaxWeight.MaxGrossWeight);
                }

                foreach (XElement node in newMaxSingleAxleWeights)
                {
                    node.SetElementValue("All", dimension.MaxWeight.MaxSingleAxleWeight);
                }

                foreach (XElement node in newMaxTandemAxleWeights)
                {
                    node.SetElementValue("All", dimension.MaxWeight.MaxTandemAxleWeight);
                }

                foreach (XElement node in newMaxTripleAxleWeights)
                {
                    node.SetElementValue("All", dimension.MaxWeight.MaxTripleAxleWeight);
                }

                foreach (XElement node in newMaxQuadAxleWeights)
                {
                    node.SetElementValue("All", dimension.MaxWeight.MaxQuadAxleWeight);
                }

                // Reached only when every loop finished; if no record matched Section and Type,
                // nothing changes and true is still returned.
                result = true;
            }
            catch (Exception e)
            {
                // The dimension's values are added to the log so a failing update can be traced to
                // its input.
                logger.fatal("Exception in PermitDimensionUpdate.update() -Data[" + StringUtil.InvokeMethods(dimension) + "]" + e.Message, e);
                throw new BusinessException("Exception at PermitDimensionUpdate.update() : " + e.Message, e);
            }

            return result;
        }

        /// <summary>
        /// Fills the passed-in dimension from the first matching records and returns that same
        /// object. If several records match, the last one wins; if none match, the object comes
        /// back unchanged.
        /// </summary>
        public PermitDimension getPermitDimension(PermitDimension dimension)
        {
            logger.debug("Entering in PermitDimensionUpdate.getPermitDimension()");
            try
            {
                var newHeights = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxHeight");
                var newLengths = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxLength");
                var newWidths = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxWidth");
                var newMaxGrossWeights = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxGrossWeight");
                var newMaxSingleAxleWeights = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxSingleAxleWeight");
                var newMaxTandemAxleWeights = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxTandemAxleWeight");
                var newMaxTripleAxleWeights = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxTripleAxleWeight");
                var newMaxQuadAxleWeights = from el in xmlDoc.Elements(dimension.Section).Where(r => ((string)r.Element("Type")) == dimension.Type) select el.Element("MaxQuadAxleWeight");

                foreach (XElement node in newHeights)
                {
                    dimension.Height = node.Element("All").Value.Trim().Length == 0 ? 0 : Convert.ToDouble(node.Element("All").Value);
                }

                foreach (XElement node in newLengths)
                {
                    // A fresh MaxLength is created for each matching record, so fields absent from
                    // that record stay at their defaults instead of keeping the caller's values.
                    dimension.MaxLength = new MaxLength();
                    // The branch is chosen by whether "Truck" exists, whereas update chooses by
                    // whether "All" exists; a record with neither takes the "All" path here and
                    // throws.
                    if (node.Element("Truck") == null)
                    {
                        dimension.MaxLength.TruckLength = node.Element("All").Value.Trim().Length == 0 ? 0 : Convert.ToDouble(node.Element("All").Value);
                    }
                    else
                    {
                        dimension.MaxLength.TruckLength = node.Element("Truck").Value.Trim().Length == 0 ? 0 : Convert.ToDouble(node.Element("Truck").Value);
                        dimension.MaxLength.TractorLength = node.Element("Tractor").Value.Trim().Length == 0 ? 0 : Convert.ToDouble(node.Element("Tractor").Value);
                        dimension.MaxLength.SingleSTLength = node.Element("SingleST").Value.Trim().Length == 0 ? 0 : Convert.ToDouble(node.Element("SingleST").Value);
                        dimension.MaxLength.TanemLength = node.Element("Tandem").Value.Trim().Length == 0 ? 0 : Convert.ToDouble(node.Element("Tandem").Value);
                    }                    
                }

                foreach (XElement node in newWidths)
                {
                    dimension.Width = node.Element("All").Value.Trim().Length == 0 ? 0 : Convert.ToDouble(node.Element("All").Value);
                }

                foreach (XElement node in newMaxGrossWeights)
                {
                    // MaxWeight is created only in this loop, so the axle-weight loops below rely
                    // on a MaxGrossWeight record having matched first; without one they write into
                    // whatever MaxWeight the caller supplied, and a null one throws.
                    dimension.MaxWeight = new MaxWeight();
                    dimension.MaxWeight.MaxGrossWeight = node.Element("All").Value.Trim().Length == 0 ? 0 : Convert.ToDouble(node.Element("All").Value);
                }

                foreach (XElement node in newMaxSingleAxleWeights)
                {
                    dimension.MaxWeight.MaxSingleAxleWeight = node.Element("All").Value.Trim().Length == 0 ? 0 : Convert.ToDouble(node.Element("All").Value);
                }

                foreach (XElement node in newMaxTandemAxleWeights)
                {
                    dimension.MaxWeight.MaxTandemAxleWeight = node.Element("All").Value.Trim().Length == 0 ? 0 : Convert.ToDouble(node.Element("All").Value);
                }

                foreach (XElement node in newMaxTripleAxleWeights)
                {
                    dimension.MaxWeight.MaxTripleAxleWeight = node.Element("All").Value.Trim().Length == 0 ? 0 : Convert.ToDouble(node.Element("All").Value);
                }

                foreach (XElement node in newMaxQuadAxleWeights)
                {
                    dimension.MaxWeight.MaxQuadAxleWeight = node.Element("All").Value.Trim().Length == 0 ? 0 : Convert.ToDouble(node.Element("All").Value);
                }                               
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDimensionUpdate.getPermitDimension()-Data[" + StringUtil.InvokeMethods(dimension) + "]" + e.Message, e);
                // Every failure, including parse errors and missing elements, reaches the caller
                // as a BusinessException wrapping the original exception.
                throw new BusinessException("Exception at PermitDimensionUpdate.getPermitDimension() : " + e.Message, e);
            }

            return dimension;
        }
        

        /**
         * This method save the Base Information : Height, Length, Width, Weight and Weight/Axle in the Permit Dimension XML        
         */
        public Boolean saveUpdate()
        {
            Boolean result = false;
            try
            {
                xmlDoc.Save(HttpContext.Current.Server.MapPath(fileName));
                // Like update, the method returns true or throws; false is never returned.
                result = true;
            }

            catch (Exception e)
            {
                logger.fatal("Exception in PermitDimensionUpdate.saveUpdate() from xml Update." + e.Message, e);
                throw new BusinessException("Exception at PermitDimensionUpdate.saveUpdate() : " + e.Message, e);
            }


            return result;
        }
    }
    


}
