namespace DalteRio.Models.Database;

/// <summary>
/// A piece of equipment such as a tank or keg.
/// </summary>
public class equipment
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Name { get; set; } = "";
    public string Code { get; set; } = "";
    /// <summary>
    /// Type 12 is a keg.
    /// </summary>
    public int EquipmentTypeId { get; set; }
    public decimal TotalCapacity { get; set; }

    public equipment() { }
}
