/*
 * View and input models for orders: the order list, the order detail page, credit notes, picking
 * lists, customer statements and keg assignment. Several wrap database entity types such as order,
 * companysetting and orderproduct directly, next to flattened display values. Lists and entity
 * references mostly start as new instances, while most dropdown models are public fields that stay
 * null until filled. Totals, weights and statement balances are stored values, and no model here
 * computes them.
 */
using DalteRio.Models.Database;
using System.ComponentModel.DataAnnotations.Schema;

namespace DalteRio.Models
{
    /// <summary>
    /// The list page model: TableData holds one page of rows, and Page 1 with TotalPages 10 stand
    /// until the caller sets real paging.
    /// </summary>
    public class OrderContentModel
    {
        public int CompanyId { get; set; }
        public string CurrencySymbol { get; set; }
        public PermissionModel PageSettings { get; set; } = new PermissionModel();

        /// <summary>
        /// These dropdowns and the Filter set below have no initializers, so each is null until
        /// populated, and the two sets can be filled independently.
        /// </summary>
        public CustomDropdownModel Contacts;
        public CustomDropdownModel Users;
        public CustomDropdownModel DistributionTypes;


        public CustomDropdownModel FilterContacts;
        public CustomDropdownModel FilterUsers;
        public CustomDropdownModel FilterDistributionTypes;
        public CustomDropdownStringModel OrderStatuses;
        public CustomDropdownModel CourierName;
        public List<OrderTableModel> TableData { get; set; } = new List<OrderTableModel>();

        /// <summary>
        /// Fields rather than properties, but initialized, so the status count lists are empty
        /// rather than null.
        /// </summary>
        public List<CategoryCountModel> OrderStatusCount = new List<CategoryCountModel>();
        public List<CategoryCountModel> PaymentStatusCount = new List<CategoryCountModel>();
        public string SearchTerm { get; set; } = "";
        public int Page { get; set; } = 1;
        public int TotalPages { get; set; } = 10;
        public CustomDropdownBoolModel VATYesNo = new CustomDropdownBoolModel();
    }

    /// <summary>
    /// One list row: ids sit beside their display names and colors beside status text, and the full
    /// order entity plus its keg links travel with the row.
    /// </summary>
    public class OrderTableModel
    {
        public string UserCreatedName { get; set; }
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public int SalesRepId { get; set; }
        public string SalesRepName { get; set; }
        public decimal Total { get; set; }
        public int DistributionTypeId { get; set; }
        public string DistributionTypeName { get; set; }
        public string CourierName { get; set; }
        public string TrackingNumberCourier { get; set; }
        /// <summary>
        /// Nullable, so "no delivery cost set" stays distinct from a cost of 0.
        /// </summary>
        public decimal? DeliveryCost { get; set; }
        public string PaymentStatus { get; set; }
        public string PaymentStatusColor { get; set; }
        public string OrderStatus { get; set; }
        public string OrderStatusColor { get; set; }
        public string CurrencySymbol { get; set; }

        public PermissionModel PageSettings { get; set; } = new PermissionModel();
        public order Order { get; set; } = new order();
        public List<orderproductkeg> OrderProductKegs { get; set; } = new List<orderproductkeg>();
    }


    // Order Detail

    public class ItemsOnOrderModel
    {
        /// <summary>
        /// Input for one order line: it holds both a ProductId and custom-item text and price, with
        /// ItemType as a free string; the model does not tie either set of fields to a type.
        /// </summary>
        public int OrderId { get; set; }
        public string ItemType { get; set; }
        public int ProductId { get; set; }

        /// <summary>
        /// An int, so line quantities are whole units, unlike the decimal quantities of the costing
        /// models.
        /// </summary>
        public int Qty { get; set; }

        public string CustomItemDescription { get; set; }
        public decimal CustomItemPrice { get; set; }

        public string DiscountType { get; set; }

        public decimal DiscountValue { get; set; }

        public string DiscountDetails { get; set; }

    }

    /// <summary>
    /// Detail page model: the order entity, its product lines, contact summary, files, credit notes
    /// and kegs, plus dropdowns; HasXero is false and UnitSystem is "Metric" unless set.
    /// </summary>
    public class OrderDetailsContentModel
    {
        public companysetting CompanySettings { get; set; } = new companysetting();
        /// <summary>
        /// Like the other CustomDropdown fields here, it is null until assigned.
        /// </summary>
        public CustomDropdownModel ExportCurrency;

