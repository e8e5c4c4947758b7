/*
 * Models a membership plan with an int key, a name, a UI display name, a non-negative fee, a
 * description, an active flag and a non-negative sort order. Every setter validates or normalizes
 * its value, stores it, then calls the inherited MarkAsUpdated, so the constructor makes that call
 * six times. A rejected argument throws before its field is written.
 */
using MembershipPortal.Domain.Common.Entities;

namespace MembershipPortal.Domain.Entities;

public class MembershipType : AuditableEntity
{
    public string Name { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty; // UI label
    public decimal Fee { get; set; }
    public string Description { get; set; } = string.Empty;
    public bool IsActive { get; set; } = true;

    private MembershipType() { }

    public MembershipType(string name, string displayName, decimal fee, string description, bool isActive, int sortOrder)
    {
        // The setters run in this order, so a negative fee throws after Name and DisplayName are
        // set, and the object is never returned.
        SetName(name);
        SetDisplayName(displayName);
        SetFee(fee);
        SetDescription(description);
        SetIsActive(isActive);
        SetSortOrder(sortOrder);
    }

    public int Id { get; set; }
    public int SortOrder { get; set; }

    // Setter Methods
    public void SetName(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
            throw new ArgumentException("Name cannot be empty", nameof(name));

        Name = name.Trim();
        MarkAsUpdated();
    }

    public void SetDisplayName(string displayName)
    {
        if (string.IsNullOrWhiteSpace(displayName))
            throw new ArgumentException("Display name cannot be empty", nameof(displayName));

        DisplayName = displayName.Trim();
        MarkAsUpdated();
    }

    public void SetFee(decimal fee)
    {
        // Zero is allowed: 0m passes, while -0.01m throws.
        if (fee < 0)
            throw new ArgumentException("Fee cannot be negative", nameof(fee));

        Fee = fee;
        MarkAsUpdated();
    }

    public void SetDescription(string description)
    {
        // Null becomes an empty string instead of throwing, unlike Name and DisplayName.
        Description = description?.Trim() ?? string.Empty;
        MarkAsUpdated();
    }

    public void SetIsActive(bool isActive)
    {
        IsActive = isActive;
        MarkAsUpdated();
    }

    public void SetSortOrder(int sortOrder)
    {
        // Zero is a valid sort order; only negative values are rejected.
        if (sortOrder < 0)
            throw new ArgumentException("Sort order cannot be negative", nameof(sortOrder));

        SortOrder = sortOrder;
        MarkAsUpdated();
    }

}
