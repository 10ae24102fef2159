using System.Text;

namespace APhyConnectionDiagrams
{
    /// <summary>
    /// Collects hookup steps as RTF lines; ToString() gives the whole RTF document.
    /// </summary>
    public class DescriptionBuilder
    {
        private readonly StringBuilder m_Lines = new StringBuilder();

        /// <summary>
        /// Appends the lines another builder holds.
        /// </summary>
        public void Append(DescriptionBuilder other)
        {
            m_Lines.Append(other.m_Lines);
        }

        /// <summary>
        /// Appends one line given as RTF, as it is, and ends its paragraph.
        /// </summary>
        public void AppendLineNeutral(string rtf)
        {
            m_Lines.Append(rtf).AppendLine("\\par");
        }

        public override string ToString()
        {
            return "{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0 Calibri;}}\\f0\\fs24\r\n" + m_Lines + "}";
        }
    }
}
