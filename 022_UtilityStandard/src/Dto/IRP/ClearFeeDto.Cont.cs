namespace Utility.Standard.Dto.IRP
{
    public partial class ClearFeeDto
    {
        /// <summary>Number of vehicles in a weight group (016's clearing house fee report).</summary>
        public int cont { get; set; }
    }
}
