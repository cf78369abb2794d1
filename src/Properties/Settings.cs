/*
 * Exposes one shared settings instance holding a per-user, writable API key and an
 * application-wide, read-only endpoint.
 */
namespace ePrint.Properties
{
    using System.Configuration;

    internal class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = new Settings();

        /// <summary>
        /// Empty until the key command saves an encrypted value.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string apiKey
        {
            get { return (string)this["apiKey"]; }
            set { this["apiKey"] = value; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("https://print.shop.example/")]
        public string endpoint
        {
            get { return (string)this["endpoint"]; }
        }
    }
}
