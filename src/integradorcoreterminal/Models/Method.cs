using System.Collections.Generic;

namespace integradorcoreterminal.Models
{
    /// <summary>
    /// A method of a component with its returns and parameters. A method listed without them has
    /// none.
    /// </summary>
    public class Method
    {
        private int _id;
        private List<MethodReturnModel> _returns;
        private List<Parameter> _parameters;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public List<MethodReturnModel> Returns
        {
            get { return _returns; }
            set { _returns = value; }
        }

        public List<Parameter> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        public List<MethodReturnModel> getReturns()
        {
            return _returns ?? new List<MethodReturnModel>();
        }

        public List<Parameter> getParameters()
        {
            return _parameters ?? new List<Parameter>();
        }
    }
}
