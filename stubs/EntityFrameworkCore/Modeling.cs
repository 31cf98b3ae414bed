// Stand-in for Volo.Abp.EntityFrameworkCore.Modeling (not served by NuGet here): only what this
// project calls.
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.Auditing;

namespace Volo.Abp.EntityFrameworkCore.Modeling;

public static class AbpEntityTypeBuilderExtensions
{
    /// <summary>
    /// Maps the members of the stand-in base classes: the key Id and a required CreationTime.
    /// </summary>
    public static void ConfigureByConvention(this EntityTypeBuilder b)
    {
        b.HasKey("Id");
        if (b.Metadata.ClrType.IsAssignableTo(typeof(IHasCreationTime)))
        {
            b.Property(nameof(IHasCreationTime.CreationTime)).IsRequired();
        }
    }
}
