/*
 * Maps visits to their table, keeping patient and doctor as owned values in the visit's own row
 * and linking the visit to its services.
 */
using gardenor.lims.patientportal.Visit;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace gardenor.lims.patientportal.Configurations;

internal class VisitEntityConfiguration : IEntityTypeConfiguration<VisitEntity>
{
    public void Configure(EntityTypeBuilder<VisitEntity> builder)
    {
        builder.ToTable(patientportalDbProperties.DbTablePrefix + "VisitEntity", patientportalDbProperties.DbSchema);

        builder.OwnsOne(v => v.Patient);
        builder.OwnsOne(v => v.Doctor);

        builder.Property(v => v.Code).IsRequired();
        builder.Property(v => v.RegistrationBranch).IsRequired();

        // Services have no navigation back to their visit, so WithOne is left empty and VisitId
        // alone carries the link.
        builder.HasMany(v => v.VisitServices).WithOne().HasForeignKey(o => o.VisitId);

        builder.ConfigureByConvention();
    }
}
