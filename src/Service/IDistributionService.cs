/*
 * Declares distribution run operations: listing, creating, editing and deleting runs, and moving
 * them en route and delivered with odometer readings. It also manages fleets and order
 * allocations, formats addresses, maps contacts and orders routes. Several members return Task, so
 * callers must await them.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public interface IDistributionService
    {
        DistributionContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        Task<DistributionUpdateContentModel> PageUpdateContent(int distributionId);
        bool UpdateFilters(FilterUpdateModel model);
        bool Create(distribution model);
        bool DeleteDistribution(int distributionId);
        /// <summary>
        /// The start odometer is given here and the end odometer at Delivered, so a run's readings
        /// arrive in two separate calls.
        /// </summary>
        bool EnRoute(int distributionId, decimal startOdometer);
        bool Delivered(int distributionId, decimal endOdometer);
        bool CreateFleet(DistributionFleet model);
        Task<bool> CreateAllocation(AllocateOrderModel model);
        DistributionFleetModalTableModel ModalFleets(int Id);
        VehicleTripLogViewModel ModalVehicleTrips(int vehicleId);
        bool RemoveFleet(int fleetId);
        Task<bool> RemoveAllocation(int allocationId);
        bool EditDistribution(DistributionUpdateContentModel model);
        /// <summary>
        /// Overloaded to format an address from either a contact or a stock location.
        /// </summary>
        string FormatFullAddress(contact c);
        string FormatFullAddress(stocklocation s);
        ContactDistributionViewModel MapContactToViewModel(contact c);
        List<ContactDistributionViewModel> GetAllActiveContacts();
        bool EnRouteAllocated(AllocateOrderModel model);
        /// <summary>
        /// Delivering an allocated order also carries signature data as a string.
        /// </summary>
        Task<bool> DeliveredAllocated(AllocateOrderModel model, string signatureData);
        Task<bool> OptimizeRouteOrder(int distributionId);
    }
}
