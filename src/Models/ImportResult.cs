/*
 * Carries an import's outcome: a success flag, a message, and row- and field-level validation
 * errors in a list that starts empty.
 */
namespace DalteRio.Models;

public class ImportResult
{
    public bool Success { get; set; }
    public string Message { get; set; }

    public List<ValidationError> ValidationErrors { get; set; } = new List<ValidationError>();

}
public class ValidationError
{
    public int RowNumber { get; set; }  
    public string FieldName { get; set; }
    public string ErrorMessage { get; set; }
}
