using DalteRio.Models.Database;

namespace DalteRio.Models
{
    /// <summary>
    /// The company settings page: the settings row, its automation row, the preference lists,
    /// stock locations, plans and online-reservation settings of the current company.
    /// </summary>
    public class SettingPageModel
    {
        public PermissionModel PageSettings { get; set; } = new PermissionModel();
        public companysetting CompanySettings { get; set; } = new companysetting();
        public companysettingsautomation Automation { get; set; } = new companysettingsautomation();
        /// <summary>
        /// What the documents show, read from CompanySettings.DocumentSettings.
        /// </summary>
        public ConfigDocumentModel DocumentSettings { get; set; } = new ConfigDocumentModel();
        public List<contacttype> ContactTypes { get; set; } = new List<contacttype>();
        public List<productcategory> ProductCategories { get; set; } = new List<productcategory>();
        public List<couriername> CourierNames { get; set; } = new List<couriername>();
        public List<paymentterms> PaymentTerms { get; set; } = new List<paymentterms>();
        public List<stocklocation> StockLocations { get; set; } = new List<stocklocation>();
        public List<plan> Plans { get; set; } = new List<plan>();
        /// <summary>
        /// Null when the company has no plan.
        /// </summary>
        public plan? CurrentPlan { get; set; }
        /// <summary>
        /// The company's currency (e.g. "ZAR"), in which the plan prices are shown.
        /// </summary>
        public string CurrencyCode { get; set; } = "";
        public string CurrencySymbol { get; set; } = "";
        /// <summary>
        /// A new (unsaved) row until the reservation settings are first saved.
        /// </summary>
        public reservation Reservation { get; set; } = new reservation();
        public List<reservationseating> Seating { get; set; } = new List<reservationseating>();
    }

    /// <summary>
    /// The invoice preview: the company's details (null where the options hide them), its images
    /// and invoice text, and the options for the invoice and delivery details.
    /// </summary>
    public class InvoicePreviewModel
    {
        public ConfigDocumentModel Options { get; set; } = new ConfigDocumentModel();
        public string CompanyName { get; set; } = "";
        public string? Address { get; set; }
        public string? Telephone { get; set; }
        public string? Email { get; set; }
        public string? Website { get; set; }
        public string? VATNumber { get; set; }
        public string? RegistrationNumber { get; set; }
        public string? ExporterCode { get; set; }
        public string? LicenseNumber { get; set; }
        public string TaxType { get; set; } = "VAT";
        public string? LogoUrl { get; set; }
        public string? InvoiceBarcodeUrl { get; set; }
        public string? InvoiceText { get; set; }
    }

    /// <summary>
    /// A preference (a row of one of the company's lookup lists). PreferenceType names the list:
    /// "ContactType", "ProductCategory", "CourierName" or "PaymentTerms". Color is used by contact types only.
    /// </summary>
    public class PreferenceUpdateModel
    {
        public int Id { get; set; }
        public string PreferenceType { get; set; } = "";
        public string Name { get; set; } = "";
        public string? Color { get; set; }
    }

    public class StockLocationUpdateModel
    {
        public int Id { get; set; }
        public string LocationName { get; set; } = "";
    }

    /// <summary>
    /// The online-reservation settings and the seating options. A seating option with Id 0 is new;
    /// one with a blank name is no option; the company's options that are not in Seating are removed.
    /// </summary>
    public class PrefferedSeatingModel
    {
        public bool Active { get; set; }
        public List<reservationseating> Seating { get; set; } = new List<reservationseating>();
    }

    /// <summary>
    /// Which company (Comp*), invoice (Inv*) and delivery (Del*) details the documents show, and
    /// the text printed on invoices.
    /// </summary>
    public class ConfigDocumentModel
    {
        public bool CompTel { get; set; }
        public bool CompEmail { get; set; }
        public bool CompWebsite { get; set; }
        public bool CompVAT { get; set; }
        public bool CompRegNumber { get; set; }
        public bool CompExporterCode { get; set; }
        public bool CompLicenseNumber { get; set; }
        public bool InvContactPerson { get; set; }
        public bool InvEmail { get; set; }
        public bool InvPhone { get; set; }
        public bool InvTo { get; set; }
        public bool DelPlanned { get; set; }
        public bool DelContactPerson { get; set; }
        public bool DelEmail { get; set; }
        public bool DelPhone { get; set; }
        public bool DelTo { get; set; }
        public string? DisplayTextInvoice { get; set; }
    }
}
