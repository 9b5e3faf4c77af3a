/*
 * Carries one merchant system's record as sixteen text properties, each passing straight through
 * to its own private field with no parsing or validation. All values are null until set. Dates,
 * the isServer flag and MerchantJSON are all strings, so any conversion to DateTime, bool or a
 * parsed object falls to the code that fills or reads an instance.
 */
namespace integradorcoreterminal.Models
{
    /// <summary>
    /// Public, unlike IntegradorSettings, so code outside this assembly can create and populate
    /// instances.
    /// </summary>
    public class MerchantSystems
    {
        private string _date;
        private string _lastIp;
        private string _mfeState;
        private string _isServer;
        private string _dateUpdate;
        private string _merchantId;
        private string _merchantJson;
        private string _merchantServer;
        private string _componentsInUse;
        private string _softwareHouseId;
        private string _mfeActivateCode;
        private string _merchantSystemId;
        private string _hashSoftWareHouse;
        private string _mfeCertificateType;
        private string _merchantIntegradorKey;
        private string _ipServidor;

        /// <summary>
        /// Stored as text. Sorting or comparing records by Date gives chronological order only when
        /// every value uses one year-first format.
        /// </summary>
        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }

        public string LastIp
        {
            get { return _lastIp; }
            set { _lastIp = value; }
        }

        public string MfeState
        {
            get { return _mfeState; }
            set { _mfeState = value; }
        }

        /// <summary>
        /// A string here but a bool in IntegradorSettings. Copying it across needs parsing, for
        /// example "true" becomes true, and an empty or null value makes bool.Parse throw.
        /// </summary>
        public string isServer
        {
            get { return _isServer; }
            set { _isServer = value; }
        }

        public string DateUpdate
        {
            get { return _dateUpdate; }
            set { _dateUpdate = value; }
        }

        public string MerchantId
        {
            get { return _merchantId; }
            set { _merchantId = value; }
        }

        /// <summary>
        /// Raw text. The setter does not check that it is well-formed JSON, so a reader that
        /// deserializes it must handle failures.
        /// </summary>
        public string MerchantJSON
        {
            get { return _merchantJson; }
            set { _merchantJson = value; }
        }

        public string MerchantServer
        {
            get { return _merchantServer; }
            set { _merchantServer = value; }
        }

        public string ComponentsInUse
        {
            get { return _componentsInUse; }
            set { _componentsInUse = value; }
        }

        public string SoftwareHouseId
        {
            get { return _softwareHouseId; }
            set { _softwareHouseId = value; }
        }

        public string MfeActivateCode
        {
            get { return _mfeActivateCode; }
            set { _mfeActivateCode = value; }
        }

        public string MerchantSystemId
        {
            get { return _merchantSystemId; }
            set { _merchantSystemId = value; }
        }

        public string HashSoftWareHouse
        {
            get { return _hashSoftWareHouse; }
            set { _hashSoftWareHouse = value; }
        }

        public string MfeCertificateType
        {
            get { return _mfeCertificateType; }
            set { _mfeCertificateType = value; }
        }

        public string MerchantIntegradorKey
        {
            get { return _merchantIntegradorKey; }
            set { _merchantIntegradorKey = value; }
        }

        /// <summary>
        /// The name differs from IntegradorSettings.ipServidot, so mapping between the two classes
        /// must pair these properties explicitly.
        /// </summary>
        public string ipServidor
        {
            get { return _ipServidor; }
            set { _ipServidor = value; }
        }
    }
}
