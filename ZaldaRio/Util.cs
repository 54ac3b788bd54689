/*
 * Static helpers with no shared state: one turns a numeric device result code into a Persian
 * message, and two convert dates between the Gregorian and Persian (Shamsi) calendars using
 * PersianCalendar. Gregorian to Shamsi returns year/month/day text, or day/month/year when
 * reversed. Shamsi to Gregorian parses year, month and day and returns sortable "s" text. Both
 * date methods return an empty string instead of throwing when conversion fails.
 */
using System;
using System.Linq;

namespace ZaldaRio
{
    public static class Util
    {
        /// <summary>
        /// تعبییر عدد بازگشتی از تابع به متن
        /// </summary>
        /// <param name="aErrorCode">عدد باگشتی از تابع</param>
        public static string ErrorPrint(int aErrorCode)
        {
            // Codes 0 through 8 each map to a fixed message; every other value, negatives
            // included, gets the default text.
            switch (aErrorCode)
            {
                case 0: return "عملیات با موفقیت انجام شد";
                case 1: return "شماره پورت درست نیست";
                case 2: return "ثبت اطلاعات با خطا مواجه شد";
                case 3: return "خواندن اطلاعات با خطا مواجه شد";
                case 4: return "پارامترهای ارسال شده به دستگاه معتبر نمی باشد";
                case 5: return "عملیات انجام نشد";
                case 6: return "خطای پایان اطلاعات ثبت وقایع";
                case 7: return "خطا در حافظه دستگاه. ممکن است حافظه دستگاه پر شده باشد";
                case 8: return "خطا در ارتباط هم زمان.دستگاه با سرور دیگری در ارتباط است";
                default: return "خطایی رخ نداده است";
            }
        }

        /// <summary>
        /// تبدیل تاریخ میلادی به شمسی
        /// </summary>
        /// <param name="GregorianDateValue">تاریخ میلادی</param>
        /// <param name="reverse">جابجایی بین سال و روز</param>
        public static string ConvertGregorian2Shamsi(DateTime? GregorianDateValue, bool reverse = false)
        {
            // A null date gives an empty string.
            if (!GregorianDateValue.HasValue)
                return "";

            // A date outside PersianCalendar's supported range throws; the catch turns this into
            // an empty string.
            try
            {
                DateTime GD = GregorianDateValue.Value;
                System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
                // Month and day are zero-padded but the year is not, e.g. year 1402, month 3, day
                // 5 gives "1402/03/05", or "05/03/1402" when reversed.
                if (!reverse)
                    return pc.GetYear(GD).ToString() + "/" + pc.GetMonth(GD).ToString("00") + "/" + pc.GetDayOfMonth(GD).ToString("00");
                else
                    return pc.GetDayOfMonth(GD).ToString("00") + "/" + pc.GetMonth(GD).ToString("00") + "/" + pc.GetYear(GD).ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// تبدیل تاریخ شمسی به میلادی
        /// </summary>
        /// <param name="ShamsiDateValue">تاریخ شمسی</param>
        public static string ConvertShamsi2Gregorian(string ShamsiDateValue)
        {
            if (string.IsNullOrEmpty(ShamsiDateValue.Replace("/", "").Trim()))
                return "";

            try
            {
                System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();

                // Dashes become slashes, so "1402-03-05" parses like "1402/03/05".
                if (ShamsiDateValue.Contains('-'))
                    ShamsiDateValue = ShamsiDateValue.Replace('-', '/');

                // Parts are read as year, month, day; extra parts are ignored. Fewer than three
                // parts, non-numeric text or an invalid date throws and yields "".
                string[] StrSplit = ShamsiDateValue.Split('/');
                // Time is fixed at midnight, so "s" gives yyyy-MM-ddT00:00:00.
                return pc.ToDateTime(int.Parse(StrSplit[0]), int.Parse(StrSplit[1]), int.Parse(StrSplit[2]), 0, 0, 0, 0).ToString("s");
            }
            catch
            {
                return "";
            }
        }

    }
}
