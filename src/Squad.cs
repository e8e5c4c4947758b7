using MembershipPortal.Domain.Common.Entities;
using MembershipPortal.Domain.Entities.Auth;

namespace MembershipPortal.Domain.Entities;

/// <summary>
/// A squad that groups users through SquadUser and has locations. The Id initializer is overwritten
/// by the constructor, and the value it generates is what a materialising ORM would later replace.
/// </summary>
public class Squad : SoftDeletableEntity
{
    public Guid Id { get; set; } = Guid.NewGuid();
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public bool IsActive { get; set; } = true;

    // Navigation
    public virtual ICollection<SquadUser> SquadUsers { get; set; } = new List<SquadUser>();
    public virtual ICollection<SquadLocation> SquadLocations { get; set; } = new List<SquadLocation>();
    private Squad() { }

    public Squad(string code, string name, bool isActive)
    {
        Id = Guid.NewGuid();
        SetCode(code);
        SetName(name);
        SetIsActive(isActive);
    }

    public string? Description { get; set; }
    public Guid? CreatedBy { get; set; }

    // Navigation
    public ApplicationUser? CreatedByUser { get; set; }

    /// <summary>
    /// Sets the squad code.
    /// Trims whitespace and validates that the value is not null/empty and does not exceed 20 characters.
    /// </summary>
    /// <param name="code">Squad code</param>
    /// <exception cref="ArgumentException">Thrown when code is invalid</exception>
    public void SetCode(string code)
    {
        if (string.IsNullOrWhiteSpace(code))
            throw new ArgumentException("Code cannot be empty", nameof(code));

        // The length check runs on the untrimmed input, so leading and trailing spaces count
        // towards the 20-character limit.
        if (code.Length > 20)
            throw new ArgumentException("Code cannot exceed 20 characters", nameof(code));

        Code = code.Trim();
    }

    /// <summary>
    /// Sets the squad name.
    /// Trims whitespace and validates that the value is not null/empty.
    /// </summary>
    /// <param name="name">Squad name</param>
    /// <exception cref="ArgumentException">Thrown when name is invalid</exception>
    public void SetName(string name)
    {
        // Name has no maximum length here, unlike Code.
        if (string.IsNullOrWhiteSpace(name))
            throw new ArgumentException("Name cannot be empty", nameof(name));

        Name = name.Trim();
    }

    /// <summary>
    /// Sets the squad description.
    /// Trims whitespace and sets null if the value is empty.
    /// </summary>
    /// <param name="description">Squad description</param>
    public void SetDescription(string? description)
    {
        // Blank input is stored as null, not as an empty string.
        Description = string.IsNullOrWhiteSpace(description) ? null : description.Trim();
    }

    /// <summary>
    /// Sets the active status of the squad.
    /// </summary>
    /// <param name="isActive">True if the squad is active, false otherwise</param>
    public void SetIsActive(bool isActive)
    {
        IsActive = isActive;
    }

    public void SetCreatedBy(Guid? createdBy)
    {
        CreatedBy = createdBy;
    }
}
