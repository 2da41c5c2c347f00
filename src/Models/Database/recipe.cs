/*
 * Holds one company's recipe row; recipecosting rows point at it through their RecipeId.
 */
namespace DalteRio.Models.Database;

/// <summary>
/// A production recipe.
/// </summary>
public class recipe
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string Name { get; set; } = "";
    public bool Active { get; set; }

    public recipe() { }
}
