using gardenor.lims.patientportal.Visit;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace gardenor.lims.patientportal.Configurations;

/// <summary>
/// The visit-to-service link is configured from the visit side.
/// </summary>
internal class VisitServiceEntityConfiguration : IEntityTypeConfiguration<VisitServiceEntity>
{
    public void Configure(EntityTypeBuilder<VisitServiceEntity> builder)
    {
        builder.ToTable(patientportalDbProperties.DbTablePrefix + "VisitServiceEntity", patientportalDbProperties.DbSchema);

        // The result lives in the service's row; a service without a result loads with Result null.
        builder.OwnsOne(v => v.Result);

        builder.ConfigureByConvention();
    }
}
