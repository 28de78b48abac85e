/*
 * Maps configuration entries between the Settings entity and SettingsViewModel, copying
 * ConfigCollectionId, key, value, group and description in both directions.
 */
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;

namespace Brabetia.Business.Repo.Extensions
{
    public static class SettingExtensions
    {
        /// <summary>
        /// Parsira Setting u SettingsViewModel. Parsirace svojstva o kojima se komunicira sa klijentom.
        /// </summary>
        /// <param name="setting">Setting</param>
        public static SettingsViewModel ToSettingsViewModel(this Settings setting)
        {
            // SettingsValue is copied as-is, with no parsing or type conversion, so callers read
            // and write it in its stored form.
            return new SettingsViewModel
            {
                ConfigCollectionId = setting.ConfigCollectionId,
                SettingsKey = setting.SettingsKey,
                SettingsValue = setting.SettingsValue,
                SettingsGroup = setting.SettingsGroup,
                SettingsDescription = setting.SettingsDescription

            };
        }

        /// <summary>
        /// Parsira SettingsViewModel u Settings
        /// </summary>
        /// <param name="setting">SettingsViewModel</param>
        public static Settings ToSettingsEntity(this SettingsViewModel setting)
        {
            // Creates a new Settings object on every call and does not look up an existing entry.
            // Only the five fields shown are set, and any other Settings property keeps its
            // default.
            return new Settings
            {
                ConfigCollectionId = setting.ConfigCollectionId,
                SettingsKey = setting.SettingsKey,
                SettingsValue = setting.SettingsValue,
                SettingsGroup = setting.SettingsGroup,
                SettingsDescription = setting.SettingsDescription
            };

        }
    }
}
