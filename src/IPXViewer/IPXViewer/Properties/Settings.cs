/*
 * Hooks the settings class's save event so that, right before saving, every setting property is
 * written back with its own current value.
 */
namespace IPXViewer.Properties {
    
    
    // このクラスでは設定クラスでの特定のイベントを処理することができます:
    //  SettingsSaving イベントは、設定値が保存される前に発生します。
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
            // Mono は変更されていない既定値を空の値で保存するため、すべての値を変更済みにしてから保存する
            foreach (System.Configuration.SettingsProperty objProperty in this.Properties) {
                // Assigning through the indexer marks the property as set, so its value is written
                // out.
                this[objProperty.Name] = this[objProperty.Name];
            }
        }
    }
}
