/*
 * Holds the integrator's configuration as a flat set of mutable values. Each property reads and
 * writes its own private field with no validation, conversion or side effect. Nothing here loads,
 * saves or derives a value, so whatever code fills an instance decides what each property holds.
 * There is no constructor, so unset properties stay null, or false for isServer. Related settings
 * live in separate fields, so changing one never updates another.
 */
namespace integradorcoreterminal
{
    /// <summary>
    /// Internal and sealed, so it is reachable only inside this assembly and cannot be subclassed.
    /// Every holder of a reference to an instance sees the same values, and a set made through one
    /// reference is read by all the others.
    /// </summary>
    internal sealed class IntegradorSettings
    {
        /// <summary>
        /// Backing fields for the properties below. Only _isServer is not a string, so ports, retry
        /// counts, timeouts, SSL and proxy switches and certificate dates are all kept as text that
        /// each reader must parse.
        /// </summary>
        private string _ie;
        private string _cnpj;
        private string _cnpjSH;
        private string _hashSH;
        private bool _isServer;
        private string _nomeAC;
        private string _smtpSsl;
        private string _smtpPort;
        private string _danfeFolder;
        private string _logFolder;
        private string _softwhInfo;
        private string _senderPass;
        private string _senderUser;
        private string _acFilePath;
        private string _inputFolder;
        private string _chaveAcesso;
        private string _printerName;
        private string _senderEmail;
        private string _smtpProvider;
        private string _merchantInfo;
        private string _outputFolder;
        private string _logFolderPath;
        private string _danfeFolderPath;
        private string _smtpProxyPort;
        private string _smtpProxyUses;
        private string _printerReceipt;
        private string _configAmbiente;
        private string _configAuthTries;
        private string _fileInputFolder;
        private string _componentsInUse;
        private string _inputFolderPath;
        private string _smtpProxyAddress;
        private string _printerLogoMarca;
        private string _outputFolderPath;
        private string _certificateFolder;
        private string _certificateDateEnd;
        private string _printerOrientation;
        private string _configTypeEmission;
        private string _certificatePassword;
        private string _certificateDateStart;
        private string _integradorFolderPath;
        private string _configAuthTimeOutConn;
        private string _smtpidentifyAuthEmail;
        private string _configAuthIntervalBetTries;
        private string _configAuthTimeOutWaitSefaz;
        private string _inputFolderTerminal;
        private string _outputFolderTerminal;
        private string _caminhoACTerminal;
        private string _nomeACTerminal;
        private string _ipServidot;

        public string ie
        {
            get { return this._ie; }
            set { this._ie = value; }
        }

        public string cnpj
        {
            get { return this._cnpj; }
            set { this._cnpj = value; }
        }

        public string cnpjSH
        {
            get { return this._cnpjSH; }
            set { this._cnpjSH = value; }
        }

        public string hashSH
        {
            get { return this._hashSH; }
            set { this._hashSH = value; }
        }

        /// <summary>
        /// The only bool setting, false until assigned. MerchantSystems keeps its isServer as a
        /// string, so copying the value between the two needs an explicit conversion in each
        /// direction, such as bool.Parse one way and ToString the other.
        /// </summary>
        public bool isServer
        {
            get { return this._isServer; }
            set { this._isServer = value; }
        }

        public string nomeAC
        {
            get { return this._nomeAC; }
            set { this._nomeAC = value; }
        }

        public string smtpSsl
        {
            get { return this._smtpSsl; }
            set { this._smtpSsl = value; }
        }

        /// <summary>
        /// The setter accepts any text, including null or non-numeric values. A reader must parse
        /// it, for example "587" becomes 587 through int.Parse, and must handle a failed parse
        /// itself.
        /// </summary>
        public string smtpPort
        {
            get { return this._smtpPort; }
            set { this._smtpPort = value; }
        }

        /// <summary>
        /// Separate from danfeFolderPath. Setting one leaves the other unchanged, so code that
        /// relies on both has to assign both.
        /// </summary>
        public string danfeFolder
        {
            get { return this._danfeFolder; }
            set { this._danfeFolder = value; }
        }

        /// <summary>
        /// Separate from logFolderPath in the same way. Neither property is derived from the other.
        /// </summary>
        public string logFolder
        {
            get { return this._logFolder; }
            set { this._logFolder = value; }
        }

        public string softwhInfo
        {
            get { return this._softwhInfo; }
            set { this._softwhInfo = value; }
        }

        public string senderPass
        {
            get { return this._senderPass; }
            set { this._senderPass = value; }
        }

        public string senderUser
        {
            get { return this._senderUser; }
            set { this._senderUser = value; }
        }

        public string ACFilePath
        {
            get { return this._acFilePath; }
            set { this._acFilePath = value; }
        }

        /// <summary>
        /// Independent of inputFolderPath, fileInputFolder and inputFolderTerminal. Four fields
        /// hold input-folder text and none of them is computed from another.
        /// </summary>
        public string inputFolder
        {
            get { return this._inputFolder; }
            set { this._inputFolder = value; }
        }

        public string chaveAcesso
        {
            get { return this._chaveAcesso; }
            set { this._chaveAcesso = value; }
        }

        public string printerName
        {
            get { return this._printerName; }
            set { this._printerName = value; }
        }

        public string senderEmail
        {
            get { return this._senderEmail; }
            set { this._senderEmail = value; }
        }

        public string smtpProvider
        {
            get { return this._smtpProvider; }
            set { this._smtpProvider = value; }
        }

