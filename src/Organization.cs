using MembershipPortal.Domain.Common.Entities;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MembershipPortal.Domain.Entities;

/// <summary>
/// An organisation identified by Code, Name and Type. Unlike MembershipType, its setters do not
/// call MarkAsUpdated.
/// </summary>
public class Organization : AuditableEntity
{
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Type { get; set; } = string.Empty;
    public bool IsActive { get; set; } = true;

    private Organization() { }

    public Organization(string code, string name, string type, bool isActive = true)
    {
        SetCode(code);
        SetName(name);
        SetType(type);
        SetIsActive(isActive);
    }

    public int Id { get; set; }

    /// <summary>
    /// Sets the organization code.
    /// Trims whitespace and validates that the value is not null/empty and does not exceed 20 characters.
    /// </summary>
    /// <param name="code">Organization code</param>
    /// <exception cref="ArgumentException">Thrown when code is invalid</exception>
    public void SetCode(string code)
    {
        if (string.IsNullOrWhiteSpace(code))
            throw new ArgumentException("Code cannot be empty", nameof(code));

        // The length is checked before trimming, so "  ABC  " counts as 7 characters while "ABC"
        // is what gets stored.
        if (code.Length > 20)
            throw new ArgumentException("Code cannot exceed 20 characters", nameof(code));

        Code = code.Trim();
    }

    /// <summary>
    /// Sets the organization name.
    /// Trims whitespace and validates that the value is not null/empty and does not exceed 200 characters.
    /// </summary>
    /// <param name="name">Organization name</param>
    /// <exception cref="ArgumentException">Thrown when name is invalid</exception>
    public void SetName(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
            throw new ArgumentException("Name cannot be empty", nameof(name));

        if (name.Length > 200)
            throw new ArgumentException("Name cannot exceed 200 characters", nameof(name));

        Name = name.Trim();
    }

    /// <summary>
    /// Sets the organization type.
    /// Trims whitespace and validates that the value is not null/empty and does not exceed 30 characters.
    /// </summary>
    /// <param name="type">Organization type</param>
    /// <exception cref="ArgumentException">Thrown when type is invalid</exception>
    public void SetType(string type)
    {
        if (string.IsNullOrWhiteSpace(type))
            throw new ArgumentException("Type cannot be empty", nameof(type));

        if (type.Length > 30)
            throw new ArgumentException("Type cannot exceed 30 characters", nameof(type));

        // Type is stored lower-cased, so "Bank" and "BANK" are saved as the same value; any lookup
        // must compare against the lower-case form.
        Type = type.Trim().ToLowerInvariant();
    }

    /// <summary>
    /// Sets the active status of the organization.
    /// </summary>
    /// <param name="isActive">True if the organization is active, false otherwise</param>
    public void SetIsActive(bool isActive)
    {
        IsActive = isActive;
    }
}
