/*
 * Plain data shapes for quote documents and error replies sent and received as JSON through
 * System.Text.Json. A SageQuoteModel carries header fields, postal and delivery addresses split
 * over five lines each, and a list of SageQuoteLineItemModel rows. SageQuoteResponse wraps a batch
 * of quotes together with result counts. SageApiErrorResponse nests elements that each hold their
 * own validation messages. The types hold no logic, so every rule lives in how callers fill and
 * read them.
 */
using System.Text.Json.Serialization;

namespace DalteRio.Models
{
    public class SageQuoteModel
    {
        public DateTime Date { get; set; }

        /// <summary>
        /// JsonPropertyName pins the JSON key to this exact spelling, so it stays PascalCase even
        /// if the serializer options apply a camelCase naming policy; properties without the
        /// attribute, such as Date, follow whatever policy is configured.
        /// </summary>
        [JsonPropertyName("ID")]
        public string ID { get; set; }

        public DateTime ExpiryDate { get; set; }

        public int CustomerId { get; set; }

        [JsonPropertyName("DocumentNumber")]
        public string DocumentNumber { get; set; }

        /// <summary>
        /// FromDocument, Reference and Message start as empty strings, so a quote built in code
        /// never serializes them as null; a reply that sends null still overwrites them.
        /// </summary>
        public string FromDocument { get; set; } = "";

        public string Reference { get; set; } = "";

        public string Message { get; set; } = "";

        public bool AllowOnlineAccept { get; set; }

        public bool Inclusive { get; set; }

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
        /// Starts as an empty list so lines can be added straight away without creating it first.
        /// </summary>
        public List<SageQuoteLineItemModel> Lines { get; set; } = new List<SageQuoteLineItemModel>();
    }

    public class SageQuoteLineItemModel
    {
        [JsonPropertyName("SelectionId")]
        public int SelectionId { get; set; }

        [JsonPropertyName("Description")]
        public string? Description { get; set; }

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

        /// <summary>
        /// These four amounts are nullable, so an absent value stays null rather than reading as
        /// zero.
        /// </summary>
        [JsonPropertyName("DiscountPercentage")]
        public decimal? DiscountPercentage { get; set; }

        [JsonPropertyName("Exclusive")]
        public decimal? Exclusive { get; set; }

        [JsonPropertyName("Tax")]
        public decimal? Tax { get; set; }

        [JsonPropertyName("Total")]
        public decimal? Total { get; set; }
    }

    public class SageQuoteResponse
    {
        /// <summary>
        /// TotalResults counts all matches while ReturnedResults counts the entries in this reply;
        /// Results has no initializer and is null when the key is missing.
        /// </summary>
        public int TotalResults { get; set; }
        public int ReturnedResults { get; set; }
        public List<SageQuoteModel> Results { get; set; }
    }

    public class SageApiErrorResponse
    {
        public int ErrorNumber { get; set; }
        /// <summary>
        /// default! only silences nullable warnings; the value is still null until deserialization
        /// sets it.
        /// </summary>
        public string Type { get; set; } = default!;
        public string Message { get; set; } = default!;
        public List<SageApiErrorElement> Elements { get; set; } = new List<SageApiErrorElement>();
    }

    public class SageApiErrorElement
    {
        public string ContactID { get; set; }
        public string Name { get; set; }
        public string InvoiceNumber { get; set; }
        public string QuoteNumber { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public string CreditNoteNumber { get; set; }
        public bool HasValidationErrors { get; set; }
        public List<SageValidationError> ValidationErrors { get; set; } = new List<SageValidationError>();
    }

    public class SageValidationError
    {
        public string Message { get; set; }
    }
}