        public PermissionModel PageSettings { get; set; } = new PermissionModel();
        public CustomDropdownModel Contacts;
        public OrderContactSummaryModel ContactSummary { get; set; }

        public CustomDropdownModel Users;
        public CustomDropdownModel DistributionTypes;
        public CustomDropdownModel Products;
        public CustomDropdownModel CourierName;

        public CustomDropdownStringModel OrderStatuses;
        public CustomDropdownStringModel PaymentStatuses;

        public string MasterCompanyName { get; set; }
        public string UnitSystem { get; set; } = "Metric";
        public bool HasXero { get; set; } = false;
        public string InvoiceNumber { get; set; }
        public int SelectedProductId { get; set; }
        public string PricelistName { get; set; }
        public int TotalTypeProducts { get; set; }
        /// <summary>
        /// TotalGrossWeight through TotalPrice are stored values; this model does not sum them from
        /// ProductDetails.
        /// </summary>
        public decimal TotalGrossWeight { get; set; }
        public decimal TotalNetWeight { get; set; }
        public decimal TotalMargin { get; set; }
        public decimal NetTotal { get; set; }
        public decimal VAT { get; set; }
        public decimal TotalDeposit { get; set; }
        public decimal TotalPrice { get; set; }
        public string PickingListEmail { get; set; }
        public string InvoiceEmail { get; set; }
        public string DocumentName { get; set; }


        // Order Details (from `order`)
        public order Order { get; set; } = new order();
        public string OrderNumber { get; set; }
        public List<ProductDetailsModel> ProductDetails { get; set; } = new List<ProductDetailsModel>();
        public string SalesRepName { get; set; }
        public string PaymentTerm { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so if never set it holds DateTime.MinValue rather than being
        /// empty.
        /// </summary>
        public DateTime DueDate { get; set; }
        public string ClientName { get; set; }
        public decimal SubTotal { get; set; }
        public decimal OrderTotal { get; set; }

        // Billing Information
        public string BillingAddress { get; set; }
        public string BillingContactPerson { get; set; }
        public string BillingPhone { get; set; }
        public string BillingEmail { get; set; }

        // Delivery Information
        public string DeliveryAddress { get; set; }
        public string DeliveryContactPerson { get; set; }
        public string DeliveryPhone { get; set; }
        public string DeliveryEmail { get; set; }

        // Company Information
        public string CurrencySymbol { get; set; }
        public string LogoUrl { get; set; }
        public string InvoiceBarcodeUrl { get; set; }
        public string AccountType { get; set; }
        /// <summary>
        /// Defaults to 0 when unset, so a conversion that multiplies by it would then give 0.
        /// </summary>
        public decimal ExchangeRate { get; set; }
        public string CompanyCurrencyName { get; set; }

        // Existing lists
        public List<ordercreditnote> OrderCreditNotes { get; set; } = new List<ordercreditnote>();
        public List<couriername> CouriersName { get; set; } = new List<couriername>();
        public List<FileDisplayModel> Files { get; set; } = new List<FileDisplayModel>();

        /// <summary>
        /// Initialized fields, unlike the dropdowns above, so they exist as empty instances from
        /// construction.
        /// </summary>
        public CustomDropdownBoolModel VATYesNo = new CustomDropdownBoolModel();
        public CustomDropdownStringModel IsExport = new CustomDropdownStringModel();
        public List<KegInfo> Kegs { get; set; } = new List<KegInfo>();
    }

    public class KegInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
    }

    // for the Credit note modal
    public class CreditNoteModel
    {
        /// <summary>
        /// Credit note modal model: the order and one credit note entity, with copies of the order
        /// header, billing, delivery and company fields also found on OrderDetailsContentModel.
        /// </summary>
        public decimal VAT { get; set; }
        public PermissionModel PageSettings { get; set; } = new PermissionModel();
        public companysetting CompanySettings { get; set; } = new companysetting();
        public order Order { get; set; } = new order();
        public ordercreditnote OrderCreditNote { get; set; } = new ordercreditnote();
        public string OrderNumber { get; set; }
        public string SalesRepName { get; set; }
        public DateTime DueDate { get; set; }
        public string ClientName { get; set; }
        public decimal SubTotal { get; set; }
        public decimal OrderTotal { get; set; }
        public string Status { get; set; } = "Pending"; // Default status

