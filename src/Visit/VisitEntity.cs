/*
 * A visit with its code, branch, date and status. The patient and doctor are stored in the visit's
 * own row, and its services are deleted with it.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;

namespace gardenor.lims.patientportal.Visit;

public class VisitEntity : CreationAuditedAggregateRoot<Guid>
{
    public string Code { get; set; } = null!;
    public string RegistrationBranch { get; set; } = null!;
    public DateTime VisitDate { get; set; }
    public VisitStatusEnum VisitStatus { get; set; }
    public Patient Patient { get; set; } = null!;
    public Doctor Doctor { get; set; } = null!;
    /// <summary>
    /// Starts as an empty list, so a visit built without services has no services rather than a
    /// null collection.
    /// </summary>
    public ICollection<VisitServiceEntity> VisitServices { get; set; } = new List<VisitServiceEntity>();
}

public class Patient
{
    public Guid PatientId { get; set; }
    public string Name { get; set; } = null!;
}

public class Doctor
{
    public Guid Id { get; set; }
    public string Name { get; set; } = null!;
}
