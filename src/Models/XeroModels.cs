/*
 * Declares five Xero model classes for accounts, contacts, invoices and line items, each with an
 * empty body.
 */
namespace DalteRio.Models
{
    public class XeroAccountModel
    {
    }

    public class XeroContactModel
    {
    }

    public class XeroInvoiceModel
    {
    }

    public class XeroCreditNoteLineItemModel
    {
    }

    public class XeroPOLineItemModel
    {
    }
}
