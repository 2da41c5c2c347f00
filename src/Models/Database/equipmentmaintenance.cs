namespace DalteRio.Models.Database;

/// <summary>
/// A maintenance entry for a piece of equipment.
/// </summary>
public class equipmentmaintenance
{
    public equipmentmaintenance() { }
}
