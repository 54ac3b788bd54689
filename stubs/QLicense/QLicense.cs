// Stand-in for the QLicense library, which no package registry serves: only the members that
// Licences calls. The control that shows licence info belongs to the real library and is not here.
using System;
using System.Security.Cryptography;
using System.Text;

namespace QLicense
{
    public enum LicenseTypes
    {
        Permanent,
        Timed,
    }

    public enum LicenseStatus
    {
        Unknown,
        Valid,
        Exception,
    }

    public abstract class LicenseEntity
    {
        public string AppName { get; set; }

        public string UID { get; set; }

        public LicenseTypes Type { get; set; }

        public abstract LicenseStatus DoExtraValidation(string UID, out string validationMsg);
    }

    public static class LicenseHandler
    {
        /// <summary>
        /// This machine's UID for the application: a hash of its name and the machine's name.
        /// </summary>
        public static string GenerateUID(string appName)
        {
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(appName + "|" + Environment.MachineName));
            return Convert.ToHexString(hash);
        }
    }

    public class ShowInLicenseInfoAttribute : Attribute
    {
        public enum FormatType
        {
            EnumType,
            IntegerType,
            DateType,
        }

        public ShowInLicenseInfoAttribute(bool showInLicenseInfo, string displayAs, FormatType dataFormatType)
        {
        }
    }
}
