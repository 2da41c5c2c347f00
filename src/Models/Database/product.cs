/*
 * Product catalogue entry for a company, holding name, SKU, measurements, ABV, cost and deposit,
 * stock alert level, and POS, hire, printer and e-commerce sync settings. Unit, recipe, VAT
 * category and category are nullable ids, with navigation objects for category, recipe and unit.
 */
namespace DalteRio.Models.Database;

public class product
{
	public int Id { get; set; }
	public int CompanyId { get; set; }
	public int UserCreatedId { get; set; }
	public DateTime? DateUpdated { get; set; }
	public string Name { get; set; }
	public string Detail { get; set; }
	public string SkuCode { get; set; }
	public decimal Volume { get; set; }
	public int? UnitOfMeasureId { get; set; }
	public decimal NetWeight { get; set; }
	public decimal GrossWeight { get; set; }
	public decimal ABV { get; set; }        
	public int? RecipeId { get; set; }        
	public int? VATCategoryId { get; set; }
	public int? CategoryId { get; set; }
	public bool Hire { get; set; }
	public decimal DepositAmount { get; set; }
	public decimal CostExcl { get; set; }
	public bool Active { get; set; }
	public bool POS { get; set; }
	/// <summary>
	/// A null LowLevelAlert means no alert threshold is stored.
	/// </summary>
	public decimal? LowLevelAlert { get; set; }
	public int XeroAccountId { get; set; }
	public string? XeroProductId { get; set; }
	public string? PrinterSelection { get; set; }
	public bool SoldAsKeg { get; set; }
	public string? WooProductId { get; set; }
	public bool SyncECommerce { get; set; }
	public bool SyncEcommerceStock { get; set; }
	
	// Navigation property
	public productcategory Category { get; set; }
	public recipe Recipe { get; set; }
	public unitofmeasurement UnitOfMeasure { get; set; }
	/// <summary>
	/// Both collections start empty, so movements and pricelist entries can be added without a null
	/// check.
	/// </summary>
	public ICollection<stockmovement> StockMovements { get; set; } = new List<stockmovement>();
	public ICollection<pricelistproduct> PricelistProducts { get; set; } = new List<pricelistproduct>();

	public product() { }
}
