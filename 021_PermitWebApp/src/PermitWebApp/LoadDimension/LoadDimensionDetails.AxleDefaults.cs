namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails
    {
        /// <summary>
        /// Fills both axle description grids with the default axles of the load panel type.
        /// </summary>
        private void bindAxleDefaultAxleDetails()
        {
            if (UCAxleDescriptionEdit != null)
            {
                UCAxleDescriptionEdit.bindAxleDefaultAxleDetails(false, LoadPanelType);
            }
            if (UCAxleDescriptionEdit2 != null)
            {
                UCAxleDescriptionEdit2.bindAxleDefaultAxleDetails(false, LoadPanelType);
            }
        }
    }
}
