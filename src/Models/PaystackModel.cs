/*
 * Shapes for reading a Paystack webhook body: an event name and a data object describing the
 * transaction, with nested typed objects including a plan. Non-nullable strings start as empty
 * strings, while Message, IpAddress and OrderId are nullable. Only SubscriptionCode and PlanCode
 * set explicit snake_case JSON names; the rest depend on the serializer's naming options.
 */
using System.Text.Json.Serialization;

namespace DalteRio.Models
{
    public class PaystackWebhookPayloadModel
    {
        public string Event { get; set; } = string.Empty;

        public PaystackDataModel Data { get; set; } = new PaystackDataModel();
    }

    public class PaystackDataModel
    {
        public long Id { get; set; }

        public string Domain { get; set; } = string.Empty;

        public string Status { get; set; } = string.Empty;

        public string Reference { get; set; } = string.Empty;

        public int Amount { get; set; }

        public string? Message { get; set; }

        public string GatewayResponse { get; set; } = string.Empty;

        /// <summary>
        /// Non-nullable, so when read with System.Text.Json a JSON null here fails rather than
        /// defaulting; an absent property leaves DateTime.MinValue.
        /// </summary>
        public DateTime PaidAt { get; set; }

        public DateTime CreatedAt { get; set; }

        public string Channel { get; set; } = string.Empty;

        public string Currency { get; set; } = string.Empty;

        public string? IpAddress { get; set; }

        /// <summary>
        /// Typed as object, like the other object-typed members, so any JSON shape is accepted, but
        /// without typed access to its contents.
        /// </summary>
        public object? Metadata { get; set; }

        public object? FeesBreakdown { get; set; }

        public object? Log { get; set; }

        public int Fees { get; set; }

        public object? FeesSplit { get; set; }

        public PaystackAuthorization? Authorization { get; set; }

        public PaystackCustomer? Customer { get; set; }

        public PaystackPlan? Plan { get; set; }

        public object? Subaccount { get; set; }

        public object? Split { get; set; }

        public string? OrderId { get; set; }

        public DateTime PaidAtAlt { get; set; }

        public int RequestedAmount { get; set; }

        public object? PosTransactionData { get; set; }

        public PaystackSource? Source { get; set; }

        [JsonPropertyName("subscription_code")]
        public string SubscriptionCode { get; set; } = string.Empty;
    }

    /// <summary>
    /// Plan details; Amount here and in the data object are ints, so they hold whole numbers only.
    /// </summary>
    public class PaystackPlan
    {
        public int Id { get; set; }

        public string Name { get; set; } = string.Empty;

        [JsonPropertyName("plan_code")]
        public string PlanCode { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public int Amount { get; set; }

        public string Interval { get; set; } = string.Empty;

        public string Currency { get; set; } = string.Empty;

        public bool SendInvoices { get; set; }

        public bool SendSms { get; set; }
    }
}
