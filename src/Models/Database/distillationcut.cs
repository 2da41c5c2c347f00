namespace DalteRio.Models.Database;

/// <summary>
/// A cut of a distillation run.
/// </summary>
public class distillationcut
{
    public distillationcut() { }
}
