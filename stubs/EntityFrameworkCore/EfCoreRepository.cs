// Stand-in for the repository base of Volo.Abp.EntityFrameworkCore (not served by NuGet here): only
// what this project calls.
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.EntityFrameworkCore;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>
    where TDbContext : DbContext, IEfCoreDbContext
    where TEntity : class, IEntity<TKey>
{
    private readonly IDbContextProvider<TDbContext> _dbContextProvider;

    public EfCoreRepository(IDbContextProvider<TDbContext> dbContextProvider)
    {
        _dbContextProvider = dbContextProvider;
    }

    protected async Task<DbSet<TEntity>> GetDbSetAsync()
    {
        return (await _dbContextProvider.GetDbContextAsync().ConfigureAwait(false)).Set<TEntity>();
    }

    /// <summary>
    /// Returns the argument unchanged. ABP's repository instead falls back to the ambient
    /// cancellation token when the argument is none.
    /// </summary>
    protected CancellationToken GetCancellationToken(CancellationToken preferredValue = default)
    {
        return preferredValue;
    }

    /// <summary>
    /// The entity with this id, or null; with details, its collection navigations are loaded too.
    /// </summary>
    public virtual async Task<TEntity?> FindAsync(TKey id, bool includeDetails = true, CancellationToken cancellationToken = default)
    {
        var dbContext = await _dbContextProvider.GetDbContextAsync().ConfigureAwait(false);
        var entity = await dbContext.Set<TEntity>().FindAsync(new object?[] { id }, cancellationToken).ConfigureAwait(false);
        if (entity != null && includeDetails)
        {
            foreach (var collection in dbContext.Entry(entity).Collections)
            {
                await collection.LoadAsync(cancellationToken).ConfigureAwait(false);
            }
        }

        return entity;
    }

    public virtual async Task<TEntity> GetAsync(TKey id, bool includeDetails = true, CancellationToken cancellationToken = default)
    {
        return await FindAsync(id, includeDetails, cancellationToken).ConfigureAwait(false)
            ?? throw new EntityNotFoundException(typeof(TEntity), id);
    }
}
