// Stands in for the historian server's provider: a command parameter and their collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace HistorianStandIn
{
    public sealed class StandInParameter : DbParameter
    {
        /// <summary>
        /// DbType stays String whatever Value holds, whereas SqlParameter infers it from Value
        /// until it is set.
        /// </summary>
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = string.Empty;
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = string.Empty;
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            DbType = DbType.String;
        }
    }

    public sealed class StandInParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> m_items = new List<DbParameter>();

        public override int Count
        {
            get { return m_items.Count; }
        }

        public override object SyncRoot
        {
            get { return ((ICollection)m_items).SyncRoot; }
        }

        /// <summary>
        /// Takes null, or a parameter already held by another collection, without complaint;
        /// SqlParameterCollection rejects both with an exception.
        /// </summary>
        public override int Add(object value)
        {
            m_items.Add((DbParameter)value);
            return m_items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear()
        {
            m_items.Clear();
        }

        public override bool Contains(object value)
        {
            return m_items.Contains((DbParameter)value);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)m_items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return m_items.IndexOf((DbParameter)value);
        }

        /// <summary>
        /// Finds a parameter by name, with or without its leading @, in any case.
        /// </summary>
        public override int IndexOf(string parameterName)
        {
            string name = parameterName.TrimStart('@');
            return m_items.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), name, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            m_items.Insert(index, (DbParameter)value);
        }

        public override void Remove(object value)
        {
            m_items.Remove((DbParameter)value);
        }

        public override void RemoveAt(int index)
        {
            m_items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            m_items.RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return m_items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            int index = IndexOf(parameterName);
            return index < 0 ? null : m_items[index];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            m_items[index] = value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            m_items[IndexOf(parameterName)] = value;
        }
    }
}
