// Stand-in of the host framework's object list (TelbeRen.DormeDor.Base): a named list of objects
// that is stored with its items; loading creates each item through CreateItem or else by its type.
using System;
using System.Collections;
using System.Collections.Generic;

namespace TelbeRen.DormeDor.Base
{
    public partial class VFObjectList : VFObject, IEnumerable
    {
        public delegate VFObject CreateItemDelegate(string name);

        private readonly List<VFObject> m_Items = new List<VFObject>();

        public VFObjectList(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Creates an item of the list by name when the list is loaded.
        /// </summary>
        public CreateItemDelegate CreateItem { get; set; }

        public int Count
        {
            get { return m_Items.Count; }
        }

        public VFObject this[int index]
        {
            get { return m_Items[index]; }
        }

        public void Add(VFObject obj)
        {
            m_Items.Add(obj);
        }

        public void Clear()
        {
            m_Items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        internal override VFObject Find(long id)
        {
            VFObject found = base.Find(id);
            for (int i = 0; found == null && i < m_Items.Count; i++)
            {
                found = m_Items[i].Find(id);
            }
            return found;
        }

        protected internal override void WriteValues(Action<object> write)
        {
            base.WriteValues(write);
            write(m_Items.Count);
            foreach (VFObject item in m_Items)
            {
                write(VFPropertyOwner.TypeMark(item.GetType()));
                write(item.Name);
                item.WriteValues(write);
            }
        }

        protected internal override void ReadValues(Func<object> read)
        {
            base.ReadValues(read);
            m_Items.Clear();
            int count = (int)read();
            for (int i = 0; i < count; i++)
            {
                object typeMark = read();
                string name = (string)read();
                VFObject item = CreateItem != null
                    ? CreateItem(name)
                    : (VFObject)Activator.CreateInstance(VFPropertyOwner.TypeOfMark(typeMark), name);
                item.ReadValues(read);
                m_Items.Add(item);
            }
        }
    }
}
