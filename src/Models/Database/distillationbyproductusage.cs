namespace DalteRio.Models.Database;

/// <summary>
/// Usage of a distillation by-product.
/// </summary>
public class distillationbyproductusage
{
    public distillationbyproductusage() { }
}
