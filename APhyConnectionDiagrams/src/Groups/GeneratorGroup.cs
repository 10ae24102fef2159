/*
 * Wraps the M8195A instrument drawing and pairs each of its four data outputs with that channel's
 * complement output, so callers can wire each channel as one differential pair. PlaceElements
 * anchors the instrument at the origin at width 1000 and adds it to the group's drawing objects.
 */
using APhyConnectionDiagrams.Instruments;
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.Groups
{
    public class GeneratorGroup : Group
    {
        private readonly M8195A m_Generator;

        public SmaDifferentialPair Data1Outputs { get; }
        public SmaDifferentialPair Data2Outputs { get; }
        public SmaDifferentialPair Data3Outputs { get; }
        public SmaDifferentialPair Data4Outputs { get; }

        public GeneratorGroup(string root)
        {
            m_Generator = new M8195A(root);

            // Each pair is built from the true output first and the inverted output second,
            // whereas the other groups build their pairs from a single point.
            Data1Outputs = new SmaDifferentialPair(m_Generator.DataCh1, m_Generator.InvDataCh1);
            Data2Outputs = new SmaDifferentialPair(m_Generator.DataCh2, m_Generator.InvDataCh2);
            Data3Outputs = new SmaDifferentialPair(m_Generator.DataCh3, m_Generator.InvDataCh3);
            Data4Outputs = new SmaDifferentialPair(m_Generator.DataCh4, m_Generator.InvDataCh4);
        }

        public override void PlaceElements()
        {
            m_Generator.SetLocation(0, 0);
            m_Generator.ScaleToWidth(1000);

            m_DrawingObjects.Add(m_Generator);
        }
    }
}
