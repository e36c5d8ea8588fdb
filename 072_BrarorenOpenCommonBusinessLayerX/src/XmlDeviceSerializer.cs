/*
 * Loads a device and camera configuration XML file from a Data folder beside the executing
 * assembly into static dictionaries keyed by each item's string ID, and writes uploaded camera
 * data back into that file. The static constructor fixes the path and runs the first load.
 * InitializeDictionaries refills the dictionaries under m_TokenLock, with each Get method turning
 * one section into a dictionary. UploadCameraTemplate renumbers clashing IDs and rewrites
 * references between items, then SaveXmlCamera appends serialized XML, replaces the file through a
 * backup and reloads. Other methods reread the file and return selected sections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using log4net;

namespace Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder
{
    /// <summary>
    /// All state is static and shared by every caller: the loaded dictionaries, the last parsed
    /// document and the config path live for the whole process, and m_TokenLock is what keeps a
    /// reload and a file rewrite from running at the same time.
    /// </summary>
    public class XmlDeviceSerializer
    {
        /// <summary>Logger of this class</summary>
        private static readonly ILog logger = LogManager.GetLogger("Common.BusinessLayer");

        /// <summary>Contain all CameraManufacturer items</summary>
        private static Dictionary<string, CameraManufacturer> m_CameraManufacturers;

        /// <summary>Contain all CameraModel items</summary>
        private static Dictionary<string, CameraModel> m_CameraModels;

        /// <summary>Contain all CameraTemplate items</summary>
        private static Dictionary<string, CameraTemplate> m_CameraTemplates;

        /// <summary>Contain all CameraFramerateTemplate items</summary>
        private static Dictionary<string, CameraFramerateTemplate> m_CameraFramerateTemplates;

        /// <summary>Contain all CameraResolutionTemplate items</summary>
        private static Dictionary<string, CameraResolutionTemplate> m_CameraResolutionFPSTemplates;

        /// <summary>Contain all m_CameraStreamTemplates items</summary>
        private static Dictionary<string, CameraStreamTemplate> m_CameraStreamTemplates;

        /// <summary>Contain all m_CameraCompressionTemplates items</summary>
        private static Dictionary<string, CameraCompressionTemplate> m_CameraCompressionTemplates;

        /// <summary>Contain all m_CameraRotationTemplates items</summary>
        private static Dictionary<string, CameraRotationTemplate> m_CameraRotationTemplates;

        /// <summary>Contain all m_CameraChannelTemplates items</summary>
        private static Dictionary<string, CameraChannelTemplate> m_CameraChannelTemplates;

        /// <summary>Contain all DeviceCategory items</summary>
        private static Dictionary<string, DeviceCategory> m_DeviceCategories;

        /// <summary>Contain all DeviceFamily items</summary>
        private static Dictionary<string, DeviceFamily> m_DeviceFamilies;

        /// <summary>Contain all DeviceType items</summary>
        private static Dictionary<string, DeviceType> m_DeviceTypes;

        /// <summary>Contain all EasyCompatibility items</summary>
        private static Dictionary<string, EasyCompatibility> m_EasyCompatibilityRules;

        /// <summary>Contain all Field bus controllers items</summary>
        private static Dictionary<string, FieldBusConfiguration> m_FieldBusControllers;

        /// <summary>Object locker</summary>
        private static object m_TokenLock = new object();

        /// <summary>Contain the Xml configuration file path</summary>
        private static string m_XmlConfigFilePath = "";

        /// <summary>Contain the default Xml configuration file name</summary>
        private static string m_XmlDefaultConfigFile = "DeviceConfiguration.xml";

        /// <summary>
        /// Contain the xml document of the device configuration file needed
        /// to analyze the device configuration
        /// </summary>
        private static XmlDocument m_XmlConfiguration;

        #region Properties

        /// <summary>
        ///  Get the Read Only CameraManufacturers Collection
        /// </summary>
        public static Dictionary<string, CameraManufacturer> CameraManufacturers
        {
            // Returns the live dictionary, not a copy. It is null until a load finds the file, and
            // a reload assigns a new instance, so a reference kept by a caller goes on pointing at
            // the older set.
            get { return m_CameraManufacturers; }
        }

        /// <summary>
        ///  Get the Read Only CameraModels Collection
        /// </summary>
        public static Dictionary<string, CameraModel> CameraModels
        {
            get { return m_CameraModels; }
        }

        /// <summary>
        ///  Get the Read Only CameraTemplates Collection
        /// </summary>
        public static Dictionary<string, CameraTemplate> CameraTemplates
        {
            get { return m_CameraTemplates; }
        }

        /// <summary>
        ///  Get The CameraFramerateTemplates Collection
        /// </summary>
        public static Dictionary<string, CameraFramerateTemplate> CameraFramerateTemplates
        {
            get { return m_CameraFramerateTemplates; }
            // This setter and the five below replace the field directly without taking
            // m_TokenLock. UploadCameraTemplate tests uploaded IDs against these dictionaries, so
            // a value set here changes which IDs count as clashes, and the next
            // InitializeDictionaries call overwrites it.
            set { m_CameraFramerateTemplates = value; }
        }

        /// <summary>
        ///  Get The CameraResolutionFPSTemplates Collection
        /// </summary>
        public static Dictionary<string, CameraResolutionTemplate> CameraResolutionFPSTemplates
        {
            get { return m_CameraResolutionFPSTemplates; }
            set { m_CameraResolutionFPSTemplates = value; }
        }

        /// <summary>
        ///  Get The CameraStreamTemplates Collection
        /// </summary>
        public static Dictionary<string, CameraStreamTemplate> CameraStreamTemplates
        {
            get { return m_CameraStreamTemplates; }
            set { m_CameraStreamTemplates = value; }
        }

        /// <summary>
        ///  Get The CameraCompressionTemplates Collection
        /// </summary>
        public static Dictionary<string, CameraCompressionTemplate> CameraCompressionTemplates
        {
            get { return m_CameraCompressionTemplates; }
            set { m_CameraCompressionTemplates = value; }
        }

        /// <summary>
        ///  Get The CameraRotationTemplates Collection
        /// </summary>
        public static Dictionary<string, CameraRotationTemplate> CameraRotationTemplates
        {
            get { return m_CameraRotationTemplates; }
            set { m_CameraRotationTemplates = value; }
        }

        /// <summary>
        ///  Get The CameraChannelTemplates Collection
        /// </summary>
        public static Dictionary<string, CameraChannelTemplate> CameraChannelTemplates
        {
            get { return m_CameraChannelTemplates; }
            set { m_CameraChannelTemplates = value; }
        }

        /// <summary>
        ///  Get the Read Only DeviceCategory Collection
        /// </summary>
        public static Dictionary<string, DeviceCategory> DeviceCategories
        {
            get { return m_DeviceCategories; }
        }

        /// <summary>
        ///  Get the Read Only DeviceFamily Collection
        /// </summary>
        public static Dictionary<string, DeviceFamily> DeviceFamilies
        {
            get { return m_DeviceFamilies; }
        }

        /// <summary>
        ///  Get the Read Only DeviceType Collection
        /// </summary>
        public static Dictionary<string, DeviceType> DeviceTypes
        {
            get { return m_DeviceTypes; }
        }

        /// <summary>
        ///  Get the Read Only EasyCompatibilityRule Collection
        /// </summary>
        public static Dictionary<string, EasyCompatibility> EasyCompatibility
        {
            // Can be null even after a successful load, because GetXmlEasyCompatibilityRules
            // returns null when the file has no EasyCompatibilityRules element or has more than
            // one.
            get { return m_EasyCompatibilityRules; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// XmlDeviceSerializer static constructor to deserialize device configuration file
        /// and fill all items collection
        /// </summary>
        static XmlDeviceSerializer()
        {
            // Runs once, before the first use of any static member.
            // GetModules()[0].FullyQualifiedName is the file path of the assembly's main module,
            // so for an assembly in directory D the config path becomes
            // D\Data\DeviceConfiguration.xml, built with Windows separators.
            try{
                //Get Assembly Dir
                String assemblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

                //Get Config File Path
                m_XmlConfigFilePath = assemblyDir + "\\Data\\" + m_XmlDefaultConfigFile;
                
            }catch(Exception exApplicationPath){
                // If the path cannot be built, m_XmlConfigFilePath stays empty, File.Exists then
                // returns false everywhere, and the dictionaries stay null.
                logger.Error("DeviceConfiguration Get Installation Path RegKey error", exApplicationPath);
            }

            // Must follow the path assignment above, since the load reads m_XmlConfigFilePath.
            InitializeDictionaries();
        }

        /// <summary>
        /// Has no body; calling it only makes the static constructor, and so the first load, run if
        /// it has not already.
        /// </summary>
        public static void Initialize()
        {
        }

        /// <summary>
        /// Deserialize all collections of items from the xml configuration
        /// file
        /// </summary>
        private static void InitializeDictionaries()
        {
            // Taken for the whole reload so that two reloads, or a reload and the file rewrite in
            // SaveXmlCamera, never interleave.
            lock (m_TokenLock)
            {
                // When the file is missing nothing is assigned, so the dictionaries keep their
                // previous values, which are null on the first load.
                if (File.Exists(m_XmlConfigFilePath))
                {
                    try
                    {
                        // Create main configuration document
                        m_XmlConfiguration = new XmlDocument();
                        // With no resolver, external DTDs or entities referenced by the file are
                        // not fetched while loading.
                        m_XmlConfiguration.XmlResolver = null;
                        // A read or parse error here is caught below, leaving every dictionary as
                        // it was.
                        m_XmlConfiguration.Load(m_XmlConfigFilePath);

                        logger.Debug("Search all device categories");
                        // Each dictionary is assigned as soon as its section is read. If a later
                        // step throws, the dictionaries already assigned hold the new data and the
                        // rest keep their old values.
                        m_DeviceCategories = GetDeviceCategories(m_XmlConfiguration);

                        logger.Debug("Search all device families");
                        m_DeviceFamilies = GetDeviceFamilies(m_XmlConfiguration);

                        logger.Debug("Search all field bus controllers");
                        m_FieldBusControllers = GetDeviceFieldBus(m_XmlConfiguration);

                        logger.Debug("Search all device types");
                        m_DeviceTypes = GetDeviceTypes(m_XmlConfiguration);

                        logger.Debug("Search all easy rules");
                        // Unlike the other getters this one can yield null, which is then stored
                        // as is.
                        m_EasyCompatibilityRules = GetXmlEasyCompatibilityRules(m_XmlConfiguration);

                        logger.Debug("Search all camera manufacturers");
                        m_CameraManufacturers = GetCameraManufacturers(m_XmlConfiguration);

                        logger.Debug("Search all camera templates");
                        m_CameraTemplates = GetCameraTemplates(m_XmlConfiguration);
                        // Each generic call picks its XPath from the type argument, so these six
                        // calls only differ in the section they read.
                        m_CameraFramerateTemplates = GetCameraSettingsTemplates<CameraFramerateTemplate>(m_XmlConfiguration);
                        m_CameraResolutionFPSTemplates = GetCameraSettingsTemplates<CameraResolutionTemplate>(m_XmlConfiguration);
                        m_CameraStreamTemplates = GetCameraSettingsTemplates<CameraStreamTemplate>(m_XmlConfiguration);
                        m_CameraCompressionTemplates = GetCameraSettingsTemplates<CameraCompressionTemplate>(m_XmlConfiguration);
                        m_CameraRotationTemplates = GetCameraSettingsTemplates<CameraRotationTemplate>(m_XmlConfiguration);
                        m_CameraChannelTemplates = GetCameraSettingsTemplates<CameraChannelTemplate>(m_XmlConfiguration);

                        logger.Debug("Search all camera models");
                        m_CameraModels = GetCameraModels(m_XmlConfiguration);
                    }
                    catch (Exception exInit)
                    {
                        // The error is logged and not rethrown, so callers see stale or null
                        // dictionaries rather than an exception.
                        logger.Error("DeviceConfiguration DeviceConfiguration", exInit);
                    }
                }
            }
        }

        /// <summary>
        /// Overload of InitializeDictionaries to avoid recurrent deserialization
        /// </summary>
        /// <param name="xmlConfiguration"></param>
        public static void InitializeDictionaries(XmlDocument xmlConfiguration)
        {
            // Works on a document the caller already parsed, with no file read and no resolver
            // setting of its own. A null document makes the first getter throw, which is caught
            // and logged; only m_XmlConfiguration then changes, to null.
            lock (m_TokenLock)
            {
                try
                {
                    // Create main configuration document
                    m_XmlConfiguration = xmlConfiguration;

                    logger.Debug("Search all device categories");
                    m_DeviceCategories = GetDeviceCategories(m_XmlConfiguration);

                    logger.Debug("Search all device families");
                    m_DeviceFamilies = GetDeviceFamilies(m_XmlConfiguration);

                    logger.Debug("Search all field bus controllers");
                    m_FieldBusControllers = GetDeviceFieldBus(m_XmlConfiguration);

                    logger.Debug("Search all device types");
                    m_DeviceTypes = GetDeviceTypes(m_XmlConfiguration);

                    logger.Debug("Search all easy rules");
                    m_EasyCompatibilityRules = GetXmlEasyCompatibilityRules(m_XmlConfiguration);

                    logger.Debug("Search all camera manufacturers");
                    m_CameraManufacturers = GetCameraManufacturers(m_XmlConfiguration);

                    logger.Debug("Search all camera templates");
                    m_CameraTemplates = GetCameraTemplates(m_XmlConfiguration);
                    m_CameraFramerateTemplates = GetCameraSettingsTemplates<CameraFramerateTemplate>(m_XmlConfiguration);
                    m_CameraResolutionFPSTemplates = GetCameraSettingsTemplates<CameraResolutionTemplate>(m_XmlConfiguration);
                    m_CameraStreamTemplates = GetCameraSettingsTemplates<CameraStreamTemplate>(m_XmlConfiguration);
                    m_CameraCompressionTemplates = GetCameraSettingsTemplates<CameraCompressionTemplate>(m_XmlConfiguration);
                    m_CameraRotationTemplates = GetCameraSettingsTemplates<CameraRotationTemplate>(m_XmlConfiguration);
                    m_CameraChannelTemplates = GetCameraSettingsTemplates<CameraChannelTemplate>(m_XmlConfiguration);

                    logger.Debug("Search all camera models");
                    m_CameraModels = GetCameraModels(m_XmlConfiguration);
                }
                catch (Exception exInit)
                {
                    // As in the parameterless overload, a failure midway leaves a mix of new and
                    // old dictionaries and is only logged.
                    logger.Error("DeviceConfiguration DeviceConfiguration", exInit);
                }
            }
        }

        /// <summary>
        /// Get all DeviceCategories objects
        /// </summary>
        /// <param name="xmlDoc">XmlDocument of the DeviceConfiguration file</param>
        /// <returns>a Dictionary of DeviceCatagory</returns>
        public static Dictionary<string, DeviceCategory> GetDeviceCategories(XmlDocument xmlDoc)
        {
            if(xmlDoc == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.GetDeviceCategories xmlDoc parameter is null", null);
            }

            // GetElementsByTagName matches at any depth, so an element named DeviceCategory
            // anywhere in the document is read as a category, not only those under one parent.
            return Deserialize<DeviceCategory>(xmlDoc, "DeviceCategory");
        }

        /// <summary>
        /// Get all DeviceFamilies objects
        /// </summary>
        /// <param name="xmlDoc">XmlDocument of the DeviceConfiguration file</param>
        /// <returns>a Dictionary of DeviceFamily</returns>
        public static Dictionary<string, DeviceFamily> GetDeviceFamilies(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.GetDeviceFamilies xmlDoc parameter is null", null);
            }

            return Deserialize<DeviceFamily>(xmlDoc, "DeviceFamily");
        }

        /// <summary>
        /// Get all DeviceTypes objects
        /// </summary>
        /// <param name="xmlDoc">XmlDocument of the DeviceConfiguration file</param>
        /// <returns>a Dictionary of DeviceType</returns>
        public static Dictionary<string, DeviceType> GetDeviceTypes(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.GetDeviceTypes xmlDoc parameter is null", null);
            }

            return Deserialize<DeviceType>(xmlDoc, "DeviceType");
        }

        /// <summary>
        /// Get all FieldBusconfigurations objects
        /// </summary>
        /// <param name="xmlDoc">XmlDocument of the DeviceConfiguration file</param>
        /// <returns>a Dictionary of FieldBusConfiguration</returns>
        public static Dictionary<string, FieldBusConfiguration> GetDeviceFieldBus(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.GetDeviceFieldBus xmlDoc parameter is null", null);
            }

            // The element name differs from the type name: FieldBusController elements are read
            // into FieldBusConfiguration objects.
            return Deserialize<FieldBusConfiguration>(xmlDoc, "FieldBusController");
        }
       
        /// <summary>
        /// Get all camera manufacturers
        /// </summary>
        /// <param name="xmlDoc">xmlDocument of the DeviceConfiguration file</param>
        /// <returns>a List of CameraManufacturer</returns>
        public static Dictionary<string, CameraManufacturer> GetCameraManufacturers(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.GetCameraManufacturers xmlDoc parameter is null", null);
            }

            // An absolute XPath is used here, so only CameraManufacturer elements at exactly this
            // place in the document are read, unlike the tag-name search in Deserialize.
            var cameraManufacturers = DeserializeCamera<CameraManufacturer>(
                xmlDoc, "/ExDomusDevices/CameraManufacturers/CameraManufacturer");
            if(cameraManufacturers != null)
            {
                foreach (var manufacturerItem in cameraManufacturers.Values)
                {
                    // Run on every manufacturer after all are read and before the dictionary is
                    // returned, so callers receive manufacturers on which this step has already
                    // run.
                    manufacturerItem.InitializeCameraModelsManufacturerName();

                }

            }

            return cameraManufacturers;
        }

        /// <summary>
        /// Reads one of six camera settings sections chosen by T and returns its items keyed by ID;
        /// any other T is rejected.
        /// </summary>
        public static Dictionary<string, T> GetCameraSettingsTemplates<T>(XmlDocument xmlDoc)
        {
            if (typeof(T) == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.GetCameraSettingsTemplates type T is null", null);
            }

            if (xmlDoc == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.GetCameraSettingsTemplates xmlDoc parameter is null", null);
            }

            string query = null;

            // Each supported type maps to one fixed XPath; the chain leaves query null for every
            // other type.
            if (typeof(T) == typeof(CameraFramerateTemplate))
            {
                query = "/ExDomusDevices/FPSTemplates/FPSTemplate";
            }
            else if (typeof(T) == typeof(CameraResolutionTemplate))
            {
                query = "/ExDomusDevices/ResolutionFPSTemplates/ResolutionFPSTemplate";
            }
            else if (typeof(T) == typeof(CameraStreamTemplate))
            {
                query = "/ExDomusDevices/StreamTemplates/StreamTemplate";
            }
            else if (typeof(T) == typeof(CameraCompressionTemplate))
            {
                query = "/ExDomusDevices/ImageCompressionTemplates/ImageCompressionTemplate";
            }
            else if (typeof(T) == typeof(CameraRotationTemplate))
            {
                query = "/ExDomusDevices/ImageRotationTemplates/ImageRotationTemplate";
            }
            else if (typeof (T) == typeof (CameraChannelTemplate))
            {
                query = "/ExDomusDevices/CameraChannelTemplates/CameraChannelTemplate";
            }

            // An unsupported T ends here with an InvalidParameterException carrying the type name;
            // it is not caught in this method.
            if (string.IsNullOrEmpty(query))
            {
                throw new InvalidParameterException("XmlDeviceSerializer.GetCameraSettingsTemplates invalid type T", typeof (T).ToString());
            }

            var cameraSettings = DeserializeCamera<T>(xmlDoc, query);
            if (cameraSettings != null)
            {
                foreach (var cameraStreamTemplate in cameraSettings.Values)
                {
                    // GetMethod(name) finds a public method of that name; types without
                    // InitializeTemplatesID are returned untouched. The method is invoked with no
                    // arguments, and an exception it throws reaches the caller wrapped by
                    // reflection.
                    if (cameraStreamTemplate != null && typeof(T).GetMethod("InitializeTemplatesID") != null)
                    {
                        typeof(T).GetMethod("InitializeTemplatesID").Invoke(cameraStreamTemplate, new Type[] { });
                    }
                }
            }
            return cameraSettings;
        }

        /// <summary>
        /// Get all camera templates
        /// </summary>
        /// <param name="xmlDoc">xmlDocument of the DeviceConfiguration file</param>
        /// <returns>a List of CameraTemplates</returns>
        public static Dictionary<string, CameraTemplate> GetCameraTemplates(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.GetCameraManufacturers xmlDoc parameter is null", null);
            }

            // The null check above shares its message with GetCameraManufacturers; the read itself
            // uses the CameraTemplates section.
            return DeserializeCamera<CameraTemplate>(xmlDoc, "/ExDomusDevices/CameraTemplates/CameraTemplate");
        }

        /// <summary>
        /// Get all camera models
        /// </summary>
        /// <param name="xmlDoc">xmlDocument of the DeviceConfiguration file</param>
        /// <returns> a list of all cameramodels</returns>
        public static Dictionary<string, CameraModel> GetCameraModels(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.GetCameraModels xmlDoc parameter is null", null);
            }

            // Models are read from the top-level CameraModels section, not from the CameraModels
            // lists nested under manufacturers.
            return DeserializeCamera<CameraModel>(xmlDoc, "/ExDomusDevices/CameraModels/CameraModel");
        }

        /// <summary>
        /// Deserialize objects from the DeviceConfiguration file
        /// </summary>
        /// <param name="xmlDoc">XmlDocument of the DeviceConfiguration file</param>
        /// <param name="elementName">Element name to deserialize</param>
        /// <typeparam name="T">Type of the object to be deserialized</typeparam>
        /// <returns> a list of all <typeparamref name="T"/> objects</returns>
        private static Dictionary<string, T> Deserialize<T>(XmlDocument xmlDoc, string elementName)
        {
            // Turns every element named elementName into a T and keys it by its ID property; used
            // for the device sections.
            if (xmlDoc == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.Deserialize xmlDoc parameter is null", null);
            }

            if (string.IsNullOrEmpty(elementName))
            {
                // The message tells an empty name apart from a null one.
                throw new InvalidParameterException("XmlDeviceSerializer.Deserialize elementName parameter is " + ((elementName == string.Empty) ? "empty" : "null"), null);
            }

            // Past the checks the result is never null; on failure it holds whatever was added
            // before the error.
            Dictionary<string, T> retVal = new Dictionary<string, T>();
            try
            {
                XmlNodeList elementsByTagName = xmlDoc.GetElementsByTagName(elementName);

                // The empty default namespace makes the serializer expect elements in no
                // namespace, matching the plain configuration file.
                XmlSerializer xSerializer = new XmlSerializer(typeof(T), "");

                foreach (XmlNode node in elementsByTagName)
                {
                    // Each element is turned back into text and read on its own, so the text's
                    // root is that element and must be the root name the serializer expects for T.
                    TextReader txtReader = new StringReader(node.OuterXml);
                    T objectItem = (T)xSerializer.Deserialize(txtReader);
                    // The ID is read through reflection, so T needs a public string property named
                    // ID; without one GetProperty returns null and the call throws, which the
                    // catch below handles.
                    String objectId = (String)typeof(T).GetProperty("ID").GetValue(objectItem, null);

                    // A duplicate ID throws ArgumentException and a null ID throws
                    // ArgumentNullException; either is caught and ends the loop. Example: IDs 1,
                    // 2, 2, 3 yield a dictionary holding only 1 and 2.
                    retVal.Add(objectId, objectItem);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the element name and swallowed, so the partial dictionary
                // is returned.
                logger.Error("DeviceConfiguration Deserialize<T> " + elementName, ex);
            }
            return retVal;
        }

        /// <summary>
        /// Deserialize objects from the DeviceConfiguration file
        /// </summary>
        /// <param name="xmlDoc">XmlDocument of the DeviceConfiguration file</param>
        /// <param name="elementName">Element name to deserialize</param>
        /// <typeparam name="T">Type of the object to be deserialized</typeparam>
        /// <returns> a list of all <typeparamref name="T"/> objects</returns>
        private static Dictionary<string, T> DeserializeCamera<T>(XmlDocument xmlDoc, string elementName)
        {
            if (xmlDoc == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.DeserializeCamera xmlDoc parameter is null", null);
            }

            if (string.IsNullOrEmpty(elementName))
            {
                throw new InvalidParameterException("XmlDeviceSerializer.DeserializeCamera elementName parameter is " + ((elementName == string.Empty) ? "empty" : "null"), null);
            }

            Dictionary<string, T> retVal = new Dictionary<string, T>();
            try
            {
                // Same as Deserialize except that elementName is an XPath, so only nodes at that
                // path are read; a malformed path throws XPathException, which the catch below
                // logs.
                XmlNodeList elementsByTagName = xmlDoc.SelectNodes(elementName);

                XmlSerializer xSerializer = new XmlSerializer(typeof(T), "");

                foreach (XmlNode node in elementsByTagName)
                {
                    TextReader txtReader = new StringReader(node.OuterXml);
                    T objectItem = (T)xSerializer.Deserialize(txtReader);
                    // Duplicate or null IDs stop the loop exactly as in Deserialize, keeping the
                    // items read before them.
                    retVal.Add((String)typeof(T).GetProperty("ID").GetValue(objectItem, null), objectItem);
                }
            }
            catch (Exception ex)
            {
                logger.Error("DeviceConfiguration Deserialize<T> " + elementName, ex);
            }
            return retVal;
        }

        /// <summary>
        /// Gets the easy compatibility rules
        /// </summary>
        /// <returns>a Dictionary with all EasyCompatibility rules</returns>
        public static Dictionary<string, EasyCompatibility> GetXmlEasyCompatibilityRules(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.GetXmlEasyCompatibilityRules xmlDoc parameter is null", null);
            }

            Dictionary<string, EasyCompatibility> retVal = null;
            try
            {
                // The rules are read only when exactly one EasyCompatibilityRules element exists
                // anywhere in the document; with none or several, null is returned.
                XmlNodeList easyRulesNode = xmlDoc.GetElementsByTagName("EasyCompatibilityRules");

                if (easyRulesNode != null && easyRulesNode.Count == 1)
                {
                    retVal = new Dictionary<string, EasyCompatibility>();
                    // The relative XPath selects only direct EasyCompatibility children of that
                    // single element.
                    XmlNodeList easyRuleNodes = easyRulesNode[0].SelectNodes("EasyCompatibility");
                    // Built without the empty default namespace argument that the other readers
                    // pass.
                    XmlSerializer xSerializer = new XmlSerializer(typeof(EasyCompatibility));

                    foreach (XmlNode node in easyRuleNodes)
                    {
                        // A new list per rule so no two rules share a list.
                        List<string> lstCnxCodes = new List<string>();
                        TextReader txtReader = new StringReader(node.OuterXml);
                        EasyCompatibility rule = (EasyCompatibility)xSerializer.Deserialize(txtReader);
                        XmlNodeList xmlNodes = node.SelectNodes("ConnectionCode");

                        if (xmlNodes.Count > 0)
                        {
                            foreach (XmlNode cnxCodeNode in xmlNodes)
                            {
                                // Each ConnectionCode child adds its trimmed text. Example:
                                // children " A " and "B" give the list A, B.
                                lstCnxCodes.Add(cnxCodeNode.InnerText.Trim());
                            }
                        }

                        // Replaces whatever the serializer put into ConnectionCodeList with the
                        // list read straight from the child elements.
                        rule.ConnectionCodeList = lstCnxCodes;
                        // A fresh list, so ConnectionCodeList and ConnectionCodeExtendedList never
                        // point at the same list.
                        lstCnxCodes = new List<string>();
                        xmlNodes = node.SelectNodes("ConnectionCodeExtended");

                        if (xmlNodes.Count > 0)
                        {
                            foreach (XmlNode cnxCodeExtendNode in xmlNodes)
                            {
                                lstCnxCodes.Add(cnxCodeExtendNode.InnerText.Trim());
                            }
                        }
                        rule.ConnectionCodeExtendedList = lstCnxCodes;

                        // A duplicate or null ID is caught below, and the dictionary built so far
                        // is still returned.
                        retVal.Add((String)typeof(EasyCompatibility).GetProperty("ID").GetValue(rule, null), rule);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("DeviceConfiguration SetXmlEasyCompatibilityRules", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Gets the device services node as an Xml Document
        /// </summary>
        /// <returns>an Xml Document with all device services</returns>
        public static XmlDocument GetXmlSequenceDeviceActions()
        {
            // Rereads the file from disk on each call rather than using the loaded document. With
            // no file an empty document is returned. Load sits outside the try, so read or parse
            // errors reach the caller.
            XmlDocument retVal = new XmlDocument();
            if (File.Exists(m_XmlConfigFilePath))
            {
                XmlDocument xmlConfiguration = new XmlDocument();
                xmlConfiguration.XmlResolver = null;
                xmlConfiguration.Load(m_XmlConfigFilePath);
                try
                {
                    XmlNodeList easyRulesNode = xmlConfiguration.GetElementsByTagName("DomoveaDeviceServices");

                    // The section is copied only when exactly one DomoveaDeviceServices element
                    // exists; otherwise the returned document stays empty, with no root element.
                    if (easyRulesNode != null && easyRulesNode.Count == 1)
                    {
                        retVal.LoadXml(easyRulesNode[0].OuterXml);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("DeviceConfiguration GetXmlSequenceDeviceActions", ex);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gets the easy device addresses rules as an Xml Document
        /// </summary>
        /// <returns>an Xml Document with all device trigger rules</returns>
        public static XmlDocument GetXmlTriggerDeviceAddresses()
        {
            // Follows the same pattern as GetXmlSequenceDeviceActions for the DeviceTriggers
            // section, with errors from Load again reaching the caller.
            XmlDocument retVal = new XmlDocument();
            XmlDocument xmlConfiguration = new XmlDocument();
            xmlConfiguration.XmlResolver = null;
            if (File.Exists(m_XmlConfigFilePath))
            {
                xmlConfiguration.Load(m_XmlConfigFilePath);
                try
                {
                    XmlNodeList easyRulesNode = xmlConfiguration.GetElementsByTagName("DeviceTriggers");

                    if (easyRulesNode != null && easyRulesNode.Count == 1)
                    {
                        retVal.LoadXml(easyRulesNode[0].OuterXml);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("DeviceConfiguration GetXmlSequenceDeviceActions", ex);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Serialize a Dictionary to an XmlDocument
        /// </summary>
        /// <param name="toSerialize">The Dictionary to serialize</param>
        /// <param name="elementName">The name of the root element in the xml document</param>
        /// <typeparam name="T">The type of the object to serialize</typeparam>
        /// <returns> The data Object serialized into an Xml Document</returns>
        private static XmlDocument Serialize<T>(Dictionary<string, T> toSerialize, string elementName)
        {
            // Wraps every value of the dictionary in one root element named elementName and
            // returns it as a document; on any failure an empty document is returned.
            if (toSerialize == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.Serialize toSerialize parameter is null", null);
            }

            if (string.IsNullOrEmpty(elementName))
            {
                throw new InvalidParameterException("XmlDeviceSerializer.Serialize elementName parameter is " + ((elementName == string.Empty) ? "empty" : "null"), null);
            }

            XmlDocument retVal = new XmlDocument();
            try
            {
                StringBuilder sb = new StringBuilder();
                
                TextWriter txtWriter = new StringWriter(sb);

                //Specify Xml Namespaces
                XmlTextWriter xmlWriter = new XmlTextWriter(txtWriter);

                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace keeps the serializer from adding
                // xsi and xsd namespace declarations to each item.
                ns.Add("", "");
                // The root element is opened before the items so each item lands inside it.
                xmlWriter.WriteStartElement(elementName);

                foreach (T objectItem in toSerialize.Values)
                {
                    StringWriter tempWriter = new StringWriter();
                    // Each item gets its own writer, so its text can be taken whole and placed
                    // inside the root.
                    XmlWriterWithoutHeader tempXmlWriter = new XmlWriterWithoutHeader(tempWriter, false);

                    XmlSerializer xSerializer = new XmlSerializer(typeof(T));

                    xSerializer.Serialize(tempXmlWriter, objectItem, ns);

                    // WriteRaw inserts the text without checking it; malformed text surfaces only
                    // when the whole result is parsed below.
                    xmlWriter.WriteRaw(tempWriter.ToString());
                }

                xmlWriter.WriteEndElement();

                // If parsing fails the catch logs it and the empty document created above is
                // returned.
                retVal.LoadXml(txtWriter.ToString());

            }
            catch (Exception ex)
            {
                logger.Error("DeviceConfiguration Serialize", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Gets the DeviceConfiguration as an Xml Document to the Web Service 
        /// </summary>
        /// <returns>an Xml Document with a part of the DeviceConfiguration file</returns>
        public static XmlDocument GetDeviceConfigurationXml()
        {
            // Builds a new document whose ExDomusDevices root holds copies of four device
            // sections; with no file an empty document is returned, and Load errors reach the
            // caller.
            XmlDocument retVal = new XmlDocument();
            if (File.Exists(m_XmlConfigFilePath))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(m_XmlConfigFilePath);

                try
                {
                    // The node is created by retVal so it can later be appended to retVal.
                    XmlNode configNode = retVal.CreateNode(XmlNodeType.Element, "ExDomusDevices", null);

                    XmlNodeList elementsByTagName = xmlDoc.GetElementsByTagName("DeviceCategories");

                    if (elementsByTagName != null && elementsByTagName.Count == 1)
                    {
                        // The first section is assigned and the later ones appended, so the output
                        // order is always categories, families, field bus controllers, types. A
                        // section that is absent or repeated is skipped.
                        configNode.InnerXml = elementsByTagName[0].OuterXml;
                    }

                    elementsByTagName = xmlDoc.GetElementsByTagName("DeviceFamilies");

                    if (elementsByTagName != null && elementsByTagName.Count == 1)
                    {
                        // Assigning InnerXml reparses the whole accumulated content each time, so
                        // all four sections must parse together as siblings.
                        configNode.InnerXml += elementsByTagName[0].OuterXml;
                    }

                    elementsByTagName = xmlDoc.GetElementsByTagName("FieldBusControllers");

                    if (elementsByTagName != null && elementsByTagName.Count == 1)
                    {
                        configNode.InnerXml += elementsByTagName[0].OuterXml;
                    }

                    elementsByTagName = xmlDoc.GetElementsByTagName("DeviceTypes");

                    if (elementsByTagName != null && elementsByTagName.Count == 1)
                    {
                        configNode.InnerXml += elementsByTagName[0].OuterXml;
                    }

                    // Appended even when no section was found, giving an empty ExDomusDevices
                    // root.
                    retVal.AppendChild(configNode);
                }
                catch (Exception ex)
                {
                    logger.Error("DeviceConfiguration GetVideoCameraConfigurationXml", ex);
                }

            }
            return retVal;
        }

        /// <summary>
        /// Gets the DeviceConfiguration as an Xml Document to the Web Service 
        /// </summary>
        /// <returns>an Xml Document with a part of the DeviceConfiguration file</returns>
        public static XmlDocument GetVideoCameraConfigurationXml()
        {
            // Loads the whole file into the returned document and then strips the root's children
            // down to the camera sections.
            XmlDocument retVal = new XmlDocument();
            if (File.Exists(m_XmlConfigFilePath))
            {
                retVal.XmlResolver = null;
                retVal.Load(m_XmlConfigFilePath);

                // Only root children with one of these names survive; every device section and all
                // other content are removed.
                List<string> authorizedNodes = new List<string>
                                                   {
                                                       "FPSTemplates",
                                                       "ResolutionFPSTemplates",
                                                       "StreamTemplates",
                                                       "ImageCompressionTemplates",
                                                       "ImageRotationTemplates",
                                                       "CameraChannelTemplates",
                                                       "CameraTemplates",
                                                       "CameraModels",
                                                       "CameraManufacturers"
                                                   };
                // The index moves on only when a child is kept, because removing a child shifts
                // the later ones down. Example: comment, DeviceTypes, CameraModels: index 0
                // removes the comment, index 0 removes DeviceTypes, index 0 keeps CameraModels,
                // index 1 ends the loop.
                for (int i = 0; i < retVal.DocumentElement.ChildNodes.Count; )
                {
                    // Non-element children such as comments are removed even if a name matched.
                    if (retVal.DocumentElement.ChildNodes[i].NodeType != XmlNodeType.Element ||
                        !authorizedNodes.Contains(retVal.DocumentElement.ChildNodes[i].Name))
                    {
                        retVal.DocumentElement.RemoveChild(retVal.DocumentElement.ChildNodes[i]);
                    }
                    else
                    {
                        i++;
                    }
                }
                
            }
            return retVal;
        }
        

        /// <summary>
        /// Edit The Camera configuration node in Device Configuration File from 
        /// the HMi
        /// </summary>
        /// <param name="cameraManufacturers">camera manufacturers to write in the device configuration file</param>
        /// <param name="cameraTemplates">camera templates to write in the device configuration file</param>
        /// <param name="cameraModels">camera models to write in the device configuration file</param>
        /// <param name="cameraFramerateTemplates">framerate templates to write in the device configuration file</param>
        /// <param name="cameraResolutionFPSTemplates">resolution templates to write in the device configuration file</param>
        /// <param name="cameraStreamTemplates">stream templates to write in the device configuration file</param>
        /// <param name="cameraCompressionTemplates">compression templates to write in the device configuration file</param>
        /// <param name="cameraRotationTemplates">rotation templates to write in the device configuration file</param>
        /// <param name="cameraChannelTemplates">channel templates to write in the device configuration file</param>
        public static void UploadCameraTemplate(Dictionary<string, CameraManufacturer> cameraManufacturers,
                                 Dictionary<string, CameraTemplate> cameraTemplates,
                                 Dictionary<string, CameraModel> cameraModels,
                                 Dictionary<string, CameraFramerateTemplate> cameraFramerateTemplates,
                                 Dictionary<string, CameraResolutionTemplate> cameraResolutionFPSTemplates,
                                 Dictionary<string, CameraStreamTemplate> cameraStreamTemplates,
                                 Dictionary<string, CameraCompressionTemplate> cameraCompressionTemplates,
                                 Dictionary<string, CameraRotationTemplate> cameraRotationTemplates, 
                                 Dictionary<string, CameraChannelTemplate> cameraChannelTemplates)
        {
            // Six of the nine dictionaries are checked here; compression, rotation and channel
            // templates are not.
            if (cameraManufacturers == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.UploadCameraTemplate cameraManufacturers parameter is null", null);
            }

            if (cameraTemplates == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.UploadCameraTemplate cameraTemplates parameter is null", null);
            }

            if (cameraModels == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.UploadCameraTemplate cameraModels parameter is null", null);
            }

            if (cameraFramerateTemplates == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.UploadCameraTemplate cameraFramerateTemplates parameter is null", null);
            }

            if (cameraResolutionFPSTemplates == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.UploadCameraTemplate cameraResolutionFPSTemplates parameter is null", null);
            }

            if (cameraStreamTemplates == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.UploadCameraTemplate cameraStreamTemplates parameter is null", null);
            }

            if (cameraManufacturers != null && cameraTemplates != null && cameraModels != null && cameraFramerateTemplates != null && cameraResolutionFPSTemplates != null && cameraStreamTemplates != null)
            {
                // Create new id for all camera in case they already exist in data base
                try
                {
                    // Each category is renumbered in turn against the dictionary loaded for it, so
                    // the loaded dictionaries must be non-null; IDs are compared as strings, so an
                    // uploaded 05 does not clash with a loaded 5.
                    int id = 0;
                    List<string> lstIds = new List<string>();
                    foreach (var manufacItem in cameraManufacturers.Values)
                    {
                        // An uploaded ID that does not clash is kept as it is and reserved in
                        // lstIds, which also holds the IDs assigned during this pass.
                        if (m_CameraManufacturers.ContainsKey(manufacItem.ID) || lstIds.Contains(manufacItem.ID))
                        {
                            // A new ID is above the last one handed out, above every loaded ID and
                            // above every numeric ID reserved so far. Example: loaded 1, 2, 5 and
                            // uploaded 2, 7, 2 give 6, then 7 kept, then 8.
                            id++;
                            foreach (var manufacUsed in m_CameraManufacturers.Values)
                            {
                                // int.Parse is applied to loaded IDs only: a non-numeric one
                                // throws FormatException and one beyond the int range throws
                                // OverflowException, both turned into InvalidParameterException
                                // below.
                                var tmpID = int.Parse(manufacUsed.ID);
                                if (tmpID >= id)
                                {
                                    id = tmpID + 1;
                                }
                            }
                            // Reserved IDs go through TryParse, so non-numeric ones are ignored
                            // when raising the counter.
                            lstIds.ForEach((newID) =>
                            {
                                int tid;
                                if (int.TryParse(newID, out tid) && tid >= id)
                                    id = tid + 1;
                            });
                            // Only the item's ID changes; the key under which it sits in the
                            // uploaded dictionary keeps the old value.
                            manufacItem.ID = id.ToString();
                            lstIds.Add(id.ToString());
                        }
                        else
                        {
                            lstIds.Add(manufacItem.ID);
                        }
                    }

                    {
                        // Records old to new template IDs so the references to them can be
                        // rewritten below.
                        var camTemplateIDChanged = new Dictionary<string, string>();
                        id = 0;
                        // The counter and the reserved list start over for each category, so IDs
                        // only need to be unique within their own kind.
                        lstIds.Clear();
                        foreach (var camTemplateItem in cameraTemplates.Values)
                        {
                            if (m_CameraTemplates.ContainsKey(camTemplateItem.ID) ||
                                lstIds.Contains(camTemplateItem.ID))
                            {
                                id++;
                                foreach (var camTemplateUsed in m_CameraTemplates.Values)
                                {
                                    var tmpID = int.Parse(camTemplateUsed.ID);
                                    if (tmpID >= id)
                                    {
                                        id = tmpID + 1;
                                    }
                                }
                                lstIds.ForEach((newID) =>
                                {
                                    int tid;
                                    if (int.TryParse(newID, out tid) && tid >= id)
                                        id = tid + 1;
                                });
                                // If two uploaded templates carry the same old ID and both are
                                // renumbered, this Add throws ArgumentException, which none of the
                                // catch blocks here handles, so it reaches the caller.
                                camTemplateIDChanged.Add(camTemplateItem.ID, id.ToString());
                                camTemplateItem.ID = id.ToString();
                                lstIds.Add(id.ToString());
                            }
                            else
                            {
                                lstIds.Add(camTemplateItem.ID);
                            }
                        }

                        // Update camera template ids for cameraModels
                        foreach (var camModelItem in cameraModels.Values)
                        {
                            // Camera models that point at a renumbered camera template are moved
                            // to its new ID; unrelated or null references are left alone.
                            if (camModelItem.CameraTemplateID != null && camTemplateIDChanged.ContainsKey(camModelItem.CameraTemplateID))
                            {
                                camModelItem.CameraTemplateID = camTemplateIDChanged[camModelItem.CameraTemplateID];
                            }
                        }


                        var camFramerateTemplateIDChanged = new Dictionary<string, string>();
                        id = 0;
                        lstIds.Clear();
                        foreach (var camFramerateItem in cameraFramerateTemplates.Values)
                        {
                            if (m_CameraFramerateTemplates.ContainsKey(camFramerateItem.ID) ||
                                lstIds.Contains(camFramerateItem.ID))
                            {
                                id++;
                                foreach (var camFramerateTemplateUsed in m_CameraFramerateTemplates.Values)
                                {
                                    var tmpID = int.Parse(camFramerateTemplateUsed.ID);
                                    if (tmpID >= id)
                                    {
                                        id = tmpID + 1;
                                    }
                                }
                                lstIds.ForEach((newID) =>
                                {
                                    int tid;
                                    if (int.TryParse(newID, out tid) && tid >= id)
                                        id = tid + 1;
                                });
                                camFramerateTemplateIDChanged.Add(camFramerateItem.ID, id.ToString());
                                camFramerateItem.ID = id.ToString();
                                lstIds.Add(id.ToString());
                            }
                            else
                            {
                                lstIds.Add(camFramerateItem.ID);
                            }
                        }

                        // Update framerate template ids for camera resolution templates
                        foreach (var camResItem in cameraResolutionFPSTemplates.Values)
                        {
                            // Every resolution entry's default framerate reference is rewritten;
                            // the framerate map is complete at this point because all framerate
                            // templates were renumbered just above.
                            camResItem.ResolutionList.ForEach((resolution) =>
                                {
                                    if (resolution.DefaultFramerate != null && resolution.DefaultFramerate.TemplateID != null && camFramerateTemplateIDChanged.ContainsKey(resolution.DefaultFramerate.TemplateID))
                                    {
                                        resolution.DefaultFramerate.TemplateID = camFramerateTemplateIDChanged[resolution.DefaultFramerate.TemplateID];
                                    }
                                });
                        }

                        var camResFPSTemplateIDChanged = new Dictionary<string, string>();
                        id = 0;
                        lstIds.Clear();
                        foreach (var camResolutionFPSTemplateItem in cameraResolutionFPSTemplates.Values)
                        {
                            if (m_CameraResolutionFPSTemplates.ContainsKey(camResolutionFPSTemplateItem.ID) ||
                                lstIds.Contains(camResolutionFPSTemplateItem.ID))
                            {
                                id++;
                                foreach (var camResFPSTemplateItemUsed in m_CameraResolutionFPSTemplates.Values)
                                {
                                    var tmpID = int.Parse(camResFPSTemplateItemUsed.ID);
                                    if (tmpID >= id)
                                    {
                                        id = tmpID + 1;
                                    }
                                }
                                lstIds.ForEach((newID) =>
                                {
                                    int tid;
                                    if (int.TryParse(newID, out tid) && tid >= id)
                                        id = tid + 1;
                                });
                                camResFPSTemplateIDChanged.Add(camResolutionFPSTemplateItem.ID, id.ToString());
                                camResolutionFPSTemplateItem.ID = id.ToString();
                                lstIds.Add(id.ToString());
                            }
                            else
                            {
                                lstIds.Add(camResolutionFPSTemplateItem.ID);
                            }
                        }

                        // Update resolution template ids for camera models
                        foreach (var camModelItem in cameraModels.Values)
                        {
                            // The check tests DefaultResolution.ID but looks up TemplateID; a null
                            // TemplateID reaching ContainsKey throws ArgumentNullException, which
                            // becomes the null-ID InvalidParameterException below.
                            if (camModelItem.DefaultResolution != null && camModelItem.DefaultResolution.ID != null && camResFPSTemplateIDChanged.ContainsKey(camModelItem.DefaultResolution.TemplateID))
                            {
                                camModelItem.DefaultResolution.TemplateID = camResFPSTemplateIDChanged[camModelItem.DefaultResolution.TemplateID];
                            }
                        }

                        var camStreamTemplateIDChanged = new Dictionary<string, string>();
                        id = 0;
                        lstIds.Clear();
                        foreach (var camStreamTemplateItem in cameraStreamTemplates.Values)
                        {
                            if (m_CameraStreamTemplates.ContainsKey(camStreamTemplateItem.ID) ||
                                lstIds.Contains(camStreamTemplateItem.ID))
                            {
                                id++;
                                foreach (var camStreamTemplateUsed in m_CameraStreamTemplates.Values)
                                {
                                    var tmpID = int.Parse(camStreamTemplateUsed.ID);
                                    if (tmpID >= id)
                                    {
                                        id = tmpID + 1;
                                    }
                                }
                                lstIds.ForEach((newID) =>
                                {
                                    int tid;
                                    if (int.TryParse(newID, out tid) && tid >= id)
                                        id = tid + 1;
                                });
                                camStreamTemplateIDChanged.Add(camStreamTemplateItem.ID, id.ToString());
                                camStreamTemplateItem.ID = id.ToString();
                                lstIds.Add(id.ToString());
                            }
                            else
                            {
                                lstIds.Add(camStreamTemplateItem.ID);
                            }
                        }

                        // Update stream template ids for camera templates
                        foreach (var camTemplateItem in cameraTemplates.Values)
                        {
                            // Camera templates refer to stream, compression and rotation
                            // templates, so their references are rewritten after each of those
                            // categories is renumbered.
                            if (camTemplateItem.DefaultStream != null && camTemplateItem.DefaultStream.TemplateID != null && camStreamTemplateIDChanged.ContainsKey(camTemplateItem.DefaultStream.TemplateID))
                            {
                                camTemplateItem.DefaultStream.TemplateID = camStreamTemplateIDChanged[camTemplateItem.DefaultStream.TemplateID];
                            }
                        }

                        var camCompressionTemplateIDChanged = new Dictionary<string, string>();
                        id = 0;
                        lstIds.Clear();
                        foreach (var camCompressionTemplateItem in cameraCompressionTemplates.Values)
                        {
                            if (m_CameraCompressionTemplates.ContainsKey(camCompressionTemplateItem.ID) ||
                                lstIds.Contains(camCompressionTemplateItem.ID))
                            {
                                id++;
                                foreach (var camCompTemplateItemUsed in m_CameraCompressionTemplates.Values)
                                {
                                    var tmpID = int.Parse(camCompTemplateItemUsed.ID);
                                    if (tmpID >= id)
                                    {
                                        id = tmpID + 1;
                                    }
                                }
                                lstIds.ForEach((newID) =>
                                {
                                    int tid;
                                    if (int.TryParse(newID, out tid) && tid >= id)
                                        id = tid + 1;
                                });
                                camCompressionTemplateIDChanged.Add(camCompressionTemplateItem.ID, id.ToString());
                                camCompressionTemplateItem.ID = id.ToString();
                                lstIds.Add(id.ToString());
                            }
                            else
                            {
                                lstIds.Add(camCompressionTemplateItem.ID);
                            }
                        }
                        // Update compression template ids for camera templates
                        foreach (var camTemplateItem in cameraTemplates.Values)
                        {
                            // Same rewrite as for streams, applied to the default compression
                            // reference of each camera template.
                            if (camTemplateItem.DefaultCompression != null && camTemplateItem.DefaultCompression.TemplateID != null && camCompressionTemplateIDChanged.ContainsKey(camTemplateItem.DefaultCompression.TemplateID))
                            {
                                camTemplateItem.DefaultCompression.TemplateID = camCompressionTemplateIDChanged[camTemplateItem.DefaultCompression.TemplateID];
                            }
                        }

                        var camRotationTemplateIDChanged = new Dictionary<string, string>();
                        id = 0;
                        lstIds.Clear();
                        foreach (var camRotationTemplateItem in cameraRotationTemplates.Values)
                        {
                            if (m_CameraRotationTemplates.ContainsKey(camRotationTemplateItem.ID) ||
                                lstIds.Contains(camRotationTemplateItem.ID))
                            {
                                id++;
                                foreach (var camRotTemplateItemUsed in m_CameraRotationTemplates.Values)
                                {
                                    var tmpID = int.Parse(camRotTemplateItemUsed.ID);
                                    if (tmpID >= id)
                                    {
                                        id = tmpID + 1;
                                    }
                                }
                                lstIds.ForEach((newID) =>
                                {
                                    int tid;
                                    if (int.TryParse(newID, out tid) && tid >= id)
                                        id = tid + 1;
                                });
                                camRotationTemplateIDChanged.Add(camRotationTemplateItem.ID, id.ToString());
                                camRotationTemplateItem.ID = id.ToString();
                                lstIds.Add(id.ToString());
                            }
                            else
                            {
                                lstIds.Add(camRotationTemplateItem.ID);
                            }
                        }
                        // Update Rotation template ids for camera templates
                        foreach (var camTemplateItem in cameraTemplates.Values)
                        {
                            // Same rewrite applied to the default rotation reference of each
                            // camera template.
                            if (camTemplateItem.DefaultRotation != null && camTemplateItem.DefaultRotation.TemplateID != null && camRotationTemplateIDChanged.ContainsKey(camTemplateItem.DefaultRotation.TemplateID))
                            {
                                camTemplateItem.DefaultRotation.TemplateID = camRotationTemplateIDChanged[camTemplateItem.DefaultRotation.TemplateID];
                            }
                        }

                        var camChannelTemplateIDChanged = new Dictionary<string, string>();
                        id = 0;
                        lstIds.Clear();
                        foreach (var camChannelTemplateItem in cameraChannelTemplates.Values)
                        {
                            if (m_CameraChannelTemplates.ContainsKey(camChannelTemplateItem.ID) ||
                                lstIds.Contains(camChannelTemplateItem.ID))
                            {
                                id++;
                                foreach (var camChannelTemplateItemUsed in m_CameraChannelTemplates.Values)
                                {
                                    var tmpID = int.Parse(camChannelTemplateItemUsed.ID);
                                    if (tmpID >= id)
                                    {
                                        id = tmpID + 1;
                                    }
                                }
                                lstIds.ForEach((newID) =>
                                {
                                    int tid;
                                    if (int.TryParse(newID, out tid) && tid >= id)
                                        id = tid + 1;
                                });
                                camChannelTemplateIDChanged.Add(camChannelTemplateItem.ID, id.ToString());
                                camChannelTemplateItem.ID = id.ToString();
                                lstIds.Add(id.ToString());
                            }
                            else
                            {
                                lstIds.Add(camChannelTemplateItem.ID);
                            }
                        }
                        // Update Channel template ids for camera models
                        foreach (var camModelItem in cameraModels.Values)
                        {
                            // Channel references live on camera models, and as for resolutions the
                            // check is on DefaultChannel.ID while TemplateID is the key looked up.
                            if (camModelItem.DefaultChannel != null && camModelItem.DefaultChannel.ID != null && camChannelTemplateIDChanged.ContainsKey(camModelItem.DefaultChannel.TemplateID))
                            {
                                camModelItem.DefaultChannel.TemplateID = camChannelTemplateIDChanged[camModelItem.DefaultChannel.TemplateID];
                            }
                        }

                        id = 0;
                        lstIds.Clear();
                        foreach (var camModelItem in cameraModels.Values)
                        {
                            // Every uploaded model is flagged as custom, whether or not its ID
                            // changes.
                            camModelItem.CustomModel = true;
                            if (m_CameraModels.ContainsKey(camModelItem.ID) ||
                                lstIds.Contains(camModelItem.ID))
                            {
                                id++;
                                foreach (var camModelItemUsed in m_CameraModels.Values)
                                {
                                    var tmpID = int.Parse(camModelItemUsed.ID);
                                    if (tmpID >= id)
                                    {
                                        id = tmpID + 1;
                                    }
                                }
                                lstIds.ForEach((newID) =>
                                {
                                    int tid;
                                    if (int.TryParse(newID, out tid) && tid >= id)
                                        id = tid + 1;
                                });

                                // The new ID is applied only when some uploaded manufacturer lists
                                // a model with the same old ID, and only the first such
                                // manufacturer is updated. Without a match the model keeps its
                                // clashing ID and the new value is not reserved, though the
                                // counter has already moved on.
                                foreach (var newCamManufacturer in cameraManufacturers.Values)
                                {
                                    CameraModel newCamModel =
                                        newCamManufacturer.CameraModels.Find(cam => cam.ID == camModelItem.ID);
                                    if (newCamModel != null)
                                    {
                                        // Both the copy under the manufacturer and the entry in
                                        // cameraModels get the new ID, so the two places the model
                                        // is written agree.
                                        newCamModel.ID = id.ToString();
                                        camModelItem.ID = id.ToString();
                                        lstIds.Add(id.ToString());
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                lstIds.Add(camModelItem.ID);
                            }
                        }
                    }

                }
                catch (ArgumentNullException exRef)
                {
                    // Raised by ContainsKey or int.Parse meeting a null ID.
                    throw new InvalidParameterException("XmlDeviceSerializer.UploadCameraTemplate null ID value detected", null, exRef);
                    
                }
                catch (FormatException exFormat)
                {
                    // Raised by int.Parse when a loaded ID is not a number.
                    throw new InvalidParameterException("XmlDeviceSerializer.UploadCameraTemplate wrong format ID detected", null, exFormat);
                }
                catch (OverflowException exOverflow)
                {
                    // Raised by int.Parse when a loaded ID lies outside the int range.
                    throw new InvalidParameterException("XmlDeviceSerializer.UploadCameraTemplate overflow format ID detected", null, exOverflow);
                }
                
                // Called outside the try, so exceptions from saving reach the caller unconverted.
                // By now the uploaded objects already carry their new IDs.
                SaveXmlCamera(cameraManufacturers,
                                 cameraTemplates,
                                 cameraModels,
                                 cameraFramerateTemplates,
                                 cameraResolutionFPSTemplates,
                                 cameraStreamTemplates,
                                 cameraCompressionTemplates,  
                                 cameraRotationTemplates,
                                 cameraChannelTemplates);
            }
        }

        /// <summary>
        /// Save camera configuration to the device configuration file and
        /// reset the configuration part
        /// </summary>
        /// <param name="cameraManufacturers">camera manufacturers to save in the configuration file</param>
        /// <param name="cameraTemplates">camera templates to save in the configuration file</param>
        /// <param name="cameraModels">camera models to save in the configuration file</param>
        /// <param name="cameraFramerateTemplates">framerate templates to save in the configuration file</param>
        /// <param name="cameraResolutionFPSTemplates">resolution templates to save in the configuration file</param>
        /// <param name="cameraStreamTemplates">stream templates to save in the configuration file</param>
        /// <param name="cameraCompressionTemplates">compression templates to save in the configuration file</param>
        /// <param name="cameraRotationTemplates">rotation templates to save in the configuration file</param>
        /// <param name="cameraChannelTemplates">channel templates to save in the configuration file</param>
        private static void SaveXmlCamera(Dictionary<string, CameraManufacturer> cameraManufacturers,
                                 Dictionary<string, CameraTemplate> cameraTemplates,
                                 Dictionary<string, CameraModel> cameraModels,
                                 Dictionary<string, CameraFramerateTemplate> cameraFramerateTemplates,
                                 Dictionary<string, CameraResolutionTemplate> cameraResolutionFPSTemplates,
                                 Dictionary<string, CameraStreamTemplate> cameraStreamTemplates,
                                 Dictionary<string, CameraCompressionTemplate> cameraCompressionTemplates,
                                 Dictionary<string, CameraRotationTemplate> cameraRotationTemplates, 
                                 Dictionary<string, CameraChannelTemplate> cameraChannelTemplates)
        {
            // Appends the uploaded camera data to the file on disk, replaces the file through a
            // backup, and reloads the dictionaries from it.
            if (cameraManufacturers == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.SaveXmlCamera cameraManufacturers parameter is null", null);
            }

            if (cameraTemplates == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.SaveXmlCamera cameraTemplates parameter is null", null);
            }

            if (cameraModels == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.SaveXmlCamera cameraModels parameter is null", null);
            }

            if (cameraFramerateTemplates == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.SaveXmlCamera cameraFramerateTemplates parameter is null", null);
            }

            if (cameraResolutionFPSTemplates == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.SaveXmlCamera cameraResolutionFPSTemplates parameter is null", null);
            }

            if (cameraStreamTemplates == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.SaveXmlCamera cameraStreamTemplates parameter is null", null);
            }

            if (cameraManufacturers != null && cameraTemplates != null && cameraModels != null && cameraFramerateTemplates != null && cameraResolutionFPSTemplates != null && cameraStreamTemplates != null)
            {
                // Serialize CameraManufacturers to XmlTextWriter
                List<string> xmlCamManufacturers = new List<string>();
                Dictionary<string, List<string>> manufacturerModels = new Dictionary<string, List<string>>();
                List<string> xmlCamTemplates = new List<string>();
                List<string> xmlCamModels = new List<string>();
                List<string> xmlCamFPSTemplates = new List<string>();
                List<string> xmlCamResFPSTemplates = new List<string>();
                List<string> xmlCamStreamTemplates = new List<string>();
                List<string> xmlCamCompressionTemplates = new List<string>();
                List<string> xmlCamRotationTemplates = new List<string>();
                List<string> xmlCamChannelTemplates = new List<string>();
                // Maps a manufacturer name to the XML to add and a flag: true when the XML is
                // loose UPnP elements for an existing UPnPNames element, false when it is a whole
                // new UPnPNames element.
                Dictionary<string, KeyValuePair<string, bool>> manufacturerUPnPXML = new Dictionary<string, KeyValuePair<string, bool>>(); // key name, value xml,needSave boolean
                foreach (var manufacturerItem in cameraManufacturers.Values)
                {
                    var found = false;
                    foreach (var existingManufacturerItem in m_CameraManufacturers.Values)
                    {
                        // Manufacturers are matched by Name, not by ID, against the loaded set.
                        if (existingManufacturerItem.Name == manufacturerItem.Name)
                        {
                            if (manufacturerItem.UPnPNames.Count > 0)
                            {
                                var newXml = string.Empty;
                                bool needSave = false;
                                // When the loaded manufacturer has no UPnP names, a complete
                                // UPnPNames element with every uploaded name is built and the flag
                                // stays false.
                                if (existingManufacturerItem.UPnPNames.Count == 0)
                                {
                                    newXml = "<UPnPNames>";
                                    foreach (var upnp in manufacturerItem.UPnPNames)
                                    {
                                        // SecurityElement.Escape replaces the characters that XML
                                        // reserves, so a name with an ampersand or angle bracket
                                        // yields well-formed text.
                                        newXml += "<UPnP>" + SecurityElement.Escape(upnp) + "</UPnP>";
                                    }
                                    newXml += "</UPnPNames>";
                                }
                                else
                                {
                                    // Otherwise only names the loaded manufacturer lacks are added
                                    // as loose UPnP elements, and the flag is set if there is at
                                    // least one.
                                    foreach (var upnp in manufacturerItem.UPnPNames)
                                    {
                                        if (!existingManufacturerItem.UPnPNames.Contains(upnp))
                                        {
                                            newXml += "<UPnP>" + SecurityElement.Escape(upnp) + "</UPnP>";
                                            needSave = true;
                                        }
                                    }
                                }
                                // No entry is made when nothing is new. Two uploaded manufacturers
                                // with the same name both yielding XML would make Add throw
                                // ArgumentException out of this method.
                                if (newXml != string.Empty)
                                {
                                    manufacturerUPnPXML.Add(manufacturerItem.Name,
                                                            new KeyValuePair<string, bool>(newXml, needSave));
                                }
                            }
                            // Split each camera model in each manufacturers
                            manufacturerItem.CameraModels.ForEach(
                                (camModel) =>
                                {
                                    // Models are grouped by their own ManufacturerName, which
                                    // later selects the manufacturer element they are appended
                                    // under.
                                    if (manufacturerModels.ContainsKey(camModel.ManufacturerName))
                                    {
                                        manufacturerModels[camModel.ManufacturerName].Add(
                                            SerializeObject(camModel));
                                    }
                                    else
                                    {
                                        manufacturerModels.Add(camModel.ManufacturerName,
                                                               new List<string>() { SerializeObject(camModel) });
                                    }
                                });
                            // A matched manufacturer is not serialized again; only its models and
                            // new UPnP names are added to the existing element.
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        // A manufacturer with no name match is serialized whole and appended to
                        // the CameraManufacturers section.
                        xmlCamManufacturers.Add(SerializeObject(manufacturerItem));
                    }
                }

                // All serialization happens before the lock is taken, so only the file work below
                // holds it.
                foreach (var camTemplateItem in cameraTemplates.Values)
                {
                    xmlCamTemplates.Add(SerializeObject(camTemplateItem));
                }

                foreach (var camFPSTemplateItem in cameraFramerateTemplates.Values)
                {
                    xmlCamFPSTemplates.Add(SerializeObject(camFPSTemplateItem));
                }

                foreach (var camResFPSTemplateItem in cameraResolutionFPSTemplates.Values)
                {
                    xmlCamResFPSTemplates.Add(SerializeObject(camResFPSTemplateItem));
                }

                foreach (var camStreamTemplateItem in cameraStreamTemplates.Values)
                {
                    xmlCamStreamTemplates.Add(SerializeObject(camStreamTemplateItem));
                }

                foreach (var camCompressionTemplateItem in cameraCompressionTemplates.Values)
                {
                    xmlCamCompressionTemplates.Add(SerializeObject(camCompressionTemplateItem));
                }

                foreach (var camRotationTemplateItem in cameraRotationTemplates.Values)
                {
                    xmlCamRotationTemplates.Add(SerializeObject(camRotationTemplateItem));
                }

                foreach (var camChannelTemplateItem in cameraChannelTemplates.Values)
                {
                    xmlCamChannelTemplates.Add(SerializeObject(camChannelTemplateItem));
                }

                foreach (var camModelItem in cameraModels.Values)
                {
                    xmlCamModels.Add(SerializeObject(camModelItem));
                }

                // The file is loaded, edited and replaced under the same lock that reloads take,
                // so a reload never reads a half-written file through these methods.
                lock (m_TokenLock)
                {
                    // if a configuration file is found
                    if (File.Exists(m_XmlConfigFilePath))
                    {
                        XmlDocument xmlConfiguration = null;
                        try
                        {
                            // Load configuration xml file
                            xmlConfiguration = new XmlDocument();
                            xmlConfiguration.XmlResolver = null;
                            // A failed load is logged and rethrown, and nothing is written.
                            xmlConfiguration.Load(m_XmlConfigFilePath);
                        }
                        catch (Exception ex)
                        {
                            logger.Error("DeviceConfiguration SaveXmlCamera " + ex.Message);
                            throw ex;
                        }

                        // Configuration xml file must have been found

                        //For each manufacturer models not added create new node
                        foreach (string manufacturerName in manufacturerModels.Keys)
                        {
                            // ToXPathLiteral quotes the name so that names with apostrophes or
                            // quotes still form a valid XPath.
                            var xmlPath = "/ExDomusDevices/CameraManufacturers/CameraManufacturer[@name=" +
                                          ToXPathLiteral(manufacturerName) + "]/CameraModels";
                            // Models are appended under the first matching manufacturer's
                            // CameraModels element; if no such element exists, AddNodeToXml adds
                            // nothing and logs nothing.
                            AddNodeToXml(xmlConfiguration, manufacturerModels[manufacturerName], xmlPath);
                        }

                        // Add all UPnPName for corresponding manufacturer
                        foreach (var manufacturerName in manufacturerUPnPXML.Keys)
                        {
                            try
                            {
                                var xmlPath = "/ExDomusDevices/CameraManufacturers/CameraManufacturer[@name=" +
                                              ToXPathLiteral(manufacturerName) + "]";
                                // Loose UPnP elements go into the existing UPnPNames element; a
                                // whole new UPnPNames element goes under the manufacturer itself.
                                if (manufacturerUPnPXML[manufacturerName].Value)
                                {
                                    xmlPath = "/ExDomusDevices/CameraManufacturers/CameraManufacturer[@name=" +
                                              ToXPathLiteral(manufacturerName) + "]/UPnPNames";
                                }
                                var lstXmlUpnP = new List<string>();
                                if (manufacturerUPnPXML[manufacturerName].Value)
                                {
                                    var upnpFragmentDoc = new XmlDocument();
                                    // The loose elements are siblings with no common root, so they
                                    // are wrapped to parse them and then added one by one, because
                                    // AddNodeToXml imports only the first node of each string.
                                    upnpFragmentDoc.LoadXml("<UPnPNames>" + manufacturerUPnPXML[manufacturerName].Key + "</UPnPNames>");
                                    foreach (XmlNode upnpNode in upnpFragmentDoc.DocumentElement.ChildNodes)
                                    {
                                        lstXmlUpnP.Add(upnpNode.OuterXml);
                                    }
                                }
                                else
                                {
                                    // A whole UPnPNames element is already a single root and is
                                    // added as one string.
                                    lstXmlUpnP.Add(manufacturerUPnPXML[manufacturerName].Key);
                                }
                                AddNodeToXml(xmlConfiguration, lstXmlUpnP, xmlPath);
                            }
                            catch (Exception ex)
                            {
                                // A failure for one manufacturer is logged and the others are
                                // still processed.
                                logger.Error("DeviceConfiguration SaveXmlCamera " + ex.Message);
                            }
                        }

                        // Add camera manufacturers xml to xml device configuration
                        
                        AddNodeToXml(xmlConfiguration, xmlCamManufacturers, "/ExDomusDevices/CameraManufacturers");
                        //Add camera templates xml to device configuration file
                        AddNodeToXml(xmlConfiguration, xmlCamTemplates, "/ExDomusDevices/CameraTemplates");
                        //Add camera FPS templates xml to device configuration file
                        AddNodeToXml(xmlConfiguration, xmlCamFPSTemplates, "/ExDomusDevices/FPSTemplates");
                        //Add camera resolution FPS templates xml to device configuration file
                        AddNodeToXml(xmlConfiguration, xmlCamResFPSTemplates, "/ExDomusDevices/ResolutionFPSTemplates");
                        //Add camera stream templates xml to device configuration file
                        AddNodeToXml(xmlConfiguration, xmlCamStreamTemplates, "/ExDomusDevices/StreamTemplates");
                        //Add camera compression templates xml to device configuration file
                        AddNodeToXml(xmlConfiguration, xmlCamCompressionTemplates, "/ExDomusDevices/ImageCompressionTemplates");
                        //Add camera rotation templates xml to device configuration file
                        AddNodeToXml(xmlConfiguration, xmlCamRotationTemplates, "/ExDomusDevices/ImageRotationTemplates");
                        //Add camera channel templates xml to device configuration file
                        AddNodeToXml(xmlConfiguration, xmlCamChannelTemplates, "/ExDomusDevices/CameraChannelTemplates");
                        // Add camera models xml to device configuration file
                        AddNodeToXml(xmlConfiguration, xmlCamModels, "/ExDomusDevices/CameraModels");

                        // Create new device configuration file
                        string backupFile = m_XmlConfigFilePath + ".~tmp";
                        // The current file is moved aside first and deleted only after the new one
                        // is saved. If a step after the move fails, a partly written file is removed
                        // and the backup is moved back. The error is then rethrown.
                        bool configMoved = false;
                        try
                        {
                            // File.Move fails when the destination exists, so a backup left from
                            // an earlier run is deleted first.
                            if (File.Exists(backupFile))
                            {
                                File.Delete(backupFile);
                            }
                            File.Move(m_XmlConfigFilePath, backupFile);
                            configMoved = true;
                            // The backup is deleted only after the new file is saved, so a copy of
                            // the old file exists throughout the write.
                            xmlConfiguration.Save(m_XmlConfigFilePath);
                            File.Delete(backupFile);
                        }
                        catch (Exception exWrite)
                        {
                            // If the move itself failed, the original file was never touched and
                            // nothing is restored.
                            if (configMoved)
                            {
                                if (File.Exists(m_XmlConfigFilePath))
                                {
                                    File.Delete(m_XmlConfigFilePath);
                                }
                                File.Move(backupFile, m_XmlConfigFilePath);
                            }
                            logger.Error("DeviceConfiguration SaveXmlCamera Save Xml File Error " + m_XmlConfigFilePath + " " + exWrite.Message);
                            // Rethrown after logging, so the reload below is skipped and the
                            // dictionaries keep the state from before the upload.
                            throw exWrite;
                        }
                    }
                } // lock
                // Update configurations globals dictionaries
                InitializeDictionaries();
            }
        }

        /// <summary>
        /// Build an XPath string literal holding the given text
        /// </summary>
        /// <param name="value">text to quote</param>
        /// <returns>the quoted XPath expression</returns>
        private static string ToXPathLiteral(string value)
        {
            // Quotes text for use inside an XPath expression; null becomes the empty literal.
            if (value == null)
            {
                return "''";
            }
            if (!value.Contains("'"))
            {
                // With no apostrophe the text is wrapped in apostrophes, and with an apostrophe
                // but no double quote it is wrapped in double quotes.
                return "'" + value + "'";
            }
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            // Text holding both kinds of quote is split at each apostrophe and rebuilt with
            // concat. Example: a'b"c gives concat('a',"'",'b"c').
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }


        /// <summary>
        /// Add a Nodes in an Xml root Node
        /// </summary>
        /// <param name="xmlDoc">the XmlDocument instance to execute with</param>
        /// <param name="xmlToAdd">List of xml Nodes to add</param>
        /// <param name="nodeName">Path of the parent node</param>
        private static void AddNodeToXml(XmlDocument xmlDoc, List<string> xmlToAdd, string nodeName)
        {
            // Parses each string as XML and appends it as the last child of the node that the
            // XPath nodeName selects.
            if (xmlDoc == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.AddNodeToXml xmlDoc parameter is null", null);
            }

            if (xmlToAdd == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.AddNodeToXml xmlToAdd parameter is null", null);
            }

            if (string.IsNullOrEmpty(nodeName))
            {
                throw new InvalidParameterException("XmlDeviceSerializer.AddNodeToXml nodeName parameter is " + ((nodeName == null) ? "null" : "empty"), null);
            }

            // Only the first node the XPath selects is used; if none is found, the strings are
            // silently dropped.
            XmlNode xmlParentNode = xmlDoc.SelectSingleNode(nodeName);

            // Create new xml docuemnt from the node to create
            if (xmlParentNode != null)
            {
                // Add all camera templates found in cam template list
                XmlDocument xmlTemplateDoc = new XmlDocument();
                foreach (string cam in xmlToAdd)
                {
                    try
                    {
                        // One scratch document is reused, each LoadXml replacing its content. Its
                        // first node is imported, so a string must begin with the element itself;
                        // ImportNode deep-copies it because a node from another document cannot be
                        // appended directly.
                        xmlTemplateDoc.LoadXml(cam);

                        // get child into xml to add
                        XmlNode xmlNodeToAdd = xmlDoc.ImportNode(xmlTemplateDoc.FirstChild, true);

                        // Append all node to device configuration file
                        xmlParentNode.AppendChild(xmlNodeToAdd);
                    }
                    catch(Exception ex)
                    {
                        // A string that fails to parse or append is logged and skipped, and the
                        // remaining strings are still added.
                        logger.Error("Error when adding note to xml", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Serialize an item of type T into its string xml expression
        /// </summary>
        /// <param name="objectToSerialize">item of generic type T</param>
        /// <returns>the xml serialized attribute as a string</returns>
        private static string SerializeObject<T>(T objectToSerialize)
        {
            // Serializes one object to an XML string for AddNodeToXml, using the static type T to
            // choose the serializer.
            if (objectToSerialize == null)
            {
                throw new InvalidParameterException("XmlDeviceSerializer.SerializeObject objectToSerialize parameter is null", null);
            }

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // The empty prefix mapping keeps xsi and xsd namespace declarations out of the output.
            ns.Add(string.Empty, string.Empty);
            StringWriter writer = new StringWriter();
            XmlSerializer xSerializer = new XmlSerializer(typeof(T));
            XmlWriterWithoutHeader xmlWriter = new XmlWriterWithoutHeader(writer, false);

            xSerializer.Serialize(xmlWriter, objectToSerialize, ns);

            // The text written by the wrapper writer is returned as it stands.
            return writer.ToString();
        }

        /// <summary>
        /// Get the HMITargets node from the config file
        /// </summary>
        /// <returns> an Xml NodeList of all HMITarget node</returns>
        public static XmlNodeList GetHMITargetNodesFromXml()
        {
            // Stays null when the file is missing or has no HMITargets element; errors from Load
            // reach the caller.
            XmlNodeList returnNodeList = null;

            //HMITargets node in the config file

            if (File.Exists(m_XmlConfigFilePath))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(m_XmlConfigFilePath);

                XmlNode hmiTargets = null;

                try
                {
                    // The double slash searches the whole document, and the first HMITargets
                    // element in document order is taken.
                    hmiTargets = xmlDoc.SelectSingleNode("//HMITargets");
                }
                catch (System.Xml.XPath.XPathException ex)
                {
                    logger.Error("An error occured while searching the HMITargets node", ex);
                }

                if (hmiTargets != null)
                {
                    // The returned list is live and holds every child node, including comments,
                    // not only HMITarget elements.
                    returnNodeList = hmiTargets.ChildNodes;
                }
            }

            return returnNodeList;
        }
        #endregion

    }
}
