// Stand-in of the host framework's base object (TelbeRen.DormeDor.Base): a named object with an ID
// and a logger. Its stored form is a flat sequence of values (ID, name, then its content) that
// SaveTo writes to a file, CopyTo hands to another object and the loaders of VFPropertyOwner read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using TelbeRen.DormeDor.Logging;

namespace TelbeRen.DormeDor.Base
{
    public partial class VFObject
    {
        private static long s_LastID;

        public VFObject(string name)
        {
            Name = name;
            ID = Interlocked.Increment(ref s_LastID);
        }

        public string Name { get; set; }

        /// <summary>
        /// Unique in this process for new objects; a loaded object takes its stored ID.
        /// </summary>
        public long ID { get; private set; }

        public VFLogger Log
        {
            get { return VFLogger.Instance; }
        }

        /// <summary>
        /// Saves the stored form of the object into a binary file.
        /// </summary>
        public virtual bool SaveTo(string fileName)
        {
            try
            {
                using (var writer = new BinaryWriter(File.Create(fileName)))
                {
                    WriteValues(value => VFStoredForm.Write(writer, value));
                }
            }
            catch (Exception e)
            {
                Log.Critical(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the stored form of this object into obj, which must be of the same type.
        /// </summary>
        public virtual void CopyTo(VFObject obj)
        {
            var values = new Queue<object>();
            WriteValues(values.Enqueue);
            obj.ReadValues(values.Dequeue);
        }

        protected internal virtual void WriteValues(Action<object> write)
        {
            write(ID);
            write(Name);
        }

        protected internal virtual void ReadValues(Func<object> read)
        {
            ID = (long)read();
            Name = (string)read();
        }

        /// <summary>
        /// This object or the one below it with the given ID, or null.
        /// </summary>
        internal virtual VFObject Find(long id)
        {
            return ID == id ? this : null;
        }
    }

    /// <summary>
    /// One value of a stored form in a binary file: a kind byte, then the value.
    /// </summary>
    internal static class VFStoredForm
    {
        public static void Write(BinaryWriter writer, object value)
        {
            switch (value)
            {
                case null: writer.Write((byte)0); break;
                case string text: writer.Write((byte)1); writer.Write(text); break;
                case double number: writer.Write((byte)2); writer.Write(number); break;
                case int integer: writer.Write((byte)3); writer.Write(integer); break;
                case long id: writer.Write((byte)4); writer.Write(id); break;
                case bool flag: writer.Write((byte)5); writer.Write(flag); break;
                default: throw new NotSupportedException("A value of type " + value.GetType() + " cannot be stored");
            }
        }

        public static object Read(BinaryReader reader)
        {
            switch (reader.ReadByte())
            {
                case 0: return null;
                case 1: return reader.ReadString();
                case 2: return reader.ReadDouble();
                case 3: return reader.ReadInt32();
                case 4: return reader.ReadInt64();
                case 5: return reader.ReadBoolean();
                default: throw new InvalidDataException("Unknown kind of stored value");
            }
        }
    }
}
