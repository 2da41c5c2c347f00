/*
 * Declares excise return operations. There are detail views for Australia, Canada, South Africa,
 * the UK and the USA plus a general one, and a paged list. Returns can be created and deleted,
 * have submission and payment dates recorded and amounts updated. Volumes can be converted between
 * units, and print models are available.
 */
using DalteRio.Models;

namespace DalteRio.Service
{
    public interface IExciseService
    {
        /// <summary>
        /// Each ContentDetail method takes optional start and end dates, which default to null, and
        /// an optional id that defaults to 0.
        /// </summary>
        AustraliaExciseModel ContentDetailAUS(DateTime? StartDate = null, DateTime? EndDate = null, int? Id = 0);
        CanadaExciseModel ContentDetailCanada(DateTime? StartDate = null, DateTime? EndDate = null, int? Id = 0);
        GeneralExciseModel ContentDetailGeneral(DateTime? StartDate = null, DateTime? EndDate = null, int? Id = 0);
        SAExciseModel ContentDetailSA(DateTime? StartDate = null, DateTime? EndDate = null, int? Id = 0);
        UKExciseModel ContentDetailUK(DateTime? StartDate = null, DateTime? EndDate = null, int? Id = 0);
        USAExciseModel ContentDetailUSA(DateTime? StartDate = null, DateTime? EndDate = null, int? Id = 0);
        ExciseModel Content(int page = 0, int pageSize = 10);
        int Create(CreateExciseModel model);
        bool Delete(int exciseId);
        bool MarkAsSubmitted(int exciseId, DateTime SubmittedDate);
        bool MarkAsPaid(int exciseId, DateTime PaymentDate);
        /// <summary>
        /// Either date may be passed as null.
        /// </summary>
        bool SaveDates(int ExciseId, DateTime? PaymentDate, DateTime? SubmittedDate);
        bool UpdateAmounts(int ExciseId);
        /// <summary>
        /// Converts a volume between two units of measure given as int ids.
        /// </summary>
        decimal ConvertVolume(decimal Volume, int UOMIn, int UOMOut);
        /// <summary>
        /// The async and sync forms take the same excise id and country id. The UK form returns its
        /// own model type.
        /// </summary>
        Task<ExciseDetailModel> GetExciseForPrintAsync(int exciseId, int countryId);
        ExciseDetailModel GetExciseForPrint(int exciseId, int countryId);
        UKExciseModel GetUKExciseForPrint(int exciseId, int countryId);
    }
}
