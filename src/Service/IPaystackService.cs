/*
 * Declares Paystack billing. It starts subscriptions and payments, and handles success, cancel and
 * failure results. It assigns subscription codes from webhook payloads, verifies payments, builds
 * invoices, cancels subscriptions and fetches a manage link.
 */
using System.Net.Http;
using DalteRio.Models;

namespace DalteRio.Service
{
    public interface IPaystackService
    {
        Task<string> InitializeSubscription(int planId);
        /// <summary>
        /// The caller supplies the HttpClient along with the email, amount and plan code.
        /// </summary>
        Task<string> InitializePaymentAndAuthorization(HttpClient client,string email, decimal amount, string planCode);

        bool PaymentSuccess(PaystackDataModel model);
        bool PaymentCancel(PaystackDataModel model);
        /// <summary>
        /// Only the failure handler returns Task; the success and cancel handlers return bool
        /// directly.
        /// </summary>
        Task<bool> PaymentFailed(PaystackDataModel model);
        bool AssignSubscriptionCode(PaystackWebhookPayloadModel model);

        /// <summary>
        /// Verification is by payment reference string.
        /// </summary>
        Task<bool> VerifyPayment(string reference);

        SubscriptionInvoiceModel SubscriptionInvoice(int subscriptionId);

        Task<bool> CancelSubscription(string subscriptionCode);

        Task<string> GetManageSubscriptionLink(string subscriptionCode);
    }
}
