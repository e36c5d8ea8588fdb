/*
 * Obtains machine certificates from a remote certificate web service, installs them into the
 * local-machine certificate stores, and queries or removes them there. A constructor stores the
 * subject fields and builds the service endpoint through InitCertificateServiceServerURL.
 * RetrieveNewCertificate and RenewCertificate call a Submit method, which wraps the WCF reply in a
 * CertificateResponse, and then pass the returned PFX to ImportPfx. ImportPfx uses crypt32
 * P/Invoke to load the PFX into a temporary store and sends each certificate to the Root or
 * personal store. Renewal first removes the installed certificates through DeleteCertificate. The
 * query methods read the personal store through X509Store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.IO;
using log4net;
using System.Runtime.InteropServices;
using Braroren.Open.Server.Portal.PortalConnection.CertificatesServiceProxy;
using Wcf = System.ServiceModel;

namespace Braroren.Open.Server.Portal.PortalConnection
{
    /// <summary>
    /// Each instance holds the subject fields and the service URL that every service call uses. The
    /// deletion and counting helpers are static and touch only system stores, so they need no
    /// instance state.
    /// </summary>
    public class CertificateManager
    {
        #region Native enums

        /// <summary>
        /// Provider numbers passed to CertOpenStore as an int. The shown methods use only the
        /// system provider, which opens a named system store such as "MY" or "Root".
        /// </summary>
        private enum CERT_STORE_PROV : int
        {
            CERT_STORE_PROV_MEMORY = 2,
            CERT_STORE_PROV_FILE = 3,
            /// <summary>
            /// Stores certificates in a registry key.
            /// </summary>
            CERT_STORE_PROV_REG = 4,
            CERT_STORE_PROV_PKCS7 = 5,
            CERT_STORE_PROV_SERIALIZED = 6,
            CERT_STORE_PROV_SYSTEM = 10,
            CERT_STORE_PROV_SYSTEM_REGISTRY = 13,
            CERT_STORE_PROV_PHYSICAL = 14,
        }
        /// <summary>
        /// Used for opening CAPI certificate stores.
        /// </summary>
        /// <remarks>
        /// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/security/security/cert_store_xxx_open_flag_values.asp
        /// </remarks>
        [Flags]
        public enum CERT_STORE : uint
        {
            CERT_STORE_NO_CRYPT_RELEASE_FLAG = 0x00000001,
            CERT_STORE_SET_LOCALIZED_NAME_FLAG = 0x00000002,
            CERT_STORE_DEFER_CLOSE_UNTIL_LAST_FREE_FLAG = 0x00000004,
            CERT_STORE_DELETE_FLAG = 0x00000010,
            CERT_STORE_UNSAFE_PHYSICAL_FLAG = 0x00000020,
            CERT_STORE_SHARE_STORE_FLAG = 0x00000040,
            CERT_STORE_SHARE_CONTEXT_FLAG = 0x00000080,
            CERT_STORE_MANIFOLD_FLAG = 0x00000100,
            CERT_STORE_ENUM_ARCHIVED_FLAG = 0x00000200,
            CERT_STORE_UPDATE_KEYID_FLAG = 0x00000400,
            CERT_STORE_BACKUP_RESTORE_FLAG = 0x00000800,
            CERT_STORE_READONLY_FLAG = 0x00008000,
            CERT_STORE_OPEN_EXISTING_FLAG = 0x00004000,
            CERT_STORE_CREATE_NEW_FLAG = 0x00002000,
            CERT_STORE_MAXIMUM_ALLOWED_FLAG = 0x00001000,
            /// <summary>
            /// The location bits pick which system-store hive CertOpenStore opens. ImportPfx and
            /// DeleteCertificate always pass the local-machine value. RemoveCertificateFromStore
            /// takes the value from its caller, which is why this enum is public.
            /// </summary>
            CERT_SYSTEM_STORE_CURRENT_USER = 0x00010000,
            CERT_SYSTEM_STORE_LOCAL_MACHINE = 0x00020000,
        }

        /// <summary>
        /// Adding certificates.
        /// </summary>
        /// <remarks>
        /// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/security/security/cert_store_add_xxx.asp
        /// </remarks>
        private enum CERT_STORE_ADD : uint
        {
            CERT_STORE_ADD_NEW = 1,
            CERT_STORE_ADD_USE_EXISTING = 2,
            CERT_STORE_ADD_REPLACE_EXISTING = 3,
            CERT_STORE_ADD_ALWAYS = 4,
            CERT_STORE_ADD_REPLACE_EXISTING_INHERIT_PROPERTIES = 5,
            /// <summary>
            /// ImportPfx adds with this disposition. An incoming certificate replaces a matching
            /// one only when it is newer; otherwise CertAddCertificateContextToStore returns zero,
            /// and ImportPfx logs that result and moves on.
            /// </summary>
            CERT_STORE_ADD_NEWER = 6,
            CERT_STORE_ADD_NEWER_INHERIT_PROPERTIES = 7,
        }
        #endregion Native enums

        #region Data Member

        /// <summary>
        /// Issuer text that DeleteCertificateByIssuer searches for. Every personal-store
        /// certificate whose issuer string contains it is removed.
        /// </summary>
        static string CERTIFICATE_ISSUER = "brarorenCAS";

        /// <summary>
        /// Number of months before expiry from which IsCertificateValid(X509Certificate2) reports
        /// CertificateWillExpireSoon. For example, a certificate that expires twelve months from
        /// now is reported valid for the next six months and will-expire-soon for the last six.
        /// </summary>
        static int NB_MONTH_RENEW = 6;

        /// <summary>
        /// A single log4net logger, shared by all instances and by the static helpers.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Portal.PortalConnection");

        /// <summary>
        /// Host name given to the address resolver when restricted mode is requested; the next
        /// field is the host name used for full access.
        /// </summary>
        private static readonly string m_DefaultRestrictedAddress = "wsr.braroren.domovea";
        private static readonly string m_DefaultFullAccessAddress = "ws.braroren.domovea";        

        /// <summary>
        /// Placeholder token inside the URL template below. InitCertificateServiceServerURL
        /// replaces it with the resolved host, so the scheme and the service path stay fixed.
        /// </summary>
        private static readonly string STRING_TO_REPLACE = "WEBSERVICE_ADDRESS";
        private static readonly string m_DefaultCertificateServiceURL = "http://WEBSERVICE_ADDRESS/Certificates.svc"; 

        /// <summary>
        /// Endpoint for CreateCert, RenewCert and GetCertificateState. It is rebuilt on every
        /// InitCertificateServiceServerURL call, so it reflects the last restricted flag passed,
        /// which is true right after construction.
        /// </summary>
        private string m_CertificateServiceURL;
        /// <summary>
        /// Subject name from the constructor, exposed read-only through CertificateSubjectName.
        /// </summary>
        private string m_CertificateSubjectName;
        /// <summary>
        /// Password from the constructor, exposed only through CertificatePassword. Imports use the
        /// password that the service returns with the PFX instead.
        /// </summary>
        private string m_CertificatePassword;
        /// <summary>
        /// This and the following distinguished-name fields are forwarded by the one-argument
        /// CreatePKCS10Request overload.
        /// </summary>
        private string m_Email;
        private string m_OrganizationUnit;
        private string m_Organization;
        private string m_Locality;
        private string m_State;
        private string m_Country;
        private string m_DomainComponents;

        #region Native constants

        /// <summary>
        /// Encoding type passed to CryptDecodeObjectEx and CertFindCertificateInStore so both read
        /// certificate data as X.509 ASN.1.
        /// </summary>
        private static readonly uint X509_ASN_ENCODING = 0x00000001;

        private const string OID_PKIX_KP_CLIENT_AUTH = "1.3.6.1.5.5.7.3.2";

        private const int CC_DEFAULTCONFIG = 0; // CCertConfig constructor: Use the first CA in the default configuration.
        private const int CC_UIPICKCONFIG = 1; // CCertConfig constructor: Display UI to choose config.

        private const int CR_IN_BASE64 = 1; // CCertRequest.Submit: Input is BASE64 (not BASE64HEADER)
        private const int CR_IN_FORMATANY = 0; // CCertRequest.Submit: Determine format. 
        private const int CR_IN_PKCS10 = 0x100; // CCertRequest.Submit: Request is PKCS #10.

        private const int CR_DISP_ISSUED = 0x3; // CCertRequest.GetDisposition: Request was issued.
        private const int CR_DISP_UNDER_SUBMISSION = 0x5; // CCertRequest.GetDisposition: Request is still pending.

        private const int CR_OUT_BASE64 = 1; // CCertRequest.GetCertificate: BASE64
        private const int CR_OUT_CHAIN = 0x100; // CCertRequest.GetCertificate: Chain instead of just the cert

        private const StoreLocation storeLocation = StoreLocation.LocalMachine;
        private const StoreName storeName = StoreName.My;

        // Flags for get Extension field
        private static readonly int X509_BASIC_CONSTRAINTS2 = 15;
        /// <summary>
        /// Object identifier of the basic-constraints extension as ASCII bytes, because
        /// CertFindExtension takes a narrow character string. ImportPfx uses it, together with the
        /// numeric structure type 15, to decide whether a certificate is a CA.
        /// </summary>
        static readonly byte[] szX509_BASIC_CONSTRAINTS2 = Encoding.ASCII.GetBytes("2.5.29.19");

        #endregion Native constants
        #endregion Data Member

        #region Native methods

        /// <summary>
        /// Returns a handle to a temporary store holding the PFX contents, or zero on failure.
        /// SetLastError lets ImportPfx log the system error code after a zero handle.
        /// </summary>
        [DllImport("crypt32", EntryPoint = "PFXImportCertStore", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr PFXImportCertStore(
            ref CRYPTOAPI_BLOB pPFX,
            string szPassword, 
            CRYPT_IMPORT_FLAGS dwFlags);

        /// <summary>
        /// ImportPfx passes only the machine-keyset flag, so private keys land in the machine key
        /// store, which matches the local-machine certificate stores the certificates are added to.
        /// </summary>
        [Flags]
        private enum CRYPT_IMPORT_FLAGS : uint
        {
            CRYPT_EXPORTABLE = 0x00000001,
            CRYPT_USER_PROTECTED = 0x00000002,
            CRYPT_MACHINE_KEYSET = 0x00000020,
            CRYPT_USER_KEYSET = 0x00001000,
            PKCS12_IMPORT_RESERVED_MASK = 0xffff0000,
        }

        // IsPFXBlob
        [DllImport("crypt32", EntryPoint = "PFXIsPFXBlob")]
        private static extern int PFXIsPFXBlob(
            ref CRYPTOAPI_BLOB pPFX);

        // PFXVerifyPassword
        [DllImport("crypt32", EntryPoint = "PFXVerifyPassword", CharSet = CharSet.Unicode)]
        private static extern int PFXVerifyPassword(
            ref CRYPTOAPI_BLOB pPFX,
            string szPassword,
            UInt32 dwFlags);
        
        // Export to PFX Blob
        [DllImport("crypt32", EntryPoint = "PFXExportCertStoreEx", CharSet = CharSet.Unicode, SetLastError=true)]
        private static extern int PFXExportCertStoreEx(
            IntPtr hStore,
            ref CRYPTOAPI_BLOB pPFX,
            string szPassword,
            IntPtr pvReserved, 
            CRYPT_EXPORT_FLAGS dwFlags
            );

        [Flags]
        private enum CRYPT_EXPORT_FLAGS : uint
        {
            REPORT_NO_PRIVATE_KEY = 0x00000001,
            REPORT_NOT_ABLE_TO_EXPORT_PRIVATE_KEY = 0x00000002,
            EXPORT_PRIVATE_KEYS = 0x00000004,
            PKCS12_EXPORT_RESERVED_MASK = 0xffff0000,
        }

        // CertCloseStore
        [DllImport("crypt32", EntryPoint = "CertCloseStore", SetLastError = true)]
        private static extern int CertCloseStore(
            IntPtr hCertStore,
            UInt32 dwFlags);

        /// <summary>
        /// The provider is passed as a plain int because system providers are identified by small
        /// numbers, not by strings. pvPara is marshalled as a Unicode store name such as "MY" or
        /// "Root".
        /// </summary>
        [DllImport("crypt32", EntryPoint = "CertOpenStore", CharSet = CharSet.Unicode)]
        private static extern IntPtr CertOpenStore(
            int lpszStoreProvider,            
            uint dwMsgAndCertEncodingType,
            IntPtr hCryptProv,
            CERT_STORE dwFlags,
            string pvPara);

        // CertAddCertificateContextToStore
        [DllImport("crypt32", EntryPoint = "CertAddCertificateContextToStore", SetLastError = true)]
        private static extern int CertAddCertificateContextToStore(
            IntPtr hCertStore,
            IntPtr pCertContext,
            CERT_STORE_ADD dwAddDisposition,
            IntPtr ppStoreContext);

        // CertEnumCertificatesInStore
        [DllImport("crypt32", EntryPoint = "CertEnumCertificatesInStore", SetLastError = true)]
        private static extern IntPtr CertEnumCertificatesInStore(
           IntPtr hCertStore,
           IntPtr pPrevCertContext);

        [DllImport("crypt32", EntryPoint = "CertFreeCertificateContext")]
        private static extern int CertFreeCertificateContext(
            ref CERT_CONTEXT pCertContext);

        // CertFindExtension
        [DllImport("crypt32", EntryPoint = "CertFindExtension")]
        private static extern IntPtr CertFindExtension(
          byte[] pszObjId,
          UInt32 cExtensions,
          IntPtr rgExtensions);
        
        // CryptDecodeObject
        [DllImport("crypt32", EntryPoint = "CryptDecodeObjectEx", SetLastError = true)]
        private static extern int CryptDecodeObjectEx(
            UInt32   dwCertEncodingType,
            IntPtr lpszStructType,
            IntPtr pbEncoded,
            UInt32 cbEncoded,
            UInt32 dwFlags,
            IntPtr pDecodePara,
            IntPtr pvStructInfo,
            ref uint pcbStructInfo);

        // CertFindCertificateInStore
        [DllImport("crypt32", EntryPoint = "CertFindCertificateInStore", SetLastError = true)]
        private static extern IntPtr CertFindCertificateInStore(
            IntPtr hCertStore,
            UInt32 dwCertEncodingType,
            UInt32 dwFindFlags,
            CERT_FIND dwFindType,
            string pvFindPara,
            IntPtr pPrevCertContext);

        // CertDeleteCertificateFromStore
        [DllImport("crypt32", EntryPoint = "CertDeleteCertificateFromStore", SetLastError = true)]
        private static extern int CertDeleteCertificateFromStore(
            IntPtr pCertContext);

        // CertDuplicateCertificateContext
        [DllImport("crypt32", EntryPoint = "CertDuplicateCertificateContext")]
        private static extern IntPtr CertDuplicateCertificateContext(
            IntPtr pCertContext);

        // CertGetCertificateContextProperty
        [DllImport("crypt32", EntryPoint = "CertGetCertificateContextProperty", SetLastError = true)]
        private static extern bool CertGetCertificateContextProperty(
            IntPtr pCertContext,
            UInt32 dwPropId,
            IntPtr pvData,
            ref uint pcbData);
        #endregion Native methods

        #region Ctor

        /// <summary>
        /// Empty subject name and password, plus the default distinguished-name fields supplied by
        /// the two-argument overload.
        /// </summary>
        public CertificateManager()
            : this("", "")
        {
        }

        /// <summary>
        /// Fills organisation unit, organisation, locality, state and country with fixed defaults,
        /// and leaves e-mail and domain components empty.
        /// </summary>
        public CertificateManager(string name, string pwd)
            : this(name, pwd, "", 
                   "domovea", "Braroren Controls", "Sampleville", "Sample Region", "FR", "")
        {
        }

        /// <summary>
        /// Every constructor ends here. It copies the fields and then resolves the service URL in
        /// restricted mode, so a fresh instance targets the restricted host until
        /// InitCertificateServiceServerURL is called with false.
        /// </summary>
        public CertificateManager(string name, string pwd, 
                                  string email, string organizationUnit,
                                  string organization, string locality,
                                  string state, string country,
                                  string domainComponents)
        {
            m_CertificateSubjectName = name;
            m_CertificatePassword = pwd;
            m_Email = email;
            m_OrganizationUnit = organizationUnit;
            m_Organization = organization;
            m_Locality = locality;
            m_State = state;
            m_Country = country;
            m_DomainComponents = domainComponents;
            InitCertificateServiceServerURL(true);
        }

        #endregion Ctor


        //#################################################################################################################
        public void InitCertificateServiceServerURL(bool restrictedMode)
        {

            // Picks the restricted or full-access host name according to the flag before
            // resolution.
            string address = restrictedMode ? m_DefaultRestrictedAddress : m_DefaultFullAccessAddress;
            // The process-wide resolver maps the default host name to the address actually used.
            // Its result is inserted into the URL unchanged.
            address = Portal.PortalAddressResolution.AddressResolver.Instance.GetWebServiceAddress(address);

            // String replacement of the placeholder: whatever host the resolver returned sits
            // between the scheme and the service path, and the rest of the template is unchanged.
            m_CertificateServiceURL = m_DefaultCertificateServiceURL.Replace(STRING_TO_REPLACE, address);

            if (logger.IsInfoEnabled)
            {
                logger.Info("Certificate Manager certificate service address: " + m_CertificateServiceURL);
            }
        }
        public string CertificateSubjectName
        {
            get { return m_CertificateSubjectName; }
        }
        public string CertificatePassword
        {
            get { return m_CertificatePassword; }
        }

        //#################################################################################################################
        public RetrieveCertificateResult RenewCertificate(string serialNumber, bool isRestricted)
        {
            // A null or empty serial number returns Error at once, without contacting the service
            // or touching the store.
            if (!String.IsNullOrEmpty(serialNumber))
            {
                try
                {
                    // Re-resolving here sends the renewal to the host that matches isRestricted.
                    // The resulting URL also stays in place for later calls on this instance.
                    InitCertificateServiceServerURL(isRestricted);
                    CertificateResponse response = SubmitRenewalRequestRequestToPortal(serialNumber, isRestricted);
                    if (response != null)
                    {
                        // AlreadyRegistered returns before any deletion, so the installed
                        // certificate is left in place.
                        if (response.AlreadyRegistered)
                        {
                            return RetrieveCertificateResult.AlreadyUsed;
                        }

                        // Certificates in the machine personal store whose subject contains the
                        // serial number are removed before the new PFX is imported. A failed or
                        // empty delete is only logged, and the import still runs.
                        if (!DeleteCertificate(serialNumber))
                        {
                            logger.Error("No certificate has been removed on renew operation " + serialNumber + " " + isRestricted);
                        }
                        // Done only when ImportPfx returns true. A false result, or a null
                        // response from the submit call, falls through to Error.
                        if (ImportPfx(response.Pfx, response.PasswordPfx))
                        {
                            return RetrieveCertificateResult.Done;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged here and turned into Error, including an
                    // ArgumentException from ImportPfx for bad PFX data or a wrong password.
                    logger.Error("Error while trying to install certificate", ex);
                }
            }
            return RetrieveCertificateResult.Error;
        }

        /// <summary>
        /// Same flow as RenewCertificate but with no serial-number check, no deletion of existing
        /// certificates, and no URL re-resolution. The request goes to whatever endpoint the last
        /// InitCertificateServiceServerURL call set.
        /// </summary>
        public RetrieveCertificateResult RetrieveNewCertificate(string serialNumber)
        {
            try
            {
                CertificateResponse response = SubmitNewCertRequestToPortal(serialNumber);
                if (response != null)
                {
                    // The service reports this serial number as already registered; nothing is
                    // imported.
                    if (response.AlreadyRegistered)
                    {
                        return RetrieveCertificateResult.AlreadyUsed;
                    }

                    if (ImportPfx(response.Pfx, response.PasswordPfx))
                    {
                        return RetrieveCertificateResult.Done;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Error while trying to install certificate", ex);
            }
            return RetrieveCertificateResult.Error;
        }

        #region CRYPTOAPI_BLOB

        // CRYPT COMMON ARGS
        [StructLayout(LayoutKind.Sequential)]
        private struct CRYPTOAPI_BLOB
        {
            /// <summary>
            /// Byte count and unmanaged pointer, the layout crypt32 expects for a data blob.
            /// ImportPfx fills pbData with memory from Marshal.AllocHGlobal.
            /// </summary>
            public UInt32 cbData;
            public IntPtr pbData;
        }

        #endregion CRYPTOAPI_BLOB
        
        // Import PFXBlob to current LOCAL MACHINE store
        public bool  ImportPfx(string pfxFilePath, string password)
        {
            
            
            // Reads the whole file into memory and hands it to the byte-array overload. The file
            // is opened for shared reading and closed when the using block ends.
            using (FileStream fs = new FileStream(pfxFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                byte[] pfxBytes = new byte[fs.Length];
                int bytesRead = 0;
                // Read may return fewer bytes than requested, so the loop advances the offset
                // until the buffer is full. For example, a 3000-byte file read in chunks of 2048
                // and 952 bytes ends after two passes.
                while (bytesRead < pfxBytes.Length)
                {
                    bytesRead += fs.Read(pfxBytes, bytesRead, pfxBytes.Length-bytesRead);
                }
                return ImportPfx(pfxBytes, password);
            }
            
        }

        /// <summary>
        /// Loads a PFX into a temporary store and walks its certificates. A certificate whose
        /// basic-constraints extension sets the CA flag goes to the machine Root store; any other
        /// certificate goes to the machine personal store. Bad data or a wrong password throws
        /// ArgumentException. An import, store-open or decode failure returns false. Otherwise it
        /// returns true, even if individual adds failed and were only logged.
        /// </summary>
        public bool ImportPfx(byte[] pfxBytes, string password)
        {
            // copy bytes to blob
            CRYPTOAPI_BLOB pfxBlob = new CRYPTOAPI_BLOB();
            
            // The blob points at an unmanaged copy of the bytes because the native PFX functions
            // cannot read a managed array directly.
            pfxBlob.cbData = (UInt32)pfxBytes.Length;
            pfxBlob.pbData = Marshal.AllocHGlobal(pfxBytes.Length);
            Marshal.Copy(pfxBytes, 0, pfxBlob.pbData, pfxBytes.Length);
            // confirm it's a valid pfx
            if (PFXIsPFXBlob(ref pfxBlob) == 0) // false=0 , TRUE=NON NUL
            {
                // PFXIsPFXBlob returns a Win32 BOOL, so zero means false and any other value means
                // true.
                throw new ArgumentException("Provided data is not a valid PFX certificate", "pfxBytes");
            }
            // confirm password is valid
            if (PFXVerifyPassword(ref pfxBlob, password, 0)==0)// false=0 , TRUE=NON NUL 
            {
                // The password is checked before import so a wrong password surfaces as an
                // ArgumentException, not as a zero store handle.
                throw new ArgumentException("Password is not valid for this PFX certificate", "password");
            }

            // import bytes into a memory store
            IntPtr ptrStore = PFXImportCertStore(ref pfxBlob, password, CRYPT_IMPORT_FLAGS.CRYPT_MACHINE_KEYSET);
            // A zero handle means the import failed; GetLastWin32Error is meaningful here because
            // the import is declared with SetLastError.
            if (ptrStore == IntPtr.Zero)
            {
                logger.Error("Unable to import PFX certificate into store. System result #" + Marshal.GetLastWin32Error());
                return false;
            }
            // open personal and root stores
            IntPtr ptrSourcePersonalStore = CertOpenStore(
                (int)CERT_STORE_PROV.CERT_STORE_PROV_SYSTEM, 0, IntPtr.Zero, 
                CERT_STORE.CERT_SYSTEM_STORE_LOCAL_MACHINE, "MY");
            // The personal store, opened as "MY", receives end-entity certificates.
            if (ptrSourcePersonalStore == IntPtr.Zero)
            {
                logger.Error("Unable to open local machine system personal store");
                return false;
            }

            // The Root store receives certificates flagged as CA.
            IntPtr ptrSourceRootStore = CertOpenStore(
              (int)CERT_STORE_PROV.CERT_STORE_PROV_SYSTEM, 0, IntPtr.Zero, 
              CERT_STORE.CERT_SYSTEM_STORE_LOCAL_MACHINE, "Root");

            if (ptrSourceRootStore == IntPtr.Zero)
            {
                logger.Error("Unable to open local machine system root store");
                return false;
            }
            
            // enumerate certs
            IntPtr pCertContext = IntPtr.Zero;
            // Passing the previous context back makes crypt32 return the next certificate in the
            // temporary store. The call returns zero after the last one, which ends the loop.
            while ((pCertContext = CertEnumCertificatesInStore(ptrStore, pCertContext)) != IntPtr.Zero)
            {
                
                // Copies the native certificate context into a managed struct, mainly to reach
                // pCertInfo.
                CERT_CONTEXT certContext = (CERT_CONTEXT)Marshal.PtrToStructure(pCertContext, typeof(CERT_CONTEXT));
                // The CERT_INFO copy supplies the extension count and array pointer needed to
                // search for basic constraints.
                CERT_INFO certInfo = (CERT_INFO)Marshal.PtrToStructure(certContext.pCertInfo, typeof(CERT_INFO));

                // check for X509_BASIC_CONSTRAINST2, indicating a CA cert that should
                // be put into the local machine store's root store rather than personal store.

                IntPtr pExtension = CertFindExtension(szX509_BASIC_CONSTRAINTS2, certInfo.cExtension, certInfo.rgExtension);
                // A zero pointer means the certificate has no basic-constraints extension, and the
                // else branch below adds it to the personal store.
                if (pExtension != IntPtr.Zero)
                {
                    // The extension value is the DER-encoded basic-constraints structure, which
                    // the next steps decode.
                    CRYPTOAPI_BLOB CRYPTOAPI_BLOB = ((CERT_EXTENSION)Marshal.PtrToStructure(pExtension, typeof(CERT_EXTENSION))).Value;
                    // Output buffer sized exactly to the decoded struct. The same size is passed
                    // by reference, and CryptDecodeObjectEx updates it to the number of bytes it
                    // wrote.
                    IntPtr ptrPathConstraints = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CERT_BASIC_CONSTRAINTS2_INFO)));
                    uint ptrPathConstraintsSize = (uint)Marshal.SizeOf(typeof(CERT_BASIC_CONSTRAINTS2_INFO));
                    // The structure type is passed as a small integer wrapped in an IntPtr, the
                    // way CryptDecodeObjectEx accepts predefined types in place of a string.
                    if (CryptDecodeObjectEx(
                        X509_ASN_ENCODING,
                        new IntPtr(X509_BASIC_CONSTRAINTS2),
                        CRYPTOAPI_BLOB.pbData,
                        CRYPTOAPI_BLOB.cbData,
                        0,
                        IntPtr.Zero,
                        ptrPathConstraints,
                        ref ptrPathConstraintsSize) == 0)
                    {
                        // A decode failure stops the whole import and returns false, even if
                        // earlier certificates from this PFX were already added.
                        logger.Error("Unable to decode certificate extension necessary to know whether it is a CA certificate or not");
                        return false;
                    }

                    CERT_BASIC_CONSTRAINTS2_INFO basicConstraints = (CERT_BASIC_CONSTRAINTS2_INFO)Marshal.PtrToStructure(ptrPathConstraints, typeof(CERT_BASIC_CONSTRAINTS2_INFO));

                    // fCA is a Win32 BOOL, so any nonzero value marks a CA. For example, an
                    // end-entity certificate whose extension says CA false decodes to zero and
                    // goes to the personal store.
                    bool bCA = !(basicConstraints.fCA == 0);
                    if (bCA)
                    {
                        // A failed add to Root is logged at error level with the system code, and
                        // the loop continues with the next certificate.
                        if (CertAddCertificateContextToStore(ptrSourceRootStore, pCertContext, CERT_STORE_ADD.CERT_STORE_ADD_NEWER, IntPtr.Zero) == 0)
                        {
                            
                            logger.Error("Unable to add a certificate to local machine system root store (it probably already exists). System result #" + Marshal.GetLastWin32Error());
                        }
                    }
                    else
                    {
                        // An end-entity certificate that carries the extension; a failed add is
                        // only a warning, as with certificates that lack the extension.
                        if (CertAddCertificateContextToStore(ptrSourcePersonalStore, pCertContext, CERT_STORE_ADD.CERT_STORE_ADD_NEWER, IntPtr.Zero) == 0)
                        {
                            logger.Warn("Unable to add a certificate to local machine system personal store (it probably already exists). System result #" + Marshal.GetLastWin32Error());
                        }
                    }
                }
                else
                if (CertAddCertificateContextToStore(ptrSourcePersonalStore, pCertContext, CERT_STORE_ADD.CERT_STORE_ADD_NEWER, IntPtr.Zero) == 0)
                {
                    // Certificates without basic constraints are treated as end-entity
                    // certificates and go to the personal store.
                    logger.Warn("Unable to add a certificate to local machine system personal store (it probably already exists). System result #" + Marshal.GetLastWin32Error());
                }
            }
            // Cleanup after all certificates are processed: the unmanaged PFX copy is freed, then
            // the temporary, Root and personal store handles are closed.
            Marshal.FreeHGlobal(pfxBlob.pbData);
            CertCloseStore(ptrStore, 0);
            CertCloseStore(ptrSourceRootStore, 0);
            CertCloseStore(ptrSourcePersonalStore, 0);
            return true;
             
        }
        //#################################################################################################################
        public bool GetNewCertificate(string serialNumber, string activationCode, out byte[] certificate)
        {
            certificate = new byte[0];
            return true;
        }

        //#################################################################################################################
        // PKCS#10 request
        public string CreatePKCS10Request(string serialNumber)
        {
            // Uses the serial number as the common name and the distinguished-name fields stored
            // at construction.
            return CreatePKCS10Request(serialNumber, m_Email, m_OrganizationUnit,
                                       m_Organization, m_Locality, m_State, m_Country, m_DomainComponents);
        }

        public string CreatePKCS10Request(string cn, string email, string organizationUnit,
                                          string organization, string locality, string state,
                                          string country, string domainComponents)
        {
            string pkcs10 = String.Empty;

            logger.Info("Create PKCS#10 request for new certificate - request for Server with CN=" + cn);

            logger.Info("PKCS#10 request = " + pkcs10);
            return pkcs10;
        }

        /// <summary>
        /// Same CreateCert call and result mapping as the single-argument overload. It returns null
        /// when the reply is neither a usable success nor already-registered.
        /// </summary>
        public CertificateResponse SubmitNewCertRequestToPortal(
            string certRequest, string serialNumber, string pwd)
        {
            CertificatesClient ccc = null;
            CertificateResponse response = null;

            try
            {   
                ccc = new CertificatesClient(
                    new Wcf.BasicHttpBinding(), new Wcf.EndpointAddress(m_CertificateServiceURL));
                CertificatesCreateCertResponse ccr = ccc.CreateCert( serialNumber);
                if (ccr.State == CertificatesServiceProxy.CertificateState.Done && ccr.Pfx != null)
                {
                    return new CertificateResponse(ccr.Pfx, ccr.PfxPassword, false);
                    
                }
                else if (ccr.State == CertificatesServiceProxy.CertificateState.AlreadyRegistered)
                {
                    return new CertificateResponse(null, String.Empty, true);
                }
                else
                {
                    logger.Error("Error #" + ccr.Error.ErrorCode + " submitting certificate requet to Web Portal: " + ccr.Error.ErrorMessage);
                }
            }
            catch (Exception we)
            {
                logger.Error("Cannot get new certificate due to - ", we);
            }
            return response;
        }

        /// <summary>
        /// Creates a fresh WCF client for each call, with a default BasicHttpBinding, against the
        /// current service URL. A Done reply with a non-null Pfx becomes a response carrying the
        /// PFX and its password. AlreadyRegistered becomes a response with a null PFX and the
        /// registered flag set. Any other reply, or an exception, is logged and gives null.
        /// </summary>
        public CertificateResponse SubmitNewCertRequestToPortal(string serialNumber)
        {         
            CertificatesClient ccc = null;

            try
            {
                ccc = new CertificatesClient(
                    new Wcf.BasicHttpBinding(), new Wcf.EndpointAddress(m_CertificateServiceURL));
                CertificatesCreateCertResponse ccr = ccc.CreateCert(serialNumber);
                // Done with a null Pfx does not count as success and falls through to the error
                // branch.
                if (ccr.State == CertificatesServiceProxy.CertificateState.Done && ccr.Pfx != null)
                {

                    return new CertificateResponse(ccr.Pfx, ccr.PfxPassword, false);

                }
                else if (ccr.State == CertificatesServiceProxy.CertificateState.AlreadyRegistered)
                {
                    // An empty password and null PFX go with the already-registered flag, because
                    // callers check that flag before importing.
                    return new CertificateResponse(null, String.Empty, true);
                }
                else
                {
                    // For any other state the service's error code and message are logged and the
                    // method returns null.
                    logger.Error("Error #" + ccr.Error.ErrorCode + " submitting certificate requet to Web Portal: " + ccr.Error.ErrorMessage);
                }
            }
            catch (Exception we)
            {
                // Connection or protocol failures are logged at error level instead of being
                // thrown, so callers only see a null result.
                logger.Error("Cannot get new certificate due to - ", we);
            }
            return null;
        }

        //#################################################################################################################
        // Certificate Renewal
        public string CreatePKCS7Request(string boxSerialNumber)
        {
            logger.Info("Creating certificate renewal request (PKCS#7 request)...");
            string pkcs7 = String.Empty;

            logger.Info("PKCS#7 renewal request = " + pkcs7);
            return pkcs7;
        }

        // renew cert for Windows XP
        private string CreatePKCS7Request_XEnroll(string serialNumber)
        {
            logger.Info("Create PKCS#7 request using XEnroll API for certificate renewal - SN = " + serialNumber);

            string pkcs7 = String.Empty;

            logger.Info("PKCS#7 request using XEnroll = " + pkcs7);
            return pkcs7;
        }

        private string CreatePKCS7Request_WinCE(string serialNumber)
        {
            logger.Info("Create PKCS#7 request using WinCE API for certificate renewal - SN = " + serialNumber);

            string pkcs7 = String.Empty;

            logger.Info("PKCS#7 request using WinCE API = " + pkcs7);
            throw new NotImplementedException("The CreatePKCS7request methos is NOT implemented under WinCE!!!");
        }

        /// <summary>
        /// Calls RenewCert with the serial number against the current service URL and maps the
        /// reply as the new-certificate submission does. Done with a PFX and AlreadyRegistered
        /// become responses; everything else, including an exception logged at fatal level, gives
        /// null.
        /// </summary>
        public CertificateResponse SubmitRenewalRequestRequestToPortal(string serialNumber, bool isRestricted)
        {
            logger.Info("Try to renew the certificate");
            CertificateResponse response = null;

            try
            {
                CertificatesClient ccc =
                    new CertificatesClient(
                        new Wcf.BasicHttpBinding(), new Wcf.EndpointAddress(m_CertificateServiceURL));
                CertificatesRenewCertResponse ccr =
                    ccc.RenewCert(serialNumber);
                // As with creation, Done counts as success only when a PFX came back.
                if (ccr.State == CertificatesServiceProxy.CertificateState.Done && ccr.Pfx != null)
                {

                    return new CertificateResponse(ccr.Pfx, ccr.PfxPassword, false);
                    
                }
                else if (ccr.State == CertificatesServiceProxy.CertificateState.AlreadyRegistered)
                {
                    return new CertificateResponse(null, String.Empty, true);
                }
                else
                {
                    // The error-branch message says "renew" so log lines tell renewal failures
                    // apart from creation failures.
                    logger.Error("Error #" + ccr.Error.ErrorCode + " submitting renew certificate requet to Web Portal: " + ccr.Error.ErrorMessage);
                }
            }
            catch (Exception we)
            {
                logger.Fatal("Cannot renew certificate due to - ", we);
            }
            return response;
        }

        //#################################################################################################################
        //verify the cert against the caller's SN
        public X509Certificate2Collection FindCertInStore(string serialNumber, bool valid)
        {
            logger.Info("Try to find in the current store certificates with the {0} name" + serialNumber);
            // Searches only the local-machine personal store.
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            X509Certificate2Collection foundCerts = new X509Certificate2Collection();

            #region WINXP
            try
            {
                store.Open(OpenFlags.ReadWrite);
                // An empty store skips the search and returns an empty collection. Otherwise two
                // filters run: a subject-name match on serialNumber, with chain validation when
                // valid is true, and then the framework's time-validity filter against the current
                // time with no second chain check.
                if (store.Certificates.Count > 0)
                {
                    // get only the valid cert and by date to filter the current expired certificate
                    foundCerts = store.Certificates.Find(X509FindType.FindBySubjectName, serialNumber, valid).Find(X509FindType.FindByTimeValid, DateTime.Now, false);
                }
                else
                {
                    logger.Warn("No certificate found in the store !!!");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not thrown; the caller gets whatever collection was
                // assigned, which is empty if the failure came before the search.
                logger.Fatal("Cannot find any certificate in the store", ex);
            }
            finally
            {
                // The store is closed in every case, including after an exception.
                store.Close();
            }
            #endregion
            return foundCerts;
        }


        /// <summary>
        /// True only when the personal store holds exactly one valid certificate whose subject
        /// contains the simple name of cert. Zero or several matches, or an empty store, give
        /// false, and exceptions propagate to the caller.
        /// </summary>
        public bool CheckCertificate(X509Certificate2 cert)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            bool result = false;
            try
            {
                store.Open(OpenFlags.ReadOnly);
                if (store.Certificates.Count > 0)
                {
                    // FindBySubjectName matches a substring, so a longer subject that contains the
                    // name also counts toward the total. The true argument keeps only certificates
                    // that pass chain validation.
                    X509Certificate2Collection foundCerts =
                        store.Certificates.Find(X509FindType.FindBySubjectName,
                                                    cert.GetNameInfo(
                                                        X509NameType.SimpleName,
                                                        false),
                                                        true);
                    result = (foundCerts.Count==1);
                }
            }
            catch (CryptographicException ce)
            {
                throw ce;
            }
            catch (SecurityException se)
            {
                throw se;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                store.Close();
            }
            return result;
        }


        public CertificateState IsCertificateValid(X509Certificate2 cert)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            // Stays NoCertificateInstalled when the store is empty, because the block below is
            // skipped.
            CertificateState result = CertificateState.NoCertificateInstalled;
            X509Certificate2Collection foundCerts = null;
            try
            {
                store.Open(OpenFlags.ReadOnly);
                if (store.Certificates.Count > 0)
                {
                    // Unlike CheckCertificate, the state below is derived from the single match's
                    // own dates, in local time.
                    foundCerts =
                        store.Certificates.Find(
                            X509FindType.FindBySubjectName,
                            cert.GetNameInfo(
                                X509NameType.SimpleName,
                                false),
                                true);

                    // Exactly one valid match is needed; zero or several falls to the else branch
                    // and reports NoCertificateInstalled.
                    if (foundCerts.Count == 1)
                    {
                        // The framework formats the dates as local-time strings, and
                        // Convert.ToDateTime parses them back under the current culture.
                        DateTime expireDate = Convert.ToDateTime(foundCerts[0].GetExpirationDateString());
                        // A start date later than now means the certificate is not yet valid,
                        // whatever its expiry date.
                        if (Convert.ToDateTime(foundCerts[0].GetEffectiveDateString()).CompareTo(DateTime.Now) > 0)
                        {
                            result = CertificateState.CertificateNotYetValid;
                        }
                        else if (expireDate.CompareTo(DateTime.Now) > 0)
                        {
                            // Start of the renewal window. For example, an expiry 4 months away
                            // gives a window start 2 months ago, which is not after now, so the
                            // state is will-expire-soon.
                            DateTime expireRenewDate = expireDate.AddMonths(-NB_MONTH_RENEW);

                            DateTime now = DateTime.Now;


                            // before  when server is about to renew its certificate
                            if (expireRenewDate.CompareTo(now) <= 0)
                            {
                                // Reached when the window start is now or earlier, so a window
                                // that begins exactly now already counts as soon.
                                result = CertificateState.CertificateWillExpireSoon;
                                logger.Warn("Certificate will expire soon");
                            }
                            else  // the certificate is valid
                            {
                                result = CertificateState.CertificateValid;
                                logger.Info("The certificate is valid");
                            }
                        }
                        else // certificate has expired
                        {
                            // The expiry date is now or earlier.
                            result = CertificateState.CertificateExpired;
                            logger.Warn("The certificate has expired!!!");
                        }
                    }
                    else
                    {
                        // Several matches also land here, not only none.
                        result = CertificateState.NoCertificateInstalled;
                        logger.Error("No matching certificate installed - cert = " + cert.Subject);
                    }
                }
            }
            catch (CryptographicException ce)
            {
                throw ce;
            }
            catch (SecurityException se)
            {
                throw se;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                store.Close();
            }
            return result;
        }

        /// <summary>
        /// Always throws NotImplementedException, so every caller, including InstallCertificate,
        /// receives that exception.
        /// </summary>
        public void InstallCertificateFromPKCS7Response(string pkcs7Response)
        {
            //this operation is not possible under WinCE!
            throw new NotImplementedException("The certificate can't be installed on WinCE platform");
        }

        // Called when the box has to install the certificate it retrieved before
        public void InstallCertificate(string cert)
        {
            // The Root store is written to; the intermediate certification-authority store is only
            // read.
            X509Store storeRoot= new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            X509Store storeCaRoot =
                new X509Store(StoreName.CertificateAuthority, StoreLocation.LocalMachine);
            logger.Info
                ("Install certificate from Web portal response and move Root certificate");
            
            try
            {
                InstallCertificateFromPKCS7Response(cert);
                storeCaRoot.Open(OpenFlags.ReadOnly);
                storeRoot.Open(OpenFlags.ReadWrite);
                X509Certificate2Collection collection =
                    storeCaRoot.Certificates.Find(X509FindType.FindBySubjectName, "brarorenCAP", false);
                // Copies the subject match into Root only when exactly one is found; zero or
                // several matches are only logged.
                if ((collection.Count > 0) && (collection.Count < 2))
                {
                    storeRoot.Add(collection[0]);
                    logger.Warn("Certificate store is NOT EMPTY, the current certificate will be added...");
                }
                else
                {
                    logger.Warn("Certificate store does NOT contains the root authority certificate !!!");
                }
            }
            catch (CryptographicException ce)
            {
                // Each exception type is logged at fatal level and then rethrown to the caller.
                logger.Fatal("Cannot install the certificate due to crypto problem ", ce);
                throw ce;
            }
            catch (SecurityException se)
            {
                logger.Fatal("Cannot install the certificate due to security problem ", se);
                throw se;
            }
            catch (Exception e)
            {
                logger.Fatal("Cannot install the certificate", e);
                throw e;
            }
            finally
            {

                // Both stores are closed in finally, whether the method returns or throws.
                storeCaRoot.Close();
                storeRoot.Close();
            }
        }
        #region Api For Braroren all cert's management

        /// <summary>
        /// Searches the personal store for subjects containing subjectNameCondition. Without a
        /// date, validityCondition turns on the framework's chain validation. With a date, chain
        /// validation is off and each match's validity period is tested against that date instead.
        /// IsValid is true if any match qualifies. StartDate and EndDate keep the last match
        /// examined, which need not be the qualifying one. Any exception gives IsValid false.
        /// </summary>
        private CertificateValidityInformation IsCertificateConsistentWithConditions(
            string subjectNameCondition, bool validityCondition, DateTime? when)
        {
            X509Store certStore = null;
            
            CertificateValidityInformation isCertificateInstalledResult = new CertificateValidityInformation();
            try
            {

                certStore = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                certStore.Open(OpenFlags.ReadOnly);

                // validOnly is true only when validity is requested and no date is given, so the
                // date-based path also accepts certificates whose chain does not validate.
                X509Certificate2Collection foundCerts =
                    certStore.Certificates.Find(X509FindType.FindBySubjectName, subjectNameCondition, (validityCondition && (!when.HasValue)));

                if (foundCerts.Count < 1)
                {
                    // No matching subject gives IsValid false; StartDate and EndDate stay at
                    // whatever the new result object starts with.
                    isCertificateInstalledResult.IsValid = false;
                }
                else
                {
                    for (int i = 0; i < foundCerts.Count; i++)
                    {
                        // Only the date-based path reads dates. In the other cases a single match
                        // is enough to set IsValid.
                        if (validityCondition && when.HasValue)
                        {
                            isCertificateInstalledResult.StartDate = Convert.ToDateTime(foundCerts[i].GetEffectiveDateString());
                            isCertificateInstalledResult.EndDate = Convert.ToDateTime(foundCerts[i].GetExpirationDateString());
                            // Both bounds are strict. For example, a certificate that becomes
                            // effective exactly at when is not counted, and neither is one that
                            // expires exactly at when.
                            if (isCertificateInstalledResult.StartDate < when)
                            {
                                if (isCertificateInstalledResult.EndDate > when)
                                {
                                    isCertificateInstalledResult.IsValid = true;
                                }
                            }
                        }
                        else
                        {
                            isCertificateInstalledResult.IsValid = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Unable to check whether there is an installed certificate", ex);
                // A failure while opening or searching the store is reported as invalid, not
                // thrown.
                isCertificateInstalledResult.IsValid = false;
            }
            finally
            {
                if (certStore != null)
                {
                    certStore.Close();
                }
            }
            return isCertificateInstalledResult;
        }

        /// <summary>
        /// Counts personal-store certificates whose subject contains the condition, with chain
        /// validation when validityCondition is true.
        /// </summary>
        public static int GetCertificateNumber(string subjectNameCondition, bool validityCondition)
        {
            X509Store certStore = null;

            try
            {

                certStore = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                certStore.Open(OpenFlags.ReadOnly);

                X509Certificate2Collection foundCerts =
                    certStore.Certificates.Find(X509FindType.FindBySubjectName, subjectNameCondition, validityCondition);

                return foundCerts.Count;
            }
            catch (Exception ex)
            {
                logger.Error("Unable to check whether there is an installed certificate", ex);
            }
            finally
            {
                if (certStore != null)
                {
                    certStore.Close();
                }
            }
            // int.MinValue marks a failure, so callers can tell an error apart from a count of
            // zero.
            return int.MinValue;
        }

        public CertificateValidityInformation IsCertificateInstalled(string subjectName)
        {
            // Installed means at least one subject match, with no date or chain check.
            return IsCertificateConsistentWithConditions(subjectName, false, null);
        }

        public CertificateValidityInformation IsCertificateValid(string subjectName)
        {
            // Valid means at least one subject match that passes the framework's chain validation.
            return IsCertificateConsistentWithConditions(subjectName, true, null);
        }

        public CertificateValidityInformation IsCertificateValid(string subjectName, DateTime when)
        {
            // Valid at the given date means a match whose validity period strictly contains that
            // date; no chain validation is done.
            return IsCertificateConsistentWithConditions(subjectName, true, when);
        }

        /// <summary>
        /// Opens the caller-chosen system store and deletes every certificate whose subject
        /// contains the substring. It returns how many deletions succeeded, or -1 if the store
        /// cannot be opened. The storeLocation parameter hides the class constant of the same name
        /// inside this method.
        /// </summary>
        public int RemoveCertificateFromStore(CERT_STORE storeLocation, string store, string subjectNameSubstring)
        {
            IntPtr storePtr = CertOpenStore(
                    (int)CERT_STORE_PROV.CERT_STORE_PROV_SYSTEM, 0, IntPtr.Zero,
                    storeLocation, store);

            if (storePtr == IntPtr.Zero)
            {
                logger.Error("Unable to open store " + store + " in location " + storeLocation + " to remove certificate(s)");
                return -1;
            }

            IntPtr pCertContext = IntPtr.Zero;

            int removedCertificates = 0;

            List<IntPtr> contextPointers = new List<IntPtr>();

            // Passing the previous context continues the search from that certificate. The find
            // call is declared without a CharSet, so the string marshals as ANSI, matching the
            // ANSI subject-string find type.
            while ((pCertContext = CertFindCertificateInStore(storePtr, X509_ASN_ENCODING, 0, CERT_FIND.CERT_FIND_SUBJECT_STR_A, subjectNameSubstring, pCertContext)) != IntPtr.Zero)
            {
                // Each match is duplicated so it stays usable after the next find call has
                // consumed the previous context.
                contextPointers.Add(CertDuplicateCertificateContext(pCertContext));
            }

            // Deletion starts only after enumeration is complete, so removing certificates cannot
            // disturb the search. Only successful deletions are counted; each failure is logged
            // with the system code.
            contextPointers.ForEach(ptr => { if (CertDeleteCertificateFromStore(ptr) == 0) { logger.Error("Unable to delete a certificate from store " + store + " in location " + storeLocation + ". System result #" + Marshal.GetLastWin32Error()); } else { removedCertificates++; } });


            // The store is closed before the count of successful deletions is returned.
            CertCloseStore(storePtr, 0);
            return removedCertificates;
        }


        #endregion
        #region Native structures

        /// <summary>
        /// Comparison kinds. Shifted left by 16 bits, these numbers form the high half of the
        /// CERT_FIND values below; for example, 7 becomes 0x70000.
        /// </summary>
        private enum CERT_COMPARE : uint
        {


            CERT_COMPARE_ANY = 0,         // Any certificate
            CERT_COMPARE_SHA1_HASH = 1,         // pvPara points to CRYPT_HASH_BLOB
            CERT_COMPARE_NAME = 2,         // pvPara first points to a CERT_NAME_BLOB
            // followed by an optional DWORD containing
            // any set CERT_INFOR_*_FLAG
            CERT_COMPARE_ATTR = 3,         // pvPara points to CERT_RDN
            CERT_COMPARE_MD5_HASH = 4,         // pvPara points to CRYPT_HASH_BLOB
            CERT_COMPARE_PROPERTY = 5,         // pvPara points to CERT_RDN
            CERT_COMPARE_PUBLIC_KEY = 6,         // pvPara points to PUBLIC_KEY_INFO
            CERT_COMPARE_HASH = CERT_COMPARE_SHA1_HASH,
            CERT_COMPARE_NAME_STR_A = 7,           // pvPara points to query search string
            CERT_COMPARE_NAME_STR_W = 8,           // pvPara points to query search string
            CERT_COMPARE_KEY_SPEC = 9,           // pvPara points to a CERT_KEY_SPEC_PROP_ID
            CERT_COMPARE_ENHKEY_USAGE = 10,          // pvPara points to a CERT_ENHKEY_USAGE
            CERT_COMPARE_CTL_USAGE = CERT_COMPARE_ENHKEY_USAGE,
            CERT_COMPARE_SUBJECT_CERT = 11,          // pvPara points to a CERT_INFO that only has
            // Issuer and SerialNumber set
            CERT_COMPARE_ISSUER_OF = 12,          // pvPara points to a CERT_CONTEXT of a subject
            // certificate
            CERT_COMPARE_EXISTING = 13,          // pvPara points to a CERT_CONTEXT
            CERT_COMPARE_SIGNATURE_HASH = 14,          // pvPara points to a CRYPT_HASH_BLOB
            CERT_COMPARE_KEY_IDENTIFIER = 15,          // pvPara points to CERT_KEY_CONTEXT.
            // Next followed by an
            // optional DWORD.
            CERT_COMPARE_CERT_ID = 16,          // pvPara points to CERT_ID.
            CERT_COMPARE_CROSS_CERT_DIST_POINTS = 17,          // pvPara points to a CERT_INFO that only has
            // the CRL DistPoints.  Used for cross cert URLs
            CERT_COMPARE_PUBKEY_MD5_HASH = 18,          // pvPara points to a CRYPT_HASH_BLOB
        }



        /// <summary>
        /// Mirrors the native certificate context field by field. ImportPfx reads pCertInfo from
        /// it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct CERT_CONTEXT
        {
            public UInt32 dwCertEncodingType;
            public IntPtr pbCertEncoded;
            public UInt32 cbCertEncoded;
            public IntPtr pCertInfo;
            public IntPtr hCertStore;
        }

        /// <summary>
        /// Native extension record. Value holds the encoded extension that ImportPfx decodes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct CERT_EXTENSION
        {
            public IntPtr pszObjId; // LPSTR
            public int fCritical;// BOOL
            public CRYPTOAPI_BLOB Value;
        }

        /// <summary>
        /// C# structs default to sequential layout, so these fields match the native structure in
        /// order. Only fCA is read.
        /// </summary>
        struct CERT_BASIC_CONSTRAINTS2_INFO
        {
            public int fCA;
            public int fPathLenConstraint;
            public UInt32 dwPathLenConstraint;
        }

        /// <summary>
        /// Each value puts a comparison kind in the high 16 bits and an info flag in the low bits.
        /// For example, the ANSI subject-string search is (7 &lt;&lt; 16) | 7 = 0x70007, and the
        /// ANSI issuer-string search is (7 &lt;&lt; 16) | 4 = 0x70004.
        /// </summary>
        private enum CERT_FIND : uint
        {
            CERT_FIND_ANY = 0,
            CERT_FIND_SHA1_HASH = 0x1000, // pvFindPara points to CRYPT_HASH_BLOB
            CERT_FIND_MD5_HASH = (4 << 16), // pvFindPara points to CRYPT_HASH_BLOB
            CERT_FIND_SIGNATURE_HASH = (14 << 16), // pvFindPara points to CRYPT_HASH_BLOB
            CERT_FIND_KEY_IDENTIFIER = (15 << 16), // pvFindPara points to CRYPT_HASH_BLOB
            CERT_FIND_HASH = CERT_FIND_SHA1_HASH,
            CERT_FIND_PROPERTY = (5 << 16),
            CERT_FIND_PUBLIC_KEY = (6 << 16),
            /// <summary>
            /// Searches for the specified X500 distinguished name or simple name string.
            /// </summary>
            CERT_FIND_SUBJECT_NAME = (2 << 16) | CERT_INFO_SUBJECT_FLAG,
            CERT_FIND_SUBJECT_ATTR = (3 << 16) | CERT_INFO_SUBJECT_FLAG,
            CERT_FIND_ISSUER_NAME = (2 << 16) | CERT_INFO_ISSUER_FLAG,
            CERT_FIND_ISSUER_ATTR = (3 << 16) | CERT_INFO_ISSUER_FLAG,

            /// <summary>
            /// ANSI subject-string search, used by DeleteCertificate and RemoveCertificateFromStore
            /// to find subjects containing a given text.
            /// </summary>
            CERT_FIND_SUBJECT_STR_A = (7 << 16) | CERT_INFO_SUBJECT_FLAG,
            
            CERT_FIND_SUBJECT_STR_W = (8 << 16) | CERT_INFO_SUBJECT_FLAG,
            CERT_FIND_SUBJECT_STR = CERT_FIND_SUBJECT_STR_W,

            /// <summary>
            /// ANSI issuer-string search, used when DeleteCertificate removes by issuer.
            /// </summary>
            CERT_FIND_ISSUER_STR_A = (7 << 16) | CERT_INFO_ISSUER_FLAG,

            CERT_FIND_ISSUER_STR_W = (8 << 16) | CERT_INFO_ISSUER_FLAG,
            CERT_FIND_ISSUER_STR = CERT_FIND_ISSUER_STR_W,
            CERT_FIND_KEY_SPEC = (9 << 16),
            CERT_FIND_ENHKEY_USAGE = (10 << 16),
            CERT_FIND_CTL_USAGE = CERT_FIND_ENHKEY_USAGE,
            CERT_FIND_SUBJECT_CERT = (11 << 16),
            CERT_FIND_ISSUER_OF = (12 << 16),
            CERT_FIND_EXISTING = (13 << 16),
            CERT_FIND_CERT_ID = (16 << 16),
            CERT_FIND_CROSS_CERT_DIST_POINTS = (17 << 16),
            CERT_FIND_PUBKEY_MD5_HASH = (18 << 16)
        }
        #region CONST
        /// <summary>
        /// Low-bit info flags, combined with the shifted comparison kinds in CERT_FIND above.
        /// </summary>
        const UInt32 CERT_INFO_SUBJECT_FLAG = 7; // CERT_INFO_SUBJECT_FLAG | CERT_INFO_SUBJECT_UBJECT_NAME_FLAG
        const UInt32 CERT_INFO_ISSUER_FLAG = 4; // CERT_INFO_ISSUER_FLAG | CERT_INFO_ISSUER_UBJECT_NAME_FLAG


        /// <summary>
        /// Property id that DeleteCertificate passes to CertGetCertificateContextProperty to read
        /// the certificate's key-provider information.
        /// </summary>
        const int CERT_KEY_PROV_INFO_PROP_ID = 2;

        /// <summary>
        /// Native certificate-info record in field order. NotBefore and NotAfter are 64-bit to
        /// match the native file-time size. ImportPfx reads only cExtension and rgExtension.
        /// </summary>
        struct CERT_INFO
        {
            public UInt32 dwVersion;
            public CRYPTOAPI_BLOB SerialNumber;
            public CRYPT_ALGORITHM_IDENTIFIER SignatureAlgorithm;
            public CRYPTOAPI_BLOB Issuer;
            public Int64 NotBefore;
            public Int64 NotAfter;
            public CRYPTOAPI_BLOB Subject;
            public CERT_PUBLIC_KEY_INFO SubjectPublicKeyInfo;
            public CRYPT_BIT_BLOB IssuerUniqueId;
            public CRYPT_BIT_BLOB SubjectUniqueId;
            public UInt32 cExtension;
            public IntPtr rgExtension; // PCERT_EXTENSION 
        }

        struct CERT_PUBLIC_KEY_INFO
        {
            public CRYPT_ALGORITHM_IDENTIFIER Algorithm;
            public CRYPT_BIT_BLOB PublicKey;
        }

        struct CRYPT_ALGORITHM_IDENTIFIER
        {
            public IntPtr pszObjId; // LPSTR
            public CRYPTOAPI_BLOB Parameters;
        }

        struct CRYPT_BIT_BLOB
        {
            public UInt32 cbData;
            public IntPtr pbData; // BYTE*
            public UInt32 cUnusedBits;
        }
        #endregion CONST

        /// <summary>
        /// Key-provider record read by DeleteCertificate. PtrToStructure copies the two wide
        /// strings into managed strings, which is why the native buffer can be freed right after
        /// conversion.
        /// </summary>
        public struct CRYPT_KEY_PROV_INFO
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string ContainerName; // The name of the key container. For a smart card CSP, the string is the card name.
            [MarshalAs(UnmanagedType.LPWStr)]
            public string ProvName; // The name of the CSP to use to perform the cryptographic operations on the key.
            public UInt32 ProvType; // The type of provider to use for the cryptographic operations.
            public UInt32 Flags;// Flags for the token acquisition.
            public UInt32 ProvParam; //The number of elements in an array of CRYPT_KEY_PROV_PARAM structures.
            public IntPtr rgProvParam;// The parameters passed to the CSP during initialization.
            public UInt32 KeySpec; // The key specification to use.
        }

        #endregion Native structures

        /// <summary>
        /// Removes personal-store certificates whose subject contains the given name.
        /// </summary>
        public static bool DeleteCertificate(string certificateName)
        {
            return DeleteCertificate(certificateName, false);
        }

        
        /// <summary>
        /// Removes personal-store certificates whose issuer contains the fixed issuer string.
        /// </summary>
        public static bool DeleteCertificateByIssuer()
        {
            return DeleteCertificate(CERTIFICATE_ISSUER, true);
        }
        /// <summary>
        /// Repeatedly finds the first matching certificate in the machine personal store and
        /// deletes it, together with its private-key container when one can be identified. The loop
        /// ends when nothing matches or a deletion fails. It returns true if at least one
        /// certificate was deleted.
        /// </summary>
        private static bool DeleteCertificate(string attributeName, bool removeByIssuer)
        {
            bool ret = false;
            // A null or empty search text returns false without opening the store.
            if (!String.IsNullOrEmpty(attributeName))
            {
                
                
                IntPtr storePtr = CertOpenStore(
                    (int)CERT_STORE_PROV.CERT_STORE_PROV_SYSTEM, 0, IntPtr.Zero,
                    CERT_STORE.CERT_SYSTEM_STORE_LOCAL_MACHINE, "My");

                if (storePtr == IntPtr.Zero)
                {
                    logger.Error("Unable to open local machine My store");
                    return false;
                }
                IntPtr pCertContext = IntPtr.Zero;
                // Each pass deletes at most one certificate and then searches again.
                do
                {
                    // Resetting to zero makes every search start from the beginning of the store,
                    // so no pass continues from a certificate that was just deleted.
                    pCertContext = IntPtr.Zero;

                    // The ternary picks the issuer or subject ANSI-string find type; the casts
                    // leave the value unchanged.
                    pCertContext = CertFindCertificateInStore(storePtr, X509_ASN_ENCODING, 0, (CERT_FIND)((uint)(removeByIssuer ? CERT_FIND.CERT_FIND_ISSUER_STR_A : CERT_FIND.CERT_FIND_SUBJECT_STR_A)), attributeName, pCertContext);
                    
                    if (pCertContext != IntPtr.Zero)
                    {
                        CspParameters key = null;
                        try
                        {
                            uint ptrCertContext = 0;
                            IntPtr ptrData = IntPtr.Zero;
                            // First call with a null buffer returns the required size; the second
                            // call fills a buffer of exactly that size.
                            if (CertGetCertificateContextProperty(pCertContext, CERT_KEY_PROV_INFO_PROP_ID, IntPtr.Zero, ref ptrCertContext))
                            {
                                ptrData = Marshal.AllocHGlobal((int)ptrCertContext);
                                if (CertGetCertificateContextProperty(pCertContext, CERT_KEY_PROV_INFO_PROP_ID, ptrData, ref ptrCertContext))
                                {
                                    CRYPT_KEY_PROV_INFO containerElt = (CRYPT_KEY_PROV_INFO)Marshal.PtrToStructure(ptrData, typeof(CRYPT_KEY_PROV_INFO));
                                    // The buffer is freed here only after its strings were copied
                                    // into managed strings.
                                    Marshal.FreeHGlobal(ptrData);
                                    if (logger.IsInfoEnabled)
                                    {
                                        logger.Info("Remove Key container ContainerName : " + containerElt.ContainerName + " ProviderName : " + containerElt.ProvName + " ProviderType " + containerElt.ProvType);
                                    }
                                    // Identifies the key container by name, provider and provider
                                    // type, so it can be opened and removed after the certificate
                                    // is deleted.
                                    key = new CspParameters();
                                    key.KeyContainerName = containerElt.ContainerName;
                                    key.ProviderName = containerElt.ProvName;
                                    key.ProviderType = (int)containerElt.ProvType;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failing to read the key information is only logged; the certificate
                            // is still deleted, and its key container is left in place.
                            logger.Error("Error while trying to remove Private Key Container", ex);
                        }
                        
                        // Success is tested as exactly 1, the usual TRUE value of a Win32 BOOL.
                        if (CertDeleteCertificateFromStore(pCertContext) == 1)
                        {
                            if (key != null)
                            {
                                // Opening the container with PersistKeyInCsp set to false and then
                                // calling Clear removes the key container from the provider.
                                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(key);
                                rsa.PersistKeyInCsp = false;
                                rsa.Clear();   
                            }
                            // Stays true once any deletion succeeded, even if a later one fails.
                            ret = true;
                        }
                        else
                        {
                            logger.Error("Unable to remove certificate from store " + attributeName + " remove by issuer " + removeByIssuer);
                            // Stops at the first failure; searching again from the start would
                            // return the same certificate and repeat the failure indefinitely.
                            break;

                        }
                    }
                    else if(logger.IsInfoEnabled)
                    {
                        // Also logged on the normal end of the loop after all matches were
                        // deleted, because the final search finds nothing.
                        logger.Info("Unable to find certificate in store " + attributeName + " remove by issuer " + removeByIssuer);
                    }
                }
                while (pCertContext!= IntPtr.Zero);
            }
            return ret;
        }

        private string ReadFileToBase64String()
        {
            FileStream tempFile = new FileStream(
            m_CertificateSubjectName, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] contents = new byte[tempFile.Length];
            tempFile.Read(contents, 0, contents.Length);
            tempFile.Close();
            tempFile.Dispose();
            return Convert.ToBase64String(contents);
        }
        
        /// <summary>
        /// Asks the service for the state of the given serial number at the current endpoint. Any
        /// exception is logged and returns null, so callers must handle null.
        /// </summary>
        internal CertificatesStateResponse GetCertificateState(string serialNumber)
        {
            CertificatesStateResponse foundState = null;
            logger.Info("Try to get the certificate state");
            try
            {
                // A new client with a default BasicHttpBinding is created for each call, as in the
                // submit methods.
                CertificatesClient ccc = new CertificatesClient(new Wcf.BasicHttpBinding(), new Wcf.EndpointAddress(m_CertificateServiceURL));
                foundState = ccc.GetCertificateState(serialNumber);
            }
            catch (Exception we)
            {
                logger.Error("Cannot get certificate state due to - ", we);

            }

            return foundState;
        }


    }
}
