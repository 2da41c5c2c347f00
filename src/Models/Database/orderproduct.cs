/*
 * One line of an order: the product, quantity, and cost, sell and deposit prices excluding tax,
 * plus the stock location and movement it draws on.
 */
namespace DalteRio.Models.Database;

public class orderproduct
{
    public int Id { get; set; }        
    public int CompanyId { get; set; }
    public int OrderId { get; set; }
    public bool IsDiscount { get; set; }
    public int ProductId { get; set; }
    public int Qty { get; set; }
    public decimal CostPriceExcl { get; set; }
    public decimal SellPriceExcl { get; set; }
    public decimal DepositExcl { get; set; }
    public int StockLocationId { get; set; }  
    public int StockMovementId { get; set; } 
    public string Description { get; set; }
    public int XeroAccountId { get; set; }
    /// <summary>
    /// Back-reference to the owning order, matching OrderId and that order's OrderProducts
    /// collection.
    /// </summary>
    public order Order { get; set; } // Navigation property
    public int SageAccountId { get; set; }

    public orderproduct() { }
}
