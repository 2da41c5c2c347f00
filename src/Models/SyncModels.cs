/*
 * Holds the state shared across a Xero sync run. SyncContext bundles company and user identity,
 * the VAT percentage, the Xero token with its sync settings, and the local database rows loaded
 * for the run. It also holds ImportedXeroData, which collects what was read back from Xero. The
 * remaining classes describe a contacts reply envelope and an error body with per-element
 * validation messages.
 */
using Newtonsoft.Json;
using DalteRio.Models.Database;

namespace DalteRio.Models
{
    public class SyncContext
    {
        public int CompanyId { get; set; }
        public int UserId { get; set; }
        public decimal VATPercentage { get; set; }
        public XeroTokenModel XeroSettings { get; set; }

        /// <summary>
        /// These lists have no initializer and stay null until the caller loads them, so any code
        /// that reads them must run after that load.
        /// </summary>
        public List<chartaccount> Accounts { get; set; }
        public List<countrycurrency> Countries { get; set; }

        public List<contact> Contacts { get; set; }
        public List<ordercreditnote> CreditNotes { get; set; }
        public List<contactphone> ContactPhones { get; set; }
        public List<order> Orders { get; set; }
        public List<orderproduct> OrderProducts { get; set; }
        public List<posorder> PosOrders { get; set; }
        public List<posorderproduct> PosOrderProducts { get; set; }
        public List<int> PricelistIds { get; set; }
        public List<pricelistproduct> PricelistProducts { get; set; }
        public List<product> Products { get; set; }
        public List<purchaseorder> PurchaseOrders { get; set; }
        public List<purchaseorderrawproduct> PurchaseOrderRawProducts { get; set; }
        public List<rawproduct> RawProducts { get; set; }
        public List<paymentterms> PaymentTerms { get; set; }

        /// <summary>
        /// Unlike the lists above, this starts populated with an empty XeroCombinedDataModel, so
        /// imported data can be added without a null check.
        /// </summary>
        public XeroCombinedDataModel ImportedXeroData { get; set; } = new XeroCombinedDataModel();
    }
    public class XeroTokenModel
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        /// <summary>
        /// AccessTokenExpiry is a plain DateTime, so an unset model reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime AccessTokenExpiry { get; set; }
        public string TenantId { get; set; }

        public XeroSyncSettingsModel SyncSettings { get; set; } = new XeroSyncSettingsModel();
    }

    public class XeroSyncSettingsModel
    {
        /// <summary>
        /// The account ids are ints that default to 0 when unset; the two dates likewise default to
        /// DateTime.MinValue.
        /// </summary>
        public int SalesAccountId { get; set; }
        public int SalesAccountExclId { get; set; }
        public int PosAccountId { get; set; }
        public int PurchaseAccountId { get; set; }
        public int CreditNoteAccountId { get; set; }
        public int PaymentAccountId { get; set; }
        public DateTime OrderSyncStartDate { get; set; }
        public DateTime LastSyncDate { get; set; }
        /// <summary>
        /// SendPosPayments is the only setting here that defaults to true.
        /// </summary>
        public bool SendPosPayments { get; set; } = true;
        public int POSDefaultContactId { get; set; }
    }

    public class XeroCombinedDataModel
    {
        /// <summary>
        /// Every list starts empty, so consumers can append to or enumerate them without null
        /// checks.
        /// </summary>
        public List<XeroAccountModel> Accounts { get; set; } = new List<XeroAccountModel>();
        public List<XeroContactModel> Contacts { get; set; } = new List<XeroContactModel>();
        public List<XeroPOModel> PurchaseOrders { get; set; } = new List<XeroPOModel>();
        public List<XeroInvoiceModel> Invoices { get; set; } = new List<XeroInvoiceModel>();
        public List<XeroQuoteModel> Quotes { get; set; } = new List<XeroQuoteModel>();
        public List<XeroCreditNoteModel> CreditNotes { get; set; } = new List<XeroCreditNoteModel>();
        public List<XeroPaymentModel> Payments { get; set; } = new List<XeroPaymentModel>();
    }

    public class XeroContactDataModel
    {
        public string Id { get; set; }
        public string Status { get; set; }
        public string ProviderName { get; set; }
        public DateTime DateTimeUTC { get; set; }

        public List<XeroContactModel> Contacts { get; set; } = new List<XeroContactModel>();
    }

    public class XeroAttachedContactModel
    {
        public string ContactID { get; set; }
    }

    public class XeroValidationError
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// Same shape as the Sage error reply: a top-level number, type and message, plus elements that
    /// name the contact or document at fault and list its validation errors.
    /// </summary>
    public class XeroApiErrorResponse
    {
        public int ErrorNumber { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
        public List<XeroApiErrorElement> Elements { get; set; } = new List<XeroApiErrorElement>();
    }
    public class XeroApiErrorElement
    {
        public string ContactID { get; set; }
        public string Name { get; set; }
        public string InvoiceNumber { get; set; }
        public string QuoteNumber { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public string CreditNoteNumber { get; set; }
        public bool HasValidationErrors { get; set; }
        public List<XeroValidationError> ValidationErrors { get; set; } = new List<XeroValidationError>();
    }
}
