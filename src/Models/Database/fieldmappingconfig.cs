/*
 * Describes the validation rules for one named field of an entity: whether it is required, its
 * data type, an optional length cap and a pattern.
 */
namespace DalteRio.Models.Database;

public class fieldmappingconfig
{
    public int Id { get; set; }
    public string FieldName { get; set; }
    public string DisplayName { get; set; }
    public string EntityName { get; set; } // e.g., "Product", "RecipeContain"
    public bool IsRequired { get; set; }
    public string DataType { get; set; } // e.g., "decimal", "string", "int"
    /// <summary>
    /// Null means no maximum length is stored.
    /// </summary>
    public int? MaxLength { get; set; }
    public string RegexPattern { get; set; }

    public fieldmappingconfig() { }
}
