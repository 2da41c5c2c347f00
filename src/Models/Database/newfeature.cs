namespace DalteRio.Models.Database;

/// <summary>
/// A released feature; the row with the highest Id is the newest.
/// </summary>
public class newfeature
{
    public int Id { get; set; }
    public string Title { get; set; } = "";
    /// <summary>
    /// VersionNumber is compared with the version the user last saw.
    /// </summary>
    public string VersionNumber { get; set; } = "";

    public newfeature() { }
}
