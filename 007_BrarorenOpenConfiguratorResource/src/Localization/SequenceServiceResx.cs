/*
 * Exposes a fixed set of localized strings as static read-only properties, each of which asks one
 * shared ResourceManager for its own key under the culture held in a static field. The
 * ResourceManager is built lazily on the first read of any string property and reused afterwards.
 * It is bound to the base name
 * Braroren.Open.Configurator.Resources.Localization.SequenceServiceResx inside the assembly that
 * contains this class. Callers may set Culture to force one language for every later lookup; while
 * it stays null, each lookup follows the CurrentUICulture of the thread doing the read. No call
 * order is required, because every property creates the manager on demand before its first lookup.
 */
namespace Braroren.Open.Configurator.Resources.Localization {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class SequenceServiceResx {
        
        /// <summary>
        /// Holds the single ResourceManager once it has been created. It stays null until the
        /// ResourceManager getter runs for the first time, and that getter is the only code here
        /// that assigns it, so string properties must go through the getter rather than read this
        /// field directly, or they could see null.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Starts as null and changes only through the Culture setter. Because it is static, one
        /// assignment changes the language of every lookup made through this class for the whole
        /// application domain and on every thread, not just for the caller that set it.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Internal and empty: every member of the class is static, so an instance carries no state
        /// of its own, and code outside this assembly cannot create one at all.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SequenceServiceResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // Lazy creation: the first read constructs the manager and stores it, and every later
            // read returns the stored instance, so all string properties share one manager and its
            // caches.
            get {
                // ReferenceEquals tests the reference itself and runs no user-defined equality
                // operator. There is no lock, so two threads that arrive here together may each
                // build a manager. The later assignment is the one kept, and both instances name
                // the same base name and assembly.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the namespace-qualified name under which the
                    // neutral resources are embedded. If no resources match it in this assembly,
                    // the first GetString call throws MissingManifestResourceException instead of
                    // returning null. typeof(SequenceServiceResx).Assembly ties the lookup to the
                    // assembly that holds this class, whatever assembly the caller lives in.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.SequenceServiceResx", typeof(SequenceServiceResx).Assembly);
                    // Building into a local variable first means the static field is only ever
                    // assigned a fully constructed manager, never a half-initialised one.
                    resourceMan = temp;
                }
                // After the first call this is the only work the getter does, so the repeated
                // reads made by every string property cost a field load, not a new manager.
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
                // Returns null until something assigns a culture. While it is null, GetString uses
                // the CurrentUICulture of the thread that reads a property, so two threads with
                // different UI cultures can receive different text for the same key.
                return resourceCulture;
            }
            set {
                // The value is stored without any check. Assigning null restores the per-thread
                // behaviour. Assigning a culture that has no matching satellite resources makes
                // ResourceManager fall back along the parent chain to the neutral resources; for
                // example, fr-CA falls back to fr and then to neutral.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every string property below has this same shape: it reads ResourceManager, creating it
        /// on first use, and calls GetString with its own literal key and the static culture. Keys
        /// are matched case-sensitively unless IgnoreCase is set on the manager, so each literal
        /// must match the resource entry name exactly. A key found in no culture along the fallback
        /// chain yields null rather than an exception, so callers that format or concatenate the
        /// result must allow for null.
        /// </summary>
        public static string ACAlarmStatus {
            get {
                return ResourceManager.GetString("ACAlarmStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// This class caches no strings. Each read performs a fresh lookup, so a value read before
        /// Culture changes keeps the old language, while the next read returns the new one.
        /// ResourceManager itself keeps the resource sets it has loaded for each culture, so
        /// repeated reads do not reload the resources.
        /// </summary>
        public static string ACAlarmTarget {
            get {
                return ResourceManager.GetString("ACAlarmTarget", resourceCulture);
            }
        }
        
        /// <summary>
        /// ACDefaultCause stands alone, with neither a DESC nor a Target sibling. Its text comes
        /// from one entry only, and it can be changed without affecting any other property.
        /// </summary>
        public static string ACDefaultCause {
            get {
                return ResourceManager.GetString("ACDefaultCause", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys often come in pairs in which a second key is the first with DESC appended, as in
        /// ACTurnOff and ACTurnOffDESC. The pairing exists only in the names. The two are separate
        /// entries, so editing one translation leaves the other untouched, and a culture may supply
        /// one without the other.
        /// </summary>
        public static string ACTurnOff {
            get {
                return ResourceManager.GetString("ACTurnOff", resourceCulture);
            }
        }
        
        public static string ACTurnOffDESC {
            get {
                return ResourceManager.GetString("ACTurnOffDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// ACTurnOn follows ACTurnOff and its DESC because properties appear in ascending key
        /// order. That order treats upper and lower case alike and puts digits before letters, and
        /// it decides only where a key sits in this class, not how it is looked up.
        /// </summary>
        public static string ACTurnOn {
            get {
                return ResourceManager.GetString("ACTurnOn", resourceCulture);
            }
        }
        
        public static string ACTurnOnDESC {
            get {
                return ResourceManager.GetString("ACTurnOnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// AIAlarmStatus is the only key with the AI prefix, and it sits between the AC and AZ
        /// groups purely because of alphabetical position.
        /// </summary>
        public static string AIAlarmStatus {
            get {
                return ResourceManager.GetString("AIAlarmStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// The AZ keys open with two names that have no DESC companion, AZAlarmState and
        /// AZAlarmStateTarget, before the action keys that do.
        /// </summary>
        public static string AZAlarmState {
            get {
                return ResourceManager.GetString("AZAlarmState", resourceCulture);
            }
        }
        
        public static string AZAlarmStateTarget {
            get {
                return ResourceManager.GetString("AZAlarmStateTarget", resourceCulture);
            }
        }
        
        /// <summary>
        /// AZSetAlarmState shows the fullest action pattern: Off, OffDESC, On, OnDESC, WithVar and
        /// WithVarDESC, six keys in all. In each pair the DESC key directly follows its base key
        /// because the base key is a prefix of it.
        /// </summary>
        public static string AZSetAlarmStateOff {
            get {
                return ResourceManager.GetString("AZSetAlarmStateOff", resourceCulture);
            }
        }
        
        public static string AZSetAlarmStateOffDESC {
            get {
                return ResourceManager.GetString("AZSetAlarmStateOffDESC", resourceCulture);
            }
        }
        
        public static string AZSetAlarmStateOn {
            get {
                return ResourceManager.GetString("AZSetAlarmStateOn", resourceCulture);
            }
        }
        
        public static string AZSetAlarmStateOnDESC {
            get {
                return ResourceManager.GetString("AZSetAlarmStateOnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// WithVar is a third variant beside the fixed Off and On keys and has its own DESC entry.
        /// It follows the On pair only because W sorts after O.
        /// </summary>
        public static string AZSetAlarmStateWithVar {
            get {
                return ResourceManager.GetString("AZSetAlarmStateWithVar", resourceCulture);
            }
        }
        
        public static string AZSetAlarmStateWithVarDESC {
            get {
                return ResourceManager.GetString("AZSetAlarmStateWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The mute keys have only the Off and On pairs, with no WithVar variant. Code that expects
        /// a WithVar key for every action family finds no property for this one.
        /// </summary>
        public static string AZSetMuteOff {
            get {
                return ResourceManager.GetString("AZSetMuteOff", resourceCulture);
            }
        }
        
        public static string AZSetMuteOffDESC {
            get {
                return ResourceManager.GetString("AZSetMuteOffDESC", resourceCulture);
            }
        }
        
        public static string AZSetMuteOn {
            get {
                return ResourceManager.GetString("AZSetMuteOn", resourceCulture);
            }
        }
        
        public static string AZSetMuteOnDESC {
            get {
                return ResourceManager.GetString("AZSetMuteOnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The AZ power keys repeat the four-key Off and On shape of the mute keys, again with no
        /// WithVar form.
        /// </summary>
        public static string AZSetPowerOff {
            get {
                return ResourceManager.GetString("AZSetPowerOff", resourceCulture);
            }
        }
        
        public static string AZSetPowerOffDESC {
            get {
                return ResourceManager.GetString("AZSetPowerOffDESC", resourceCulture);
            }
        }
        
        public static string AZSetPowerOn {
            get {
                return ResourceManager.GetString("AZSetPowerOn", resourceCulture);
            }
        }
        
        public static string AZSetPowerOnDESC {
            get {
                return ResourceManager.GetString("AZSetPowerOnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// AZSetVolume has a fixed key and a WithVar key, each with a DESC, but no Off and On pair.
        /// Each action family therefore has its own choice of variants rather than one shared
        /// template.
        /// </summary>
        public static string AZSetVolume {
            get {
                return ResourceManager.GetString("AZSetVolume", resourceCulture);
            }
        }
        
        public static string AZSetVolumeDESC {
            get {
                return ResourceManager.GetString("AZSetVolumeDESC", resourceCulture);
            }
        }
        
        public static string AZSetVolumeWithVar {
            get {
                return ResourceManager.GetString("AZSetVolumeWithVar", resourceCulture);
            }
        }
        
        public static string AZSetVolumeWithVarDESC {
            get {
                return ResourceManager.GetString("AZSetVolumeWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// BL has only the power Off and On pair and its DESC companions, four keys in total.
        /// </summary>
        public static string BLSetPowerOff {
            get {
                return ResourceManager.GetString("BLSetPowerOff", resourceCulture);
            }
        }
        
        public static string BLSetPowerOffDESC {
            get {
                return ResourceManager.GetString("BLSetPowerOffDESC", resourceCulture);
            }
        }
        
        public static string BLSetPowerOn {
            get {
                return ResourceManager.GetString("BLSetPowerOn", resourceCulture);
            }
        }
        
        public static string BLSetPowerOnDESC {
            get {
                return ResourceManager.GetString("BLSetPowerOnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// BO repeats the power Off and On pair and adds BOSetPowerWithVar with its DESC, so BO
        /// power takes six keys, while BL power takes four.
        /// </summary>
        public static string BOSetPowerOff {
            get {
                return ResourceManager.GetString("BOSetPowerOff", resourceCulture);
            }
        }
        
        public static string BOSetPowerOffDESC {
            get {
                return ResourceManager.GetString("BOSetPowerOffDESC", resourceCulture);
            }
        }
        
        public static string BOSetPowerOn {
            get {
                return ResourceManager.GetString("BOSetPowerOn", resourceCulture);
            }
        }
        
        public static string BOSetPowerOnDESC {
            get {
                return ResourceManager.GetString("BOSetPowerOnDESC", resourceCulture);
            }
        }
        
        public static string BOSetPowerWithVar {
            get {
                return ResourceManager.GetString("BOSetPowerWithVar", resourceCulture);
            }
        }
        
        public static string BOSetPowerWithVarDESC {
            get {
                return ResourceManager.GetString("BOSetPowerWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// BOStartBoost is a single fixed action with its DESC. No key in this class names a
        /// matching stop or Off counterpart for it.
        /// </summary>
        public static string BOStartBoost {
            get {
                return ResourceManager.GetString("BOStartBoost", resourceCulture);
            }
        }
        
        public static string BOStartBoostDESC {
            get {
                return ResourceManager.GetString("BOStartBoostDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// This WithVar key has no fixed-value sibling. The class has no BOWriteValue key, only the
        /// variable form and its DESC.
        /// </summary>
        public static string BOWriteValueWithVar {
            get {
                return ResourceManager.GetString("BOWriteValueWithVar", resourceCulture);
            }
        }
        
        public static string BOWriteValueWithVarDESC {
            get {
                return ResourceManager.GetString("BOWriteValueWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// BSIBinaryState is a lone key with no DESC. Keys without DESC companions appear
        /// throughout the class, most of them names containing State, Status, Target or beginning
        /// with Is after the prefix.
        /// </summary>
        public static string BSIBinaryState {
            get {
                return ResourceManager.GetString("BSIBinaryState", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three CI keys share the CICO2Concentration stem and differ only by suffix.
        /// CICO2ConcentrationThresholdStateStatus sorts directly after
        /// CICO2ConcentrationThresholdState because it extends that string.
        /// </summary>
        public static string CICO2ConcentrationStatus {
            get {
                return ResourceManager.GetString("CICO2ConcentrationStatus", resourceCulture);
            }
        }
        
        public static string CICO2ConcentrationThresholdState {
            get {
                return ResourceManager.GetString("CICO2ConcentrationThresholdState", resourceCulture);
            }
        }
        
        public static string CICO2ConcentrationThresholdStateStatus {
            get {
                return ResourceManager.GetString("CICO2ConcentrationThresholdStateStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// DI has three Load keys, DIRead, DIState and two step actions, nine keys in all. Only the
        /// step actions carry DESC companions.
        /// </summary>
        public static string DILoad {
            get {
                return ResourceManager.GetString("DILoad", resourceCulture);
            }
        }
        
        public static string DILoadLevel {
            get {
                return ResourceManager.GetString("DILoadLevel", resourceCulture);
            }
        }
        
        public static string DILoadLevelTarget {
            get {
                return ResourceManager.GetString("DILoadLevelTarget", resourceCulture);
            }
        }
        
        /// <summary>
        /// DIRead and DIState have no companions. DIState sorts before DIStepDown because,
        /// comparing DISta with DISte, a comes before e.
        /// </summary>
        public static string DIRead {
            get {
                return ResourceManager.GetString("DIRead", resourceCulture);
            }
        }
        
        public static string DIState {
            get {
                return ResourceManager.GetString("DIState", resourceCulture);
            }
        }
        
        /// <summary>
        /// StepDown precedes StepUp because D sorts before U, and each DESC comes directly after
        /// its own base key.
        /// </summary>
        public static string DIStepDown {
            get {
                return ResourceManager.GetString("DIStepDown", resourceCulture);
            }
        }
        
        public static string DIStepDownDESC {
            get {
                return ResourceManager.GetString("DIStepDownDESC", resourceCulture);
            }
        }
        
        public static string DIStepUp {
            get {
                return ResourceManager.GetString("DIStepUp", resourceCulture);
            }
        }
        
        public static string DIStepUpDESC {
            get {
                return ResourceManager.GetString("DIStepUpDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each DL colour uses the same four-key pattern: fixed key, DESC, WithVar and WithVarDESC.
        /// The colours are Blue, Green and Red. Red appears well after the other two because
        /// ordering is alphabetical rather than by meaning, so the three colour blocks are not
        /// adjacent.
        /// </summary>
        public static string DLSetBlueValue {
            get {
                return ResourceManager.GetString("DLSetBlueValue", resourceCulture);
            }
        }
        
        public static string DLSetBlueValueDESC {
            get {
                return ResourceManager.GetString("DLSetBlueValueDESC", resourceCulture);
            }
        }
        
        public static string DLSetBlueValueWithVar {
            get {
                return ResourceManager.GetString("DLSetBlueValueWithVar", resourceCulture);
            }
        }
        
        public static string DLSetBlueValueWithVarDESC {
            get {
                return ResourceManager.GetString("DLSetBlueValueWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Green block mirrors Blue key for key. A new colour would need four new entries and
        /// four new properties to match.
        /// </summary>
        public static string DLSetGreenValue {
            get {
                return ResourceManager.GetString("DLSetGreenValue", resourceCulture);
            }
        }
        
        public static string DLSetGreenValueDESC {
            get {
                return ResourceManager.GetString("DLSetGreenValueDESC", resourceCulture);
            }
        }
        
        public static string DLSetGreenValueWithVar {
            get {
                return ResourceManager.GetString("DLSetGreenValueWithVar", resourceCulture);
            }
        }
        
        public static string DLSetGreenValueWithVarDESC {
            get {
                return ResourceManager.GetString("DLSetGreenValueWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The load-level keys show the ordering rule clearly. DLSetLoadLevel is followed by the
        /// 100, 25, 50 and 75 variants because the digits compare as text, with 1 before 2 before 5
        /// before 7. Only then comes DLSetLoadLevelDESC, since digits sort before letters, so the
        /// plain key and its own DESC are not adjacent.
        /// </summary>
        public static string DLSetLoadLevel {
            get {
                return ResourceManager.GetString("DLSetLoadLevel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The number is part of the key name only, and nothing here parses it. A new level such as
        /// 10 would need its own key and property, and as text it would sort between 100 and 25.
        /// </summary>
        public static string DLSetLoadLevel100 {
            get {
                return ResourceManager.GetString("DLSetLoadLevel100", resourceCulture);
            }
        }
        
        public static string DLSetLoadLevel100DESC {
            get {
                return ResourceManager.GetString("DLSetLoadLevel100DESC", resourceCulture);
            }
        }
        
        public static string DLSetLoadLevel25 {
            get {
                return ResourceManager.GetString("DLSetLoadLevel25", resourceCulture);
            }
        }
        
        public static string DLSetLoadLevel25DESC {
            get {
                return ResourceManager.GetString("DLSetLoadLevel25DESC", resourceCulture);
            }
        }
        
        public static string DLSetLoadLevel50 {
            get {
                return ResourceManager.GetString("DLSetLoadLevel50", resourceCulture);
            }
        }
        
        public static string DLSetLoadLevel50DESC {
            get {
                return ResourceManager.GetString("DLSetLoadLevel50DESC", resourceCulture);
            }
        }
        
        public static string DLSetLoadLevel75 {
            get {
                return ResourceManager.GetString("DLSetLoadLevel75", resourceCulture);
            }
        }
        
        public static string DLSetLoadLevel75DESC {
            get {
                return ResourceManager.GetString("DLSetLoadLevel75DESC", resourceCulture);
            }
        }
        
        public static string DLSetLoadLevelDESC {
            get {
                return ResourceManager.GetString("DLSetLoadLevelDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The variable form of the load level keeps the usual naming, DLSetLoadLevelWithVar and
        /// DLSetLoadLevelWithVarDESC, and follows the DESC of the plain key because W sorts after
        /// D.
        /// </summary>
        public static string DLSetLoadLevelWithVar {
            get {
                return ResourceManager.GetString("DLSetLoadLevelWithVar", resourceCulture);
            }
        }
        
        public static string DLSetLoadLevelWithVarDESC {
            get {
                return ResourceManager.GetString("DLSetLoadLevelWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Luminosity uses the same fixed and WithVar quartet as the colour keys, four entries in
        /// all.
        /// </summary>
        public static string DLSetLuminosity {
            get {
                return ResourceManager.GetString("DLSetLuminosity", resourceCulture);
            }
        }
        
        public static string DLSetLuminosityDESC {
            get {
                return ResourceManager.GetString("DLSetLuminosityDESC", resourceCulture);
            }
        }
        
        public static string DLSetLuminosityWithVar {
            get {
                return ResourceManager.GetString("DLSetLuminosityWithVar", resourceCulture);
            }
        }
        
        public static string DLSetLuminosityWithVarDESC {
            get {
                return ResourceManager.GetString("DLSetLuminosityWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Here the description key is DLSetNewPresetDESC, while the fixed key is
        /// DLSetNewPresetValue. The description name is therefore not the fixed key plus DESC, and
        /// building a description name by appending DESC to DLSetNewPresetValue gives a key that no
        /// property here reads. The DESC key comes first only because D sorts before V.
        /// </summary>
        public static string DLSetNewPresetDESC {
            get {
                return ResourceManager.GetString("DLSetNewPresetDESC", resourceCulture);
            }
        }
        
        public static string DLSetNewPresetValue {
            get {
                return ResourceManager.GetString("DLSetNewPresetValue", resourceCulture);
            }
        }
        
        /// <summary>
        /// The variable pair keeps the regular naming, DLSetNewPresetWithVar followed by
        /// DLSetNewPresetWithVarDESC.
        /// </summary>
        public static string DLSetNewPresetWithVar {
            get {
                return ResourceManager.GetString("DLSetNewPresetWithVar", resourceCulture);
            }
        }
        
        public static string DLSetNewPresetWithVarDESC {
            get {
                return ResourceManager.GetString("DLSetNewPresetWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// DL power uses the plain four-key Off and On shape, with no WithVar form, like the BL and
        /// AZ power keys.
        /// </summary>
        public static string DLSetPowerOff {
            get {
                return ResourceManager.GetString("DLSetPowerOff", resourceCulture);
            }
        }
        
        public static string DLSetPowerOffDESC {
            get {
                return ResourceManager.GetString("DLSetPowerOffDESC", resourceCulture);
            }
        }
        
        public static string DLSetPowerOn {
            get {
                return ResourceManager.GetString("DLSetPowerOn", resourceCulture);
            }
        }
        
        public static string DLSetPowerOnDESC {
            get {
                return ResourceManager.GetString("DLSetPowerOnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Red block completes the three colour quartets; its four keys match the Blue and
        /// Green blocks stem for stem.
        /// </summary>
        public static string DLSetRedValue {
            get {
                return ResourceManager.GetString("DLSetRedValue", resourceCulture);
            }
        }
        
        public static string DLSetRedValueDESC {
            get {
                return ResourceManager.GetString("DLSetRedValueDESC", resourceCulture);
            }
        }
        
        public static string DLSetRedValueWithVar {
            get {
                return ResourceManager.GetString("DLSetRedValueWithVar", resourceCulture);
            }
        }
        
        public static string DLSetRedValueWithVarDESC {
            get {
                return ResourceManager.GetString("DLSetRedValueWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// DNIIsDay is a single key with no companions, placed after the DL keys because N sorts
        /// after L.
        /// </summary>
        public static string DNIIsDay {
            get {
                return ResourceManager.GetString("DNIIsDay", resourceCulture);
            }
        }
        
        /// <summary>
        /// ECS has a begin-priority action in three forms, plain, OffOrUp and OnOrDown, each with a
        /// DESC, followed by an end action and a WithVar action. The PR keys further down use the
        /// same five stems with DESC companions under their own prefix. Their texts are separate
        /// entries, so matching wording in both needs edits in both.
        /// </summary>
        public static string ECSBeginPriority {
            get {
                return ResourceManager.GetString("ECSBeginPriority", resourceCulture);
            }
        }
        
        public static string ECSBeginPriorityDESC {
            get {
                return ResourceManager.GetString("ECSBeginPriorityDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// OffOrUp sorts before OnOrDown because, comparing Of with On, f comes before n.
        /// </summary>
        public static string ECSBeginPriorityOffOrUp {
            get {
                return ResourceManager.GetString("ECSBeginPriorityOffOrUp", resourceCulture);
            }
        }
        
        public static string ECSBeginPriorityOffOrUpDESC {
            get {
                return ResourceManager.GetString("ECSBeginPriorityOffOrUpDESC", resourceCulture);
            }
        }
        
        public static string ECSBeginPriorityOnOrDown {
            get {
                return ResourceManager.GetString("ECSBeginPriorityOnOrDown", resourceCulture);
            }
        }
        
        public static string ECSBeginPriorityOnOrDownDESC {
            get {
                return ResourceManager.GetString("ECSBeginPriorityOnOrDownDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// ECSDerogate is an action key with a companion description, but that companion does not
        /// use the usual suffix.
        /// </summary>
        public static string ECSDerogate {
            get {
                return ResourceManager.GetString("ECSDerogate", resourceCulture);
            }
        }
        
        /// <summary>
        /// This companion is spelled Desc in mixed case rather than DESC. Because matching is
        /// case-sensitive by default, the lookup succeeds only if the resource entry uses this same
        /// mixed-case spelling, and a search for keys ending in DESC passes over it.
        /// </summary>
        public static string ECSDerogateDesc {
            get {
                return ResourceManager.GetString("ECSDerogateDesc", resourceCulture);
            }
        }
        
        /// <summary>
        /// ECSEndPriority has a single fixed form with a DESC. It has no OffOrUp or OnOrDown
        /// variants like the begin action.
        /// </summary>
        public static string ECSEndPriority {
            get {
                return ResourceManager.GetString("ECSEndPriority", resourceCulture);
            }
        }
        
        public static string ECSEndPriorityDESC {
            get {
                return ResourceManager.GetString("ECSEndPriorityDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// ECSPowerStateTarget is the only key containing Target that has a DESC companion. Every
        /// other Target key in this class stands alone.
        /// </summary>
        public static string ECSPowerStateTarget {
            get {
                return ResourceManager.GetString("ECSPowerStateTarget", resourceCulture);
            }
        }
        
        public static string ECSPowerStateTargetDESC {
            get {
                return ResourceManager.GetString("ECSPowerStateTargetDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ECS variable form is ECSPriorityWithVar, without Begin or End in its name, and it
        /// has its own DESC.
        /// </summary>
        public static string ECSPriorityWithVar {
            get {
                return ResourceManager.GetString("ECSPriorityWithVar", resourceCulture);
            }
        }
        
        public static string ECSPriorityWithVarDESC {
            get {
                return ResourceManager.GetString("ECSPriorityWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// ECSSystemStateStatus closes the ECS group and has no companion key.
        /// </summary>
        public static string ECSSystemStateStatus {
            get {
                return ResourceManager.GetString("ECSSystemStateStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// The six EE keys carry no companions. EEEnergy and EEEnergyUnits are separate entries,
        /// each translated on its own, so changing one leaves the other unchanged.
        /// </summary>
        public static string EEEnergy {
            get {
                return ResourceManager.GetString("EEEnergy", resourceCulture);
            }
        }
        
        public static string EEEnergyUnits {
            get {
                return ResourceManager.GetString("EEEnergyUnits", resourceCulture);
            }
        }
        
        public static string EEGas {
            get {
                return ResourceManager.GetString("EEGas", resourceCulture);
            }
        }
        
        /// <summary>
        /// EEReadingMode sorts between EEGas and EETariff, so the EE keys are not grouped by any
        /// shared stem beyond the prefix.
        /// </summary>
        public static string EEReadingMode {
            get {
                return ResourceManager.GetString("EEReadingMode", resourceCulture);
            }
        }
        
        public static string EETariff {
            get {
                return ResourceManager.GetString("EETariff", resourceCulture);
            }
        }
        
        public static string EEWater {
            get {
                return ResourceManager.GetString("EEWater", resourceCulture);
            }
        }
        
        /// <summary>
        /// EP repeats the EE pattern of a name, a Units key and a ReadingMode key, three keys with
        /// no DESC.
        /// </summary>
        public static string EPPower {
            get {
                return ResourceManager.GetString("EPPower", resourceCulture);
            }
        }
        
        public static string EPPowerUnits {
            get {
                return ResourceManager.GetString("EPPowerUnits", resourceCulture);
            }
        }
        
        public static string EPReadingMode {
            get {
                return ResourceManager.GetString("EPReadingMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// ESB has an Inclination action in fixed and WithVar forms and a Position action in a
        /// fixed form only, six keys in all.
        /// </summary>
        public static string ESBSetShutterInclination {
            get {
                return ResourceManager.GetString("ESBSetShutterInclination", resourceCulture);
            }
        }
        
        public static string ESBSetShutterInclinationDESC {
            get {
                return ResourceManager.GetString("ESBSetShutterInclinationDESC", resourceCulture);
            }
        }
        
        public static string ESBSetShutterInclinationWithVar {
            get {
                return ResourceManager.GetString("ESBSetShutterInclinationWithVar", resourceCulture);
            }
        }
        
        public static string ESBSetShutterInclinationWithVarDESC {
            get {
                return ResourceManager.GetString("ESBSetShutterInclinationWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// ESBSetShutterPosition has no WithVar form, while the ES prefix below offers one for the
        /// same stem.
        /// </summary>
        public static string ESBSetShutterPosition {
            get {
                return ResourceManager.GetString("ESBSetShutterPosition", resourceCulture);
            }
        }
        
        public static string ESBSetShutterPositionDESC {
            get {
                return ResourceManager.GetString("ESBSetShutterPositionDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// ESSetShutterPosition differs from ESBSetShutterPosition only in its prefix. They are
        /// distinct entries, and ESB sorts first because B comes before S.
        /// </summary>
        public static string ESSetShutterPosition {
            get {
                return ResourceManager.GetString("ESSetShutterPosition", resourceCulture);
            }
        }
        
        public static string ESSetShutterPositionDESC {
            get {
                return ResourceManager.GetString("ESSetShutterPositionDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ES variable form repeats the usual WithVar and WithVarDESC naming, giving ES four
        /// keys.
        /// </summary>
        public static string ESSetShutterPositionWithVar {
            get {
                return ResourceManager.GetString("ESSetShutterPositionWithVar", resourceCulture);
            }
        }
        
        public static string ESSetShutterPositionWithVarDESC {
            get {
                return ResourceManager.GetString("ESSetShutterPositionWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// ETPowerThresholdStatus has no companion and sorts before the ET set keys because P comes
        /// before S.
        /// </summary>
        public static string ETPowerThresholdStatus {
            get {
                return ResourceManager.GetString("ETPowerThresholdStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// The electrical tariff action has fixed and WithVar forms, each with DESC, four keys in
        /// all.
        /// </summary>
        public static string ETSetElectricalTariff {
            get {
                return ResourceManager.GetString("ETSetElectricalTariff", resourceCulture);
            }
        }
        
        public static string ETSetElectricalTariffDESC {
            get {
                return ResourceManager.GetString("ETSetElectricalTariffDESC", resourceCulture);
            }
        }
        
        public static string ETSetElectricalTariffWithVar {
            get {
                return ResourceManager.GetString("ETSetElectricalTariffWithVar", resourceCulture);
            }
        }
        
        public static string ETSetElectricalTariffWithVarDESC {
            get {
                return ResourceManager.GetString("ETSetElectricalTariffWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// ETTariff and ETTariffStatus come after ETSetElectricalTariff because, after the ET
        /// prefix, T sorts after S.
        /// </summary>
        public static string ETTariff {
            get {
                return ResourceManager.GetString("ETTariff", resourceCulture);
            }
        }
        
        public static string ETTariffStatus {
            get {
                return ResourceManager.GetString("ETTariffStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// FAIIsFrostAlarm is a lone key that uses the Is naming seen in DNI, GAC, RI and WAI.
        /// </summary>
        public static string FAIIsFrostAlarm {
            get {
                return ResourceManager.GetString("FAIIsFrostAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ten GAC keys begin with Is after the prefix, and none has a DESC.
        /// </summary>
        public static string GACIsAlert {
            get {
                return ResourceManager.GetString("GACIsAlert", resourceCulture);
            }
        }
        
        public static string GACIsAnomaly {
            get {
                return ResourceManager.GetString("GACIsAnomaly", resourceCulture);
            }
        }
        
        public static string GACIsDiscretePreAlarm {
            get {
                return ResourceManager.GetString("GACIsDiscretePreAlarm", resourceCulture);
            }
        }
        
        public static string GACIsDoorOpened {
            get {
                return ResourceManager.GetString("GACIsDoorOpened", resourceCulture);
            }
        }
        
        public static string GACIsFireAlarm {
            get {
                return ResourceManager.GetString("GACIsFireAlarm", resourceCulture);
            }
        }
        
        public static string GACIsFullPreAlarm {
            get {
                return ResourceManager.GetString("GACIsFullPreAlarm", resourceCulture);
            }
        }
        
        public static string GACIsIntrusion {
            get {
                return ResourceManager.GetString("GACIsIntrusion", resourceCulture);
            }
        }
        
        /// <summary>
        /// GACIsIntrusionConfirmed directly follows GACIsIntrusion because it extends that string.
        /// </summary>
        public static string GACIsIntrusionConfirmed {
            get {
                return ResourceManager.GetString("GACIsIntrusionConfirmed", resourceCulture);
            }
        }
        
        public static string GACIsSilentAlert {
            get {
                return ResourceManager.GetString("GACIsSilentAlert", resourceCulture);
            }
        }
        
        public static string GACIsTechnicalAlarm {
            get {
                return ResourceManager.GetString("GACIsTechnicalAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        /// The global state and each numbered group share the six-key pattern of Off, On and
        /// WithVar, each with its own DESC.
        /// </summary>
        public static string GACSetGlobalStateOff {
            get {
                return ResourceManager.GetString("GACSetGlobalStateOff", resourceCulture);
            }
        }
        
        public static string GACSetGlobalStateOffDESC {
            get {
                return ResourceManager.GetString("GACSetGlobalStateOffDESC", resourceCulture);
            }
        }
        
        public static string GACSetGlobalStateOn {
            get {
                return ResourceManager.GetString("GACSetGlobalStateOn", resourceCulture);
            }
        }
        
        public static string GACSetGlobalStateOnDESC {
            get {
                return ResourceManager.GetString("GACSetGlobalStateOnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The global WithVar pair closes the six global keys; the numbered group keys follow
        /// because Gl sorts before Gr.
        /// </summary>
        public static string GACSetGlobalStateWithVar {
            get {
                return ResourceManager.GetString("GACSetGlobalStateWithVar", resourceCulture);
            }
        }
        
        public static string GACSetGlobalStateWithVarDESC {
            get {
                return ResourceManager.GetString("GACSetGlobalStateWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Groups G1 to G4 each have six keys, twenty-four in all. The group number is part of the
        /// key text and is never computed, so a fifth group would need six new entries and six new
        /// properties.
        /// </summary>
        public static string GACSetGroupStateG1Off {
            get {
                return ResourceManager.GetString("GACSetGroupStateG1Off", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG1OffDESC {
            get {
                return ResourceManager.GetString("GACSetGroupStateG1OffDESC", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG1On {
            get {
                return ResourceManager.GetString("GACSetGroupStateG1On", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG1OnDESC {
            get {
                return ResourceManager.GetString("GACSetGroupStateG1OnDESC", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG1WithVar {
            get {
                return ResourceManager.GetString("GACSetGroupStateG1WithVar", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG1WithVarDESC {
            get {
                return ResourceManager.GetString("GACSetGroupStateG1WithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// G2 repeats the G1 block exactly except for the group number in each key.
        /// </summary>
        public static string GACSetGroupStateG2Off {
            get {
                return ResourceManager.GetString("GACSetGroupStateG2Off", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG2OffDESC {
            get {
                return ResourceManager.GetString("GACSetGroupStateG2OffDESC", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG2On {
            get {
                return ResourceManager.GetString("GACSetGroupStateG2On", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG2OnDESC {
            get {
                return ResourceManager.GetString("GACSetGroupStateG2OnDESC", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG2WithVar {
            get {
                return ResourceManager.GetString("GACSetGroupStateG2WithVar", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG2WithVarDESC {
            get {
                return ResourceManager.GetString("GACSetGroupStateG2WithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// G3 follows the same six-key block, Off and On pairs, then WithVar, each with DESC.
        /// </summary>
        public static string GACSetGroupStateG3Off {
            get {
                return ResourceManager.GetString("GACSetGroupStateG3Off", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG3OffDESC {
            get {
                return ResourceManager.GetString("GACSetGroupStateG3OffDESC", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG3On {
            get {
                return ResourceManager.GetString("GACSetGroupStateG3On", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG3OnDESC {
            get {
                return ResourceManager.GetString("GACSetGroupStateG3OnDESC", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG3WithVar {
            get {
                return ResourceManager.GetString("GACSetGroupStateG3WithVar", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG3WithVarDESC {
            get {
                return ResourceManager.GetString("GACSetGroupStateG3WithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// G4 is the last numbered block. Its six keys end just before GACState, because Se sorts
        /// before St.
        /// </summary>
        public static string GACSetGroupStateG4Off {
            get {
                return ResourceManager.GetString("GACSetGroupStateG4Off", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG4OffDESC {
            get {
                return ResourceManager.GetString("GACSetGroupStateG4OffDESC", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG4On {
            get {
                return ResourceManager.GetString("GACSetGroupStateG4On", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG4OnDESC {
            get {
                return ResourceManager.GetString("GACSetGroupStateG4OnDESC", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG4WithVar {
            get {
                return ResourceManager.GetString("GACSetGroupStateG4WithVar", resourceCulture);
            }
        }
        
        public static string GACSetGroupStateG4WithVarDESC {
            get {
                return ResourceManager.GetString("GACSetGroupStateG4WithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// GACState comes before GACStateG1 because a string sorts ahead of its own extensions. It
        /// is followed by the four group states and then by GACStateTarget with its four group
        /// variants, ten keys without DESC.
        /// </summary>
        public static string GACState {
            get {
                return ResourceManager.GetString("GACState", resourceCulture);
            }
        }
        
        public static string GACStateG1 {
            get {
                return ResourceManager.GetString("GACStateG1", resourceCulture);
            }
        }
        
        public static string GACStateG2 {
            get {
                return ResourceManager.GetString("GACStateG2", resourceCulture);
            }
        }
        
        public static string GACStateG3 {
            get {
                return ResourceManager.GetString("GACStateG3", resourceCulture);
            }
        }
        
        public static string GACStateG4 {
            get {
                return ResourceManager.GetString("GACStateG4", resourceCulture);
            }
        }
        
        /// <summary>
        /// GACStateTarget and its G1 to G4 variants sort after the GACState series because T sorts
        /// after G.
        /// </summary>
        public static string GACStateTarget {
            get {
                return ResourceManager.GetString("GACStateTarget", resourceCulture);
            }
        }
        
        public static string GACStateTargetG1 {
            get {
                return ResourceManager.GetString("GACStateTargetG1", resourceCulture);
            }
        }
        
        public static string GACStateTargetG2 {
            get {
                return ResourceManager.GetString("GACStateTargetG2", resourceCulture);
            }
        }
        
        public static string GACStateTargetG3 {
            get {
                return ResourceManager.GetString("GACStateTargetG3", resourceCulture);
            }
        }
        
        public static string GACStateTargetG4 {
            get {
                return ResourceManager.GetString("GACStateTargetG4", resourceCulture);
            }
        }
        
        /// <summary>
        /// GD has a single write action and its DESC, and no WithVar form even though the action
        /// writes a value.
        /// </summary>
        public static string GDWriteValue {
            get {
                return ResourceManager.GetString("GDWriteValue", resourceCulture);
            }
        }
        
        public static string GDWriteValueDESC {
            get {
                return ResourceManager.GetString("GDWriteValueDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// GMS has begin and end priority pairs like ECS and PR, but without the OffOrUp, OnOrDown
        /// or WithVar forms, four keys in all.
        /// </summary>
        public static string GMSBeginPriority {
            get {
                return ResourceManager.GetString("GMSBeginPriority", resourceCulture);
            }
        }
        
        public static string GMSBeginPriorityDESC {
            get {
                return ResourceManager.GetString("GMSBeginPriorityDESC", resourceCulture);
            }
        }
        
        public static string GMSEndPriority {
            get {
                return ResourceManager.GetString("GMSEndPriority", resourceCulture);
            }
        }
        
        public static string GMSEndPriorityDESC {
            get {
                return ResourceManager.GetString("GMSEndPriorityDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Zone keys run from Z1 to Z9 for four stems, HvacMode, SensorState, Temperature and
        /// ZoneState, thirty-six keys in all. With single digits, text order equals numeric order;
        /// a Z10 key would sort between Z1 and Z2.
        /// </summary>
        public static string GMSHvacModeZ1 {
            get {
                return ResourceManager.GetString("GMSHvacModeZ1", resourceCulture);
            }
        }
        
        public static string GMSHvacModeZ2 {
            get {
                return ResourceManager.GetString("GMSHvacModeZ2", resourceCulture);
            }
        }
        
        public static string GMSHvacModeZ3 {
            get {
                return ResourceManager.GetString("GMSHvacModeZ3", resourceCulture);
            }
        }
        
        public static string GMSHvacModeZ4 {
            get {
                return ResourceManager.GetString("GMSHvacModeZ4", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each zone key is a separate entry. A zone's text can differ between stems, and nothing
        /// derives one zone's text from another's.
        /// </summary>
        public static string GMSHvacModeZ5 {
            get {
                return ResourceManager.GetString("GMSHvacModeZ5", resourceCulture);
            }
        }
        
        public static string GMSHvacModeZ6 {
            get {
                return ResourceManager.GetString("GMSHvacModeZ6", resourceCulture);
            }
        }
        
        public static string GMSHvacModeZ7 {
            get {
                return ResourceManager.GetString("GMSHvacModeZ7", resourceCulture);
            }
        }
        
        public static string GMSHvacModeZ8 {
            get {
                return ResourceManager.GetString("GMSHvacModeZ8", resourceCulture);
            }
        }
        
        public static string GMSHvacModeZ9 {
            get {
                return ResourceManager.GetString("GMSHvacModeZ9", resourceCulture);
            }
        }
        
        /// <summary>
        /// GMSPowerCutState sits between the HvacMode and SensorState runs only because of its
        /// alphabetical position. It has no zone number.
        /// </summary>
        public static string GMSPowerCutState {
            get {
                return ResourceManager.GetString("GMSPowerCutState", resourceCulture);
            }
        }
        
        /// <summary>
        /// SensorState repeats the nine-zone numbering of HvacMode.
        /// </summary>
        public static string GMSSensorStateZ1 {
            get {
                return ResourceManager.GetString("GMSSensorStateZ1", resourceCulture);
            }
        }
        
        public static string GMSSensorStateZ2 {
            get {
                return ResourceManager.GetString("GMSSensorStateZ2", resourceCulture);
            }
        }
        
        public static string GMSSensorStateZ3 {
            get {
                return ResourceManager.GetString("GMSSensorStateZ3", resourceCulture);
            }
        }
        
        public static string GMSSensorStateZ4 {
            get {
                return ResourceManager.GetString("GMSSensorStateZ4", resourceCulture);
            }
        }
        
        public static string GMSSensorStateZ5 {
            get {
                return ResourceManager.GetString("GMSSensorStateZ5", resourceCulture);
            }
        }
        
        public static string GMSSensorStateZ6 {
            get {
                return ResourceManager.GetString("GMSSensorStateZ6", resourceCulture);
            }
        }
        
        public static string GMSSensorStateZ7 {
            get {
                return ResourceManager.GetString("GMSSensorStateZ7", resourceCulture);
            }
        }
        
        public static string GMSSensorStateZ8 {
            get {
                return ResourceManager.GetString("GMSSensorStateZ8", resourceCulture);
            }
        }
        
        public static string GMSSensorStateZ9 {
            get {
                return ResourceManager.GetString("GMSSensorStateZ9", resourceCulture);
            }
        }
        
        /// <summary>
        /// GMSSystemState sorts after the SensorState keys because, comparing Se with Sy, e comes
        /// before y. It has no zone number.
        /// </summary>
        public static string GMSSystemState {
            get {
                return ResourceManager.GetString("GMSSystemState", resourceCulture);
            }
        }
        
        /// <summary>
        /// Temperature repeats the same nine-zone numbering.
        /// </summary>
        public static string GMSTemperatureZ1 {
            get {
                return ResourceManager.GetString("GMSTemperatureZ1", resourceCulture);
            }
        }
        
        public static string GMSTemperatureZ2 {
            get {
                return ResourceManager.GetString("GMSTemperatureZ2", resourceCulture);
            }
        }
        
        public static string GMSTemperatureZ3 {
            get {
                return ResourceManager.GetString("GMSTemperatureZ3", resourceCulture);
            }
        }
        
        public static string GMSTemperatureZ4 {
            get {
                return ResourceManager.GetString("GMSTemperatureZ4", resourceCulture);
            }
        }
        
        public static string GMSTemperatureZ5 {
            get {
                return ResourceManager.GetString("GMSTemperatureZ5", resourceCulture);
            }
        }
        
        public static string GMSTemperatureZ6 {
            get {
                return ResourceManager.GetString("GMSTemperatureZ6", resourceCulture);
            }
        }
        
        public static string GMSTemperatureZ7 {
            get {
                return ResourceManager.GetString("GMSTemperatureZ7", resourceCulture);
            }
        }
        
        public static string GMSTemperatureZ8 {
            get {
                return ResourceManager.GetString("GMSTemperatureZ8", resourceCulture);
            }
        }
        
        public static string GMSTemperatureZ9 {
            get {
                return ResourceManager.GetString("GMSTemperatureZ9", resourceCulture);
            }
        }
        
        /// <summary>
        /// ZoneState is the last nine-zone run, and it ends the GMS keys.
        /// </summary>
        public static string GMSZoneStateZ1 {
            get {
                return ResourceManager.GetString("GMSZoneStateZ1", resourceCulture);
            }
        }
        
        public static string GMSZoneStateZ2 {
            get {
                return ResourceManager.GetString("GMSZoneStateZ2", resourceCulture);
            }
        }
        
        public static string GMSZoneStateZ3 {
            get {
                return ResourceManager.GetString("GMSZoneStateZ3", resourceCulture);
            }
        }
        
        public static string GMSZoneStateZ4 {
            get {
                return ResourceManager.GetString("GMSZoneStateZ4", resourceCulture);
            }
        }
        
        public static string GMSZoneStateZ5 {
            get {
                return ResourceManager.GetString("GMSZoneStateZ5", resourceCulture);
            }
        }
        
        public static string GMSZoneStateZ6 {
            get {
                return ResourceManager.GetString("GMSZoneStateZ6", resourceCulture);
            }
        }
        
        public static string GMSZoneStateZ7 {
            get {
                return ResourceManager.GetString("GMSZoneStateZ7", resourceCulture);
            }
        }
        
        public static string GMSZoneStateZ8 {
            get {
                return ResourceManager.GetString("GMSZoneStateZ8", resourceCulture);
            }
        }
        
        public static string GMSZoneStateZ9 {
            get {
                return ResourceManager.GetString("GMSZoneStateZ9", resourceCulture);
            }
        }
        
        /// <summary>
        /// HCT has four ChangeTo mode actions, each with a DESC. The TH keys below use the same
        /// four stems under their own prefix, and their texts are separate entries.
        /// </summary>
        public static string HCTChangeToBuildingProtectionMode {
            get {
                return ResourceManager.GetString("HCTChangeToBuildingProtectionMode", resourceCulture);
            }
        }
        
        public static string HCTChangeToBuildingProtectionModeDESC {
            get {
                return ResourceManager.GetString("HCTChangeToBuildingProtectionModeDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Within the four modes, order is alphabetical: BuildingProtection, Comfort, Economy,
        /// Standby.
        /// </summary>
        public static string HCTChangeToComfortMode {
            get {
                return ResourceManager.GetString("HCTChangeToComfortMode", resourceCulture);
            }
        }
        
        public static string HCTChangeToComfortModeDESC {
            get {
                return ResourceManager.GetString("HCTChangeToComfortModeDESC", resourceCulture);
            }
        }
        
        public static string HCTChangeToEconomyMode {
            get {
                return ResourceManager.GetString("HCTChangeToEconomyMode", resourceCulture);
            }
        }
        
        public static string HCTChangeToEconomyModeDESC {
            get {
                return ResourceManager.GetString("HCTChangeToEconomyModeDESC", resourceCulture);
            }
        }
        
        public static string HCTChangeToStandbyMode {
            get {
                return ResourceManager.GetString("HCTChangeToStandbyMode", resourceCulture);
            }
        }
        
        public static string HCTChangeToStandbyModeDESC {
            get {
                return ResourceManager.GetString("HCTChangeToStandbyModeDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The comfort setpoint has fixed and WithVar forms, each with DESC. Its DESC sorts before
        /// its WithVar key because D precedes W.
        /// </summary>
        public static string HCTSetComfortSetpoint {
            get {
                return ResourceManager.GetString("HCTSetComfortSetpoint", resourceCulture);
            }
        }
        
        public static string HCTSetComfortSetpointDESC {
            get {
                return ResourceManager.GetString("HCTSetComfortSetpointDESC", resourceCulture);
            }
        }
        
        public static string HCTSetComfortSetpointWithVar {
            get {
                return ResourceManager.GetString("HCTSetComfortSetpointWithVar", resourceCulture);
            }
        }
        
        public static string HCTSetComfortSetpointWithVarDESC {
            get {
                return ResourceManager.GetString("HCTSetComfortSetpointWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// HCTSetCoolingMode sorts after the comfort setpoint keys because, comparing Com with Coo,
        /// m comes before o.
        /// </summary>
        public static string HCTSetCoolingMode {
            get {
                return ResourceManager.GetString("HCTSetCoolingMode", resourceCulture);
            }
        }
        
        public static string HCTSetCoolingModeDESC {
            get {
                return ResourceManager.GetString("HCTSetCoolingModeDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The heating mode pair mirrors the cooling mode pair, one action key and one DESC.
        /// </summary>
        public static string HCTSetHeatingMode {
            get {
                return ResourceManager.GetString("HCTSetHeatingMode", resourceCulture);
            }
        }
        
        public static string HCTSetHeatingModeDESC {
            get {
                return ResourceManager.GetString("HCTSetHeatingModeDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// This name ends in ToVar, not WithVar, so a search for WithVar keys passes over it. The
        /// TH group uses THChangeToVar in the same place.
        /// </summary>
        public static string HCTSetToVar {
            get {
                return ResourceManager.GetString("HCTSetToVar", resourceCulture);
            }
        }
        
        public static string HCTSetToVarDESC {
            get {
                return ResourceManager.GetString("HCTSetToVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// HIHumidity is a lone key with no Units companion, unlike TITemperature.
        /// </summary>
        public static string HIHumidity {
            get {
                return ResourceManager.GetString("HIHumidity", resourceCulture);
            }
        }
        
        public static string LILuminosity {
            get {
                return ResourceManager.GetString("LILuminosity", resourceCulture);
            }
        }
        
        /// <summary>
        /// LILuminosityThreshold follows LILuminosity as its extension. Neither has a DESC.
        /// </summary>
        public static string LILuminosityThreshold {
            get {
                return ResourceManager.GetString("LILuminosityThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        /// MSC mixes indication and status keys with one pair of step actions. HeatingCoolingMode
        /// and HeatingEnable each have an Indication sibling, and none of these four has a DESC.
        /// </summary>
        public static string MSCHeatingCoolingMode {
            get {
                return ResourceManager.GetString("MSCHeatingCoolingMode", resourceCulture);
            }
        }
        
        public static string MSCHeatingCoolingModeIndication {
            get {
                return ResourceManager.GetString("MSCHeatingCoolingModeIndication", resourceCulture);
            }
        }
        
        public static string MSCHeatingEnable {
            get {
                return ResourceManager.GetString("MSCHeatingEnable", resourceCulture);
            }
        }
        
        public static string MSCHeatingEnableIndication {
            get {
                return ResourceManager.GetString("MSCHeatingEnableIndication", resourceCulture);
            }
        }
        
        /// <summary>
        /// SetPoint is written with a capital P in the step keys, while the Status and Target keys
        /// write Setpoint. Each spelling is part of its key and must be kept exactly.
        /// </summary>
        public static string MSCSetPointStepDown {
            get {
                return ResourceManager.GetString("MSCSetPointStepDown", resourceCulture);
            }
        }
        
        public static string MSCSetPointStepDownDESC {
            get {
                return ResourceManager.GetString("MSCSetPointStepDownDESC", resourceCulture);
            }
        }
        
        public static string MSCSetPointStepUp {
            get {
                return ResourceManager.GetString("MSCSetPointStepUp", resourceCulture);
            }
        }
        
        public static string MSCSetPointStepUpDESC {
            get {
                return ResourceManager.GetString("MSCSetPointStepUpDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Case-insensitive ordering puts MSCStatusHeatingSetpoint before MSCStatusHVACMode,
        /// comparing e with v, and MSCSV2HeatingCoolingIndication after MSCStatusSetpoint,
        /// comparing t with v.
        /// </summary>
        public static string MSCStatusCoolingSetpoint {
            get {
                return ResourceManager.GetString("MSCStatusCoolingSetpoint", resourceCulture);
            }
        }
        
        public static string MSCStatusHeatingSetpoint {
            get {
                return ResourceManager.GetString("MSCStatusHeatingSetpoint", resourceCulture);
            }
        }
        
        public static string MSCStatusHVACMode {
            get {
                return ResourceManager.GetString("MSCStatusHVACMode", resourceCulture);
            }
        }
        
        public static string MSCStatusSetpoint {
            get {
                return ResourceManager.GetString("MSCStatusSetpoint", resourceCulture);
            }
        }
        
        public static string MSCSV2HeatingCoolingIndication {
            get {
                return ResourceManager.GetString("MSCSV2HeatingCoolingIndication", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two MSC Target keys end the group and, like every key containing Target except
        /// ECSPowerStateTarget, have no DESC.
        /// </summary>
        public static string MSCTargetComfortSetpoint {
            get {
                return ResourceManager.GetString("MSCTargetComfortSetpoint", resourceCulture);
            }
        }
        
        public static string MSCTargetHVACMode {
            get {
                return ResourceManager.GetString("MSCTargetHVACMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// PC has Move and Zoom actions, each with a DESC, four keys in all.
        /// </summary>
        public static string PCMoveAction {
            get {
                return ResourceManager.GetString("PCMoveAction", resourceCulture);
            }
        }
        
        public static string PCMoveActionDESC {
            get {
                return ResourceManager.GetString("PCMoveActionDESC", resourceCulture);
            }
        }
        
        public static string PCZoomAction {
            get {
                return ResourceManager.GetString("PCZoomAction", resourceCulture);
            }
        }
        
        public static string PCZoomActionDESC {
            get {
                return ResourceManager.GetString("PCZoomActionDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// PPulse is a single action with a DESC.
        /// </summary>
        public static string PPulse {
            get {
                return ResourceManager.GetString("PPulse", resourceCulture);
            }
        }
        
        public static string PPulseDESC {
            get {
                return ResourceManager.GetString("PPulseDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// PR uses the five ECS priority stems, plain, OffOrUp and OnOrDown begin forms, an end
        /// form and WithVar, ten keys with DESC companions and none of the other ECS keys.
        /// </summary>
        public static string PRBeginPriority {
            get {
                return ResourceManager.GetString("PRBeginPriority", resourceCulture);
            }
        }
        
        public static string PRBeginPriorityDESC {
            get {
                return ResourceManager.GetString("PRBeginPriorityDESC", resourceCulture);
            }
        }
        
        public static string PRBeginPriorityOffOrUp {
            get {
                return ResourceManager.GetString("PRBeginPriorityOffOrUp", resourceCulture);
            }
        }
        
        public static string PRBeginPriorityOffOrUpDESC {
            get {
                return ResourceManager.GetString("PRBeginPriorityOffOrUpDESC", resourceCulture);
            }
        }
        
        public static string PRBeginPriorityOnOrDown {
            get {
                return ResourceManager.GetString("PRBeginPriorityOnOrDown", resourceCulture);
            }
        }
        
        public static string PRBeginPriorityOnOrDownDESC {
            get {
                return ResourceManager.GetString("PRBeginPriorityOnOrDownDESC", resourceCulture);
            }
        }
        
        public static string PREndPriority {
            get {
                return ResourceManager.GetString("PREndPriority", resourceCulture);
            }
        }
        
        public static string PREndPriorityDESC {
            get {
                return ResourceManager.GetString("PREndPriorityDESC", resourceCulture);
            }
        }
        
        public static string PRPriorityWithVar {
            get {
                return ResourceManager.GetString("PRPriorityWithVar", resourceCulture);
            }
        }
        
        public static string PRPriorityWithVarDESC {
            get {
                return ResourceManager.GetString("PRPriorityWithVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// PSPriorityStateTarget is a lone key with no DESC.
        /// </summary>
        public static string PSPriorityStateTarget {
            get {
                return ResourceManager.GetString("PSPriorityStateTarget", resourceCulture);
            }
        }
        
        /// <summary>
        /// There are six PTZ actions, each with a DESC, twelve keys in all. The four Move
        /// directions appear in the order Down, Left, Right, Up, then ZoomIn and ZoomOut.
        /// </summary>
        public static string PTZMoveDown {
            get {
                return ResourceManager.GetString("PTZMoveDown", resourceCulture);
            }
        }
        
        public static string PTZMoveDownDESC {
            get {
                return ResourceManager.GetString("PTZMoveDownDESC", resourceCulture);
            }
        }
        
        public static string PTZMoveLeft {
            get {
                return ResourceManager.GetString("PTZMoveLeft", resourceCulture);
            }
        }
        
        public static string PTZMoveLeftDESC {
            get {
                return ResourceManager.GetString("PTZMoveLeftDESC", resourceCulture);
            }
        }
        
        public static string PTZMoveRight {
            get {
                return ResourceManager.GetString("PTZMoveRight", resourceCulture);
            }
        }
        
        public static string PTZMoveRightDESC {
            get {
                return ResourceManager.GetString("PTZMoveRightDESC", resourceCulture);
            }
        }
        
        public static string PTZMoveUp {
            get {
                return ResourceManager.GetString("PTZMoveUp", resourceCulture);
            }
        }
        
        public static string PTZMoveUpDESC {
            get {
                return ResourceManager.GetString("PTZMoveUpDESC", resourceCulture);
            }
        }
        
        public static string PTZZoomIn {
            get {
                return ResourceManager.GetString("PTZZoomIn", resourceCulture);
            }
        }
        
        public static string PTZZoomInDESC {
            get {
                return ResourceManager.GetString("PTZZoomInDESC", resourceCulture);
            }
        }
        
        public static string PTZZoomOut {
            get {
                return ResourceManager.GetString("PTZZoomOut", resourceCulture);
            }
        }
        
        public static string PTZZoomOutDESC {
            get {
                return ResourceManager.GetString("PTZZoomOutDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four RC keys carry no DESC; RCVolumeTarget follows RCVolume as its extension.
        /// </summary>
        public static string RCLoudness {
            get {
                return ResourceManager.GetString("RCLoudness", resourceCulture);
            }
        }
        
        public static string RCMute {
            get {
                return ResourceManager.GetString("RCMute", resourceCulture);
            }
        }
        
        public static string RCVolume {
            get {
                return ResourceManager.GetString("RCVolume", resourceCulture);
            }
        }
        
        public static string RCVolumeTarget {
            get {
                return ResourceManager.GetString("RCVolumeTarget", resourceCulture);
            }
        }
        
        /// <summary>
        /// RDLoadLevel sorts before RDLSetPowerOff because, ignoring case, o in RDLo comes before s
        /// in RDLS. The two prefixes look alike but name unrelated entries.
        /// </summary>
        public static string RDLoadLevel {
            get {
                return ResourceManager.GetString("RDLoadLevel", resourceCulture);
            }
        }
        
        /// <summary>
        /// RDL has only the power Off and On pair with DESC, four keys.
        /// </summary>
        public static string RDLSetPowerOff {
            get {
                return ResourceManager.GetString("RDLSetPowerOff", resourceCulture);
            }
        }
        
        public static string RDLSetPowerOffDESC {
            get {
                return ResourceManager.GetString("RDLSetPowerOffDESC", resourceCulture);
            }
        }
        
        public static string RDLSetPowerOn {
            get {
                return ResourceManager.GetString("RDLSetPowerOn", resourceCulture);
            }
        }
        
        public static string RDLSetPowerOnDESC {
            get {
                return ResourceManager.GetString("RDLSetPowerOnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// RIIsRaining is a lone key without companions.
        /// </summary>
        public static string RIIsRaining {
            get {
                return ResourceManager.GetString("RIIsRaining", resourceCulture);
            }
        }
        
        /// <summary>
        /// SA has shutter automation Off and On actions with DESC. The WC group later has a
        /// separate ShutterAutomationActivation key with its own text.
        /// </summary>
        public static string SASetShutterAutomationOff {
            get {
                return ResourceManager.GetString("SASetShutterAutomationOff", resourceCulture);
            }
        }
        
        public static string SASetShutterAutomationOffDESC {
            get {
                return ResourceManager.GetString("SASetShutterAutomationOffDESC", resourceCulture);
            }
        }
        
        public static string SASetShutterAutomationOn {
            get {
                return ResourceManager.GetString("SASetShutterAutomationOn", resourceCulture);
            }
        }
        
        public static string SASetShutterAutomationOnDESC {
            get {
                return ResourceManager.GetString("SASetShutterAutomationOnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// SC has Launch and Learn actions, each with a DESC.
        /// </summary>
        public static string SCLaunch {
            get {
                return ResourceManager.GetString("SCLaunch", resourceCulture);
            }
        }
        
        public static string SCLaunchDESC {
            get {
                return ResourceManager.GetString("SCLaunchDESC", resourceCulture);
            }
        }
        
        public static string SCLearn {
            get {
                return ResourceManager.GetString("SCLearn", resourceCulture);
            }
        }
        
        public static string SCLearnDESC {
            get {
                return ResourceManager.GetString("SCLearnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// SIM has two Get actions with DESC. SIM sorts before SIP, and SIP before SISpeed, because
        /// M, P and S are compared at the third character.
        /// </summary>
        public static string SIMGetCameraSettings {
            get {
                return ResourceManager.GetString("SIMGetCameraSettings", resourceCulture);
            }
        }
        
        public static string SIMGetCameraSettingsDESC {
            get {
                return ResourceManager.GetString("SIMGetCameraSettingsDESC", resourceCulture);
            }
        }
        
        public static string SIMGetStillImage {
            get {
                return ResourceManager.GetString("SIMGetStillImage", resourceCulture);
            }
        }
        
        public static string SIMGetStillImageDESC {
            get {
                return ResourceManager.GetString("SIMGetStillImageDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two SIP keys have no DESC.
        /// </summary>
        public static string SIPCallInProgress {
            get {
                return ResourceManager.GetString("SIPCallInProgress", resourceCulture);
            }
        }
        
        public static string SIPMissedCall {
            get {
                return ResourceManager.GetString("SIPMissedCall", resourceCulture);
            }
        }
        
        /// <summary>
        /// SISpeed and SISpeedUnits repeat the value-and-Units pairing seen in EE, EP and TI.
        /// </summary>
        public static string SISpeed {
            get {
                return ResourceManager.GetString("SISpeed", resourceCulture);
            }
        }
        
        public static string SISpeedUnits {
            get {
                return ResourceManager.GetString("SISpeedUnits", resourceCulture);
            }
        }
        
        /// <summary>
        /// SM has two keys without DESC, CurrentInclination and InclinationTarget, followed by step
        /// actions that do have DESC.
        /// </summary>
        public static string SMCurrentInclination {
            get {
                return ResourceManager.GetString("SMCurrentInclination", resourceCulture);
            }
        }
        
        public static string SMInclinationTarget {
            get {
                return ResourceManager.GetString("SMInclinationTarget", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SM step keys repeat the DI step pattern, Down before Up, each followed by its DESC.
        /// </summary>
        public static string SMStepDown {
            get {
                return ResourceManager.GetString("SMStepDown", resourceCulture);
            }
        }
        
        public static string SMStepDownDESC {
            get {
                return ResourceManager.GetString("SMStepDownDESC", resourceCulture);
            }
        }
        
        public static string SMStepUp {
            get {
                return ResourceManager.GetString("SMStepUp", resourceCulture);
            }
        }
        
        public static string SMStepUpDESC {
            get {
                return ResourceManager.GetString("SMStepUpDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each SP value key is followed by a Target sibling, and neither has a DESC. The colours
        /// appear as Blue, Green, Powerstate, Red in alphabetical order rather than grouped
        /// together.
        /// </summary>
        public static string SPBlueValue {
            get {
                return ResourceManager.GetString("SPBlueValue", resourceCulture);
            }
        }
        
        public static string SPBlueValueTarget {
            get {
                return ResourceManager.GetString("SPBlueValueTarget", resourceCulture);
            }
        }
        
        public static string SPGreenValue {
            get {
                return ResourceManager.GetString("SPGreenValue", resourceCulture);
            }
        }
        
        public static string SPGreenValueTarget {
            get {
                return ResourceManager.GetString("SPGreenValueTarget", resourceCulture);
            }
        }
        
        /// <summary>
        /// Powerstate is written with a lower-case s here, unlike the PowerState in
        /// ECSPowerStateTarget. Each key must be used exactly as written.
        /// </summary>
        public static string SPPowerstate {
            get {
                return ResourceManager.GetString("SPPowerstate", resourceCulture);
            }
        }
        
        public static string SPPowerstateTarget {
            get {
                return ResourceManager.GetString("SPPowerstateTarget", resourceCulture);
            }
        }
        
        public static string SPRedValue {
            get {
                return ResourceManager.GetString("SPRedValue", resourceCulture);
            }
        }
        
        public static string SPRedValueTarget {
            get {
                return ResourceManager.GetString("SPRedValueTarget", resourceCulture);
            }
        }
        
        /// <summary>
        /// SPUpdatePreset has no DESC and no Target sibling, so it is the only SP key without a
        /// companion.
        /// </summary>
        public static string SPUpdatePreset {
            get {
                return ResourceManager.GetString("SPUpdatePreset", resourceCulture);
            }
        }
        
        /// <summary>
        /// TH repeats the four HCT mode stems, each with DESC, under its own prefix.
        /// </summary>
        public static string THChangeToBuildingProtectionMode {
            get {
                return ResourceManager.GetString("THChangeToBuildingProtectionMode", resourceCulture);
            }
        }
        
        public static string THChangeToBuildingProtectionModeDESC {
            get {
                return ResourceManager.GetString("THChangeToBuildingProtectionModeDESC", resourceCulture);
            }
        }
        
        public static string THChangeToComfortMode {
            get {
                return ResourceManager.GetString("THChangeToComfortMode", resourceCulture);
            }
        }
        
        public static string THChangeToComfortModeDESC {
            get {
                return ResourceManager.GetString("THChangeToComfortModeDESC", resourceCulture);
            }
        }
        
        public static string THChangeToEconomyMode {
            get {
                return ResourceManager.GetString("THChangeToEconomyMode", resourceCulture);
            }
        }
        
        public static string THChangeToEconomyModeDESC {
            get {
                return ResourceManager.GetString("THChangeToEconomyModeDESC", resourceCulture);
            }
        }
        
        public static string THChangeToStandbyMode {
            get {
                return ResourceManager.GetString("THChangeToStandbyMode", resourceCulture);
            }
        }
        
        public static string THChangeToStandbyModeDESC {
            get {
                return ResourceManager.GetString("THChangeToStandbyModeDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// THChangeToVar and its DESC complete the ten TH keys and match the role of HCTSetToVar
        /// under a different verb.
        /// </summary>
        public static string THChangeToVar {
            get {
                return ResourceManager.GetString("THChangeToVar", resourceCulture);
            }
        }
        
        public static string THChangeToVarDESC {
            get {
                return ResourceManager.GetString("THChangeToVarDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// TITemperature and TITemperatureUnits form another value-and-Units pair without DESC.
        /// </summary>
        public static string TITemperature {
            get {
                return ResourceManager.GetString("TITemperature", resourceCulture);
            }
        }
        
        public static string TITemperatureUnits {
            get {
                return ResourceManager.GetString("TITemperatureUnits", resourceCulture);
            }
        }
        
        /// <summary>
        /// TWM has three actions with DESC, Close, Open and Stop, and three keys without:
        /// CurrentPosition, CurrentStateUpdate and PositionTarget.
        /// </summary>
        public static string TWMClose {
            get {
                return ResourceManager.GetString("TWMClose", resourceCulture);
            }
        }
        
        public static string TWMCloseDESC {
            get {
                return ResourceManager.GetString("TWMCloseDESC", resourceCulture);
            }
        }
        
        public static string TWMCurrentPosition {
            get {
                return ResourceManager.GetString("TWMCurrentPosition", resourceCulture);
            }
        }
        
        public static string TWMCurrentStateUpdate {
            get {
                return ResourceManager.GetString("TWMCurrentStateUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        /// TWMOpen falls between the Current keys and TWMPositionTarget only because of
        /// alphabetical order.
        /// </summary>
        public static string TWMOpen {
            get {
                return ResourceManager.GetString("TWMOpen", resourceCulture);
            }
        }
        
        public static string TWMOpenDESC {
            get {
                return ResourceManager.GetString("TWMOpenDESC", resourceCulture);
            }
        }
        
        public static string TWMPositionTarget {
            get {
                return ResourceManager.GetString("TWMPositionTarget", resourceCulture);
            }
        }
        
        public static string TWMStop {
            get {
                return ResourceManager.GetString("TWMStop", resourceCulture);
            }
        }
        
        public static string TWMStopDESC {
            get {
                return ResourceManager.GetString("TWMStopDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// VESetVentilationSpeed is followed by the numbered speeds 1 to 6, each with a DESC. Its
        /// own DESC comes only after Speed6DESC because digits sort before letters, the same effect
        /// seen with DLSetLoadLevel.
        /// </summary>
        public static string VESetVentilationSpeed {
            get {
                return ResourceManager.GetString("VESetVentilationSpeed", resourceCulture);
            }
        }
        
        public static string VESetVentilationSpeed1 {
            get {
                return ResourceManager.GetString("VESetVentilationSpeed1", resourceCulture);
            }
        }
        
        public static string VESetVentilationSpeed1DESC {
            get {
                return ResourceManager.GetString("VESetVentilationSpeed1DESC", resourceCulture);
            }
        }
        
        public static string VESetVentilationSpeed2 {
            get {
                return ResourceManager.GetString("VESetVentilationSpeed2", resourceCulture);
            }
        }
        
        public static string VESetVentilationSpeed2DESC {
            get {
                return ResourceManager.GetString("VESetVentilationSpeed2DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each numbered speed is a separate key pair. The number is never computed, so a seventh
        /// speed would need two new entries and two new properties.
        /// </summary>
        public static string VESetVentilationSpeed3 {
            get {
                return ResourceManager.GetString("VESetVentilationSpeed3", resourceCulture);
            }
        }
        
        public static string VESetVentilationSpeed3DESC {
            get {
                return ResourceManager.GetString("VESetVentilationSpeed3DESC", resourceCulture);
            }
        }
        
        public static string VESetVentilationSpeed4 {
            get {
                return ResourceManager.GetString("VESetVentilationSpeed4", resourceCulture);
            }
        }
        
        public static string VESetVentilationSpeed4DESC {
            get {
                return ResourceManager.GetString("VESetVentilationSpeed4DESC", resourceCulture);
            }
        }
        
        public static string VESetVentilationSpeed5 {
            get {
                return ResourceManager.GetString("VESetVentilationSpeed5", resourceCulture);
            }
        }
        
        public static string VESetVentilationSpeed5DESC {
            get {
                return ResourceManager.GetString("VESetVentilationSpeed5DESC", resourceCulture);
            }
        }
        
        public static string VESetVentilationSpeed6 {
            get {
                return ResourceManager.GetString("VESetVentilationSpeed6", resourceCulture);
            }
        }
        
        public static string VESetVentilationSpeed6DESC {
            get {
                return ResourceManager.GetString("VESetVentilationSpeed6DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the DESC of the plain VESetVentilationSpeed key, placed here by ordering.
        /// </summary>
        public static string VESetVentilationSpeedDESC {
            get {
                return ResourceManager.GetString("VESetVentilationSpeedDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ventilation speed value and its Target form the last VE keys, without DESC.
        /// </summary>
        public static string VEVentilationSpeed {
            get {
                return ResourceManager.GetString("VEVentilationSpeed", resourceCulture);
            }
        }
        
        public static string VEVentilationSpeedTarget {
            get {
                return ResourceManager.GetString("VEVentilationSpeedTarget", resourceCulture);
            }
        }
        
        /// <summary>
        /// VMFlow is a lone key with no Units sibling.
        /// </summary>
        public static string VMFlow {
            get {
                return ResourceManager.GetString("VMFlow", resourceCulture);
            }
        }
        
        /// <summary>
        /// WAIIsWindAlarm is a lone key following the Is naming.
        /// </summary>
        public static string WAIIsWindAlarm {
            get {
                return ResourceManager.GetString("WAIIsWindAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four WC Front keys have no companions. The same Front numbers 1 to 4 recur inside
        /// the sun-tracking keys below as part of the key text.
        /// </summary>
        public static string WCFront1 {
            get {
                return ResourceManager.GetString("WCFront1", resourceCulture);
            }
        }
        
        public static string WCFront2 {
            get {
                return ResourceManager.GetString("WCFront2", resourceCulture);
            }
        }
        
        public static string WCFront3 {
            get {
                return ResourceManager.GetString("WCFront3", resourceCulture);
            }
        }
        
        public static string WCFront4 {
            get {
                return ResourceManager.GetString("WCFront4", resourceCulture);
            }
        }
        
        /// <summary>
        /// WCHeatProtection and WCHeatRecovery are lone keys; Protection sorts before Recovery.
        /// </summary>
        public static string WCHeatProtection {
            get {
                return ResourceManager.GetString("WCHeatProtection", resourceCulture);
            }
        }
        
        public static string WCHeatRecovery {
            get {
                return ResourceManager.GetString("WCHeatRecovery", resourceCulture);
            }
        }
        
        /// <summary>
        /// WCPresenceAbsence has no DESC and is a separate entry from WCSetPresenceAbsence.
        /// </summary>
        public static string WCPresenceAbsence {
            get {
                return ResourceManager.GetString("WCPresenceAbsence", resourceCulture);
            }
        }
        
        /// <summary>
        /// Absence and presence each have a set key and a DESC. WCSetPresenceAbsence sits between
        /// WCSetPresence and WCSetPresenceDESC because A precedes D, and it has no DESC of its own.
        /// </summary>
        public static string WCSetAbsence {
            get {
                return ResourceManager.GetString("WCSetAbsence", resourceCulture);
            }
        }
        
        public static string WCSetAbsenceDESC {
            get {
                return ResourceManager.GetString("WCSetAbsenceDESC", resourceCulture);
            }
        }
        
        public static string WCSetPresence {
            get {
                return ResourceManager.GetString("WCSetPresence", resourceCulture);
            }
        }
        
        public static string WCSetPresenceAbsence {
            get {
                return ResourceManager.GetString("WCSetPresenceAbsence", resourceCulture);
            }
        }
        
        public static string WCSetPresenceDESC {
            get {
                return ResourceManager.GetString("WCSetPresenceDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// WCSetShutterAutomationActivation has no DESC and is distinct from
        /// WCShutterAutomationActivation further down.
        /// </summary>
        public static string WCSetShutterAutomationActivation {
            get {
                return ResourceManager.GetString("WCSetShutterAutomationActivation", resourceCulture);
            }
        }
        
        /// <summary>
        /// WCSetSunTracking and its Off and On forms come first. Then each of the four fronts has a
        /// base key plus Off, OffDESC, On and OnDESC, five keys per front and twenty in all. The
        /// WCSetSunTracking base key and each WCSetSunTrackingOnFrontN base key have no DESC.
        /// </summary>
        public static string WCSetSunTracking {
            get {
                return ResourceManager.GetString("WCSetSunTracking", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOff {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOff", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOffDESC {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOffDESC", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOn {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOn", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnDESC {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The front keys start after WCSetSunTrackingOnDESC because, after the shared prefix, D
        /// sorts before F.
        /// </summary>
        public static string WCSetSunTrackingOnFront1 {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront1", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront1Off {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront1Off", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront1OffDESC {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront1OffDESC", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront1On {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront1On", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront1OnDESC {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront1OnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Front 2 repeats the five-key block of Front 1.
        /// </summary>
        public static string WCSetSunTrackingOnFront2 {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront2", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront2Off {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront2Off", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront2OffDESC {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront2OffDESC", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront2On {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront2On", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront2OnDESC {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront2OnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Front 3 repeats the same five-key block with its own number in every key.
        /// </summary>
        public static string WCSetSunTrackingOnFront3 {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront3", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront3Off {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront3Off", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront3OffDESC {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront3OffDESC", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront3On {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront3On", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront3OnDESC {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront3OnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Front 4 is the last front block, and each of its five keys names the front number
        /// explicitly.
        /// </summary>
        public static string WCSetSunTrackingOnFront4 {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront4", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront4Off {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront4Off", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront4OffDESC {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront4OffDESC", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront4On {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront4On", resourceCulture);
            }
        }
        
        public static string WCSetSunTrackingOnFront4OnDESC {
            get {
                return ResourceManager.GetString("WCSetSunTrackingOnFront4OnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// WCSetWeatherComfort has Off and On forms, each with a DESC, and the base key itself has
        /// none.
        /// </summary>
        public static string WCSetWeatherComfort {
            get {
                return ResourceManager.GetString("WCSetWeatherComfort", resourceCulture);
            }
        }
        
        public static string WCSetWeatherComfortOff {
            get {
                return ResourceManager.GetString("WCSetWeatherComfortOff", resourceCulture);
            }
        }
        
        public static string WCSetWeatherComfortOffDESC {
            get {
                return ResourceManager.GetString("WCSetWeatherComfortOffDESC", resourceCulture);
            }
        }
        
        public static string WCSetWeatherComfortOn {
            get {
                return ResourceManager.GetString("WCSetWeatherComfortOn", resourceCulture);
            }
        }
        
        public static string WCSetWeatherComfortOnDESC {
            get {
                return ResourceManager.GetString("WCSetWeatherComfortOnDESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// These four WC keys carry no DESC and end the class. WCWeatherComfortRunning follows
        /// WCWeatherComfort as its extension.
        /// </summary>
        public static string WCShutterAutomationActivation {
            get {
                return ResourceManager.GetString("WCShutterAutomationActivation", resourceCulture);
            }
        }
        
        public static string WCSunTracking {
            get {
                return ResourceManager.GetString("WCSunTracking", resourceCulture);
            }
        }
        
        public static string WCWeatherComfort {
            get {
                return ResourceManager.GetString("WCWeatherComfort", resourceCulture);
            }
        }
        
        public static string WCWeatherComfortRunning {
            get {
                return ResourceManager.GetString("WCWeatherComfortRunning", resourceCulture);
            }
        }
    }
}
