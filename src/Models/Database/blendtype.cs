namespace DalteRio.Models.Database;

/// <summary>
/// A company's kind of blend, named on the blend page.
/// </summary>
public class blendtype
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Name { get; set; } = "";

    public blendtype() { }
}
