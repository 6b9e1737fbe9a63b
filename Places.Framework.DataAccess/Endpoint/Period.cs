/*
 * Lists the time spans a chart can cover, each tagged with a lowercase string through StringValue.
 * IReleaseDal.Chart takes one of these.
 */
namespace Places.Framework.DataAccess.Endpoint
{
    using Ixrinor.Foundation.Core.Enumeration;

    public enum Period
    {
        [StringValue("day")]
        Day,

        [StringValue("week")]
        Week,

        [StringValue("month")]
        Month,

        [StringValue("year")]
        Year
    }
}
