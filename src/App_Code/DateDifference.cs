/*
 * Splits the time between two dates into years, months and leftover days.
 */
using System;

namespace DurationCalculatorApp
{
    public class DateDifference
    {
        private int years;
        private int months;
        private int days;

        public DateDifference(DateTime from, DateTime to)
        {
            int totalMonths = (to.Year - from.Year) * 12 + to.Month - from.Month;
            // Jan 31 to Mar 1: 2 months lands on Mar 31, past the end, so 1; Jan 31 plus 1 month
            // clamps to Feb 28, leaving 1 day.
            if (from.AddMonths(totalMonths) > to)
            {
                totalMonths--;
            }
            days = (to - from.AddMonths(totalMonths)).Days;
            years = totalMonths / 12;
            months = totalMonths % 12;
        }

        public override string ToString()
        {
            return years + " Years " + months + " Months " + days + " Days";
        }
    }
}
