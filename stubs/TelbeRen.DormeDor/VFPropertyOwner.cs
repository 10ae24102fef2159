// Stand-in of the host framework's property owner (TelbeRen.DormeDor.Base): an object with
// properties and sub-objects, found by ID, stored and loaded as a whole. Its stored form goes into
// a binary file (SaveTo) or a data table of one value per row (ToDataTable), and comes back from
// either (FromBinaryReader, FromDataTable).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace TelbeRen.DormeDor.Base
{
    public partial class VFPropertyOwner : VFObject
    {
        private static readonly Dictionary<int, string> s_TypeNames = new Dictionary<int, string>();
        private static readonly Dictionary<string, int> s_TypeIDs = new Dictionary<string, int>();
        private readonly List<VFObject> m_SubObjects = new List<VFObject>();

        public VFPropertyOwner(string name)
            : base(name)
        {
        }

        public List<VFObject> Properties { get; } = new List<VFObject>();

        /// <summary>
        /// Adds a sub-object; sub-objects are stored in the order they are added, then the properties.
        /// </summary>
        public void Add(VFObject obj)
        {
            m_SubObjects.Add(obj);
        }

        /// <summary>
        /// Gives a type the number that stands for it in stored forms.
        /// </summary>
        public static void SubscribeType(int typeID, string typeName)
        {
            s_TypeNames[typeID] = typeName;
            s_TypeIDs[typeName] = typeID;
        }

        /// <summary>
        /// The stored mark of a type: its subscribed number, else its name.
        /// </summary>
        internal static object TypeMark(Type type)
        {
            int typeID;
            return s_TypeIDs.TryGetValue(type.ToString(), out typeID) ? (object)typeID : type.ToString();
        }

        internal static Type TypeOfMark(object mark)
        {
            string typeName = mark is int ? s_TypeNames[(int)mark] : (string)mark;
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).First(t => t != null);
        }

        /// <summary>
        /// The sub-object, property or list item below this object with the given ID, or null.
        /// </summary>
        public VFObject GetObject(long id)
        {
            foreach (VFObject obj in m_SubObjects.Concat(Properties))
            {
                VFObject found = obj.Find(id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal override VFObject Find(long id)
        {
            return base.Find(id) ?? GetObject(id);
        }

        protected internal override void WriteValues(Action<object> write)
        {
            base.WriteValues(write);
            foreach (VFObject obj in m_SubObjects.Concat(Properties))
            {
                obj.WriteValues(write);
            }
        }

        protected internal override void ReadValues(Func<object> read)
        {
            base.ReadValues(read);
            foreach (VFObject obj in m_SubObjects.Concat(Properties))
            {
                obj.ReadValues(read);
            }
        }

        /// <summary>
        /// The stored form as a data table with one value per row.
        /// </summary>
        public DataTable ToDataTable()
        {
            var dataTable = new DataTable(Name);
            dataTable.Columns.Add("Value", typeof(object));
            WriteValues(value => dataTable.Rows.Add(value ?? DBNull.Value));
            return dataTable;
        }

        /// <summary>
        /// Loads the stored form from the rows of dataTable from index on; index is moved past them.
        /// </summary>
        public virtual bool FromDataTable(DataTable dataTable, ref int index)
        {
            int row = index;
            try
            {
                ReadValues(() =>
                {
                    object value = dataTable.Rows[row++][0];
                    return value == DBNull.Value ? null : value;
                });
            }
            catch (Exception e)
            {
                Log.Critical(e);
                return false;
            }
            index = row;
            return true;
        }

        /// <summary>
        /// Loads the stored form written by SaveTo.
        /// </summary>
        public virtual bool FromBinaryReader(BinaryReader binaryReader, out long loadedID)
        {
            loadedID = -1;
            try
            {
                ReadValues(() => VFStoredForm.Read(binaryReader));
            }
            catch (Exception e)
            {
                Log.Critical(e);
                return false;
            }
            loadedID = ID;
            return true;
        }
    }
}