        // Billing Information
        public string BillingAddress { get; set; }
        public string BillingContactPerson { get; set; }
        public string BillingPhone { get; set; }
        public string BillingEmail { get; set; }

        // Delivery Information
        public string DeliveryAddress { get; set; }
        public string DeliveryContactPerson { get; set; }
        public string DeliveryPhone { get; set; }
        public string DeliveryEmail { get; set; }

        // Company Information
        public string CurrencySymbol { get; set; }
        public string LogoUrl { get; set; }
        public string AccountType { get; set; }
    }

    /// <summary>
    /// No member has an initializer, so every list and CompanySettings is null until assigned.
    /// OrdersByLocation holds items already grouped under a string key, as LINQ GroupBy returns
    /// them; the model does not group Orders itself.
    /// </summary>
    public class PickingListModel
    {
    public companysetting CompanySettings { get; set; }
    public List<OrderViewModel> Orders { get; set; }
    public List<IGrouping<string, OrderItem>> OrdersByLocation { get; set; }
    public string CurrencySymbol { get; set; }
    public string LogoUrl { get; set; }
    }
/// <summary>
/// OrderItems has no initializer and is null until set; DateDelivery is nullable, so an order may
/// have no delivery date.
/// </summary>
public class OrderViewModel
{
    public int Id { get; set; }
    public string OrderNumber { get; set; }
    public string CustomerName { get; set; }
    public string Reference { get; set; }
    public string CourierName { get; set; }
    public string TrackingNumberCourier { get; set; }
    public decimal? DeliveryCost { get; set; }
    public string Status { get; set; }
    public DateTime DateCreated { get; set; }
    public DateTime? DateDelivery { get; set; }
    public List<OrderItem> OrderItems { get; set; }
}

/// <summary>
/// The stock status is carried as text, and the model does not compare Quantity with
/// CurrentStockQuantity itself: Quantity 5 with stock 3 yields no message unless the caller writes
/// one.
/// </summary>
public class OrderItem
{
    public string ProductName { get; set; }
    public int Quantity { get; set; }
    public string LocationName { get; set; }
    public int CurrentStockQuantity { get; set; }
    public string StockStatusMessage { get; set; }
}


