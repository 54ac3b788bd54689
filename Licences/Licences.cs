/*
 * Defines product identifiers, a lookup from a numeric ID to a product name, and a license type
 * that extends the QLicense LicenseEntity base with product, user-count, employee-count and expiry
 * fields. These fields carry XML element names and display attributes, so they are serialized with
 * the license and shown in license info and property views. DoExtraValidation checks a loaded
 * license by its type. Permanent licenses are checked against a UID generated from AppName, and
 * timed licenses against the caller's UID and today's date.
 */
using System;
using QLicense;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Licences
{
    /// <summary>
    /// The values are set explicitly because GetSoftwareTitle switches on them and a stored license
    /// holds them, so renumbering would change which product an existing value means.
    /// </summary>
    public enum SoftwareID
    {
        UnKnown = 0,
        TimetracePro = 1,
        TimetraceStd = 2,
        TimetraceEnterprise = 3,
        SoftwareUnit = 4,
        Parking = 5,
    }

    public class General
    {

        /// <summary>
        /// Maps a numeric ID to its enum name. Any value outside the enum falls to the default
        /// and comes back as the UnKnown name.
        /// </summary>
        public static string GetSoftwareTitle(int softwareID)
        {
            switch (softwareID)
            {
                case (int)SoftwareID.TimetracePro:
                    return SoftwareID.TimetracePro.ToString();
                case (int)SoftwareID.TimetraceEnterprise:
                    return SoftwareID.TimetraceEnterprise.ToString();
                case (int)SoftwareID.TimetraceStd:
                    return SoftwareID.TimetraceStd.ToString();
                case (int)SoftwareID.SoftwareUnit:
                    return SoftwareID.SoftwareUnit.ToString();
                case (int)SoftwareID.Parking:
                    return SoftwareID.Parking.ToString();
                // Zero and any undefined number, such as 9, land here.
                default:
                    return SoftwareID.UnKnown.ToString();
            }
            
        }
    }

    public class PublicLicence : LicenseEntity
    {
        /// <summary>
        /// The XmlElement name sets the element the value is written under, so renaming it changes
        /// the serialized form even if the property name stays the same.
        /// </summary>
        [XmlElement("SoftwareID")]
        [ShowInLicenseInfo(true, "Software Title", ShowInLicenseInfoAttribute.FormatType.EnumType)]
        [DisplayName("Software Title")]
        [Category("License Options")]
        public SoftwareID SoftwareID
        {
            get { return softwareID; }
            set { softwareID = value; }
        }
        SoftwareID softwareID;

        [XmlElement("ConCurrentUsers")]
        [ShowInLicenseInfo(true, "ConCurrent Users Number", ShowInLicenseInfoAttribute.FormatType.IntegerType)]
        [DisplayName("ConCurrent Users Number")]
        [Category("License Options")]
        public int ConCurrentUsers
        {
            get { return concurrentUsers; }
            set { concurrentUsers = value; }
        }
        int concurrentUsers;

        [ShowInLicenseInfo(true, "Software Employees Number", ShowInLicenseInfoAttribute.FormatType.IntegerType)]
        [DisplayName("Software Employees Number")]
        [Category("License Options")]
        [XmlElement("EmployeesCount")]
        public int EmployeesCount
        {
            get { return employeesCount; }
            set { employeesCount = value; }
        }
        int employeesCount;

        [XmlElement("ExpiredDate")]
        [ShowInLicenseInfo(true, "Expired Date", ShowInLicenseInfoAttribute.FormatType.DateType)]
        [DisplayName("Expired Date")]
        [Category("License Options")]
        public DateTime ExpiredDate
        {
            get { return expiredDate; }
            set { expiredDate = value; }
        }
        DateTime expiredDate;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild the license when
        /// reading it back.
        /// </summary>
        public PublicLicence()
        {
        }

        /// <summary>
        /// Sets only AppName and Type on the base; the other fields keep their defaults until
        /// assigned.
        /// </summary>
        public PublicLicence(string AppName, LicenseTypes LicenseType)
        {
            this.AppName = AppName;
            this.Type = LicenseType;
        }
        
        public override LicenseStatus DoExtraValidation(string UID, out string validationMsg)
        {
            // Unknown is only an initial value, since every branch below replaces it.
            LicenseStatus result = LicenseStatus.Unknown;
            validationMsg = string.Empty;
            
            switch (Type)
            {
                    case LicenseTypes.Permanent:
                    // Compares the stored UID with one regenerated from AppName; the UID argument
                    // is not used in this branch.
                    if (this.UID == LicenseHandler.GenerateUID(this.AppName))
                    {
                        result = LicenseStatus.Valid;
                    }
                    else
                    {
                        validationMsg = "گواهی متعلق به این نرم افزار نمی باشد";
                        result = LicenseStatus.Exception;
                    }
                    break;

                case LicenseTypes.Timed:
                    // Both UIDs are trimmed, so " A1 " matches "A1". Comparing .Date means a
                    // license that expires today is still valid, for example an expiry of 10 March
                    // 00:00 checked on 10 March at 15:00.
                    if (UID != null && this.UID != null && this.UID.Trim() == UID.Trim() && this.ExpiredDate.Date >= DateTime.Now.Date)
                    {
                        result = LicenseStatus.Valid;
                    }
                    else
                    {
                        if (UID == null || this.UID == null || this.UID.Trim() != UID.Trim())
                            validationMsg = "گواهی متعلق به این نرم افزار نمی باشد";
                        // This runs after the UID check, so when both the UID and the date fail,
                        // the expiry message replaces the mismatch message.
                        if (this.ExpiredDate.Date < DateTime.Now.Date)
                            validationMsg = "مدت اعتبار این گواهی منقضی شده است. جهت تمدید اعتبار به واحد نرم افزار مراجعه کنید";

                        result = LicenseStatus.Exception;
                    }
                    break;

                // Any other license type is rejected with a fixed English message.
                default:
                    validationMsg = "Invalid license";
                    result = LicenseStatus.Exception;
                    break;
            }
         
            return result;
        }
    }
}
