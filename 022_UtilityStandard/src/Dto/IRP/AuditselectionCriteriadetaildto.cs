namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// A selection criterion with its formula text, its weight and its point totals, tagged with an
    /// account number. Nothing here evaluates CriteriaFormula.
    /// </summary>
    public class AuditselectionCriteriadetaildto
    {
        /// <summary>
        /// Gets or sets the CriteriaId.
        /// </summary>
        /// <value>
        /// The CriteriaId.
        /// </value>
        public int CriteriaId
        {
            get
            {
                return criteriaid;
            }
            set
            {
                criteriaid = value;
            }
        }
        private int criteriaid;


        /// <summary>
        /// Gets or sets the CriteriaName.
        /// </summary>
        /// <value>
        /// The CriteriaName.
        /// </value>
        public string CriteriaName
        {
            get
            {
                return criteriaNAme;
            }
            set
            {
                criteriaNAme = value;
            }
        }
        private string criteriaNAme;

        /// <summary>
        /// Gets or sets the CriteriaDescription.
        /// </summary>
        /// <value>
        /// The CriteriaDescription.
        /// </value>
        public string CriteriaDescription
        {
            get
            {
                return criteriaDescription;
            }
            set
            {
                criteriaDescription = value;
            }
        }
        private string criteriaDescription;

        /// <summary>
        /// Gets or sets the CriteriaFormula.
        /// </summary>
        /// <value>
        /// The CriteriaFormula.
        /// </value>
        public string CriteriaFormula
        {
            get
            {
                return criteriaformula;
            }
            set
            {
                criteriaformula = value;
            }
        }
        private string criteriaformula;

        /// <summary>
        /// Gets or sets the Criteriaweightage.
        /// </summary>
        /// <value>
        /// The Criteriaweightage.
        /// </value>
        public decimal Criteriaweightage
        {
            get
            {
                return criteriaweightage;
            }
            set
            {
                criteriaweightage = value;
            }
        }
        /// <summary>
        /// Weight, weighted total and unweighted total are independent decimals. TotalWgtPoint is
        /// not recalculated when Criteriaweightage or TotalUnWgtPoint changes.
        /// </summary>
        private decimal criteriaweightage;

        /// <summary>
        /// Gets or sets the TotalWgtPoint.
        /// </summary>
        /// <value>
        /// The TotalWgtPoint.
        /// </value>
        public decimal TotalWgtPoint
        {
            get
            {
                return totalWgtPoint;
            }
            set
            {
                totalWgtPoint = value;
            }
        }
        private decimal totalWgtPoint;

    /// <summary>
    /// Gets or sets the TotalUnWgtPoint.
    /// </summary>
    /// <value>
    /// The TotalUnWgtPoint.
    /// </value>
    public decimal TotalUnWgtPoint
    {
      get
      {
        return totalUnWgtPoint;
      }
      set
      {
        totalUnWgtPoint = value;
      }
    }
    private decimal totalUnWgtPoint;

    /// <summary>
    /// Gets or sets the AccountNbr.
    /// </summary>
    /// <value>
    /// The AccountNbr.
    /// </value>
    public string AccountNbr
    {
      get
      {
        return accountNbr;
      }
      set
      {
        accountNbr = value;
      }
    }
    /// <summary>
    /// AccountNbr is a string here, while AddressDto holds it as an int. Values passed between the
    /// two need converting.
    /// </summary>
    private string accountNbr;


  }
}
