using MembershipPortal.Domain.Entities.Auth;

namespace MembershipPortal.Domain.Entities;

/// <summary>
/// Assigns a user to a squad, optionally as its leader. Nothing here prevents duplicate assignments
/// of the same user.
/// </summary>
public class SquadUser
{
    /// <summary>
    /// Local time, set when the object is constructed, including when it is materialised.
    /// </summary>
    public DateTime AssignedAt { get; set; } = DateTime.Now;

    private SquadUser() { }

    public SquadUser(Guid squadId, Guid userId, bool isLeader)
    {
        Id = Guid.NewGuid();
        SetSquad(squadId);
        SetUser(userId);
        SetIsLeader(isLeader);
    }

    public Guid Id { get; set; }
    public Guid SquadId { get; set; }
    public Guid UserId { get; set; }
    public bool IsLeader { get; set; }
    public Guid? AssignedBy { get; set; }

    // Navigation
    public virtual Squad Squad { get; set; } = default!;
    public virtual ApplicationUser User { get; set; } = default!;
    public virtual ApplicationUser? AssignedByUser { get; set; }

    /// <summary>
    /// Sets the Squad.
    /// </summary>
    /// <param name="squadId"></param>
    public void SetSquad(Guid squadId)
    {
        if (squadId == Guid.Empty)
            throw new ArgumentException("Squad cannot be empty", nameof(squadId));

        SquadId = squadId;
    }

    /// <summary>
    /// Sets the User/Member.
    /// </summary>
    /// <param name="userId"></param>
    public void SetUser(Guid userId)
    {
        if (userId == Guid.Empty)
            throw new ArgumentException("Member cannot be empty", nameof(userId));

        UserId = userId;
    }

    /// <summary>
    /// Sets the whether the user is squad leader.
    /// </summary>
    /// <param name="isLeader"></param>
    public void SetIsLeader(bool isLeader)
    {
        IsLeader = isLeader;
    }

    /// <summary>
    /// Sets the assigned by admin.
    /// </summary>
    /// <param name="assignedBy"></param>
    public void SetAssignedBy(Guid? assignedBy)
    {
        AssignedBy = assignedBy;
    }

}
