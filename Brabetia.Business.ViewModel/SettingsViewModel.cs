/*
 * One settings entry: a value and a description stored under SettingsKey within SettingsGroup and
 * tied to ConfigCollectionId, all as strings.
 */
namespace Brabetia.Business.ViewModel
{
    public class SettingsViewModel
    {
        public string ConfigCollectionId { get; set; }
        public string SettingsKey { get; set; }
        public string SettingsGroup { get; set; }
        public string SettingsValue { get; set; }
        public string SettingsDescription { get; set; }
    }
}
