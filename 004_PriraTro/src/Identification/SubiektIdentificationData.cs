namespace PriraTro.Identification
{
    /// <summary>
    /// Stores identification data
    /// </summary>
    public class SubiektIdentificationData
    {
        /// <summary>
        /// Gets or sets subiekt user name
        /// </summary>
        public string SubiektUserName { get; set; }

        /// <summary>
        /// Gets or sets subiekt user surname
        /// </summary>
        public string SubiektUserSurname { get; set; }

        /// <summary>
        /// Gets or sets subiekt user password
        /// </summary>
        public string SubiektUserPassword { get; set; }

        /// <summary>
        /// Gets or sets sql server
        /// </summary>
        public string SqlServer { get; set; }

        /// <summary>
        /// Gets or sets sql user name
        /// </summary>
        public string SqlUserName { get; set; }

        /// <summary>
        /// Gets or sets user password
        /// </summary>
        public string SqlUserPassword { get; set; }

        /// <summary>
        /// Gets or sets database
        /// </summary>
        public string Database { get; set; }

        /// <summary>
        /// IntegratedSecurity
        /// </summary>
        public bool IntegratedSecurity { get; set; }
    }
}
