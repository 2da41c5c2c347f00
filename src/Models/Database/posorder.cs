/*
 * Point-of-sale order for a company and till, with discount, tip, table and party, a paid flag,
 * totals, and external invoice and payment ids. Its lines are in OrderProducts and its split
 * payments in OrderPayments, and each child points back through PosOrderId.
 */
namespace DalteRio.Models.Database;

public class posorder
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public int UserId { get; set; }
    public DateTime DateCreated { get; set; }
    public DateTime DateUpdated { get; set; }
    public int PaymentMethodId { get; set; }
    public decimal Discount { get; set; }
    public string DiscountType { get; set; }
    public decimal DiscountPercentage { get; set; }
    public decimal Tip { get; set; }
    public string Notes { get; set; }
    public int Table { get; set; }
    public bool Paid { get; set; }
    public int TillId { get; set; }
    public string InvoiceNumber { get; set; }
    public string XeroInvoiceId { get; set; }
    public string SageInvoiceId { get; set; }
    public string SagePaymentId { get; set; }
    public int ContactId { get; set; }
    public int Party { get; set; }
    public decimal SalesTotalIncl { get; set; }
    /// <summary>
    /// Bank and cash amounts are stored apart from the payment rows in OrderPayments, and nothing
    /// here keeps them equal.
    /// </summary>
    public decimal BankPaymentAmount { get; set; }
    public decimal CashPaymentAmount { get; set; }
    public user User { get; set; }
    public ICollection<posorderproduct> OrderProducts { get; set; } = new List<posorderproduct>();
    public ICollection<posorderpayment> OrderPayments { get; set; } = new List<posorderpayment>();

    public posorder() { }
}
