using MembershipPortal.Domain.Common.Entities;
using MembershipPortal.Domain.Entities.Auth;
using MembershipPortal.Shared.Enums;
using System.ComponentModel.DataAnnotations.Schema;

namespace MembershipPortal.Domain.Entities;

/// <summary>
/// A member record with contact, address and membership details; the constructor routes every
/// argument through the validating setters, so an invalid argument throws before the object is
/// returned.
/// </summary>
public class Member : SoftDeletableEntity
{
    public string MemberNo { get; set; } = string.Empty;
    public string FullName { get; set; } = string.Empty;
    public MemberStatus Status { get; set; } = MemberStatus.Active;
    public CommunicationAddressType AddressType { get; set; } = CommunicationAddressType.Office;
    public virtual ICollection<PaymentTransaction> PaymentTransactions { get; set; } = new List<PaymentTransaction>();
    public virtual ICollection<MembershipRenewal> Renewals { get; set; } = new List<MembershipRenewal>();

    public Member() { }
    public Member(
        string memberNo,
        string fullName,
        int membershipTypeId,
        Guid squadLocationId,
        MemberStatus status,
        bool isMailingEnabled,
        DateTime dateJoined,
        Guid? createdById)
    {
        // The identifier is generated here rather than left to the database, so it exists before
        // the record is saved.
        Id = Guid.NewGuid();
        SetMemberNo(memberNo);
        SetFullName(fullName);
        SetMembershipType(membershipTypeId);
        SetSquadLocation(squadLocationId);
        SetStatus(status);
        SetIsMailingEnabled(isMailingEnabled);
        // The join date must be set before any call to SetExpiryDate, because that setter compares
        // against DateJoined; the constructor never sets an expiry date, so a new member starts
        // with a null ExpiryDate.
        SetDateJoined(dateJoined);
        SetCreatedBy(createdById);
    }

    #region Personal Info

    public Guid Id { get; set; }
    public string? BloodGroup { get; set; }

    #endregion

    #region Membership Info

    public int MembershipTypeId { get; set; }
    public virtual MembershipType MembershipType { get; set; } = default!;
    public Guid SquadLocationId { get; set; }
    public virtual SquadLocation SquadLocation { get; set; } = default!;

    #endregion

    #region Contact Info

    public string? MobileNo { get; set; }
    public string? WhatsappNo { get; set; }
    public string? Email { get; set; }

    #endregion

    #region Address Info

    public string? OfficeAddress { get; set; }
    public string? OfficePin { get; set; }
    public string? ResidenceAddress { get; set; }
    public string? ResidencePin { get; set; }

    #endregion

    #region Other Info

    public string? CulturalActivities { get; set; }
    public bool IsMailingEnabled { get; set; }
    public DateTime DateJoined { get; set; }
    public DateTime? ExpiryDate { get; set; }
    public string? PhotoUrl { get; set; }
    public string? Remarks { get; set; }
    public Guid? CreatedById { get; set; }
    public ApplicationUser CreatedBy { get; set; } = default!;
    public Guid? UpdatedById { get; set; }
    public ApplicationUser UpdatedBy { get; set; } = default!;
    #endregion

    #region Calculated Fields

    /// <summary>
    /// Computed on every read from ExpiryDate and the loaded Renewals with their
    /// PaymentTransaction; it is never stored, and if Renewals is not loaded it behaves as an empty
    /// list.
    /// </summary>
    [NotMapped]
    public RenewalStatus RenewalStatus
    {
        get
        {
            // Member hasn't renewed
            if (ExpiryDate == null)
                return RenewalStatus.NotRenewed;

            // Check for pending renewals
            var hasPending = Renewals.Any(r => r.PaymentTransaction != null && r.PaymentTransaction.Status == PaymentStatus.Pending);
            // A pending payment on any renewal takes priority over every other state, even when an
            // approved renewal also matches the expiry date.
            if (hasPending)
                return RenewalStatus.PendingRenewal;

            // Check for approved renewals
            var latestApproved = Renewals
                .Where(r => r.PaymentTransaction != null && r.PaymentTransaction.Status == PaymentStatus.Approved)
                .OrderByDescending(r => r.NewExpiryDate)
                .FirstOrDefault();

            // Dates are compared by day only, so a renewal ending 2025-03-31 23:59 still matches
            // an expiry of 2025-03-31 00:00.
            if (latestApproved != null && latestApproved.NewExpiryDate.Date == ExpiryDate.Value.Date)
                return RenewalStatus.RenewalApproved;

            // Check for expiring soon (within next 30 days)
            if (ExpiryDate >= DateTime.Today && ExpiryDate <= DateTime.Today.AddDays(30))
                return RenewalStatus.ExpiringSoon;

            // Default state
            return RenewalStatus.NotRenewed;
        }
    }
    #endregion

