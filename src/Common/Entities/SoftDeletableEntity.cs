namespace MembershipPortal.Domain.Common.Entities;

/// <summary>
/// Base of the entities that are deleted by marking them rather than by removing the record.
/// </summary>
public abstract class SoftDeletableEntity : AuditableEntity
{
    public bool IsDeleted { get; set; }
    public DateTime? DeletedAt { get; set; }

    /// <summary>
    /// Marks the entity as deleted now.
    /// </summary>
    public void MarkAsDeleted()
    {
        IsDeleted = true;
        DeletedAt = DateTime.UtcNow;
    }
}
