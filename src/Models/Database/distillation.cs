namespace DalteRio.Models.Database;

/// <summary>
/// A distillation run, listed in batch tracing.
/// </summary>
public class distillation
{
    public int Id { get; set; }

    public distillation() { }
}
