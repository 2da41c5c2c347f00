/*
 * Data for syncing a WooCommerce store. SyncWooContext carries company and user identity, the VAT
 * percentage, store credentials and the local products, orders and price-list rows for a run. It
 * collects what was read from the store in ImportedWooData. The order, line, tax, shipping, refund
 * and error classes map the store's JSON through Newtonsoft.Json and keep money amounts as the
 * strings they arrive as.
 */
using DalteRio.Models.Database;
using Newtonsoft.Json;

namespace DalteRio.Models
{
    public class SyncWooContext
    {
        public int CompanyId { get; set; }
        public int UserId { get; set; }
        public decimal VATPercentage { get; set; }
        public WooCommerceCredentialsModel WooSettings { get; set; }

        /// <summary>
        /// These lists have no initializer and are null until loaded; ImportedWooData below starts
        /// as an empty WooCombinedDataModel instead.
        /// </summary>
        public List<int> PricelistIds { get; set; }
        public List<pricelistproduct> PricelistProducts { get; set; }
        public List<product> Products { get; set; }
        public List<order> Orders { get; set; }
        public List<orderproduct> OrderProducts { get; set; }

        public WooCombinedDataModel ImportedWooData { get; set; } = new WooCombinedDataModel();
    }

    public class WooCombinedDataModel
    {
        public List<WooProduct> Products { get; set; } = new List<WooProduct>();
        public List<WooOrder> Orders { get; set; } = new List<WooOrder>();
    }

    public class WooCommerceCredentialsModel
    {
        public string StoreUrl { get; set; }
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
        public int PriceListId { get; set; }
        public int StockLocationId { get; set; }
        /// <summary>
        /// Both sync dates are nullable, so null marks a date that has not been set, distinct from
        /// any real date.
        /// </summary>
        public DateTime? LastSyncDate { get; set; }
        public DateTime? StartSyncDate { get; set; }
        public bool SyncFullInventory { get; set; }
        /// <summary>
        /// SyncDirection and ProductSyncMode are free strings; this class does not restrict their
        /// values.
        /// </summary>
        public string SyncDirection { get; set; }
        public string ProductSyncMode { get; set; }
    }

    /// <summary>
    /// WooCommerce order read through Newtonsoft.Json. Snake_case names such as
    /// "payment_method" bind through JsonProperty; single-word names such as "total" bind by name.
    /// </summary>
    public class WooOrder
    {
        [JsonProperty("id")]
        public int WooOrderId { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("currency")]
        public string Currency { get; set; }

        [JsonProperty("payment_method")]
        public string PaymentMethod { get; set; }
        [JsonProperty("payment_method_title")]
        public string PaymentMethodTitle { get; set; }
        [JsonProperty("transaction_id")]
        public string TransactionId { get; set; }
        /// <summary>
        /// DateCreated is a non-nullable DateTime, so Newtonsoft throws if the key arrives as null,
        /// while DateCompleted and DatePaid accept null.
        /// </summary>
        [JsonProperty("date_created")]
        public DateTime DateCreated { get; set; }
        [JsonProperty("date_completed")]
        public DateTime? DateCompleted { get; set; }

        [JsonProperty("customer_note")]
        public string CustomerNote { get; set; }

        [JsonProperty("customer_id")]
        public int CustomerId { get; set; }

        [JsonProperty("billing")]
        public WooBilling Billing { get; set; }

        [JsonProperty("shipping")]
        public WooShipping Shipping { get; set; }

        /// <summary>
        /// LineItems and the other line lists have no initializer, so they are null when the key is
        /// absent.
        /// </summary>
        [JsonProperty("line_items")]
        public List<WooLineItem> LineItems { get; set; }

        [JsonProperty("tax_lines")]
        public List<WooTaxLine> TaxLines { get; set; }

        [JsonProperty("shipping_lines")]
        public List<WooShippingLine> ShippingLines { get; set; }

        [JsonProperty("fee_lines")]
        public List<WooFeeLine> FeeLines { get; set; }

        [JsonProperty("coupon_lines")]
        public List<WooCouponLine> CouponLines { get; set; }

        [JsonProperty("refunds")]
        public List<WooRefund> Refunds { get; set; }

