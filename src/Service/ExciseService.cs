using DalteRio.Models;
using Microsoft.EntityFrameworkCore;

namespace DalteRio.Service
{
    /// <summary>
    /// Only ConvertVolume is called (for the dashboard's production volume).
    /// The excise returns and their prints are not built here, so those members throw
    /// NotSupportedException.
    /// </summary>
    public class ExciseService : IExciseService
    {
        private readonly DbContextOptions<ApplicationDbContext> _options;

        public ExciseService(DbContextOptions<ApplicationDbContext> options)
        {
            _options = options;
        }

        /// <summary>
        /// Converts through each unit's factor to litres. An unknown unit (such as 0, a product
        /// without one) leaves the volume as it is. DashboardService.MainData calls it in the
        /// projection of a query whose reader still holds the request's connection, so the factors
        /// are read through a context of their own.
        /// </summary>
        public decimal ConvertVolume(decimal Volume, int UOMIn, int UOMOut)
        {
            using var units = new ApplicationDbContext(_options);
            var factorIn = units.UnitOfMeasurement.Where(c => c.Id == UOMIn).Select(c => c.LitreFactor).FirstOrDefault();
            var factorOut = units.UnitOfMeasurement.Where(c => c.Id == UOMOut).Select(c => c.LitreFactor).FirstOrDefault();

            if (factorIn == 0 || factorOut == 0)
            {
                return Volume;
            }

            return Volume * factorIn / factorOut;
        }

        public AustraliaExciseModel ContentDetailAUS(DateTime? StartDate = null, DateTime? EndDate = null, int? Id = 0)
        {
            throw new NotSupportedException();
        }

        public CanadaExciseModel ContentDetailCanada(DateTime? StartDate = null, DateTime? EndDate = null, int? Id = 0)
        {
            throw new NotSupportedException();
        }

        public GeneralExciseModel ContentDetailGeneral(DateTime? StartDate = null, DateTime? EndDate = null, int? Id = 0)
        {
            throw new NotSupportedException();
        }

        public SAExciseModel ContentDetailSA(DateTime? StartDate = null, DateTime? EndDate = null, int? Id = 0)
        {
            throw new NotSupportedException();
        }

        public UKExciseModel ContentDetailUK(DateTime? StartDate = null, DateTime? EndDate = null, int? Id = 0)
        {
            throw new NotSupportedException();
        }

        public USAExciseModel ContentDetailUSA(DateTime? StartDate = null, DateTime? EndDate = null, int? Id = 0)
        {
            throw new NotSupportedException();
        }

        public ExciseModel Content(int page = 0, int pageSize = 10)
        {
            throw new NotSupportedException();
        }

        public int Create(CreateExciseModel model)
        {
            throw new NotSupportedException();
        }

        public bool Delete(int exciseId)
        {
            throw new NotSupportedException();
        }

        public bool MarkAsSubmitted(int exciseId, DateTime SubmittedDate)
        {
            throw new NotSupportedException();
        }

        public bool MarkAsPaid(int exciseId, DateTime PaymentDate)
        {
            throw new NotSupportedException();
        }

        public bool SaveDates(int ExciseId, DateTime? PaymentDate, DateTime? SubmittedDate)
        {
            throw new NotSupportedException();
        }

        public bool UpdateAmounts(int ExciseId)
        {
            throw new NotSupportedException();
        }

        public Task<ExciseDetailModel> GetExciseForPrintAsync(int exciseId, int countryId)
        {
            throw new NotSupportedException();
        }

        public ExciseDetailModel GetExciseForPrint(int exciseId, int countryId)
        {
            throw new NotSupportedException();
        }

        public UKExciseModel GetUKExciseForPrint(int exciseId, int countryId)
        {
            throw new NotSupportedException();
        }
    }
}
