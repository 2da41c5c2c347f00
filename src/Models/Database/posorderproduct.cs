/*
 * One line of a POS order: the product, quantity, cost and sell prices excluding tax, stock
 * location and movement, plus an optional cooking type and side option.
 */
namespace DalteRio.Models.Database;

public class posorderproduct
{
    public int Id { get; set; }        
    public int CompanyId { get; set; }
    public int PosOrderId { get; set; }
    public int ProductId { get; set; }
    public int Qty { get; set; }
    public decimal CostPriceExcl { get; set; }
    public decimal SellPriceExcl { get; set; }
    public int StockLocationId { get; set; }
    public int StockMovementId { get; set; }
    /// <summary>
    /// The cooking type and side option ids are nullable, so a line may carry neither.
    /// </summary>
    public int? CookingTypeId { get; set; }
    public int? SideOptionId { get; set; }
    public product Product { get; set; } // Navigation property
    public sideoption SideOption { get; set; }
    public cookingtype CookingType { get; set; }
    public posorder PosOrder { get; set; }

    public posorderproduct() { }
}
