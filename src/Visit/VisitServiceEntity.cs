/*
 * One service on a visit, with its price plan, an optional insurer and a result that is null while
 * none is stored.
 */
using System;
using gardenor.lims.patientportal.Result;
using Volo.Abp.Domain.Entities;

namespace gardenor.lims.patientportal.Visit;

public class VisitServiceEntity : Entity<Guid>
{
    public Guid VisitId { get; set; }
    public Guid? InsuranceProviderId { get; set; }
    public string PricePlan { get; set; } = null!;
    public string ServiceCode { get; set; } = null!;
    public ResultObject? Result { get; set; }
}
