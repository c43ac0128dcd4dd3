/*
 * Root object of the error-correction XML settings. DoOperation serves "EOD" lookups and
 * UndoOperation serves "EOU" lookups in OperationEdit.
 */
using System.Collections.Generic;

namespace IRPServiceLayer.Standard.ErrorCorrection.Util
{
    public class ValidateOperations
    {       
        /// <summary>
        /// Appends to the current do list. addUndoOperations does the same for the undo list.
        /// </summary>
        public void addDoOperations(Operation operation)
        {
            doOperations.Add(operation);
        }
        public void addUndoOperations(Operation operation)
        {
            undoOperations.Add(operation);
        }

        public List<Operation> DoOperation
        {
            get
            {
                return doOperations;
            }
            set
            {
                doOperations = value;
            }
        }

        public List<Operation> UndoOperation
        {
            get
            {
                return undoOperations;
            }
            set
            {
                undoOperations = value;
            }
        }
        /// <summary>
        /// Both lists start empty, so the add methods work before any list is assigned.
        /// </summary>
        private List<Operation> doOperations = new List<Operation>();
        private List<Operation> undoOperations = new List<Operation>();
    }

}
