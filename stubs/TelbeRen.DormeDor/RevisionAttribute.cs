// Stand-in of the host framework's revision tag (TelbeRen.DormeDor.Base.RevisionAttribute): marks an
// enum value with the revision of a remote app that a driver supports.
using System;

namespace TelbeRen.DormeDor.Base
{
    [AttributeUsage(AttributeTargets.Field)]
    public partial class RevisionAttribute : Attribute
    {
        public RevisionAttribute(string revision)
        {
            Revision = revision;
        }

        public string Revision { get; }
    }
}
