/*
 * Declares till cash-up operations: paged cash-up data, creating and removing cash-ups, setting a
 * float, and listing, adding and removing payouts.
 */
using DalteRio.Models;

namespace DalteRio.Service
{
    public interface IPOSCashupService
    {
        PosCashUpContentModel CashUpData(int page = 0, int pageSize = 10);
        bool CreateCashUp(POSCashUpModel model);
        bool RemoveCashUp(int cashupId);
        /// <summary>
        /// Float creation takes the same model type as cash-up creation.
        /// </summary>
        bool CreateFloat(POSCashUpModel model);
        PayoutTableModel ModalPayouts();
        bool RemovePayout(int payoutId);
        bool CreatePayout(PayoutModel model);
    }
}
