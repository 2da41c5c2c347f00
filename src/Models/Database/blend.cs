namespace DalteRio.Models.Database;

/// <summary>
/// A blend run, listed in batch tracing and on the blend page.
/// </summary>
public class blend
{
    public int Id { get; set; }

    public blend() { }
}
