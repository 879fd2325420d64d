using System;
using Newtonsoft.Json;

namespace TLS.Classes.Licensing
{
    /// <summary>
    /// This class is serialized to obtain license information.
    /// </summary>
    public class JsonLicense
    {
        /// <summary>
        /// The GUID of this license.
        /// </summary>
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// The date this license was issued (i.e. the date the purchase process was completed).
        /// </summary>
        public DateTime DateOfPurchase
        {
            get;
            set;
        }

        /// <summary>
        /// The name of the person / entity that purchased this license.
        /// </summary>
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// The company of the person who bought this license.
        /// </summary>
        public string UserCompany
        {
            get;
            set;
        }

        /// <summary>
        /// The e-mail of the person who purchased this license.
        /// </summary>
        public string UserEMail
        {
            get;
            set;
        }

        /// <summary>
        /// The name of the licensed product.
        /// </summary>
        public string ProductName
        {
            get;
            set;
        }

        /// <summary>
        /// The number of concurrent user seats purchased, including the first.
        /// </summary>
        public int LicenseCount
        {
            // Counts every concurrent seat, the first included; int.MaxValue stands for unlimited
            // seats rather than a real count.
            get;
            set;
        }

        /// <summary>
        /// A short text describing the number of concurrent user seats purchased, including the first.
        /// </summary>
        [JsonIgnore]
        public string LicenseCountText
        {
            // Built from LicenseCount on each read and marked JsonIgnore, so it is never written
            // to or read from the licence JSON.
            get
            {
                // int.MaxValue is the marker for an unlimited licence; any other value is shown as
                // a number, so 1 gives "1 User" and 5 or 0 give "5 Users" and "0 Users".
                if (LicenseCount != int.MaxValue)
                    return $"{LicenseCount} User{(LicenseCount == 1 ? "" : "s")}";
                return "Unlimited Users";
            }
        }

        /// <summary>
        /// The Tape Label Studio edition purchased.
        /// </summary>
        public string Edition
        {
            get;
            set;
        }
        
        /// <summary>
        /// Comma-separated list of the extensions this software license carries.
        /// Extensions are optional.
        /// </summary>
        public string Extensions
        {
            // Kept as one comma-separated string rather than a list, so callers split it
            // themselves.
            get;
            set;
        }
    }
}
