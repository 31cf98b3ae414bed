/*
 * Describes the data context for visits, their services, announcements and distributed event
 * records, which reaches its database through the module's named connection string.
 */
using gardenor.lims.patientportal.Announcements;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore.DistributedEvents;
using Volo.Abp.EntityFrameworkCore;
using gardenor.lims.patientportal.Visit;

namespace gardenor.lims.patientportal.EntityFrameworkCore;

[ConnectionStringName(patientportalDbProperties.ConnectionStringName)]
public interface IpatientportalDbContext : IEfCoreDbContext
{
    DbSet<VisitEntity> Visits { get; set; }
    DbSet<VisitServiceEntity> VisitServices { get; set; }
    DbSet<AnnouncementEntity> Announcements { get; set; }
    /// <summary>
    /// These two sets back ABP's outbox and inbox for distributed events.
    /// </summary>
    DbSet<OutgoingEventRecord> OutgoingEvents { get; set; }
    DbSet<IncomingEventRecord> IncomingEvents { get; set; }
}
