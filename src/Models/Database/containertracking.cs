namespace DalteRio.Models.Database;

/// <summary>
/// Tracks one container (keg) by equipment, product, contact and lot.
/// </summary>
public class containertracking
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public int EquipmentId { get; set; }
    public int ProductId { get; set; }
    public int ContactId { get; set; }
    /// <summary>
    /// Order lines offer a contact's kegs with status 2; equipment whose rows all have status 4
    /// counts as a free keg.
    /// </summary>
    public int StatusId { get; set; }
    public string Lot { get; set; } = "";

    public containertracking() { }
}
