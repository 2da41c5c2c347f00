/*
 * Credit note raised against an order, with its number, amount, reason, status, dates and external
 * accounting ids.
 */
namespace DalteRio.Models.Database;

public class ordercreditnote
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string CreditNumber { get; set; }
    public int OrderId { get; set; }
    public string OrderType { get; set; }
    public decimal CreditAmount { get; set; }
    public string ReasonCredit { get; set; }
    public DateTime Date { get; set; }
    /// <summary>
    /// DateUpdated is required here, unlike the nullable DateUpdated on order.
    /// </summary>
    public DateTime DateUpdated { get; set; }
    public string Status { get; set; }
    public string XeroCreditNoteId { get; set; }
    public string SageCreditNoteId { get; set; }

    public ordercreditnote() {  }
}
