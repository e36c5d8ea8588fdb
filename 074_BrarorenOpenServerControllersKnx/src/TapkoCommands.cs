/*
 * Holds the short command and reply strings of the KNX driver as named string constants, so that
 * callers can build or compare messages by name instead of by literal. The members share no state
 * and need no call order. Because each member is const, its value is copied into every caller at
 * compile time, so a changed value reaches other assemblies only after they are rebuilt.
 */
namespace Braroren.Open.Server.Controllers.KnxTapkoDriver
{
    /// <summary>
    /// The entire set of TAPKO command strings as defined in [Newron09].
    /// </summary>
    public static class TapkoCommands
    {
        /// <summary>
        /// EMPTY, ERROR and OK do not follow the usual three-lowercase-letter form, and neither
        /// does RESTART, which has two letters; ERROR also starts with an exclamation mark, so a
        /// parser that expects a fixed three-character code would not match them.
        /// </summary>
        public const string EMPTY = "";
        public const string ADDGROUPADDRESS = "oga";
        public const string COMMUNICATIONOBJECTUPDATEFLAG = "oui";
        public const string DELETEGROUPADDRESS = "ogd";
        public const string DEVICETRANSPARENTSET = "dts";
        public const string ERROR = "!error";
        public const string GETDEVICESTATE = "dsg";
        public const string GETGROUPADDRESSES = "ogg";
        public const string GETINTERFACEOBJECTDATA = "idg";
        public const string GETOBJECTCONFIGURATION = "ocg";
        public const string GETOBJECTDATA_RAW = "odg";
        public const string GETOBJECTVALUE = "ovg";
        /// <summary>
        /// Get and set pairs differ only in their last letter, g for get and s for set, as dag/das,
        /// dpg/dps, ocg/ocs and ovg/ovs show.
        /// </summary>
        public const string GETPHYSICALADDRESS = "dag";
        public const string GETPROGRAMMODE = "dpg";
        public const string GETRAMFLAGS = "ofg";
        public const string GETTIMEOUTFLAGALL = "gtg";
        public const string GETUPDATEFLAGALL = "gug";
        public const string GETVALUECHANGEDFLAGALL = "gcg";
        public const string GETVERSION = "dvg";
        public const string GLOBALUPDATEFLAG = "gui";
        public const string OK = "ok";
        public const string ParameterDataGet = "pdg";
        public const string RESET = "gci";
        public const string RESTART = "dr";
        public const string SENDGROUPTELEGRAM = "odt";
        public const string SENDGROUPREADTELEGRAM = "odr";
        public const string SETEVENTGENERATION = "dus";
        public const string SETINTERFACEOBJECTDATA = "ids";
        public const string SETOBJECTCONFIGURATION = "ocs";
        public const string SETOBJECTDATA_RAW = "ods";
        public const string SETOBJECTVALUE = "ovs";
        public const string SETPHYSICALADDRESS = "das";
        public const string SETPROGRAMMODE = "dps";
        public const string SETSENDINGGROUPADDRESS = "ogs";
        /// <summary>
        /// The transparent codes share one pattern. They start with t, then d, r or e for data,
        /// read or response, then c, i, n or s for confirmation, indication, negative confirmation
        /// or send, so tdn is a negative data confirmation.
        /// </summary>
        public const string TRANSPARENTDATACONFIRMATION = "tdc";
        public const string TRANSPARENTDATAINDICATION = "tdi";
        public const string TRANSPARENTDATANEGATIVECONFIRMATION = "tdn";
        public const string TRANSPARENTDATASEND = "tds";
        public const string TRANSPARENTREADCONFIRMATION = "trc";
        public const string TRANSPARENTREADINDICATION = "tri";
        public const string TRANSPARENTREADNEGATIVECONFIRMATION = "trn";
        public const string TRANSPARENTREADSEND = "trs";
        public const string TRANSPARENTRESPONSECONFIRMATION = "tec";
        public const string TRANSPARENTRESPONSEINDICATION = "tei";
        public const string TRANSPARENTRESPONSENEGATIVECONFIRMATION = "ten";
        public const string TRANSPARENTRESPONSESEND = "tes";
    }
}
