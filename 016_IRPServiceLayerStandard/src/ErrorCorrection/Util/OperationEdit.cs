/*
 * Answers error-correction questions from an XML settings file, deserialized into
 * ValidateOperations on first use and cached in this instance. Each query picks a list by
 * irpFunction: "EOD" selects DoOperation and "EOU" selects UndoOperation, and any other value
 * yields no match. It then takes the first Operation whose CurrentSupplement equals the given
 * supplement. getAction returns that entry's flag for one level, getOperStatus splits the flag
 * into codes, and getFutureSuppAction looks up an action among the entry's future supplements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.ErrorCorrection.Util
{
   
    public class OperationEdit
    {
        /// <summary>
        /// Null until the first query calls parseXml. After that, every query reuses the loaded
        /// settings until the instance is discarded.
        /// </summary>
        ValidateOperations validateOperations = null;

        public OperationEdit()
        {
        }

        /// <summary>
        /// Reads the file named by the ErrorCorrectionValidateXmlFile setting, resolved to a
        /// physical path, and replaces the cached settings.
        /// </summary>
        private void parseXml()
        {
            // parse validate edit xml
            System.Xml.Serialization.XmlSerializer settingsSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ValidateOperations));
              
            using (XmlReader xmlReader = XmlReader.Create( Utility.Standard.Util.Constants.AppUtil.getPhysicalPath( Utility.Standard.Util.Constants.IrpSettings.ErrorCorrectionValidateXmlFile ) ))
            {
                validateOperations = (ValidateOperations)settingsSerializer.Deserialize(xmlReader);
            }
        }

        /// <summary>
        /// Returns null when irpFunction is neither function, when no entry matches
        /// currentSupplement, or when operationLevel is not one of the four levels. The function
        /// name is compared ignoring case.
        /// </summary>
        public String getAction(String currentSupplement, String operationLevel, String irpFunction)
        {
            String action = null;
            List<Operation> operations = null;
            
            if (validateOperations==null)
            {
                parseXml();
                
            }

            if ( Utility.Standard.Util.StringUtil.equalsIgnoreCase( irpFunction, "EOD" ) )
            {
                operations = validateOperations.DoOperation;
            } else if ( Utility.Standard.Util.StringUtil.equalsIgnoreCase( irpFunction, "EOU" ) ) {
                operations = validateOperations.UndoOperation;
            }

            for ( int i = 0; operations != null && i < operations.Count; i++ )
            {
                Operation operation = operations[i];
                // Only the first matching entry counts. The loop stops there even if
                // operationLevel matches no level, so action stays null.
                if ((operation!=null) && (operation.CurrentSupplement == currentSupplement))
                { 
                    if ( Utility.Standard.Util.StringUtil.equalsIgnoreCase( operationLevel, ErrorCorrectionModule.Vehicle ) ) {
                        action = operation.VehicleFlag;
                    } else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(operationLevel, ErrorCorrectionModule.Weight))
                    {
                        action = operation.WeightFlag;
                    } else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(operationLevel, ErrorCorrectionModule.Mileage))
                    {
                        action = operation.MileageFlag;
                    } else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(operationLevel, ErrorCorrectionModule.Fleet))
                    {
                        action = operation.FleetFlag;
                    }

                    break;
                }
            }

            return action;
        }

      
        /// <summary>
        /// Two-stage lookup: first the entry for currentSupp, then the entry in its
        /// FutureSupplements whose Name equals futureSupp, returning that entry's Action. Unlike
        /// getAction, irpFunction is compared case-sensitively here, so "eod" finds nothing.
        /// </summary>
        public String getFutureSuppAction(String futureSupp, String currentSupp, String irpFunction)
        {
            List<EditMatrixVO> futureSupplements = null;
            String action = null;
            List<Operation> operations = null;
            
            if (validateOperations==null)
            {
                parseXml();
                
            }

            if ( irpFunction == "EOD" )
            {
                operations = validateOperations.DoOperation;
            } else if (irpFunction == "EOU")
            {
                operations = validateOperations.UndoOperation;
            }

            for ( int i = 0; operations != null && i < operations.Count; i++ )
            {
                Operation operation = operations[i];
                // Stops at the first match. Later entries with the same supplement are never
                // consulted.
                if ((operation!=null) && (operation.CurrentSupplement == currentSupp))
                { 
                   futureSupplements = operation.FutureSupplements;
                   break;
                }
            }
    
            // Skipped entirely when no operation matched, leaving action null.
            for (int j = 0; futureSupplements!=null && j < futureSupplements.Count; j++)
            {
                EditMatrixVO futureSupplement = futureSupplements[j];
                if ((futureSupplement!=null) && (futureSupplement.Name == futureSupp))
                { 
                   action = futureSupplement.Action;
                   break;
                }
            }

            return action;
        }

       
        /// <summary>
        /// Example: a flag of "Y,A,B" gives ["A","B"], a flag of "Y" gives an empty list, and a
        /// null flag also gives an empty list. Parts are not trimmed, so " B" and "y" are kept as
        /// they are.
        /// </summary>
        public List<String> getOperStatus(String currentSupplement, String operationLevel, String irpFunction)
        {
            List<String> operations = new List<String>();
            String action = getAction(currentSupplement, operationLevel, irpFunction);
            if (action == null)
            {
                return operations;
            }
            String[] actions = action.Split(new char[] {','});
            foreach (String act in actions)
            {
                if (act=="Y") 
                {
                    continue;
                }
                operations.Add(act);
            }
            return operations;
        }

    }
}
