/*
 * Settable data object for license details whose strings start empty rather than null; one
 * property derives display text from the stored user count.
 */
using Newtonsoft.Json;
using System;

namespace TLS.Classes.Licensing
{
    public class JsonHashLicense
    {
        public Guid Id { get; set; } = new Guid();
        public DateTime DateOfPurchase { get; set; } = DateTime.MinValue;
        public string UserName { get; set; } = string.Empty;
        public string UserCompany { get; set; } = string.Empty;
        public string UserEMail { get; set; } = string.Empty;
        public string ProductName { get; set; } = string.Empty;
        public int LicenseCount { get; set; } = 0;
        /// <summary>
        /// Kept out of Newtonsoft serialization because it is computed from LicenseCount;
        /// int.MaxValue means unlimited, so 1 gives "1 User", 5 gives "5 Users", 0 gives "0 Users"
        /// and int.MaxValue gives "Unlimited Users".
        /// </summary>
        [JsonIgnore]
        public string LicenseCountText
        {
            get
            {
                if (LicenseCount != int.MaxValue)
                    return LicenseCount.ToString() + " User" + (LicenseCount == 1 ? "" : "s");
                else
                    return "Unlimited Users";
            }
        }
        public string Edition { get; set; } = string.Empty;
        public string Extensions { get; set; } = string.Empty;
        public string FileHash { get; set; } = string.Empty;
    }
}
