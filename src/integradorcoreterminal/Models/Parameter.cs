/*
 * Holds a method parameter's Id, a nullable OrderId and an Order as plain properties with no
 * checks. OrderId stays null unless it is set, while Id and Order default to 0.
 */
namespace integradorcoreterminal.Models
{
    /// <summary>
    /// One parameter of a method.
    /// </summary>
    public class Parameter
    {
        private int _id;
        private int? _orderId;
        private int _order;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int? OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }
    }
}
