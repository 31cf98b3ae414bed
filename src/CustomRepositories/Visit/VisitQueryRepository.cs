/*
 * Serves read-only Entity Framework Core queries over visits and their visit services, built on
 * ABP's EfCoreRepository. Two private helpers give untracked queryables, one also eager-loading
 * VisitServices, and most query methods start from one of them. The filter builders return
 * unexecuted queries so callers can chain ApplySorting and ApplyPaging before running them. The
 * autocomplete and patient-list methods run a count first and hand back the still-unexecuted query
 * with it. Code lookups trim and lowercase both sides, so they ignore case and surrounding spaces.
 */
using gardenor.lims.patientportal.EntityFrameworkCore;
using gardenor.lims.patientportal.Result;
using gardenor.lims.patientportal.Visit;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace gardenor.lims.patientportal.CustomRepositories.Visit
{
    public class VisitQueryRepository : EfCoreRepository<patientportalDbContext, VisitEntity, Guid>, IVisitQueryRepository
    {
        public VisitQueryRepository(IDbContextProvider<patientportalDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }

        /// <summary>
        /// Entities from this query are not tracked by the DbContext, so edits to them are not
        /// saved by SaveChanges unless they are attached again.
        /// </summary>
        private async Task<IQueryable<VisitEntity>> GetEntitiesQueryableAsNoTrackingAsync()
        {
            return (await GetDbSetAsync().ConfigureAwait(false)).AsNoTracking();
        }

        private async Task<IQueryable<VisitEntity>> GetEntitiesWithDetailsQueryableAsNoTrackingAsync()
        {
            // Include fills each visit's VisitServices collection in the same query, and the
            // entities stay untracked.
            return (await GetDbSetAsync().ConfigureAwait(false)).Include(o => o.VisitServices).AsNoTracking();
        }

        public async Task<ICollection<VisitServiceEntity>> GetResultByVisitId(Guid visitId, Guid? insuranceProviderId = null)
        {
            // A null or empty Guid means no provider filter. Otherwise the whole visit is loaded
            // and its services are filtered in memory.
            if (insuranceProviderId.HasValue && insuranceProviderId != System.Guid.Empty)
            {
                var result = (await (await GetEntitiesWithDetailsQueryableAsNoTrackingAsync().ConfigureAwait(false)).Where(o => o.Id == visitId)
                    .FirstOrDefaultAsync().ConfigureAwait(false));
                // An unknown visitId gives a null result here, so the method returns null rather
                // than an empty list.
                return result?.VisitServices.Where(vs => vs.InsuranceProviderId == insuranceProviderId).ToList();
            }
            else
            {
                // Projects straight to the services collection, and FirstOrDefaultAsync yields
                // null when no visit has this id.
                return await (await GetEntitiesWithDetailsQueryableAsNoTrackingAsync().ConfigureAwait(false)).Where(o => o.Id == visitId)
                    .Select(o => o.VisitServices).FirstOrDefaultAsync().ConfigureAwait(false);
            }
        }

        public async Task<(IQueryable<VisitEntity>, int)> GetVisitEntitiesCollectionForAutocomplete(string term)
        {
            // There is no blank-term check here: a blank term trims to an empty string, and
            // Contains of an empty string matches every code.
            var VisitEntities = (await GetEntitiesQueryableAsNoTrackingAsync().ConfigureAwait(false)).Where(o => o.Code.Trim().ToLower().Contains(term.Trim().ToLower()));
            // The count runs a database query now. The returned query is neither ordered nor paged
            // and runs again when the caller enumerates it.
            int count = await VisitEntities.CountAsync().ConfigureAwait(false);
            return (VisitEntities, count);
        }

        public async Task<(IQueryable<VisitEntity>, int)> GetPatientVisitEntitiesCollectionForAutocomplete(Guid patientId, string term)
        {
            // The patient filter always applies. The code filter applies only when the term has
            // non-space text, so a blank term returns all of the patient's visits.
            var VisitEntities = (await GetEntitiesQueryableAsNoTrackingAsync().ConfigureAwait(false)).Where(o => o.Patient.PatientId == patientId)
                .WhereIf(!string.IsNullOrWhiteSpace(term), x => x.Code.Trim().ToLower().Contains(term.Trim().ToLower()));
            var count = await VisitEntities.CountAsync().ConfigureAwait(false);
            return (VisitEntities, count);
        }
        /// <summary>
        /// FindAsync returns null for an unknown id, and this override turns that into
        /// EntityNotFoundException. Details are loaded by default.
        /// </summary>
        public override async Task<VisitEntity> GetAsync(Guid id, bool includeDetails = true, CancellationToken cancellationToken = default)
        {
            var entity = await FindAsync(id, includeDetails, GetCancellationToken(cancellationToken)).ConfigureAwait(false);

            if (entity == null)
            {
                throw new EntityNotFoundException(typeof(VisitEntity), id);
            }

            return entity;
        }

        /// <summary>
        /// Each WhereIf adds its predicate only when its condition holds, so a null or empty Guid,
        /// a null or empty list, or a blank string skips that filter. Both date bounds are
        /// inclusive. Text filters are trimmed, case-insensitive substring matches. The price-plan
        /// and insurance filters keep a visit if any one of its services matches.
        /// </summary>
        public async Task<IQueryable<VisitEntity>> CreatFilteredQueryAsync(DateTime? dateFrom, DateTime? dateTo, Guid? patientId, string? patientName, List<Guid?> visitIds, List<VisitStatusEnum?> visitStatus, Guid? doctorId, string? doctorName, string pricePlanName, string RegistrationBranch, Guid? insuranceProviderId)
        {
            return (await GetEntitiesWithDetailsQueryableAsNoTrackingAsync().ConfigureAwait(false))
                .WhereIf(patientId != null && patientId != System.Guid.Empty, x => x.Patient.PatientId == patientId)
                .WhereIf(doctorId != null && doctorId != System.Guid.Empty, x => x.Doctor.Id == doctorId)
                .WhereIf(dateFrom.HasValue, x => x.VisitDate >= dateFrom)
                .WhereIf(dateTo.HasValue, x => x.VisitDate <= dateTo)
                .WhereIf(visitIds != null && visitIds.Count() > 0, x => visitIds.Contains(x.Id))
                .WhereIf(visitStatus != null && visitStatus.Count() > 0, x => visitStatus.Contains(x.VisitStatus))
                .WhereIf(!string.IsNullOrWhiteSpace(pricePlanName), x => x.VisitServices.Select(o => o.PricePlan).Any(p => p.Trim().ToLower().Contains(pricePlanName.Trim().ToLower())))
                .WhereIf(!string.IsNullOrWhiteSpace(doctorName), x => x.Doctor.Name.Trim().ToLower().Contains(doctorName.Trim().ToLower())).
                WhereIf(!string.IsNullOrWhiteSpace(patientName), x => x.Patient.Name.Trim().ToLower().Contains(patientName.Trim().ToLower())).
                WhereIf(!string.IsNullOrWhiteSpace(RegistrationBranch), x => x.RegistrationBranch.Trim().ToLower().Contains(RegistrationBranch.Trim().ToLower())).
                WhereIf(insuranceProviderId != null && insuranceProviderId != System.Guid.Empty, x => x.VisitServices.Select(c => c.InsuranceProviderId).Any(vs => vs == insuranceProviderId));
        }
        /// <summary>
        /// A non-blank sorting string is parsed by System.Linq.Dynamic.Core, for example "VisitDate
        /// desc".
        /// </summary>
        public IQueryable<VisitEntity> ApplySorting(IQueryable<VisitEntity> query, string sorting)
        {
            if (sorting.IsNullOrWhiteSpace())
            {
                // Newest created first when no order is given.
                return query.OrderByDescending(e => e.CreationTime);
            }

            return query.OrderBy(sorting);
        }

        /// <summary>
        /// Paging applies only when Skip has a value, and a null Take falls back to 10. For
        /// example, Skip 20 with Take null returns rows 21 to 30. Without Skip, the whole query
        /// comes back even if Take is set.
        /// </summary>
        public IQueryable<VisitEntity> ApplyPaging(IQueryable<VisitEntity> query, int? Skip, int? Take = 10)
        {
            if (Skip.HasValue)
            {
                return query.Skip(Skip.Value).Take(Take ?? 10);
            }
            else
            {
                return query;
            }
        }
        /// <summary>
        /// Unlike CreatFilteredQueryAsync, the upper bound is exclusive. With DateTo at midnight on
        /// the 2nd, a visit at exactly midnight on the 2nd is excluded.
        /// </summary>
        public async Task<IQueryable<VisitEntity>> CreatePatientVisitsFilteredQueryAsNoTrackingAsync(Guid PatientId,
        DateTime? Datefrom, DateTime? DateTo)
        {
            return (await GetEntitiesWithDetailsQueryableAsNoTrackingAsync().ConfigureAwait(false))
                .Where(x => x.Patient.PatientId == PatientId)
                .WhereIf(Datefrom.HasValue, x => x.VisitDate >= Datefrom)
                .WhereIf(DateTo.HasValue, x => x.VisitDate < DateTo);
        }
        public async Task<(IQueryable<VisitEntity>, int)> GetPatientVisitListAsync(Guid PatientId, DateTime? Datefrom, DateTime? DateTo, int? skip, int? Take)
        {
            var patientVisits = await CreatePatientVisitsFilteredQueryAsNoTrackingAsync(PatientId, Datefrom, DateTo).ConfigureAwait(false);
            // The total is counted before paging, so it covers all matches while the returned
            // query holds one page. No ordering is applied before Skip and Take.
            int totalCount = await patientVisits.CountAsync().ConfigureAwait(false);
            patientVisits = ApplyPaging(patientVisits, skip, Take);
            return (patientVisits, totalCount);
        }

        /// <summary>
        /// Runs synchronously through FirstOrDefault and returns null when no code matches.
        /// </summary>
        public async Task<VisitEntity?> GetVisitByVisitCodeAsync(string code)
        {
            return (await GetEntitiesWithDetailsQueryableAsNoTrackingAsync().ConfigureAwait(false)).FirstOrDefault(o => code.Trim().ToLower() == o.Code.Trim().ToLower());
        }

        public async Task<List<ResultObject>> GetResultsListAsync(string visitCode, string[] serviceCodes)
        {
            var visitEntity = await (await GetEntitiesWithDetailsQueryableAsNoTrackingAsync().ConfigureAwait(false)).FirstOrDefaultAsync(o => o.Code.Trim().ToLower() == visitCode.Trim().ToLower()).ConfigureAwait(false);
            if (visitEntity is null)
            {
                // An unknown visit code gives an empty list, not null.
                return Enumerable.Empty<ResultObject>().ToList();
            }
            // Matching runs in memory on the loaded services: the stored and the given service codes
            // are both trimmed and lowercased, so matching ignores case and surrounding spaces.
            // Services whose Result is null are dropped, so the list can be shorter than serviceCodes.
            return visitEntity
                .VisitServices
                .Where(o => serviceCodes.Select(c => c.Trim().ToLower()).Contains(o.ServiceCode.Trim().ToLower())).Where(x => x.Result != null)
                .Select(x => x.Result).ToList();
        }
    }
}
