/*
 * Computes an age in whole years in two ways: the constructor counts the birthdays that have
 * passed, while YearFrac rounds a 30/360 day count to the nearest year.
 */
using System;

namespace SPAJMobile
{
    /// <summary>
    /// Whole years between a birth date and a reference date.
    /// </summary>
    public class Age
    {
        public int Years { get; }

        public Age(DateTime birth, DateTime asOf)
        {
            Years = asOf.Year - birth.Year;
            // Subtracting the years alone counts one too many before this year's birthday: birth
            // 2000-06-15 and asOf 2020-06-14 give 20, which drops to 19 here. A 29 February birth
            // counts as reached on 28 February in a common year, because AddYears lands on that
            // date.
            if (asOf < birth.AddYears(Years))
            {
                Years--;
            }
        }

        public static int YearFrac(DateTime CURRENTDATE, DateTime DOBTERTANGGUNG)
        {
            // A reference date before the birth date gives 0, never a negative age.
            if (CURRENTDATE < DOBTERTANGGUNG) return 0;

            int currentday = CURRENTDATE.Day;
            int dayofinsured = DOBTERTANGGUNG.Day;

            switch (dayofinsured)
            {
                case 31:
                    dayofinsured = 30;
                    if (currentday == 31) currentday = 30;
                    break;
                case 30:
                    if (currentday == 31) currentday = 30;
                    break;
                case 29:
                    if (DOBTERTANGGUNG.Month == 2)
                    {
                        dayofinsured = 30;
                        if (CURRENTDATE.Month == 2)
                        {
                            if (CURRENTDATE.Day == (28 + ((DateTime.IsLeapYear(CURRENTDATE.Year)) ? 1 : 0)))
                                currentday = 30;
                        }
                    }
                    break;
                case 28:
                    if ((DOBTERTANGGUNG.Month == 2) && (!(DateTime.IsLeapYear(DOBTERTANGGUNG.Year))))
                    {
                        dayofinsured = 30;
                        if (CURRENTDATE.Month == 2)
                        {
                            if (CURRENTDATE.Day == (28 + ((DateTime.IsLeapYear(CURRENTDATE.Year)) ? 1 : 0)))
                                currentday = 30;
                        }
                    }
                    break;
            }

            // Birth 1990-03-15 and current date 2020-09-20 give (30*360 + 6*30 + 5)/360 = 30.51,
            // which rounds to 31. Being six months or more past a birthday counts as the next
            // year, because an exact half rounds up.
            return (int)Math.Round(((CURRENTDATE.Year - DOBTERTANGGUNG.Year) * 360 + (CURRENTDATE.Month - DOBTERTANGGUNG.Month) * 30 + (currentday - dayofinsured)) / 360.0, 0, MidpointRounding.AwayFromZero);
        }
    }
}
