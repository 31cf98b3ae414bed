/*
 * Read-side contract for visits. It covers lookups by code or id, code autocomplete, a filtered
 * query with separate sorting and paging steps, a patient's paged visit list, and service results.
 * Methods that return an IQueryable defer the database work until the caller enumerates it, which
 * must happen while the context behind the repository is still open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using gardenor.lims.patientportal.Result;
using Volo.Abp.Domain.Repositories;

namespace gardenor.lims.patientportal.Visit;

public interface IVisitQueryRepository : IRepository<VisitEntity, Guid>
{
    Task<ICollection<VisitServiceEntity>> GetResultByVisitId(Guid visitId, Guid? insuranceProviderId = null);

    Task<(IQueryable<VisitEntity>, int)> GetVisitEntitiesCollectionForAutocomplete(string term);

    Task<(IQueryable<VisitEntity>, int)> GetPatientVisitEntitiesCollectionForAutocomplete(Guid patientId, string term);

    Task<IQueryable<VisitEntity>> CreatFilteredQueryAsync(DateTime? dateFrom, DateTime? dateTo, Guid? patientId, string? patientName, List<Guid?> visitIds, List<VisitStatusEnum?> visitStatus, Guid? doctorId, string? doctorName, string pricePlanName, string RegistrationBranch, Guid? insuranceProviderId);

    IQueryable<VisitEntity> ApplySorting(IQueryable<VisitEntity> query, string sorting);

    /// <summary>
    /// Take defaults to 10 when omitted; the tests show that a null Skip leaves the query unpaged.
    /// </summary>
    IQueryable<VisitEntity> ApplyPaging(IQueryable<VisitEntity> query, int? Skip, int? Take = 10);

    Task<IQueryable<VisitEntity>> CreatePatientVisitsFilteredQueryAsNoTrackingAsync(Guid PatientId, DateTime? Datefrom, DateTime? DateTo);

    Task<(IQueryable<VisitEntity>, int)> GetPatientVisitListAsync(Guid PatientId, DateTime? Datefrom, DateTime? DateTo, int? skip, int? Take);

    Task<VisitEntity?> GetVisitByVisitCodeAsync(string code);

    Task<List<ResultObject>> GetResultsListAsync(string visitCode, string[] serviceCodes);
}
