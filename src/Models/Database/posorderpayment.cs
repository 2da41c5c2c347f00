/*
 * One payment toward a POS order, linked through PosOrderId, giving the method, amount and time;
 * an order may hold several of these.
 */
namespace DalteRio.Models.Database;

public class posorderpayment
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public int PosOrderId { get; set; }
    public int PaymentMethodId { get; set; }
    public decimal Amount { get; set; }
    public DateTime DateCreated { get; set; }

    public posorderpayment() { }
}
