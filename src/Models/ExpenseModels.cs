/*
 * Declares four model classes with no members; none holds any expense field.
 */
namespace DalteRio.Models
{
    public class ExpensePageModel
    {
    }

    public class ExpenseModalTableModel
    {
    }

    public class CreateExpenseModel
    {
    }

    public class CreateFromPOExpenseModel
    {
    }
}
