using DalteRio.Models;

namespace DalteRio.Service
{
    /// <summary>
    /// Contract for the signed-in user's context: who is signed in, their company, and their
    /// per-page settings.
    /// </summary>
    public interface IDatabaseService
    {
        /// <summary>
        /// The signed-in user's id, or 0 when nobody is signed in.
        /// </summary>
        int CurrentUserId();
        int CurrentCompanyId();
        string CurrentCurrencySymbol();
        /// <summary>
        /// The signed-in user's permission and view settings for one page.
        /// </summary>
        PermissionModel PageSettings(string page);
        void UpdateLastPage(string page, int pageNo);
        /// <summary>
        /// The navbar model for a page, or null when the company's subscription has expired.
        /// </summary>
        NavBarModel? NavBarSettings(string page);
        /// <summary>
        /// Saves one page's filter, column and order-by choices into the user's settings.
        /// </summary>
        bool UpdateFilters(string page, FilterUpdateModel model);
    }
}
