/*
 * Defines the shapes used to sync a company's records with Sage: connection and account settings,
 * the working set for one sync run, paged response wrappers, and models for invoices, credit
 * notes, purchase orders and supplier invoices with their lines. SageIntegrationConfig carries a
 * SageSyncSettingsModel and is itself held by SyncContextSage, which pairs local database rows
 * with a SageCombinedDataModel of records read from Sage. Properties marked with JsonPropertyName
 * keep that exact name under System.Text.Json, and the rest follow the serializer options in use.
 */
using DalteRio.Models.Database;
using System.Text.Json.Serialization;

namespace DalteRio.Models
{
	/// <summary>
	/// Links a local company (CompanyId) to a Sage company (SageCompanyId) with login details, and
	/// SyncSettings starts as a new object, so it is not null unless set to null.
	/// </summary>
	public class SageIntegrationConfig
	{
		public string Email { get; set; }
		public string Password { get; set; }
		public int SageCompanyId { get; set; }
		public int CompanyId { get; set; }
		public SageSyncSettingsModel SyncSettings { get; set; } = new SageSyncSettingsModel();
	}

	public class SageCompanyModel
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public string TradingName { get; set; }
	}

	/// <summary>
	/// Wraps a list of companies with two result counts, kept apart so a caller can compare them.
	/// Results has no initializer and stays null if the payload has none.
	/// </summary>
	public class SageCompanyResponse
	{
		public int TotalResults { get; set; }
		public int ReturnedResults { get; set; }
		public List<SageCompanyModel> Results { get; set; }
	}

	/// <summary>
	/// Gathers everything one sync run works on. The database lists have no initializer and stay
	/// null until filled. ImportedSageData starts empty, so records read from Sage can be added at
	/// once.
	/// </summary>
	public class SyncContextSage
	{
		public int CompanyId { get; set; }
		public int UserId { get; set; }

		public decimal VATPercentage { get; set; }
		public SageIntegrationConfig SageSettings { get; set; }

		// All DB data
		public List<chartaccount> Accounts { get; set; }
		public List<countrycurrency> Countries { get; set; }
		public List<contact> Contacts { get; set; }
		public List<contact> Suppliers { get; set; }
		public List<ordercreditnote> CreditNotes { get; set; }
		public List<contactphone> ContactPhones { get; set; }
		public List<order> Orders { get; set; }
		public List<orderproduct> OrderProducts { get; set; }
		public List<posorder> PosOrders { get; set; }
		public List<posorderproduct> PosOrderProducts { get; set; }
		/// <summary>
		/// PricelistIds holds only ids, while PricelistProducts holds the rows.
		/// </summary>
		public List<int> PricelistIds { get; set; }
		public List<pricelistproduct> PricelistProducts { get; set; }
		public List<product> Products { get; set; }
		public List<purchaseorder> PurchaseOrders { get; set; }
		public List<purchaseorderrawproduct> PurchaseOrderRawProducts { get; set; }
		public List<rawproduct> RawProducts { get; set; }
		public List<paymentterms> PaymentTerms { get; set; }

		// All data from Sage
		public SageCombinedDataModel ImportedSageData { get; set; } = new SageCombinedDataModel();
	}

	/// <summary>
	/// The account ids default to 0 and the dates to DateTime.MinValue when they are never set, so
	/// a caller cannot tell an unset value from a stored one by the type alone.
	/// </summary>
	public class SageSyncSettingsModel
	{
		public int SalesAccountId { get; set; }
		public int SalesAccountExclId { get; set; }
		public int PosAccountId { get; set; }
		public int PurchaseAccountId { get; set; }
		public int CreditNoteAccountId { get; set; }
		public int PaymentAccountId { get; set; }
		public DateTime OrderSyncStartDate { get; set; }
		public DateTime LastSyncDate { get; set; }
		public int POSDefaultContactId { get; set; }
	}

	/// <summary>
	/// Every list starts empty, so callers can add to it or loop over it without a null check.
	/// </summary>
	public class SageCombinedDataModel
	{
		public List<SageAccountModel> Accounts { get; set; } = new List<SageAccountModel>();
		public List<SageCompanyModel> Companies { get; set; } = new List<SageCompanyModel>();
		public List<SageContactModel> Contacts { get; set; } = new List<SageContactModel>();
		public List<SageContactModel> Suppliers { get; set; } = new List<SageContactModel>();
		public List<SagePurchaseOrderModel> PurchaseOrders { get; set; } = new List<SagePurchaseOrderModel>();
		public List<SageInvoiceModel> Invoices { get; set; } = new List<SageInvoiceModel>();
		public List<SageQuoteModel> Quotes { get; set; } = new List<SageQuoteModel>();
		public List<SageCreditNoteModel> CreditNotes { get; set; } = new List<SageCreditNoteModel>();
	}

	/// <summary>
	/// Same two counts and null-when-absent Results as the company wrapper, for contacts.
	/// </summary>
	public class SageContactResponse
	{
		public int TotalResults { get; set; }
		public int ReturnedResults { get; set; }
		public List<SageContactModel> Results { get; set; }
	}

	/// <summary>
	/// Same wrapper again, for accounts.
	/// </summary>
	public class SageAccountResponse
	{
		public int TotalResults { get; set; }
		public int ReturnedResults { get; set; }
		public List<SageAccountModel> Results { get; set; }
	}


	/// <summary>
	/// Carries both exclusive and inclusive unit prices. DiscountPercentage, Exclusive, Tax and
	/// Total are nullable, so an absent value stays null and is not read as 0.
	/// </summary>
	public class SageInvoiceLineItemModel
	{
		[JsonPropertyName("SelectionId")]
		public int SelectionId { get; set; }
		[JsonPropertyName("Description")]
		public string Description { get; set; }
		[JsonPropertyName("Quantity")]
		public decimal Quantity { get; set; }
		[JsonPropertyName("UnitPriceExclusive")]
		public decimal UnitPriceExclusive { get; set; }
		[JsonPropertyName("UnitPriceInclusive")]
		public decimal UnitPriceInclusive { get; set; }
		[JsonPropertyName("Unit")]
		public string Unit { get; set; }
		[JsonPropertyName("TaxTypeId")]
		public int TaxTypeId { get; set; }
		[JsonPropertyName("DiscountPercentage")]
		public decimal? DiscountPercentage { get; set; }
		[JsonPropertyName("Exclusive")]
		public decimal? Exclusive { get; set; }
		[JsonPropertyName("Tax")]
		public decimal? Tax { get; set; }
		[JsonPropertyName("Total")]
		public decimal? Total { get; set; }
	}

	public class SageAttachedContactModel
	{
		[JsonPropertyName("ContactID")]
		public string ContactID { get; set; }
	}

	/// <summary>
	/// Type and Status are free strings with no fixed set in this type.
	/// </summary>
	public class SageInvoiceModel
	{
		[JsonPropertyName("Type")]
		public string Type { get; set; }
		[JsonPropertyName("InvoiceID")]
		public string InvoiceID { get; set; }
		[JsonPropertyName("DocumentNumber")]
		public string DocumentNumber { get; set; }
		[JsonPropertyName("Reference")]
		public string Reference { get; set; }
		/// <summary>
		/// FromDocument has no JsonPropertyName and starts as an empty string, not null.
		/// </summary>
		public string FromDocument { get; set; } = "";
		[JsonPropertyName("Status")]
		public string Status { get; set; }
		[JsonPropertyName("Inclusive")]
		public bool Inclusive { get; set; } // true for Gross, false for Net
		/// <summary>
		/// Date, UpdatedDateUTC and DeliveryDate are not nullable, so a value missing from the
		/// payload is left as DateTime.MinValue, while DueDate stays null.
		/// </summary>
		[JsonPropertyName("Date")]
		public DateTime Date { get; set; }
		[JsonPropertyName("UpdatedDateUTC")]
		public DateTime UpdatedDateUTC { get; set; }
		/// <summary>
		/// CustomerId is an int, while the contact below carries its id as a string.
		/// </summary>
		[JsonPropertyName("CustomerId")]
		public int CustomerId { get; set; }
		[JsonPropertyName("CustomerName")]
		public string CustomerName { get; set; }
		[JsonPropertyName("DeliveryDate")]
		public DateTime DeliveryDate { get; set; }
		[JsonPropertyName("DueDate")]
		public DateTime? DueDate { get; set; }
		[JsonPropertyName("Contact")]
		public SageAttachedContactModel Contact { get; set; }
		/// <summary>
		/// Lines starts empty, so a new invoice can take lines without a null check.
		/// </summary>
		[JsonPropertyName("Lines")]
		public List<SageInvoiceLineItemModel> Lines { get; set; } = new List<SageInvoiceLineItemModel>();
		[JsonPropertyName("PostalAddress01")]
		public string PostalAddress01 { get; set; }
		[JsonPropertyName("PostalAddress02")]
		public string PostalAddress02 { get; set; }
		[JsonPropertyName("PostalAddress03")]
		public string PostalAddress03 { get; set; }
		[JsonPropertyName("PostalAddress04")]
		public string PostalAddress04 { get; set; }
		[JsonPropertyName("PostalAddress05")]
		public string PostalAddress05 { get; set; }
		[JsonPropertyName("DeliveryAddress01")]
		public string DeliveryAddress01 { get; set; }
		[JsonPropertyName("DeliveryAddress02")]
		public string DeliveryAddress02 { get; set; }
		[JsonPropertyName("DeliveryAddress03")]
		public string DeliveryAddress03 { get; set; }
		[JsonPropertyName("DeliveryAddress04")]
		public string DeliveryAddress04 { get; set; }
		[JsonPropertyName("DeliveryAddress05")]
		public string DeliveryAddress05 { get; set; }
		[JsonPropertyName("TaxReference")]
		public string TaxReference { get; set; }
		/// <summary>
		/// ID is a string field kept apart from InvoiceID and DocumentNumber.
		/// </summary>
		[JsonPropertyName("ID")]
		public string ID { get; set; }
	}

	/// <summary>
	/// Unlike SageCombinedDataModel, this list has no initializer and is null until set.
	/// </summary>
	public class SageInvoiceDataModel
	{
		public List<SageInvoiceModel> Invoices { get; set; }
	}

	/// <summary>
	/// Same wrapper shape as the others, for invoices.
	/// </summary>
	public class SageInvoiceResponse
	{
		public int TotalResults { get; set; }
		public int ReturnedResults { get; set; }
		public List<SageInvoiceModel> Results { get; set; }
	}

	/// <summary>
	/// ID and SelectionId are nullable so they can be left unset. Quantity defaults to 1, so a line
	/// given only a UnitPrice counts once.
	/// </summary>
	public class SageCreditNoteLineRequest
	{
		public int? ID { get; set; }
		public string Description { get; set; } = "";
		public decimal Quantity { get; set; } = 1;
		public decimal UnitPrice { get; set; }
		public int TaxTypeId { get; set; } = 1; // set to 1 to mirror Sage Credit Note Requirement
		public int LineType { get; set; } = 1; // set to 1 to mirror Sage Credit Note Requirement
		public int? SelectionId { get; set; }
	}

	/// <summary>
	/// Unlike SageInvoiceModel, CustomerId and Date are strings here, so the caller chooses the
	/// date format before assigning it.
	/// </summary>
	public class SageCreditNoteModel
	{
		public int? ID { get; set; } // Credit note ID from Sage

		public string CustomerId { get; set; }

		public string Date { get; set; }

		public string Reference { get; set; } = "";
		public string Message { get; set; } = "";
		public bool Inclusive { get; set; } // Whether VAT is inclusive
		/// <summary>
		/// Defaults to 0 so no discount applies unless one is set.
		/// </summary>
		public decimal DiscountPercentage { get; set; } = 0.0m;
		public List<SageCreditNoteLineRequest> DocumentLines { get; set; } = new List<SageCreditNoteLineRequest>();
		/// <summary>
		/// Stamped with the current UTC time when the object is built. A deserialized value
		/// replaces it only if the payload has one.
		/// </summary>
		public DateTime Modified { get; set; } = DateTime.UtcNow;
		public string FromDocument { get; set; } = "";
	}

	/// <summary>
	/// Type defaults to "PURCHASEORDER", so new instances carry it without being set.
	/// </summary>
	public class SagePurchaseOrderModel
	{
		public string Type { get; set; } = "PURCHASEORDER";
		[JsonPropertyName("DocumentNumber")]
		public string DocumentNumber { get; set; }
		public string Reference { get; set; } = "";
		public bool Inclusive { get; set; } // true for Gross, false for Net
		[JsonPropertyName("PurchaseOrderId")]
		public int? PurchaseOrderId { get; set; }
		/// <summary>
		/// Date is not nullable and defaults to DateTime.MinValue, while DeliveryDate can stay
		/// null.
		/// </summary>
		public DateTime Date { get; set; }
		public int SupplierId { get; set; }
		public DateTime? DeliveryDate { get; set; }
		public List<SagePurchaseOrderLineModel> Lines { get; set; } = new List<SagePurchaseOrderLineModel>();
		[JsonPropertyName("TaxReference")]
		public string TaxReference { get; set; }
		[JsonPropertyName("PostalAddress01")]
		public string PostalAddress01 { get; set; }
		[JsonPropertyName("PostalAddress02")]
		public string PostalAddress02 { get; set; }
		[JsonPropertyName("PostalAddress03")]
		public string PostalAddress03 { get; set; }
		[JsonPropertyName("PostalAddress04")]
		public string PostalAddress04 { get; set; }
		[JsonPropertyName("PostalAddress05")]
		public string PostalAddress05 { get; set; }
		[JsonPropertyName("DeliveryAddress01")]
		public string DeliveryAddress01 { get; set; }
		[JsonPropertyName("DeliveryAddress02")]
		public string DeliveryAddress02 { get; set; }
		[JsonPropertyName("DeliveryAddress03")]
		public string DeliveryAddress03 { get; set; }
		[JsonPropertyName("DeliveryAddress04")]
		public string DeliveryAddress04 { get; set; }
		[JsonPropertyName("DeliveryAddress05")]
		public string DeliveryAddress05 { get; set; }
		[JsonPropertyName("ID")]
		public string ID { get; set; }
	}

	public class SagePurchaseOrderLineModel
	{
		[JsonPropertyName("SelectionId")]
		public int SelectionId { get; set; }
		[JsonPropertyName("Description")]
		public string Description { get; set; }
		[JsonPropertyName("Quantity")]
		public decimal Quantity { get; set; }
		[JsonPropertyName("UnitPriceExclusive")]
		public decimal UnitPriceExclusive { get; set; }
		[JsonPropertyName("UnitPriceInclusive")]
		public decimal UnitPriceInclusive { get; set; }
		[JsonPropertyName("Unit")]
		public string Unit { get; set; }
		[JsonPropertyName("TaxTypeId")]
		public int TaxTypeId { get; set; }
		[JsonPropertyName("DiscountPercentage")]
		public decimal? DiscountPercentage { get; set; }        // 0-100
		[JsonPropertyName("Exclusive")]
		public decimal? Exclusive { get; set; }
		[JsonPropertyName("Tax")]
		public decimal? Tax { get; set; }
		[JsonPropertyName("Total")]
		public decimal? Total { get; set; }
	}

	/// <summary>
	/// Same wrapper shape, for purchase orders.
	/// </summary>
	public class SagePurchaseOrderResponse
	{
		public int TotalResults { get; set; }
		public int ReturnedResults { get; set; }
		public List<SagePurchaseOrderModel> Results { get; set; }
	}

	/// <summary>
	/// Unlike SageInvoiceModel, DueDate here is not nullable, and there is no ID or Status field.
	/// </summary>
	public class SageSupplierInvoiceModel
	{
		public DateTime Date { get; set; }                      // Invoice date
		public DateTime DueDate { get; set; }                   // Payment due date
		public int SupplierId { get; set; }
		public string Reference { get; set; } = "";   // Maps to Sage “Reference 1”
		public bool Inclusive { get; set; }                     // true = prices include VAT

		// Lines in the invoice
		public List<SageSupplierInvoiceLineModel> Lines { get; set; } =
			new List<SageSupplierInvoiceLineModel>();
		[JsonPropertyName("DocumentNumber")]
		public string DocumentNumber { get; set; }
		/// <summary>
		/// FromDocument has no JsonPropertyName and starts as an empty string.
		/// </summary>
		public string FromDocument { get; set; } = "";
		[JsonPropertyName("TaxReference")]
		public string TaxReference { get; set; }
		[JsonPropertyName("PostalAddress01")]
		public string PostalAddress01 { get; set; }
		[JsonPropertyName("PostalAddress02")]
		public string PostalAddress02 { get; set; }
		[JsonPropertyName("PostalAddress03")]
		public string PostalAddress03 { get; set; }
		[JsonPropertyName("PostalAddress04")]
		public string PostalAddress04 { get; set; }
		[JsonPropertyName("PostalAddress05")]
		public string PostalAddress05 { get; set; }
		[JsonPropertyName("DeliveryAddress01")]
		public string DeliveryAddress01 { get; set; }
		[JsonPropertyName("DeliveryAddress02")]
		public string DeliveryAddress02 { get; set; }
		[JsonPropertyName("DeliveryAddress03")]
		public string DeliveryAddress03 { get; set; }
		[JsonPropertyName("DeliveryAddress04")]
		public string DeliveryAddress04 { get; set; }
		[JsonPropertyName("DeliveryAddress05")]
		public string DeliveryAddress05 { get; set; }
	}

	/// <summary>
	/// Same line shape as the invoice and purchase order lines. Nullable totals stay null when
	/// absent.
	/// </summary>
	public class SageSupplierInvoiceLineModel
	{
		[JsonPropertyName("SelectionId")]
		public int SelectionId { get; set; }
		[JsonPropertyName("Description")]
		public string Description { get; set; }
		[JsonPropertyName("Quantity")]
		public decimal Quantity { get; set; }
		[JsonPropertyName("UnitPriceExclusive")]
		public decimal UnitPriceExclusive { get; set; }
		[JsonPropertyName("UnitPriceInclusive")]
		public decimal UnitPriceInclusive { get; set; }
		[JsonPropertyName("Unit")]
		public string Unit { get; set; }
		[JsonPropertyName("TaxTypeId")]
		public int TaxTypeId { get; set; }
		[JsonPropertyName("DiscountPercentage")]
		public decimal? DiscountPercentage { get; set; }
		[JsonPropertyName("Exclusive")]
		public decimal? Exclusive { get; set; }
		[JsonPropertyName("Tax")]
		public decimal? Tax { get; set; }
		[JsonPropertyName("Total")]
		public decimal? Total { get; set; }
	}
}
