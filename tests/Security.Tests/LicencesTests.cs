/*
 * Checks the licence entity in three ways. GetSoftwareTitle turns a number into the name of its
 * SoftwareID member, or the fallback "UnKnown". A PublicLicence survives an XmlSerializer round
 * trip, with its enums written by name. DoExtraValidation answers Exception, with its own message,
 * for each refused case.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using Licences;
using QLicense;
using Xunit;

namespace Security.Tests
{
    public class LicencesTests
    {
        /// <summary>
        /// These are the exact messages that DoExtraValidation gives for a licence bound to another
        /// UID and for an expired one.
        /// </summary>
        const string NotOwned = "گواهی متعلق به این نرم افزار نمی باشد";
        const string Expired = "مدت اعتبار این گواهی منقضی شده است. جهت تمدید اعتبار به واحد نرم افزار مراجعه کنید";

        [Fact]
        public void GetSoftwareTitle_GivesTheEnumName()
        {
            Assert.Equal("TimetraceStd", General.GetSoftwareTitle(2));
            Assert.Equal("Parking", General.GetSoftwareTitle(5));
            // For 6 the test expects the fallback text rather than a member name.
            Assert.Equal("UnKnown", General.GetSoftwareTitle(6));
        }

        [Fact]
        public void Licence_IsWrittenAndReadBackAsXml()
        {
            PublicLicence licence = new PublicLicence("App", LicenseTypes.Timed)
            {
                UID = "U1",
                SoftwareID = SoftwareID.Parking,
                ConCurrentUsers = 3,
                EmployeesCount = 40,
                ExpiredDate = new DateTime(2030, 1, 2),
            };
            XmlSerializer serializer = new XmlSerializer(typeof(PublicLicence));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, licence);

            XElement root = XElement.Parse(writer.ToString());
            Assert.Equal("Parking", root.Element("SoftwareID").Value);
            Assert.Equal("3", root.Element("ConCurrentUsers").Value);
            Assert.Equal("40", root.Element("EmployeesCount").Value);
            // Only the date prefix is compared, because the serializer appends a time part such as
            // "T00:00:00".
            Assert.StartsWith("2030-01-02", root.Element("ExpiredDate").Value);

            PublicLicence read = (PublicLicence)serializer.Deserialize(new StringReader(writer.ToString()));
            // Comparing tuples checks all seven fields in one assertion.
            Assert.Equal(("App", "U1", LicenseTypes.Timed, SoftwareID.Parking, 3, 40, licence.ExpiredDate),
                (read.AppName, read.UID, read.Type, read.SoftwareID, read.ConCurrentUsers, read.EmployeesCount, read.ExpiredDate));
        }

        /// <summary>
        /// The fourth case has both a wrong UID and a past date, and it expects Expired. The first
        /// case has a Permanent licence with a matching UID, and it is still refused as not owned.
        /// </summary>
        [Theory]
        [InlineData(LicenseTypes.Permanent, "U1", "U1", 1, NotOwned)]
        [InlineData(LicenseTypes.Timed, "U1", "U2", 1, NotOwned)]
        [InlineData(LicenseTypes.Timed, " U1 ", "U1", -1, Expired)]
        [InlineData(LicenseTypes.Timed, "U1", "U2", -1, Expired)]
        [InlineData((LicenseTypes)7, "U1", "U1", 1, "Invalid license")]
        public void DoExtraValidation_RefusesWithItsMessage(LicenseTypes type, string licenceUID, string uid, int days, string expected)
        {
            // The expiry is set from DateTime.Now, so each case stays a day before or after the
            // present on any run.
            PublicLicence licence = new PublicLicence("App", type) { UID = licenceUID, ExpiredDate = DateTime.Now.AddDays(days) };

            Assert.Equal(LicenseStatus.Exception, licence.DoExtraValidation(uid, out string msg));
            Assert.Equal(expected, msg);
        }
    }
}