    #region Setter
    /// <summary>
    /// Sets the member number.
    /// Validates that the value is not null/empty and does not exceed 20 characters.
    /// </summary>
    /// <param name="memberNo">Member number</param>
    /// <exception cref="ArgumentException">Thrown when member number is invalid</exception>
    private void SetMemberNo(string memberNo)
    {
        // Null, empty or whitespace-only input is rejected; the value is stored untrimmed, so
        // surrounding spaces count towards the 20-character limit.
        if (string.IsNullOrWhiteSpace(memberNo))
            throw new ArgumentException("Member number cannot be empty", nameof(memberNo));

        if (memberNo.Length > 20)
            throw new ArgumentException("Member number cannot exceed 20 characters", nameof(memberNo));

        MemberNo = memberNo;
    }

    public void SetFullName(string fullName)
    {
        if (string.IsNullOrWhiteSpace(fullName))
            throw new ArgumentException("Full name cannot be empty", nameof(fullName));

        // The length check runs on the untrimmed input, and the name is stored as given.
        if (fullName.Length > 200)
            throw new ArgumentException("Full name cannot exceed 200 characters", nameof(fullName));

        FullName = fullName;
    }

    /// <summary>
    /// Sets the blood group of the member.
    /// Allows null values and validates that the length does not exceed 10 characters.
    /// </summary>
    /// <param name="bloodGroup">Blood group of the member</param>
    /// <exception cref="ArgumentException">Thrown when blood group is too long</exception>
    public void SetBloodGroup(string? bloodGroup)
    {
        // Null or blank input is stored unchanged; only non-blank values are length-checked.
        if (!string.IsNullOrWhiteSpace(bloodGroup) && bloodGroup.Length > 10)
            throw new ArgumentException("Blood group cannot exceed 10 characters", nameof(bloodGroup));

        BloodGroup = bloodGroup;
    }

    /// <summary>
    /// Sets the membership type of the member.
    /// Validates that the provided membership type ID is a positive number.
    /// </summary>
    /// <param name="membershipTypeId">Membership type ID</param>
    /// <exception cref="ArgumentException">Thrown when membership type ID is invalid</exception>
    public void SetMembershipType(int membershipTypeId)
    {
        // Zero and negative ids are rejected, which assumes membership type ids start at 1.
        if (membershipTypeId <= 0)
            throw new ArgumentException("Invalid membership type", nameof(membershipTypeId));

        MembershipTypeId = membershipTypeId;
    }

    /// <summary>
    /// Sets the squad location of the member.
    /// Validates that the provided squad location ID is not an empty GUID.
    /// </summary>
    /// <param name="squadLocationId">Squad location ID</param>
    /// <exception cref="ArgumentException">Thrown when squad location ID is invalid</exception>
    public void SetSquadLocation(Guid squadLocationId)
    {
        if (squadLocationId == Guid.Empty)
            throw new ArgumentException("Squad location cannot be empty", nameof(squadLocationId));

        SquadLocationId = squadLocationId;
    }

    /// <summary>
    /// Sets the mobile number of the member.
    /// Allows null values and validates that the length does not exceed 20 characters.
    /// </summary>
    /// <param name="mobileNo">Mobile number of the member</param>
    /// <exception cref="ArgumentException">Thrown when mobile number is too long</exception>
    public void SetMobileNo(string? mobileNo)
    {
        if (!string.IsNullOrWhiteSpace(mobileNo) && mobileNo.Length > 20)
            throw new ArgumentException("Mobile number cannot exceed 20 characters", nameof(mobileNo));

        MobileNo = mobileNo;
    }

    /// <summary>
    /// Sets the WhatsApp number of the member.
    /// Allows null values and validates that the length does not exceed 20 characters.
    /// </summary>
    /// <param name="whatsappNo">WhatsApp number of the member</param>
    /// <exception cref="ArgumentException">Thrown when WhatsApp number is too long</exception>
    public void SetWhatsappNo(string? whatsappNo)
    {
        if (!string.IsNullOrWhiteSpace(whatsappNo) && whatsappNo.Length > 20)
            throw new ArgumentException("Whatsapp number cannot exceed 20 characters", nameof(whatsappNo));

        WhatsappNo = whatsappNo;
    }

    /// <summary>
    /// Sets the email address of the member.
    /// Allows null values and validates that the length does not exceed 100 characters.
    /// </summary>
    /// <param name="email">Email address of the member</param>
    /// <exception cref="ArgumentException">Thrown when email is too long</exception>
    public void SetEmail(string? email)
    {
        if (!string.IsNullOrWhiteSpace(email) && email.Length > 100)
            throw new ArgumentException("Email cannot exceed 100 characters", nameof(email));

        Email = email;
    }

    /// <summary>
    /// Sets the office address of the member.
    /// Allows null values without any validation.
    /// </summary>
    /// <param name="officeAddress">Office address of the member</param>
    public void SetOfficeAddress(string? officeAddress)
    {
        OfficeAddress = officeAddress;
    }

