/*
 * Holds the user's preview size and live-preview toggle as user-scoped application settings;
 * Default is one synchronized instance shared by all callers.
 */
using System.Configuration;

namespace Quavavan.View.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        // PreviewListViewItem.PreviewSizeEnum.Medium
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int PreviewSize
        {
            // The stored int is cast to PreviewListViewItem.PreviewSizeEnum by whoever reads it.
            get { return (int)this["PreviewSize"]; }
            set { this["PreviewSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool LivePreviewsButtonChecked
        {
            // The default "True" means live previews start on.
            get { return (bool)this["LivePreviewsButtonChecked"]; }
            set { this["LivePreviewsButtonChecked"] = value; }
        }
    }
}