    /// <summary>
    /// One line on the order detail page: the orderproduct and product entities plus stored display
    /// values (prices, line total, weights, discounted price) and two per-line dropdowns.
    /// </summary>
    public class ProductDetailsModel
    {
        public orderproduct OrderProduct { get; set; } = new orderproduct();
        public product Product { get; set; } = new product();
        public string ProductName { get; set; }
        public decimal ABV { get; set; }
        public decimal Volume { get; set; }
        public string UOMName { get; set; }
        public bool Active { get; set; }
        public decimal VAT { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal NetLineTotal { get; set; }
        public CustomDropdownModel StockLocations { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel XeroAccounts { get; set; } = new CustomDropdownModel();
        /// <summary>
        /// Unit and total weights are stored separately; nothing here multiplies a unit weight by a
        /// quantity.
        /// </summary>
        public decimal GrossUnitWeight { get; set; }
        public decimal GrossTotalWeight { get; set; }
        public decimal NetUnitWeight { get; set; }
        public decimal NetTotalWeight { get; set; }
        public decimal DiscountedPrice { get; set; }

        /// <summary>
        /// RentedProduct, DepositAmount and the two keg lists hold deposit and keg details for the
        /// line; both lists start empty.
        /// </summary>
        public bool RentedProduct { get; set; }
        public decimal DepositAmount { get; set; }
        public List<orderproductkeg> OrderProductKegs { get; set; } = new List<orderproductkeg>();
        public List<KegInfo> Kegs { get; set; } = new List<KegInfo>();
    }

    /// <summary>
    /// Links one container tracking record to an order product and order; the lowercase name
    /// follows the naming of the entity types from DalteRio.Models.Database.
    /// </summary>
    public class orderproductkeg
    {
        public int Id { get; set; }
        public int CompanyId { get; set; }
        public int OrderId { get; set; }
        public int OrderProductId { get; set; }
        public int ContainerTrackingId { get; set; }
        /// <summary>
        /// NotMapped keeps this property and the four below out of Entity Framework's column
        /// mapping, so they only carry values filled at runtime and are not persisted.
        /// </summary>
        [NotMapped]
        public string KegName { get; set; }
        [NotMapped]
        public string KegCode { get; set; }
        [NotMapped]
        public string LotNumber { get; set; }
        [NotMapped]
        public string ProductName { get; set; }
        /// <summary>
        /// Defaults to false and, being NotMapped, lives only in memory.
        /// </summary>
        [NotMapped]
        public bool Selected { get; set; }
    }


    public class DefaultContactDetailsModel
    {
        public string BillingEmail { get; set; }
        public string DeliveryEmail { get; set; }
        public string ContactPerson { get; set; }
        public string Phone { get; set; }
    }

    /// <summary>
    /// Statement model holding both a flat Invoices list, which starts empty, and
    /// InvoicesGroupedByClient, which has no initializer and is null until set; the Owed, Overdue
    /// and Dept buckets are stored totals.
    /// </summary>
    public class OrderStatementModel
    {
        public PermissionModel PageSettings { get; set; } = new PermissionModel();
        public int ClientId { get; set; }
        public companysetting CompanySettings { get; set; } = new companysetting(); // Include company settings
        public List<StatementInvoiceModel> Invoices { get; set; } = new List<StatementInvoiceModel>();
        public List<ClientGroupModel> InvoicesGroupedByClient { get; set; }

        public string CurrencySymbol { get; set; }
        public string LogoUrl { get; set; }
        public string AccountType { get; set; }

        public string ClientName { get; set; }
        public string ClientAddress { get; set; }
        public string PaymentTerm { get; set; }
        public decimal Owed { get; set; }
        public decimal Overdue { get; set; }
        public decimal Dept30Days { get; set; }
        public decimal Dept60Days { get; set; }
        public decimal Dept90Days { get; set; }
        public decimal DeptMoreDays { get; set; }
    }

    /// <summary>
    /// Per-client group: totals and the same Dept buckets as the statement, plus that client's
    /// invoices.
    /// </summary>
    public class ClientGroupModel
    {
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public decimal TotalOwed { get; set; }
        public decimal TotalOverdue { get; set; }
        public decimal Dept30Days { get; set; }
        public decimal Dept60Days { get; set; }
        public decimal Dept90Days { get; set; }
        public decimal DeptMoreDays { get; set; }
        public List<StatementInvoiceModel> Invoices { get; set; } = new List<StatementInvoiceModel>();
    }


    /// <summary>
    /// Amount, Paid, Due and Balance are independent fields; for example, Amount 100 and Paid 40
    /// does not set Due to 60 here.
    /// </summary>
    public class StatementInvoiceModel
    {
        public DateTime Date { get; set; }
        public string ClientName { get; set; }
        public string InvoiceNumber { get; set; }
        public string Reference { get; set; }
        public DateTime DueDate { get; set; }
        public decimal Amount { get; set; }
        public decimal Paid { get; set; }
        public decimal Due { get; set; }
        public decimal Balance { get; set; }
    }

    /// <summary>
    /// Flattened contact data for the order page: CreditLimit is nullable, so a missing limit
    /// differs from 0, while CurrentCreditUsage is not, and CreditDisplay carries preformatted
    /// text. DeliveryWindows has no initializer and is null unless set.
    /// </summary>
    public class OrderContactSummaryModel
    {
        public int ContactId { get; set; }
        public string CompanyName { get; set; }
        public string ContactPersonFullName { get; set; }
        public string ContactPersonPosition { get; set; }
        public string Email { get; set; }
        public string PrimaryPhone { get; set; }
        public string BillingAddressFull { get; set; }
        public string BillingEmail { get; set; }
        public string BillingPhone { get; set; }
        public string VAT { get; set; }

        public string PaymentTermsName { get; set; }
        public string CurrencyName { get; set; }
        public string PriceListName { get; set; }
        public string DeliveryAddressFull { get; set; }
        public string DeliveryContactPerson { get; set; }
        public string DeliveryEmail { get; set; }
        public string DeliveryPhone { get; set; }
        public string DeliveryAdditionalInfo { get; set; }
        public string DeliveryInstructions { get; set; }
        public Dictionary<string, string> DeliveryWindows { get; set; }
        public decimal? CreditLimit { get; set; }
        public decimal CurrentCreditUsage { get; set; }
        public string CreditDisplay { get; set; }
    }
}
