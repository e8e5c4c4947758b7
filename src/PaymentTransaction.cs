using MembershipPortal.Domain.Common.Entities;
using MembershipPortal.Domain.Entities.Auth;
using MembershipPortal.Shared.Enums;

namespace MembershipPortal.Domain.Entities;

/// <summary>
/// A payment from a member. It starts as Pending and moves only to Approved or Rejected, and a
/// decided payment cannot move again.
/// </summary>
public class PaymentTransaction : AuditableEntity
{
    private PaymentTransaction() { }

    public PaymentTransaction(Guid memberId, decimal amount, string method, Guid processedById)
    {
        Id = Guid.NewGuid();
        // Status must be Pending before the setters below run, because SetAmount and
        // SetPaymentMethod refuse to run on any other status.
        Status = PaymentStatus.Pending;
        SetMember(memberId);
        SetAmount(amount);
        SetPaymentMethod(method);
        SetProcessedBy(processedById);
    }

    public Guid Id { get; set; }
    public Guid MemberId { get; set; }
    /// <summary>
    /// Links the payment to its renewal; Member.RenewalStatus reads the payment status through the
    /// renewal.
    /// </summary>
    public Guid? RenewalId { get; set; }  // Only populated for renewal payments
    public decimal Amount { get; set; }
    public string PaymentMethod { get; set; } = default!;
    public string? TransactionReference { get; set; }
    public string? CtsChequeNo { get; set; }
    public DateTime? PaymentDate { get; set; }
    public PaymentStatus Status { get; set; }
    public Guid? ApprovedById { get; set; }
    public DateTime? ApprovalDate { get; set; }
    public string? RejectionReason { get; set; }
    public Guid ProcessedById { get; set; }

    // Navigation
    public virtual Member Member { get; set; } = default!;
    public virtual MembershipRenewal? Renewal { get; set; } = default!;
    public virtual ApplicationUser ApprovedBy { get; set; } = default!;
    public virtual ApplicationUser ProcessedBy { get; set; } = default!;
    public virtual PaymentReceipt? PaymentReceipt { get; set; }

    /// <summary>
    /// Sets the member.
    /// Validates that the provided member ID is not an empty GUID.
    /// </summary>
    public void SetMember(Guid memberId)
    {
        if (memberId == Guid.Empty)
            throw new ArgumentException("Member cannot be empty", nameof(memberId));

        MemberId = memberId;
    }

    /// <summary>
    /// Sets the renewal.
    /// Validates that the provided renewal ID is not an empty GUID and that the payment is not already approved or rejected.
    /// </summary>
    public void SetRenewal(Guid renewalId)
    {
        if (renewalId == Guid.Empty)
            throw new ArgumentException("Renewal cannot be empty", nameof(renewalId));

        if (Status != PaymentStatus.Pending)
            throw new InvalidOperationException("Cannot modify approved/rejected payment");

        RenewalId = renewalId;
    }

    /// <summary>
    /// Sets the payment amount.
    /// Validates that the provided amount is greater than zero and that the payment is not already approved or rejected.
    /// </summary>
    public void SetAmount(decimal amount)
    {
        if (amount <= 0)
            throw new ArgumentException("Amount must be greater than zero", nameof(amount));
        // Validation of the argument comes before the status check, so a bad amount on a decided
        // payment reports ArgumentException rather than InvalidOperationException.
        if (Status != PaymentStatus.Pending)
            throw new InvalidOperationException("Cannot modify approved/rejected payment");

        Amount = amount;
    }

    /// <summary>
    /// Sets the payment method.
    /// Validates that the provided method is not null/empty and that the payment is not already approved or rejected.
    /// </summary>
    public void SetPaymentMethod(string method)
    {
        if (string.IsNullOrWhiteSpace(method))
            throw new ArgumentException("Payment method is required", nameof(method));

        if (Status != PaymentStatus.Pending)
            throw new InvalidOperationException("Cannot modify approved/rejected payment");

        PaymentMethod = method;
    }

    /// <summary>
    /// Sets the transaction reference
    /// Allows null values without any validation for optional transaction references.
    /// </summary>
    public void SetTransactionReference(string? reference)
    {
        // Unlike amount and method, this value and the cheque number can still change after
        // approval or rejection.
        TransactionReference = reference;
    }

    /// <summary>
    /// Sets the CTS cheque number
    /// Allows null values without any validation for optional cheque numbers.
    /// </summary>
    public void SetCtsChequeNo(string? chequeNo)
    {
        CtsChequeNo = chequeNo;
    }

    /// <summary>
    /// Sets the payment date.
    /// Allows null values but validates that the provided date is not in the future.
    /// </summary>
    public void SetPaymentDate(DateTime? paymentDate)
    {
        // A null date compares as false here and is accepted; the check is against UTC.
        if (paymentDate > DateTime.UtcNow)
            throw new ArgumentException("Payment date cannot be in the future", nameof(paymentDate));
        PaymentDate = paymentDate;
    }

    /// <summary>
    /// Sets the user who processed the payment.
    /// Validates that the provided user ID is not an empty GUID.
    /// This is used to track who processed the payment record.
    /// </summary>
    public void SetProcessedBy(Guid processedById)
    {
        if (processedById == Guid.Empty)
            throw new ArgumentException("Processed by cannot be empty", nameof(processedById));

        ProcessedById = processedById;
    }

    /// <summary>
    /// Approves the payment.
    /// </summary>
    public PaymentReceipt Approve(Guid approvedById)
    {
        if (approvedById == Guid.Empty)
            throw new ArgumentException("Approved by cannot be empty", nameof(approvedById));

        if (Status != PaymentStatus.Pending)
            throw new InvalidOperationException($"Cannot approve payment with status: {Status}");

        // The status changes before the receipt is created, so calling Approve twice throws on the
        // second call instead of issuing two receipts.
        Status = PaymentStatus.Approved;
        ApprovedById = approvedById;
        // UTC, as RenewalDate and PaymentDate are validated against UtcNow.
        ApprovalDate = DateTime.UtcNow;

        // The receipt is returned but not attached to PaymentReceipt; the caller must persist it.
        return new PaymentReceipt(Id, MemberId, approvedById);
    }

    /// <summary>
    /// Rejects the payment with a reason.
    /// </summary>
    public void Reject(string reason)
    {
        if (string.IsNullOrWhiteSpace(reason))
            throw new ArgumentException("Rejection reason is required", nameof(reason));

        if (Status != PaymentStatus.Pending)
            throw new InvalidOperationException($"Cannot reject payment with status: {Status}");

        Status = PaymentStatus.Rejected;
        // The reason is stored untrimmed. ApprovedById and ApprovalDate stay null.
        RejectionReason = reason;
    }
}
