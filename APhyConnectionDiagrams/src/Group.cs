using System.Collections.Generic;
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams
{
    /// <summary>
    /// Base of the groups of a setup: a group places its drawing objects, draws its cables and
    /// writes its hookup steps.
    /// </summary>
    public abstract class Group
    {
        protected readonly VFDrawingObjectList m_DrawingObjects = new VFDrawingObjectList();
        protected readonly DescriptionBuilder m_DescriptionBuilder = new DescriptionBuilder();

        public List<VFDrawingObject> DrawingObjects
        {
            get { return m_DrawingObjects.DrawingObjects; }
        }

        public DescriptionBuilder ConnectionInstructions
        {
            get { return m_DescriptionBuilder; }
        }

        public virtual void PlaceElements() { }

        public virtual void AddConnections() { }

        /// <summary>
        /// Appends this group's hookup steps to the given description.
        /// </summary>
        public void AddDescription(DescriptionBuilder description)
        {
            description.Append(m_DescriptionBuilder);
        }
    }
}
