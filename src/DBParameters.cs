using System;
using System.Collections;
using System.Collections.Generic;

namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// One named value. DataLib binds it as @Name.
    /// </summary>
    public class DBParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }

        public DBParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }

    /// <summary>
    /// Named values for a command. The indexer gives the parameter of that name (any case), or
    /// null when there is none.
    /// </summary>
    public class DBParameters : IEnumerable<DBParameter>
    {
        private List<DBParameter> parameters = new List<DBParameter>();

        public DBParameter this[string name]
        {
            get { return parameters.Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public int Count
        {
            get { return parameters.Count; }
        }

        public void Add(string name, object value)
        {
            parameters.Add(new DBParameter(name, value));
        }

        public IEnumerator<DBParameter> GetEnumerator()
        {
            return parameters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
