namespace Braroren.Open.Server.DAL.DALSqlCE.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default
        {
            get{return defaultInstance;}
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSetting(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"Data Source=C:\Open\TeamProject\Main\IntegrationTests\Server\FunctionalTests\ServerTester\ServerTester\Data\DataBase.sdf;Password=<password>")]
        public string DataBaseConnectionString1 {
            get{return ((string)(this[@"DataBaseConnectionString1"]));}
        }

        [global::System.Configuration.SpecialSetting(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"Data Source=C:\Open\TeamProject\Main\IntegrationTests\Server\FunctionalTests\ServerTester\ServerTester\Data\DataBase.sdf;Password=<password>;Persist Security Info=True")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string DataBaseConnectionString {
            get{return ((string)(this[@"DataBaseConnectionString"]));}
        }
    }
}
