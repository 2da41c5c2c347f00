/*
 * Maps JSON payloads from the Xero accounting API for payments, credit notes, purchase orders,
 * quotes and account lists onto typed objects that Newtonsoft.Json reads. Every member carries a
 * JsonProperty attribute with its exact JSON name, so a naming strategy such as camel case cannot
 * rename it. Nested objects and lists start as empty instances, so a payload that omits them still
 * leaves readers something to walk. An explicit JSON null still replaces them with null.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace DalteRio.Models
{
    public class XeroPaymentModel
    {
        /// <summary>
        /// Identifiers are plain strings, so their format is not checked when read.
        /// </summary>
        [JsonProperty("PaymentID")]
        public string PaymentID { get; set; }
        /// <summary>
        /// Non-nullable DateTime: Newtonsoft.Json throws if the payload holds null here, and an
        /// absent field leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("Date")]
        public DateTime Date { get; set; }
        [JsonProperty("Amount")]
        public decimal Amount { get; set; }
        [JsonProperty("Reference")]
        public string Reference { get; set; }
        [JsonProperty("PaymentType")]
        public string PaymentType { get; set; }
        [JsonProperty("Status")]
        public string Status { get; set; }
        [JsonProperty("UpdatedDateUTC")]
        public DateTime UpdatedDateUTC { get; set; }
        /// <summary>
        /// Bool flags read as false when the payload omits them.
        /// </summary>
        [JsonProperty("HasAccount")]
        public bool HasAccount { get; set; }
        [JsonProperty("IsReconciled")]
        public bool IsReconciled { get; set; }
        /// <summary>
        /// Only an account code and an invoice id are kept from these nested objects;
        /// Newtonsoft.Json ignores any other fields it finds in them by default.
        /// </summary>
        [JsonProperty("Account")]
        public XeroPaymentAccountModel Account { get; set; } = new XeroPaymentAccountModel();
        [JsonProperty("Invoice")]
        public XeroPaymentInvoiceModel Invoice { get; set; } = new XeroPaymentInvoiceModel();
        [JsonProperty("HasValidationErrors")]
        public bool HasValidationErrors { get; set; }
    }

    public class XeroPaymentAccountModel
    {
        [JsonProperty("Code")]
        public string Code { get; set; }
    }

    public class XeroPaymentInvoiceModel
    {
        [JsonProperty("InvoiceID")]
        public string InvoiceID { get; set; }
    }

    public class XeroCreditNoteModel
    {
        [JsonProperty("CreditNoteID")]
        public string CreditNoteID { get; set; }
        [JsonProperty("CreditNoteNumber")]
        public string CreditNoteNumber { get; set; }
        [JsonProperty("HasErrors")]
        public bool HasErrors { get; set; }
        [JsonProperty("Type")]
        public string Type { get; set; }
        [JsonProperty("Reference")]
        public string Reference { get; set; }
        [JsonProperty("HasAttachments")]
        public bool HasAttachments { get; set; }
        /// <summary>
        /// Typed as DateTime, so Newtonsoft.Json must parse the string into a date, and a value it
        /// cannot parse makes deserialization throw.
        /// </summary>
        [JsonProperty("DateString")]
        public DateTime DateString { get; set; }
        [JsonProperty("Date")]
        public DateTime Date { get; set; }
        [JsonProperty("Status")]
        public string Status { get; set; }
        [JsonProperty("UpdatedDateUTC")]
        public DateTime UpdatedDateUTC { get; set; }
        [JsonProperty("CurrencyCode")]
        public string CurrencyCode { get; set; }
        /// <summary>
        /// Shares the contact model with purchase orders and quotes.
        /// </summary>
        [JsonProperty("Contact")]
        public XeroAttachedContactModel Contact { get; set; } = new XeroAttachedContactModel();
        /// <summary>
        /// By default Newtonsoft.Json reuses this existing list and adds the parsed items to it, so
        /// anything placed in it before deserialization would stay in front of them.
        /// </summary>
        [JsonProperty("LineItems")]
        public List<XeroCreditNoteLineItemModel> LineItems { get; set; } = new List<XeroCreditNoteLineItemModel>();
    }

    /// <summary>
    /// Wraps a list of purchase orders together with the envelope's id, status, provider name and
    /// UTC time.
    /// </summary>
    public class XeroPODataModel
    {
        [JsonProperty("Id")]
        public string Id { get; set; }
        [JsonProperty("Status")]
        public string Status { get; set; }
        [JsonProperty("ProviderName")]
        public string ProviderName { get; set; }
        [JsonProperty("DateTimeUTC")]
        public DateTime DateTimeUTC { get; set; }
        [JsonProperty("PurchaseOrders")]
        public List<XeroPOModel> PurchaseOrders { get; set; } = new List<XeroPOModel>();
    }

    public class XeroPOModel
    {
        [JsonProperty("PurchaseOrderID")]
        public string PurchaseOrderID { get; set; }
        [JsonProperty("PurchaseOrderNumber")]
        public string PurchaseOrderNumber { get; set; }
        [JsonProperty("DateString")]
        public DateTime DateString { get; set; }
        [JsonProperty("Date")]
        public DateTime Date { get; set; }
        /// <summary>
        /// Delivery and arrival dates are nullable, so a purchase order without them deserializes
        /// with null instead of throwing, unlike Date above.
        /// </summary>
        [JsonProperty("DeliveryDateString")]
        public DateTime? DeliveryDateString { get; set; }
        [JsonProperty("DeliveryDate")]
        public DateTime? DeliveryDate { get; set; }
        [JsonProperty("ExpectedArrivalDateString")]
        public DateTime? ExpectedArrivalDateString { get; set; }
        [JsonProperty("ExpectedArrivalDate")]
        public DateTime? ExpectedArrivalDate { get; set; }
        [JsonProperty("DeliveryAddress")]
        public string DeliveryAddress { get; set; }
        [JsonProperty("AttentionTo")]
        public string AttentionTo { get; set; }
        [JsonProperty("Telephone")]
        public string Telephone { get; set; }
        [JsonProperty("DeliveryInstructions")]
        public string DeliveryInstructions { get; set; }
        [JsonProperty("HasErrors")]
        public bool HasErrors { get; set; }
        [JsonProperty("IsDiscounted")]
        public bool IsDiscounted { get; set; }
        [JsonProperty("Reference")]
        public string Reference { get; set; }
        [JsonProperty("Type")]
        public string Type { get; set; }
        /// <summary>
        /// Decimal keeps amounts and rates exact in base ten, avoiding the rounding that parsing
        /// into double would add.
        /// </summary>
        [JsonProperty("CurrencyRate")]
        public decimal CurrencyRate { get; set; }
        [JsonProperty("CurrencyCode")]
        public string CurrencyCode { get; set; }
        [JsonProperty("Status")]
        public string Status { get; set; }
        /// <summary>
        /// Kept as a string, so any value the payload sends is accepted without mapping to an enum.
        /// </summary>
        [JsonProperty("LineAmountTypes")]
        public string LineAmountTypes { get; set; }
        [JsonProperty("SubTotal")]
        public decimal SubTotal { get; set; }
        [JsonProperty("TotalTax")]
        public decimal TotalTax { get; set; }
        [JsonProperty("Total")]
        public decimal Total { get; set; }
        /// <summary>
        /// Nullable here, while payments, credit notes and quotes use a non-nullable UpdatedDateUTC
        /// that cannot take a JSON null.
        /// </summary>
        [JsonProperty("UpdatedDateUTC")]
        public DateTime? UpdatedDateUTC { get; set; }
        [JsonProperty("HasAttachments")]
        public bool HasAttachments { get; set; }
        [JsonProperty("Contact")]
        public XeroAttachedContactModel Contact { get; set; } = new XeroAttachedContactModel();
        [JsonProperty("LineItems")]
        public List<XeroPOLineItemModel> LineItems { get; set; } = new List<XeroPOLineItemModel>();
    }

    //Sales
    public class XeroQuoteModel
    {
        [JsonProperty("QuoteID")]
        public string QuoteID { get; set; }
        [JsonProperty("QuoteNumber")]
        public string QuoteNumber { get; set; }
        [JsonProperty("Reference")]
        public string Reference { get; set; }
        [JsonProperty("Date")]
        public DateTime Date { get; set; }
        /// <summary>
        /// Unlike the other models, the quote's DateString is a string, so it is kept as sent with
        /// no date parsing.
        /// </summary>
        [JsonProperty("DateString")]
        public string DateString { get; set; }
        [JsonProperty("Status")]
        public string Status { get; set; }
        [JsonProperty("CurrencyCode")]
        public string CurrencyCode { get; set; }
        [JsonProperty("SubTotal")]
        public decimal SubTotal { get; set; }
        [JsonProperty("TotalTax")]
        public decimal TotalTax { get; set; }
        [JsonProperty("Total")]
        public decimal Total { get; set; }
        /// <summary>
        /// Quotes carry a total discount and each line a discount amount; these are read as sent
        /// and not checked against the other totals.
        /// </summary>
        [JsonProperty("TotalDiscount")]
        public decimal TotalDiscount { get; set; }
        [JsonProperty("BrandingThemeID")]
        public string BrandingThemeID { get; set; }
        [JsonProperty("UpdatedDateUTC")]
        public DateTime UpdatedDateUTC { get; set; }
        [JsonProperty("LineAmountTypes")]
        public string LineAmountTypes { get; set; }
        [JsonProperty("Contact")]
        public XeroAttachedContactModel Contact { get; set; } = new XeroAttachedContactModel();
        [JsonProperty("LineItems")]
        public List<XeroQuoteLineItemModel> LineItems { get; set; } = new List<XeroQuoteLineItemModel>();
    }

    public class XeroQuoteLineItemModel
    {
        [JsonProperty("LineItemID")]
        public string LineItemID { get; set; }
        [JsonProperty("AccountCode")]
        public string AccountCode { get; set; }
        [JsonProperty("Description")]
        public string Description { get; set; }
        [JsonProperty("UnitAmount")]
        public decimal UnitAmount { get; set; }
        /// <summary>
        /// Line values are stored as received; nothing here checks that LineAmount matches Quantity
        /// times UnitAmount.
        /// </summary>
        [JsonProperty("DiscountAmount")]
        public decimal DiscountAmount { get; set; }
        [JsonProperty("LineAmount")]
        public decimal LineAmount { get; set; }
        [JsonProperty("ItemCode")]
        public string ItemCode { get; set; }
        [JsonProperty("Quantity")]
        public decimal Quantity { get; set; }
        [JsonProperty("TaxAmount")]
        public decimal TaxAmount { get; set; }
        [JsonProperty("TaxType")]
        public string TaxType { get; set; }
    }

    public class XeroAccountDataModel
    {
        /// <summary>
        /// Holds the account list under the Accounts key; an omitted key leaves an empty list.
        /// </summary>
        [JsonProperty("Accounts")]
        public List<XeroAccountModel> Accounts { get; set; } = new List<XeroAccountModel>();
    }
}
