namespace Braroren.Open.Configurator.Resources.Graphical {
    using System.Reflection;
    using System.ComponentModel;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée permettant, entre autres, de rechercher des
    ///   chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez le fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class EasyGraphicalResx {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal EasyGraphicalResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager codée en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Graphical.EasyGraphicalResx", typeof(EasyGraphicalResx).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static global::System.Drawing.Bitmap _default {
            get {
                object obj = ResourceManager.GetObject("_default", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap cursorCreate {
            get {
                object obj = ResourceManager.GetObject("cursorCreate", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap cursorUpdate {
            get {
                object obj = ResourceManager.GetObject("cursorUpdate", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap EasyToolLogo {
            get {
                object obj = ResourceManager.GetObject("EasyToolLogo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap generate {
            get {
                object obj = ResourceManager.GetObject("generate", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap IDI_APP_AMBIANT_TEMP {
            get {
                object obj = ResourceManager.GetObject("IDI_APP_AMBIANT_TEMP", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_APP_BM_STATUS {
            get {
                object obj = ResourceManager.GetObject("IDI_APP_BM_STATUS", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_APP_ECS_BINARY {
            get {
                object obj = ResourceManager.GetObject("IDI_APP_ECS_BINARY", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_APP_ENERGY {
            get {
                object obj = ResourceManager.GetObject("IDI_APP_ENERGY", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_APP_GLOBAL_HVAC {
            get {
                object obj = ResourceManager.GetObject("IDI_APP_GLOBAL_HVAC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_APP_HVAC_MODE_ACTUATOR {
            get {
                object obj = ResourceManager.GetObject("IDI_APP_HVAC_MODE_ACTUATOR", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_APP_OPEN_WINDOW {
            get {
                object obj = ResourceManager.GetObject("IDI_APP_OPEN_WINDOW", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_APP_OUTSIDE_TEMP {
            get {
                object obj = ResourceManager.GetObject("IDI_APP_OUTSIDE_TEMP", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_APP_OVERLOAD {
            get {
                object obj = ResourceManager.GetObject("IDI_APP_OVERLOAD", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_APP_POWERCUT_ECS {
            get {
                object obj = ResourceManager.GetObject("IDI_APP_POWERCUT_ECS", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_APP_POWERCUT_HVAC {
            get {
                object obj = ResourceManager.GetObject("IDI_APP_POWERCUT_HVAC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_APP_TARIFF {
            get {
                object obj = ResourceManager.GetObject("IDI_APP_TARIFF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_APP_TARIFF_OUTPUT {
            get {
                object obj = ResourceManager.GetObject("IDI_APP_TARIFF_OUTPUT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_BATT_LOAD {
            get {
                object obj = ResourceManager.GetObject("IDI_BATT_LOAD", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_DIRECTORY {
            get {
                object obj = ResourceManager.GetObject("IDI_DIRECTORY", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FILE {
            get {
                object obj = ResourceManager.GetObject("IDI_FILE", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_CLOCK_MASTER {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_CLOCK_MASTER", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_CLOCK_SLAVE {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_CLOCK_SLAVE", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_ABSENCE {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_ABSENCE", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_ANTI_FROST {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_ANTI_FROST", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_ANTI_FROST_AUTO {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_ANTI_FROST_AUTO", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_AUTO {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_AUTO", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_CONF {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_CONF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_CONF_ABSENCE {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_CONF_ABSENCE", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_CONF_ECO {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_CONF_ECO", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_ECO {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_ECO", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_FORCED_ANTI_FROST {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_FORCED_ANTI_FROST", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_FORCED_CONF {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_FORCED_CONF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_FORCED_ECO {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_FORCED_ECO", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_RC_1 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_RC_1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_RC_1_v1 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_RC_1_v1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_STOP {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_STOP", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_TIMER_CONF {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_TIMER_CONF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_HEAT_TIMER_ECO {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_HEAT_TIMER_ECO", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_DIM_ABS_100 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_DIM_ABS_100", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_DIM_ABS_25 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_DIM_ABS_25", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_DIM_ABS_50 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_DIM_ABS_50", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_DIM_ABS_75 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_DIM_ABS_75", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_DIM_ABS_SWITCH {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_DIM_ABS_SWITCH", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_DIM_DOWN {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_DIM_DOWN", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_DIM_UP {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_DIM_UP", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_DIM_UPDOWN {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_DIM_UPDOWN", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_FORCED_OFF {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_FORCED_OFF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_FORCED_ON {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_FORCED_ON", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_OFF {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_OFF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_ON {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_ON", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_ON_OFF {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_ON_OFF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_SENSOR_MASTER {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_SENSOR_MASTER", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_SENSOR_SLAVE {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_SENSOR_SLAVE", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_TIMED_TOGGLE {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_TIMED_TOGGLE", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_TIMER_OFF {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_TIMER_OFF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_TIMER_ON {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_TIMER_ON", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_TOGGLE {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_TOGGLE", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LIGHT_TOGGLE_UNIDIR {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LIGHT_TOGGLE_UNIDIR", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_LOGIC {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_LOGIC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_NO_FUNC {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_NO_FUNC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_RC_1 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_RC_1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_1 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_2 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_3 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_4 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_4", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_5 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_5", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_6 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_6", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_7 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_7", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_8 {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_8", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_CONF {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_CONF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_DIM_VALUE {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_DIM_VALUE", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_DOWN {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_DOWN", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_ECO {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_ECO", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_OFF {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_OFF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_ON {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_ON", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_SHUTTER {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_SHUTTER", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SCENE_SWITCH {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SCENE_SWITCH", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SHUT {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SHUT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SHUT_DOWN {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SHUT_DOWN", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SHUT_DOWN_SWITCH {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SHUT_DOWN_SWITCH", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SHUT_DOWNUP_SWITCH {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SHUT_DOWNUP_SWITCH", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SHUT_FORCED_DOWN {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SHUT_FORCED_DOWN", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SHUT_FORCED_UP {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SHUT_FORCED_UP", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SHUT_RAIN_ALARM {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SHUT_RAIN_ALARM", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SHUT_UP {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SHUT_UP", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SHUT_UP_SWITCH {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SHUT_UP_SWITCH", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SHUT_UPDOWN {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SHUT_UPDOWN", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SHUT_UPDOWN_SWITCH {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SHUT_UPDOWN_SWITCH", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SHUT_WEATHER_ALARM {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SHUT_WEATHER_ALARM", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SHUT_WIND_ALARM {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SHUT_WIND_ALARM", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SMOKE_ALARM {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SMOKE_ALARM", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_FUNC_SUB_DETECTOR {
            get {
                object obj = ResourceManager.GetObject("IDI_FUNC_SUB_DETECTOR", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap IDI_INPUT {
            get {
                object obj = ResourceManager.GetObject("IDI_INPUT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap IDI_OUTPUT {
            get {
                object obj = ResourceManager.GetObject("IDI_OUTPUT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_OUTPUT_DEROGATION {
            get {
                object obj = ResourceManager.GetObject("IDI_OUTPUT_DEROGATION", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_OUTPUT_DIMMER {
            get {
                object obj = ResourceManager.GetObject("IDI_OUTPUT_DIMMER", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_OUTPUT_ENABLE_ACTUATOR {
            get {
                object obj = ResourceManager.GetObject("IDI_OUTPUT_ENABLE_ACTUATOR", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_OUTPUT_FPL {
            get {
                object obj = ResourceManager.GetObject("IDI_OUTPUT_FPL", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_OUTPUT_FPLOC {
            get {
                object obj = ResourceManager.GetObject("IDI_OUTPUT_FPLOC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_OUTPUT_HEATER {
            get {
                object obj = ResourceManager.GetObject("IDI_OUTPUT_HEATER", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_OUTPUT_HEATER_STOP {
            get {
                object obj = ResourceManager.GetObject("IDI_OUTPUT_HEATER_STOP", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap IDI_OUTPUT_INV {
            get {
                object obj = ResourceManager.GetObject("IDI_OUTPUT_INV", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_OUTPUT_LIGHT {
            get {
                object obj = ResourceManager.GetObject("IDI_OUTPUT_LIGHT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_OUTPUT_MAIN_DETECTOR {
            get {
                object obj = ResourceManager.GetObject("IDI_OUTPUT_MAIN_DETECTOR", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_OUTPUT_SHUTTER {
            get {
                object obj = ResourceManager.GetObject("IDI_OUTPUT_SHUTTER", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_OUTPUT_VMC {
            get {
                object obj = ResourceManager.GetObject("IDI_OUTPUT_VMC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_PRODUCT_FULL {
            get {
                object obj = ResourceManager.GetObject("IDI_PRODUCT_FULL", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_REPEATER {
            get {
                object obj = ResourceManager.GetObject("IDI_REPEATER", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_RF_PROD {
            get {
                object obj = ResourceManager.GetObject("IDI_RF_PROD", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_STATUS_INFO_16_16 {
            get {
                object obj = ResourceManager.GetObject("IDI_STATUS_INFO_16_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap IDI_TP_PROD {
            get {
                object obj = ResourceManager.GetObject("IDI_TP_PROD", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_TYPE_COUPLER {
            get {
                object obj = ResourceManager.GetObject("IDI_TYPE_COUPLER", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap IDI_WARNING {
            get {
                object obj = ResourceManager.GetObject("IDI_WARNING", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap noLink {
            get {
                object obj = ResourceManager.GetObject("noLink", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap nothing {
            get {
                object obj = ResourceManager.GetObject("nothing", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap TX100_2_16x16 {
            get {
                object obj = ResourceManager.GetObject("TX100_2_16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap TX100_2_16x161 {
            get {
                object obj = ResourceManager.GetObject("TX100_2_16x161", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap TX100_2_32x32 {
            get {
                object obj = ResourceManager.GetObject("TX100_2_32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap TX100_3_16x16 {
            get {
                object obj = ResourceManager.GetObject("TX100_3_16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap TX100_3_16x161 {
            get {
                object obj = ResourceManager.GetObject("TX100_3_16x161", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap TX100_Delete {
            get {
                object obj = ResourceManager.GetObject("TX100_Delete", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap TX100_Import {
            get {
                object obj = ResourceManager.GetObject("TX100_Import", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap TX100_In {
            get {
                object obj = ResourceManager.GetObject("TX100_In", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap TX100_Out {
            get {
                object obj = ResourceManager.GetObject("TX100_Out", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