        public string merchantInfo
        {
            get { return this._merchantInfo; }
            set { this._merchantInfo = value; }
        }

        public string outputFolder
        {
            get { return this._outputFolder; }
            set { this._outputFolder = value; }
        }

        public string logFolderPath
        {
            get { return this._logFolderPath; }
            set { this._logFolderPath = value; }
        }

        public string danfeFolderPath
        {
            get { return this._danfeFolderPath; }
            set { this._danfeFolderPath = value; }
        }

        public string smtpProxyPort
        {
            get { return this._smtpProxyPort; }
            set { this._smtpProxyPort = value; }
        }

        /// <summary>
        /// Stored as text rather than bool, so the reader decides which strings count as on. The
        /// setter does not normalise values such as "True" versus "true".
        /// </summary>
        public string smtpProxyUses
        {
            get { return this._smtpProxyUses; }
            set { this._smtpProxyUses = value; }
        }

        public string printerReceipt
        {
            get { return this._printerReceipt; }
            set { this._printerReceipt = value; }
        }

        public string configAmbiente
        {
            get { return this._configAmbiente; }
            set { this._configAmbiente = value; }
        }

        /// <summary>
        /// A count kept as a string. A loop that uses it must first convert it, for example "3"
        /// becomes 3, and must pick a fallback when the value is null or not a number.
        /// </summary>
        public string configAuthTries
        {
            get { return this._configAuthTries; }
            set { this._configAuthTries = value; }
        }

        public string fileInputFolder
        {
            get { return this._fileInputFolder; }
            set { this._fileInputFolder = value; }
        }

        /// <summary>
        /// Has the same name as MerchantSystems.ComponentsInUse, so code that maps properties by
        /// name pairs the two automatically.
        /// </summary>
        public string ComponentsInUse
        {
            get { return this._componentsInUse; }
            set { this._componentsInUse = value; }
        }

        public string inputFolderPath
        {
            get { return this._inputFolderPath; }
            set { this._inputFolderPath = value; }
        }

        public string smtpProxyAddress
        {
            get { return this._smtpProxyAddress; }
            set { this._smtpProxyAddress = value; }
        }

        public string PrinterLogoMarca
        {
            get { return this._printerLogoMarca; }
            set { this._printerLogoMarca = value; }
        }

        public string outputFolderPath
        {
            get { return this._outputFolderPath; }
            set { this._outputFolderPath = value; }
        }

        public string certificateFolder
        {
            get { return this._certificateFolder; }
            set { this._certificateFolder = value; }
        }

        /// <summary>
        /// Kept as text, not DateTime. Comparing it with certificateDateStart or with the current
        /// date needs parsing first. Plain string order matches date order only for year-first
        /// formats, for example "2024-01-31" sorts before "2024-02-01", but "31/01/2024" sorts
        /// after "01/02/2024".
        /// </summary>
        public string certificateDateEnd
        {
            get { return this._certificateDateEnd; }
            set { this._certificateDateEnd = value; }
        }

        public string printerOrientation
        {
            get { return this._printerOrientation; }
            set { this._printerOrientation = value; }
        }

        public string configTypeEmission
        {
            get { return this._configTypeEmission; }
            set { this._configTypeEmission = value; }
        }

        /// <summary>
        /// The getter returns exactly what was set, with no masking or transformation.
        /// </summary>
        public string certificatePassword
        {
            get { return this._certificatePassword; }
            set { this._certificatePassword = value; }
        }

        public string certificateDateStart
        {
            get { return this._certificateDateStart; }
            set { this._certificateDateStart = value; }
        }

        public string integradorFolderPath
        {
            get { return this._integradorFolderPath; }
            set { this._integradorFolderPath = value; }
        }

        /// <summary>
        /// A timeout held as a string, with no unit stated. Whoever reads it must parse it and
        /// apply the unit it expects.
        /// </summary>
        public string configAuthTimeOutConn
        {
            get { return this._configAuthTimeOutConn; }
            set { this._configAuthTimeOutConn = value; }
        }

        public string smtpidentifyAuthEmail
        {
            get { return this._smtpidentifyAuthEmail; }
            set { this._smtpidentifyAuthEmail = value; }
        }

        public string configAuthIntervalBetTries
        {
            get { return this._configAuthIntervalBetTries; }
            set { this._configAuthIntervalBetTries = value; }
        }

        public string configAuthTimeOutWaitSefaz
        {
            get { return this._configAuthTimeOutWaitSefaz; }
            set { this._configAuthTimeOutWaitSefaz = value; }
        }

        /// <summary>
        /// The Terminal variants are distinct from inputFolder, outputFolder, ACFilePath and
        /// nomeAC. Nothing in this class copies values between the two sets.
        /// </summary>
        public string inputFolderTerminal
        {
            get { return this._inputFolderTerminal; }
            set { this._inputFolderTerminal = value; }
        }

        public string outputFolderTerminal
        {
            get { return this._outputFolderTerminal; }
            set { this._outputFolderTerminal = value; }
        }

        public string caminhoACTerminal
        {
            get { return this._caminhoACTerminal; }
            set { this._caminhoACTerminal = value; }
        }

        public string nomeACTerminal
        {
            get { return this._nomeACTerminal; }
            set { this._nomeACTerminal = value; }
        }

        /// <summary>
        /// The spelling differs from MerchantSystems.ipServidor. Code that maps properties by name
        /// will not pair them, so this one must be assigned explicitly.
        /// </summary>
        public string ipServidot
        {
            get { return this._ipServidot; }
            set { this._ipServidot = value; }
        }
    }
}
