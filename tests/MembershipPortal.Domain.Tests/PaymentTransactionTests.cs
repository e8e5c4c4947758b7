/*
 * Checks a payment's life: it is recorded as Pending, then approved or rejected exactly once.
 * Approval stamps a UTC date and returns a receipt that names the payment, member and approver.
 * After a decision, the payment's details are locked, while bad input is refused with
 * ArgumentException and leaves the status Pending. Fresh ids per test class instance tell the
 * clerk who records apart from the treasurer who approves.
 */
using MembershipPortal.Domain.Entities;
using MembershipPortal.Shared.Enums;

namespace MembershipPortal.Domain.Tests;

public class PaymentTransactionTests
{
    private readonly Guid _memberId = Guid.NewGuid();
    private readonly Guid _clerkId = Guid.NewGuid();
    private readonly Guid _treasurerId = Guid.NewGuid();

    /// <summary>
    /// Each call makes a new pending payment of 1200 in Cheque, processed by the clerk.
    /// </summary>
    private PaymentTransaction NewPayment() => new(_memberId, 1200m, "Cheque", _clerkId);

    [Fact]
    public void RecordsPendingPaymentThenApprovesOrRejects()
    {
        var renewalId = Guid.NewGuid();
        var payment = NewPayment();
        payment.SetRenewal(renewalId);
        payment.SetTransactionReference("TX-9");
        payment.SetCtsChequeNo("004512");
        payment.SetPaymentDate(DateTime.UtcNow.AddDays(-1));
        Assert.Equal(PaymentStatus.Pending, payment.Status);
        Assert.Equal((1200m, "Cheque", _clerkId, renewalId), (payment.Amount, payment.PaymentMethod, payment.ProcessedById, payment.RenewalId));
        Assert.Equal(("TX-9", "004512"), (payment.TransactionReference, payment.CtsChequeNo));

        payment.Approve(_treasurerId);
        Assert.Equal((PaymentStatus.Approved, _treasurerId), (payment.Status, payment.ApprovedById));
        // The approval date is stamped in UTC.
        Assert.Equal(DateTimeKind.Utc, payment.ApprovalDate?.Kind);

        var rejected = NewPayment();
        rejected.Reject("Cheque bounced");
        Assert.Equal((PaymentStatus.Rejected, "Cheque bounced"), (rejected.Status, rejected.RejectionReason));
    }

    [Fact]
    public void ReceiptNamesPaymentMemberAndApprover()
    {
        var payment = NewPayment();

        var receipt = payment.Approve(_treasurerId);
        // The URL is stored trimmed.
        receipt.SetReceiptUrl(" https://portal.example.org/receipts/1.pdf ");

        Assert.Equal((payment.Id, _memberId, _treasurerId), (receipt.PaymentTransactionId, receipt.MemberId, receipt.GeneratedById));
        Assert.Equal("https://portal.example.org/receipts/1.pdf", receipt.ReceiptUrl);
        Assert.Equal(DateTimeKind.Utc, receipt.ReceiptGeneratedAt.Kind);
    }

    [Fact]
    public void DecidedPaymentCannotChangeOrBeDecidedAgain()
    {
        var approved = NewPayment();
        approved.Approve(_treasurerId);
        var rejected = NewPayment();
        rejected.Reject("Cheque bounced");

        Assert.Throws<InvalidOperationException>(() => approved.SetAmount(10m));
        Assert.Throws<InvalidOperationException>(() => approved.SetPaymentMethod("Cash"));
        Assert.Throws<InvalidOperationException>(() => rejected.SetRenewal(Guid.NewGuid()));
        // A zero amount throws ArgumentException even on a rejected payment, so the amount is
        // validated before the decided state is checked.
        Assert.Throws<ArgumentException>(() => rejected.SetAmount(0m));
        Assert.Throws<InvalidOperationException>(() => approved.Approve(_treasurerId));
        Assert.Throws<InvalidOperationException>(() => rejected.Reject("Again"));
        // The refused SetAmount left the approved amount at 1200.
        Assert.Equal(1200m, approved.Amount);
    }

    [Fact]
    public void RefusesMissingReasonAndFuturePaymentDate()
    {
        var payment = NewPayment();

        Assert.Throws<ArgumentException>(() => payment.Reject(" "));
        Assert.Throws<ArgumentException>(() => payment.SetPaymentDate(DateTime.UtcNow.AddDays(1)));
        // After both refusals the payment is still Pending, so a bad reason or date leaves no
        // partial change.
        Assert.Equal(PaymentStatus.Pending, payment.Status);
    }
}
