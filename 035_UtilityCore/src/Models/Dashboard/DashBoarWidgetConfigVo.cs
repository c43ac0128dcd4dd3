/*
 * Holds a dashboard widget's selection flag and type as plain get/set properties, storing each
 * value unchanged and without validation.
 */
using System;

namespace Utility.Core.Models.Dashboard
{
    public class DashBoarWidgetConfigVo
    {
        // Single backing field for IsSelected
        private bool isSelected;
        private string widgetType;
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }
        /// <summary>
        /// Accepts null or any string as given.
        /// </summary>
        public string WidgetType
        {
            get { return widgetType; }
            set { widgetType = value; }
        }


    }
}
