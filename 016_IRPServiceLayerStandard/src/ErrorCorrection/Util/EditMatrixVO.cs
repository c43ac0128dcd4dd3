/*
 * Holds a name, an action and a list of previous supplements as plain settable properties over
 * private fields, with no checks.
 */
using System;
using System.Collections.Generic;
namespace IRPServiceLayer.Standard.ErrorCorrection.Util
{
    public class EditMatrixVO
    {
        private string name;
        private string action;
        /// <summary>
        /// Null until set, since nothing here creates the list.
        /// </summary>
        private List<string> previousSupplements;
       
        public string Name 
        { 
            get 
            { 
                return name; 
            } 
            set 
            { 
                name = value;
            } 
        }

        public List<string> PreviousSupplements 
        { 
            get 
            { 
                return previousSupplements; 
            } 
            set 
            { 
                // Keeps the caller's list itself, not a copy, so later changes to that list show
                // through the getter.
                previousSupplements=value;
            } 
        }

        public string Action 
        { 
            get 
            { 
                return action; 
            } 
            set 
            { 
                action=value;
            } 
        }
    }
}
