using gardenor.lims.patientportal;
using gardenor.lims.patientportal.CustomRepositories.Visit;
using gardenor.lims.patientportal.EntityFrameworkCore;
using gardenor.lims.patientportal.Visit;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Volo.Abp.EntityFrameworkCore;

namespace patientportal.Tests;

/// <summary>
/// A database of its own for one test class, on the server named by ConnectionStrings__patientportal,
/// migrated by Database.Migrate() and dropped afterwards.
/// </summary>
public class TestDatabase : IDisposable
{
    private readonly DbContextOptions<patientportalDbContext> _options;

    public TestDatabase()
    {
        var connectionString = new NpgsqlConnectionStringBuilder(
            Environment.GetEnvironmentVariable("ConnectionStrings__" + patientportalDbProperties.ConnectionStringName)
            ?? throw new InvalidOperationException("Run the tests through scripts/with-postgres.sh."))
        {
            Database = "test_" + Guid.NewGuid().ToString("N"),
        };
        _options = new DbContextOptionsBuilder<patientportalDbContext>().UseNpgsql(connectionString.ConnectionString).Options;
        using var db = NewContext();
        db.Database.Migrate();
    }

    public patientportalDbContext NewContext() => new(_options);

    /// <summary>The repository as the program joins it: over a fresh DbContext, used through its interface.</summary>
    public IVisitQueryRepository NewRepository() => new VisitQueryRepository(new DbContextProvider<patientportalDbContext>(NewContext()));

    public void Dispose()
    {
        using var db = NewContext();
        db.Database.EnsureDeleted();
    }
}
