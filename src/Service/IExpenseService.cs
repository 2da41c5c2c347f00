/*
 * Declares expense operations: paged listing, creating expenses directly or from a purchase order,
 * deletion, a modal table by category and supplier, Excel export, and adding categories and
 * payment modes.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public interface IExpenseService
    {
        /// <summary>
        /// The default page size here is 20.
        /// </summary>
        ExpensePageModel PageContent(int page = 0, string searchTerm = "", int pageSize = 20);
        Task<bool> Create(CreateExpenseModel model);
        Task<bool> CreateFromPurchaseOrder(CreateFromPOExpenseModel model);
        Task<bool> Delete(int expenseId);
        /// <summary>
        /// Modal paging defaults to page 1, while PageContent defaults to page 0.
        /// </summary>
        ExpenseModalTableModel ModalExpenses(int categoryId, int supplierId, int page = 1);
        byte[] ExportToExcel(string searchTerm = "");
        List<expense> GetFilteredExpense(string searchTerm);
        int CreateExpenseCategory(string name);
        int CreateExpensePaymentMode(string name);
    }
}
