/// <summary>
/// Which kind of offer the billing strategy pops: big packages or small special offers.
/// </summary>
public enum BILLING_TYPE
{
    NONE,
    HIGH_BILLING,
    SMALL_BILLING,
}
