// Stand-in for the entity types of Volo.Abp.Ddd.Domain (not served by NuGet here): only what this
// project calls.
using System;
using Volo.Abp.Auditing;

namespace Volo.Abp.Domain.Entities
{
    public interface IEntity<TKey>
    {
        TKey Id { get; }
    }

    public abstract class Entity<TKey> : IEntity<TKey>
    {
        public virtual TKey Id { get; protected set; } = default!;
    }

    public class EntityNotFoundException : Exception
    {
        public EntityNotFoundException(Type entityType, object? id)
            : base($"There is no entity {entityType.FullName} with id {id}.")
        {
        }
    }
}

namespace Volo.Abp.Domain.Entities.Auditing
{
    /// <summary>
    /// An entity whose CreationTime the DbContext stamps when it is first saved.
    /// </summary>
    public abstract class CreationAuditedAggregateRoot<TKey> : Entity<TKey>, IHasCreationTime
    {
        public virtual DateTime CreationTime { get; protected set; }
    }
}
