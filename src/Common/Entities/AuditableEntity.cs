namespace MembershipPortal.Domain.Common.Entities;

/// <summary>
/// Base of the entities that record when they were created and last updated, both in UTC.
/// </summary>
public abstract class AuditableEntity
{
    public DateTime CreatedAt { get; set; } = DateTime.UtcNow;
    public DateTime? UpdatedAt { get; set; }

    /// <summary>
    /// Stamps the entity as updated now.
    /// </summary>
    public void MarkAsUpdated()
    {
        UpdatedAt = DateTime.UtcNow;
    }
}
