/*
 * Holds an app type code, its description and a selection flag as a plain data object whose
 * properties read and write their backing fields directly.
 */
namespace Utility.Standard.Dto.Enterprise
{
    public class WidgetComponent
    {
        private string appType;
        private string appTypeDesc;
        private bool isSelected;

        public WidgetComponent()
        {
            // Both strings start empty rather than null, though the setters still accept null.
            this.appType = string.Empty;
            this.appTypeDesc = string.Empty;
        }

        public string AppType
        {
            get { return this.appType; }
            set { this.appType = value; }
        }

        public string AppTypeDesc
        {
            get { return this.appTypeDesc; }
            set { this.appTypeDesc = value; }
        }

        /// <summary>
        /// Starts false because the constructor leaves it unset.
        /// </summary>
        public bool IsSelected
        {
            get { return this.isSelected; }
            set { this.isSelected = value; }
        }
    }
}
