using DalteRio.Models;

namespace DalteRio.Service
{
    /// <summary>
    /// The search and paging that every table page applies to its rows, in the pattern of
    /// BottlingService.PageContent.
    /// </summary>
    internal static class TableRows
    {
        /// <summary>
        /// Keeps, in their order, the rows any of whose texts contains the search term, compared in
        /// lower case. An empty term keeps every row.
        /// </summary>
        public static List<T> Search<T>(List<T> rows, string? searchTerm, Func<T, string?[]> texts)
        {
            var term = (searchTerm ?? "").ToLower();
            return rows.Where(c => term == "" || texts(c).Any(text => text != null && text.ToLower().Contains(term))).ToList();
        }

        /// <summary>
        /// The page to show: a page of 0 means the last page stored in the page's settings.
        /// </summary>
        public static int PageNo(int page, PermissionModel settings)
        {
            return page == 0 ? settings.PageNo : page;
        }

        /// <summary>
        /// The page count counts every row given (21 rows at pageSize 10 give 3 pages).
        /// </summary>
        public static int TotalPages<T>(List<T> rows, int pageSize)
        {
            return (int)Math.Ceiling((double)rows.Count / pageSize);
        }

        public static List<T> Page<T>(List<T> rows, int page, int pageSize)
        {
            return rows.Skip((page - 1) * pageSize).Take(pageSize).ToList();
        }
    }
}
