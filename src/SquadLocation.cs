using MembershipPortal.Domain.Common.Entities;

namespace MembershipPortal.Domain.Entities;

/// <summary>
/// The place where a squad meets at an organisation's branch; members belong to a location rather
/// than directly to a squad.
/// </summary>
public class SquadLocation : SoftDeletableEntity
{
    public string BranchName { get; set; } = string.Empty;

    private SquadLocation() { }

    public SquadLocation(Guid squadId, int organizationId, string branchName)
    {
        Id = Guid.NewGuid();
        SetSquadId(squadId);
        SetOrganizationId(organizationId);
        SetBranchName(branchName);
    }

    public Guid Id { get; set; }
    public Guid SquadId { get; set; }
    public int OrganizationId { get; set; }

    // Navigation properties
    public virtual Squad Squad { get; set; } = default!;
    public virtual Organization Organization { get; set; } = default!;
    /// <summary>
    /// This collection has no initializer and no setter, so it stays null unless it is populated by
    /// materialisation.
    /// </summary>
    public ICollection<Member> Members { get; }

    /// <summary>
    /// Sets the squad id.
    /// </summary>
    public void SetSquadId(Guid squadId)
    {
        if (squadId == Guid.Empty)
            throw new ArgumentException("SquadId cannot be empty", nameof(squadId));

        SquadId = squadId;
    }

    public void SetOrganizationId(int organizationId)
    {
        // Zero and negative ids are rejected, which assumes organisation ids start at 1.
        if (organizationId <= 0)
            throw new ArgumentException("OrganizationId must be a valid positive number", nameof(organizationId));

        OrganizationId = organizationId;
    }
    /// <summary>
    /// Sets the branch name.
    /// Trims whitespace and validates that the value is not null/empty and does not exceed 100 characters.
    /// </summary>
    /// <param name="branchName">Branch name</param>
    /// <exception cref="ArgumentException">Thrown when branch name is invalid</exception>
    public void SetBranchName(string branchName)
    {
        if (string.IsNullOrWhiteSpace(branchName))
            throw new ArgumentException("Branch name cannot be empty", nameof(branchName));

        // Length is measured before trimming.
        if (branchName.Length > 100)
            throw new ArgumentException("Branch name cannot exceed 100 characters", nameof(branchName));

        BranchName = branchName.Trim();
    }
}
