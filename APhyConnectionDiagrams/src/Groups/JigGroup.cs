/*
 * Wraps a Jig element placed at a position the caller supplies and exposes its Data, Noise and Out
 * points as separate differential pairs.
 */
using APhyConnectionDiagrams.Channel;
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.Groups
{
    public class JigGroup : Group
    {
        private readonly Jig m_Jig;
        private readonly float m_X;
        private readonly float m_Y;
        public SmaDifferentialPair Data { get; }
        public SmaDifferentialPair Noise { get; }
        public SmaDifferentialPair Out { get; }

        public JigGroup(string root, float x, float y)
        {
            m_Jig = new Jig(root);
            m_X = x;
            m_Y = y;

            Data = new SmaDifferentialPair(m_Jig.Data);
            Noise = new SmaDifferentialPair(m_Jig.Noise);
            Out = new SmaDifferentialPair(m_Jig.Out);
        }

        public override void PlaceElements()
        {
            // The element is drawn 30 units left and up from the given point; for example,
            // SetupCreator's x 425, y 200 puts it at (395, 170).
            m_Jig.SetLocation(x: m_X - 30, y: m_Y - 30);
            m_Jig.ScaleToWidth(160);

            m_DrawingObjects.Add(m_Jig);
        }
    }
}
