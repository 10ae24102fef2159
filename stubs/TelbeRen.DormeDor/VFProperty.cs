// Stand-in of the host framework's value properties (TelbeRen.DormeDor.Base): a named value that is
// stored with its owner and kept in the registry by Load and Save under a plug-in's
// RegistryParentKey (HKEY_CURRENT_USER; file-backed under Mono).
using System;
using Microsoft.Win32;

namespace TelbeRen.DormeDor.Base
{
    public abstract partial class VFProperty : VFObject
    {
        protected VFProperty(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Only a property marked so is written by Save.
        /// </summary>
        public bool SaveProperty { get; set; }

        /// <summary>
        /// The value as the registry and the stored forms keep it.
        /// </summary>
        protected abstract object StoredValue { get; set; }

        /// <summary>
        /// Takes the value saved under parentKey; keeps the current one when none is saved.
        /// </summary>
        public void Load(string parentKey)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(parentKey))
            {
                object value = key?.GetValue(Name);
                if (value != null)
                {
                    StoredValue = value;
                }
            }
        }

        public void Save(string parentKey)
        {
            if (SaveProperty)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(parentKey))
                {
                    key.SetValue(Name, StoredValue);
                }
            }
        }

        protected internal override void WriteValues(Action<object> write)
        {
            base.WriteValues(write);
            write(StoredValue);
        }

        protected internal override void ReadValues(Func<object> read)
        {
            base.ReadValues(read);
            StoredValue = read();
        }
    }
}
