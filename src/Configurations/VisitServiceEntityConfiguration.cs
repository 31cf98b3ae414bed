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
}
