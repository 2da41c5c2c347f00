/*
 * Declares four classes with no members, so none holds any payment data.
 */
namespace DalteRio.Models
{
    public class PaystackAuthorization
    {
    }

    public class PaystackCustomer
    {
    }

    public class PaystackSource
    {
    }

    public class SubscriptionInvoiceModel
    {
    }
}
