/*
 * Pairs a history record with the name of a user, for display.
 */
using DalteRio.Models.Database;

namespace DalteRio.Models
{
    /// <summary>
    /// History is initialized, so it is never null on a new instance.
    /// </summary>
    public class HistoryActionTableModel
    {
        public history History { get; set; } = new history();
        public string UserName { get; set; }
    }
}
