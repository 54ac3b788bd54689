using System;
using System.IO;
using System.Xml.Serialization;
using Licences;
using QLicense;
using ZaldaRio;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Reads a licence file and prints its software title, its expiry date in Shamsi and
        /// whether it is valid on this machine.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: dotnet run --project example -- LICENCE.xml");
                return 1;
            }

            PublicLicence licence;
            using (FileStream file = File.OpenRead(args[0]))
            {
                licence = (PublicLicence)new XmlSerializer(typeof(PublicLicence)).Deserialize(file);
            }

            Console.WriteLine(General.GetSoftwareTitle((int)licence.SoftwareID));
            Console.WriteLine(Util.ConvertGregorian2Shamsi(licence.ExpiredDate));
            string validationMsg;
            LicenseStatus status = licence.DoExtraValidation(LicenseHandler.GenerateUID(licence.AppName), out validationMsg);
            Console.WriteLine(status + " " + validationMsg);
            return 0;
        }
    }
}
