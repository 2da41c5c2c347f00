namespace DalteRio.Models.Database;

/// <summary>
/// A product category.
/// </summary>
public class productcategory
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Name { get; set; } = "";

    public productcategory() { }
}
