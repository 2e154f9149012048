
/// <summary>
/// Reasons a purchase can fail, numbered from 0 in declaration order.
/// </summary>
public enum PurchaseFailureReason
{
    InsufficientCurrency,
    InsufficientInventoryCapacity,
    InsufficientPremiumCurrency,
    InvalidItem
}
