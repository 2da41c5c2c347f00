namespace DalteRio.Models.Database;

/// <summary>
/// A raw material bought from a supplier, priced per Qty units.
/// </summary>
public class rawproduct
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Name { get; set; } = "";
    /// <summary>
    /// Price is for Qty units, so the unit price is Price / Qty.
    /// </summary>
    public decimal Price { get; set; }
    public decimal Qty { get; set; }
    /// <summary>
    /// SupplierId is a contact id.
    /// </summary>
    public int SupplierId { get; set; }
    public string SupplierSKU { get; set; } = "";

    public rawproduct() { }
}
