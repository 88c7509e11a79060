/*
 * Coupon kinds, explicitly numbered: 1 reduces cash, 2 is an exchange.
 */
namespace SleepInterventionSystem.Models
{
    public enum CouponType
    {
        ReduceCash = 1,
        Exchange = 2
    }
}
