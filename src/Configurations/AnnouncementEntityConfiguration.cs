/*
 * Maps announcements to a table named with the module's prefix and schema, and makes title and
 * content non-nullable columns.
 */
using gardenor.lims.patientportal.Announcements;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace gardenor.lims.patientportal.Configurations;

internal class AnnouncementEntityConfiguration : IEntityTypeConfiguration<AnnouncementEntity>
{
    public void Configure(EntityTypeBuilder<AnnouncementEntity> builder)
    {
        builder.ToTable(patientportalDbProperties.DbTablePrefix + "AnnouncementEntity", patientportalDbProperties.DbSchema);
        
        builder.Property(v => v.Title).IsRequired();
        builder.Property(v => v.Content).IsRequired();

        // Lets ABP configure any columns the entity's base classes and interfaces bring.
        builder.ConfigureByConvention();
    }
}
