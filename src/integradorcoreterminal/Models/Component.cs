using System.Collections.Generic;

namespace integradorcoreterminal.Models
{
    /// <summary>
    /// A component as the server lists it: the methods it offers.
    /// </summary>
    public class Component
    {
        private List<Method> _methods;

        public List<Method> Methods
        {
            get { return _methods; }
            set { _methods = value; }
        }
    }
}
