namespace DalteRio.Models.Database;

/// <summary>
/// A raw-material line of a recipe.
/// </summary>
public class recipecosting
{
    public int Id { get; set; }
    public int RecipeId { get; set; }
    public int RawProductId { get; set; }
    public decimal Qty { get; set; }

    public recipecosting() { }
}
