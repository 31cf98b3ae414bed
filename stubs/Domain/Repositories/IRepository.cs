// Stand-in for the repository contract of Volo.Abp.Ddd.Domain (not served by NuGet here): only what
// this project calls.
using System.Threading;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories;

public interface IRepository<TEntity, TKey>
    where TEntity : class, IEntity<TKey>
{
    /// <summary>
    /// The entity with this id; throws <see cref="EntityNotFoundException"/> when there is none.
    /// </summary>
    Task<TEntity> GetAsync(TKey id, bool includeDetails = true, CancellationToken cancellationToken = default);
}
