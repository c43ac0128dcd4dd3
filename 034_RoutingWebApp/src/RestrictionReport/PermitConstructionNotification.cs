namespace RoutingWebApp.RestrictionReport {
    /// <summary>
    /// Class PermitConstructionNotification.
    /// Implements the <see
    /// cref="CrystalDecisions.CrystalReports.Engine.ReportClass" />
    /// </summary>
    /// <seealso
    /// cref="CrystalDecisions.CrystalReports.Engine.ReportClass" />
    public class PermitConstructionNotification : CrystalDecisions.CrystalReports.Engine.ReportClass {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="PermitConstructionNotification" /> class.
        /// </summary>
        public PermitConstructionNotification() {
        }
        /// <summary>
        /// Gets the name of the report resource.
        /// </summary>
        /// <value>The name of the report resource.</value>
        public override string ResourceName {
            get {
                // Bare file name of the same resource as FullResourceName; keep the two in step.
                return "PermitConstructionNotification.rpt";
            }
            // Assigned values are discarded, so the getter always returns the fixed name.
            set {
                // Do nothing
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether a new generator is
        /// necessary.
        /// </summary>
        /// <value><c>true</c> if [new generator]; otherwise,
        /// <c>false</c>.</value>
        public override bool NewGenerator {
            get {
                // Always true; the setter below never changes it.
                return true;
            }
            set {
                // Do nothing
            }
        }
        /// <summary>
        /// Gets the full name of the resource.
        /// </summary>
        /// <value>The full name of the resource.</value>
        public override string FullResourceName {
            get {
                // Must equal the manifest name of the embedded .rpt: the project namespace, then
                // the RestrictionReport folder, then the file name. Renaming the file, the folder
                // or the namespace without changing this string leaves the report unloadable.
                return "RoutingWebApp.RestrictionReport.PermitConstructionNotification.rpt";
            }
            set {
                // Do nothing
            }
        }
        /// <summary>
        /// Gets a reference to the PermitConstructionNotification
        /// report Section1.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Sections are looked up by position, not by name, so these indexes (0 to 6) must
                // follow the section order in the .rpt file. Adding, removing or reordering a
                // section in the designer shifts every accessor after it onto the wrong section.
                return ((CrystalDecisions.CrystalReports.Engine.ReportDocument)(this)).ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// Gets a reference to the PermitConstructionNotification
        /// report Section2.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return ((CrystalDecisions.CrystalReports.Engine.ReportDocument)(this)).ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// Gets a reference to the PermitConstructionNotification
        /// report PageHeaderSection1.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1 {
            get {
                // The page header is at index 2, after Section1 and Section2.
                return ((CrystalDecisions.CrystalReports.Engine.ReportDocument)(this)).ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// Gets a reference to the PermitConstructionNotification
        /// report Section3.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return ((CrystalDecisions.CrystalReports.Engine.ReportDocument)(this)).ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// Gets a reference to the PermitConstructionNotification
        /// report DetailSection1.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1 {
            get {
                // The detail band sits at index 4, between Section3 and Section4, so the SectionN
                // names do not follow the indexes.
                return ((CrystalDecisions.CrystalReports.Engine.ReportDocument)(this)).ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Gets a reference to the PermitConstructionNotification
        /// report Section4.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return ((CrystalDecisions.CrystalReports.Engine.ReportDocument)(this)).ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// Gets a reference to the PermitConstructionNotification
        /// report Section5.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                // The last index, 6, so the report must hold at least seven sections.
                return ((CrystalDecisions.CrystalReports.Engine.ReportDocument)(this)).ReportDefinition.Sections[6];
            }
        }
    }
}
