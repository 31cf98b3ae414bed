// Stand-in for the DbContext parts of Volo.Abp.EntityFrameworkCore (not served by NuGet here): only
// what this project calls.
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Auditing;

namespace Volo.Abp.EntityFrameworkCore;

public interface IEfCoreDbContext
{
}

/// <summary>
/// A DbContext that stamps CreationTime (UTC) on added <see cref="IHasCreationTime"/> entities that
/// have none when changes are saved.
/// </summary>
public abstract class AbpDbContext<TDbContext> : DbContext, IEfCoreDbContext
    where TDbContext : DbContext
{
    protected AbpDbContext(DbContextOptions<TDbContext> options)
        : base(options)
    {
    }

    public override int SaveChanges(bool acceptAllChangesOnSuccess)
    {
        SetCreationTimes();
        return base.SaveChanges(acceptAllChangesOnSuccess);
    }

    public override Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default)
    {
        SetCreationTimes();
        return base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
    }

    private void SetCreationTimes()
    {
        foreach (var entry in ChangeTracker.Entries<IHasCreationTime>())
        {
            if (entry.State == EntityState.Added && entry.Entity.CreationTime == default)
            {
                entry.Property(nameof(IHasCreationTime.CreationTime)).CurrentValue = DateTime.UtcNow;
            }
        }
    }
}

public interface IDbContextProvider<TDbContext>
    where TDbContext : IEfCoreDbContext
{
    Task<TDbContext> GetDbContextAsync();
}

/// <summary>
/// Hands out the one DbContext it was given, the part that ABP's unit of work plays.
/// </summary>
public class DbContextProvider<TDbContext> : IDbContextProvider<TDbContext>
    where TDbContext : IEfCoreDbContext
{
    private readonly TDbContext _dbContext;

    public DbContextProvider(TDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    public Task<TDbContext> GetDbContextAsync()
    {
        return Task.FromResult(_dbContext);
    }
}
