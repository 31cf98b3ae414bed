/*
 * Maps visits, their services, announcements and the event outbox and inbox to tables. The three
 * domain types go through their own configuration classes, and the outbox and inbox go through the
 * shared prefix and schema settings. Callers find the connection string by the name in the
 * attribute on this class. The migration shows the resulting tables: names start with
 * patientportal, and the owned Patient, Doctor and Result become columns of their owner's row.
 */
using gardenor.lims.patientportal.Announcements;
using gardenor.lims.patientportal.Configurations;
using gardenor.lims.patientportal.Visit;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore.DistributedEvents;

namespace gardenor.lims.patientportal.EntityFrameworkCore;

[ConnectionStringName(patientportalDbProperties.ConnectionStringName)]
public class patientportalDbContext : AbpDbContext<patientportalDbContext>, IpatientportalDbContext
{
    public DbSet<VisitEntity> Visits { get; set; } = null!;
    public DbSet<VisitServiceEntity> VisitServices { get; set; } = null!;
    public DbSet<AnnouncementEntity> Announcements { get; set; } = null!;
    public DbSet<OutgoingEventRecord> OutgoingEvents { get; set; } = null!;
    public DbSet<IncomingEventRecord> IncomingEvents { get; set; } = null!;

    public patientportalDbContext(DbContextOptions<patientportalDbContext> options)
        : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        base.OnModelCreating(builder);

        // Each configuration sets its entity's table and owned parts; changing one changes the
        // model, so it needs a new migration to match.
        builder.ApplyConfiguration(new VisitEntityConfiguration());
        builder.ApplyConfiguration(new VisitServiceEntityConfiguration());
        builder.ApplyConfiguration(new AnnouncementEntityConfiguration());

        // The outbox and inbox share the prefix and schema settings with the domain tables.
        builder.Entity<OutgoingEventRecord>().ToTable(patientportalDbProperties.DbTablePrefix + "EventOutbox", patientportalDbProperties.DbSchema);
        // EF Core builds the model once per context type and caches it, so DbTablePrefix and
        // DbSchema must be set before the first context is used. The migration has the default
        // names written in literally.
        builder.Entity<IncomingEventRecord>().ToTable(patientportalDbProperties.DbTablePrefix + "EventInbox", patientportalDbProperties.DbSchema);
    }
}
