/*
 * Settable record of the terminal's settings. Startup passes InputFolder, DHCP and IpAddress to
 * Terminal.ListeningTerminal, and the tests show SendFilesFromServerDirectDLL contacting the
 * address in IpAddress.
 */
namespace integradorcoreterminal.Models
{
    /// <summary>
    /// The terminal's configuration, kept encrypted on disk by TerminalConfigService. DHCP holds
    /// the output folder, where the server's answers are written.
    /// </summary>
    public class TerminalConfig
    {
        private string _ipAddress;
        private string _macAddress;
        private string _rKey;
        /// <summary>
        /// Per the tests, StartIntegrador fills this with the merchant settings'
        /// outputFolderTerminal, or with outputFolder when that is absent.
        /// </summary>
        private string _dhcp;
        private string _components;
        /// <summary>
        /// Per the tests, this is inputFolderTerminal from the merchant settings, or inputFolder
        /// when that value is blank.
        /// </summary>
        private string _inputFolder;
        private MerchantSystems _merchantSystem;

        public string IpAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        public string MacAddress
        {
            get { return _macAddress; }
            set { _macAddress = value; }
        }

        public string RKey
        {
            get { return _rKey; }
            set { _rKey = value; }
        }

        public string DHCP
        {
            get { return _dhcp; }
            set { _dhcp = value; }
        }

        public string Components
        {
            get { return _components; }
            set { _components = value; }
        }

        public string InputFolder
        {
            get { return _inputFolder; }
            set { _inputFolder = value; }
        }

        public MerchantSystems MerchantSystem
        {
            get { return _merchantSystem; }
            set { _merchantSystem = value; }
        }
    }
}
