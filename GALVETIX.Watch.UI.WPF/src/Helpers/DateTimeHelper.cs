/*
 * Supplies a fixed lower bound date, year 2000 month 1 day 1 in local kind, built anew on each
 * read.
 */
using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF.Helpers
{
    public static class DateTimeHelper
    {
        public static DateTimeEx MinDate
        {
            get
            {
                return new DateTimeEx(2000, 1, 1, DateTimeExKind.Local);
            }
        }
    }
}
