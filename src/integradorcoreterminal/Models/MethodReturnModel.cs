namespace integradorcoreterminal.Models
{
    /// <summary>
    /// One return of a method. Orders holds the Id of the return it is nested under, null at the
    /// top; Order sorts the top-level returns.
    /// </summary>
    public class MethodReturnModel
    {
        private int _id;
        private int? _orders;
        private int _order;
        private string _methodName;
        private bool _skeepError;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int? Orders
        {
            get { return _orders; }
            set { _orders = value; }
        }

        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }

        public string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }

        public bool SkeepError
        {
            get { return _skeepError; }
            set { _skeepError = value; }
        }
    }
}