        // --- Summary fields (WooCommerce usually returns these as strings)
        public string Total { get; set; }             // "total"
        public string Subtotal { get; set; }          // "subtotal"
        /// <summary>
        /// These totals are strings, so turning them into numbers is left to the code that reads
        /// them.
        /// </summary>
        [JsonProperty("discount_total")]
        public string DiscountTotal { get; set; }
        [JsonProperty("shipping_total")]
        public string ShippingTotal { get; set; }
        [JsonProperty("date_paid")]
        public DateTime? DatePaid { get; set; }

        // --- Identification & Metadata ---
        [JsonProperty("number")]
        public string Number { get; set; } // Human-readable order number
    }

    public class WooLineItem
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("product_id")]
        public int ProductId { get; set; }

        [JsonProperty("variation_id")]
        public int VariationId { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        /// <summary>
        /// Amounts stay strings, unlike the int Quantity, so any arithmetic on a line needs them
        /// parsed first.
        /// </summary>
        [JsonProperty("subtotal")]
        public string Subtotal { get; set; } // WooCommerce returns string

        [JsonProperty("subtotal_tax")]
        public string SubtotalTax { get; set; }

        [JsonProperty("total")]
        public string Total { get; set; }

        [JsonProperty("total_tax")]
        public string TotalTax { get; set; }

        [JsonProperty("meta_data")]
        public List<WooMetaData> MetaData { get; set; }
    }

    public class WooTaxLine
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        // e.g. "US:NY-STATE-TAX"
        [JsonProperty("rate_code")]
        public string RateCode { get; set; }

        // Woo rate ID
        [JsonProperty("rate_id")]
        public string RateId { get; set; }

        // “Tax” or “Sales Tax”
        [JsonProperty("label")]
        public string Label { get; set; }

        // If the tax is compound
        [JsonProperty("compound")]
        public bool Compound { get; set; }

        // This is a string in Woo, e.g. "1.23"
        [JsonProperty("tax_total")]
        public string TaxTotal { get; set; }

        // Another string in Woo for shipping tax
        [JsonProperty("shipping_tax_total")]
        public string ShippingTaxTotal { get; set; }

        // decimal tax rate (e.g. 6.0 means 6%)
        [JsonProperty("rate_percent")]
        public decimal RatePercent { get; set; }

        /// <summary>
        /// Typed as object, so Newtonsoft fills each entry with a JObject or other JToken rather
        /// than a WooMetaData.
        /// </summary>
        [JsonProperty("meta_data")]
        public List<object> MetaData { get; set; } = new List<object>();
    }

    public class WooShippingLine
    {
        /// <summary>
        /// Id and Total carry no attribute and bind to "id" and "total" through Newtonsoft's
        /// case-insensitive matching.
        /// </summary>
        public int Id { get; set; }
        [JsonProperty("method_title")]
        public string MethodTitle { get; set; }
        [JsonProperty("method_id")]
        public string MethodId { get; set; }
        public string Total { get; set; }
        [JsonProperty("meta_data")]
        public List<WooMetaData> MetaData { get; set; }

        /// <summary>
        /// Reuses WooTaxLine for per-shipping taxes and starts empty, so a reply without "taxes"
        /// leaves an empty list instead of null.
        /// </summary>
        [JsonProperty("taxes")]
        public List<WooTaxLine> Taxes { get; set; } = new List<WooTaxLine>();
    }

    public class WooRefund
    {
        public int Id { get; set; }
        public string Reason { get; set; }
        /// <summary>
        /// Total is a string, like the other Woo amounts.
        /// </summary>
        public string Total { get; set; }
    }

    public class WooApiErrorResponse
    {
        /// <summary>
        /// Read from an error reply; none of these properties has an attribute, so keys bind by
        /// case-insensitive name.
        /// </summary>
        public string Code { get; set; }
        public string Message { get; set; }
        public WooApiErrorData Data { get; set; }
    }

    public class WooApiErrorData
    {
        /// <summary>
        /// With no attribute, LineItemId binds only to a key spelled like the property, ignoring
        /// case; it stays null otherwise.
        /// </summary>
        public int? LineItemId { get; set; }
        public string Status { get; set; }
    }

    public class WooProductExportResponseModel
    {
        /// <summary>
        /// Lowercase names match the JSON keys directly, so this class needs no attributes.
        /// </summary>
        public int id { get; set; }
        public string sku { get; set; }
    }
}
