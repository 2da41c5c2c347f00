namespace DalteRio.Models.Database;

/// <summary>
/// A distillation run, listed in batch tracing.
/// </summary>
public class distillation
{
    public distillation() { }
}