    /// <summary>
    /// Sets the office pin code of the member.
    /// Allows null values and validates that the length does not exceed 10 characters.
    /// </summary>
    /// <param name="officePin">Office pin code of the member</param>
    /// <exception cref="ArgumentException">Thrown when office pin is too long</exception>
    public void SetOfficePin(string? officePin)
    {
        if (!string.IsNullOrWhiteSpace(officePin) && officePin.Length > 10)
            throw new ArgumentException("Office pin cannot exceed 10 characters", nameof(officePin));

        OfficePin = officePin;
    }

    /// <summary>
    /// Sets the residence address of the member.
    /// Allows null values without any validation.
    /// </summary>
    /// <param name="residenceAddress">Residence address of the member</param>
    public void SetResidenceAddress(string? residenceAddress)
    {
        ResidenceAddress = residenceAddress;
    }

    /// <summary>
    /// Sets the residence pin code of the member.
    /// Allows null values and validates that the length does not exceed 10 characters.
    /// </summary>
    /// <param name="residencePin">Residence pin code of the member</param>
    /// <exception cref="ArgumentException">Thrown when residence pin is too long</exception>
    public void SetResidencePin(string? residencePin)
    {
        if (!string.IsNullOrWhiteSpace(residencePin) && residencePin.Length > 10)
            throw new ArgumentException("Residence pin cannot exceed 10 characters", nameof(residencePin));

        ResidencePin = residencePin;
    }

    /// <summary>
    /// Sets the cultural activities of the member.
    /// Allows null values without any validation.
    /// </summary>
    /// <param name="culturalActivities">Cultural activities of the member</param>
    public void SetCulturalActivities(string? culturalActivities)
    {
        CulturalActivities = culturalActivities;
    }

    /// <summary>
    /// Sets the current status of the member.
    /// </summary>
    /// <param name="status">Member status</param>
    public void SetStatus(MemberStatus status)
    {
        Status = status;
    }

    /// <summary>
    /// Sets whether the member is enabled to receive mailings.
    /// </summary>
    /// <param name="isMailingEnabled">Mailing preference</param>
    public void SetIsMailingEnabled(bool isMailingEnabled)
    {
        IsMailingEnabled = isMailingEnabled;
    }

    /// <summary>
    /// Sets the joining date of the member.
    /// Validates that the provided date is valid.
    /// </summary>
    /// <param name="dateJoined">Date the member joined</param>
    /// <exception cref="ArgumentException">Thrown when join date is invalid</exception>
    public void SetDateJoined(DateTime dateJoined)
    {
        // Rejects default(DateTime), that is 0001-01-01 00:00, which is the value an unset date
        // field carries.
        if (dateJoined == default)
            throw new ArgumentException("Date joined is invalid", nameof(dateJoined));

        DateJoined = dateJoined;
    }

    /// <summary>
    /// Sets the expiry date of the member.
    /// Validates that the expiry date is not earlier than the join date.
    /// </summary>
    /// <param name="expiryDate">Membership expiry date</param>
    /// <exception cref="ArgumentException">Thrown when expiry date is invalid</exception>
    public void SetExpiryDate(DateTime? expiryDate)
    {
        // This compares against the current DateJoined, so changing the join date afterwards does
        // not re-check an expiry date already stored. Null clears the expiry date, and
        // RenewalStatus then reports NotRenewed.
        if (expiryDate.HasValue && expiryDate.Value < DateJoined)
            throw new ArgumentException("Expiry date cannot be earlier than join date", nameof(expiryDate));

        ExpiryDate = expiryDate;
    }

    /// <summary>
    /// Sets the photo URL of the member.
    /// Allows null values and validates that the length of the photo does not exceed 500 characters.
    /// </summary>
    /// <param name="photoUrl">Photo URL of the member</param>
    /// <exception cref="ArgumentException">Thrown when the photo URL is too long</exception>
    public void SetPhotoUrl(string? photoUrl)
    {
        if (!string.IsNullOrWhiteSpace(photoUrl) && photoUrl.Length > 500)
            throw new ArgumentException("Photo URL cannot exceed 500 characters", nameof(photoUrl));

        PhotoUrl = photoUrl;
    }

    /// <summary>
    /// Sets the preferred address type for communication.
    /// </summary>
    /// <param name="addressType">Communication address type</param>
    public void SetAddressType(CommunicationAddressType addressType)
    {
        AddressType = addressType;
    }

    /// <summary>
    /// Sets remarks or notes about the member.
    /// Allows null values without any validation.
    /// </summary>
    /// <param name="remarks">Remarks about the member</param>
    public void SetRemarks(string? remarks)
    {
        Remarks = remarks;
    }

    /// <summary>
    /// Sets the ID of the user who created this member record.
    /// </summary>
    private void SetCreatedBy(Guid? createdById)
    {
        CreatedById = createdById;
    }

    /// <summary>
    /// Sets the ID of the user who last updated this member record.
    /// </summary>
    public void SetUpdatedBy(Guid? updatedById)
    {
        UpdatedById = updatedById;
    }

    #endregion
}
