namespace DalteRio.Models.Database;

/// <summary>
/// A reading taken during a distillation run.
/// </summary>
public class distillationreadings
{
    public distillationreadings() { }
}
