/*
 * Parses the header of a text waveform file: a fixed sequence of lines, each holding a key, a
 * colon and a value, ending with a Data line. Load reads the lines in that exact order through
 * ReadCsvHeader and converts numbers as it goes. The point count and the x increment are exposed
 * for the data reader, along with the stream position reached after the Data line. Dump writes
 * every field to Writer for display.
 */
using System;
using System.Globalization;
using System.IO;

namespace TelbeRen.SerialDecode.FileFormats.Csv
{
    class CsvFileHeader
    {
        uint m_Revision;
        string m_Type;
        uint m_Start;
        uint m_Points;
        uint m_Count;
        double m_XDispRange;
        double m_XDispOrg;
        double m_XInc;
        double m_XOrg;
        string m_XUnits;
        double m_YDispRange;
        double m_YDispOrg;
        double m_YInc;
        double m_YOrg;
        string m_YUnits;
        string m_Frame;
        string m_Date;
        string m_Time;
        uint m_MaxBandwidth;
        uint m_MinBandwidth;
        /// <summary>
        /// The position of the underlying stream once the Data line has been read.
        /// </summary>
        long m_DataIndex;

        private StringWriter m_Writer = new StringWriter();
        public StringWriter Writer { get { return m_Writer; } }

        public long DataIndex { get { return m_DataIndex; } }

        public uint NumberOfPoints { get { return m_Points; } }

        public double XInc { get { return m_XInc; } }


        public CsvFileHeader()
        {

        }

        /// <summary>
        /// Reads exactly one line per call, so every key must sit on its own line and in the order
        /// Load asks for it.
        /// </summary>
        private void ReadCsvHeader(StreamReader reader, string key, out string value)
        {
            var strLine = reader.ReadLine();
            // The key followed by a colon may appear anywhere on the line. If it is missing or out
            // of order, loading stops with a FormatException.
            if (strLine.IndexOf(key + ":") == -1)
                throw new FormatException("Cannot find Revision: " + key);
            // The value is everything after the first colon, trimmed. "Time: 12:30:05" yields
            // "12:30:05", because the first colon is the one that follows the key.
            value = strLine.Substring(strLine.IndexOf(":") + 1).Trim();

        }

        public long Load(StreamReader reader, int startingPos = 0)
        {
            string value;

            // Revision
            ReadCsvHeader(reader, "Revision", out value);
            // Integer fields go through Convert.ToUInt32, which throws for negative or non-numeric
            // text such as "-1".
            m_Revision = Convert.ToUInt32(value);

            // Type
            ReadCsvHeader(reader, "Type", out value);
            // Text fields are kept as read, apart from trimming.
            m_Type = value;

            // Start
            ReadCsvHeader(reader, "Start", out value);
            m_Start = Convert.ToUInt32(value);

            // Points
            ReadCsvHeader(reader, "Points", out value);
            // Points becomes NumberOfPoints, which sets how many data lines CsvFile.LoadData
            // reads.
            m_Points = Convert.ToUInt32(value);

            // Count
            ReadCsvHeader(reader, "Count", out value);
            m_Count = Convert.ToUInt32(value);

            // XDispRange
            ReadCsvHeader(reader, "XDispRange", out value);
            // Floating-point fields parse with invariant culture, so the same text reads the same
            // value whatever the system locale.
            m_XDispRange = Convert.ToDouble(value, CultureInfo.InvariantCulture);

            // XDispOrg
            ReadCsvHeader(reader, "XDispOrg", out value);
            m_XDispOrg = Convert.ToDouble(value, CultureInfo.InvariantCulture);

            // XInc
            ReadCsvHeader(reader, "XInc", out value);
            // XInc is the only x-axis value exposed through a property.
            m_XInc = Convert.ToDouble(value, CultureInfo.InvariantCulture);

            // XOrg
            ReadCsvHeader(reader, "XOrg", out value);
            m_XOrg = Convert.ToDouble(value, CultureInfo.InvariantCulture);

            // XUnits
            ReadCsvHeader(reader, "XUnits", out value);
            m_XUnits = value;

            // YDispRange
            ReadCsvHeader(reader, "YDispRange", out value);
            m_YDispRange = Convert.ToDouble(value, CultureInfo.InvariantCulture);

            // YDispOrg
            ReadCsvHeader(reader, "YDispOrg", out value);
            m_YDispOrg = Convert.ToDouble(value, CultureInfo.InvariantCulture);

            // YInc
            ReadCsvHeader(reader, "YInc", out value);
            m_YInc = Convert.ToDouble(value, CultureInfo.InvariantCulture);

            // YOrg
            ReadCsvHeader(reader, "YOrg", out value);
            m_YOrg = Convert.ToDouble(value, CultureInfo.InvariantCulture);

            // YUnits
            ReadCsvHeader(reader, "YUnits", out value);
            m_YUnits = value;

            // Frame
            ReadCsvHeader(reader, "Frame", out value);
            m_Frame = value;

            // Date
            ReadCsvHeader(reader, "Date", out value);
            m_Date = value;

            // Time
            ReadCsvHeader(reader, "Time", out value);
            m_Time = value;

            // Max Bandwidth
            ReadCsvHeader(reader, "Max Bandwidth", out value);
            // Keys may contain spaces; the match is on the whole key text plus the colon.
            m_MaxBandwidth = Convert.ToUInt32(value);

            // Min Bandwidth
            ReadCsvHeader(reader, "Min Bandwidth", out value);
            m_MinBandwidth = Convert.ToUInt32(value);

            // Data
            ReadCsvHeader(reader, "Data", out value);
            // The value of the Data line is discarded; only the position after it is kept.
            m_DataIndex = reader.BaseStream.Position;

            // The returned value equals DataIndex.
            return m_DataIndex;
        }

        public void Dump()
        {
            // Writes one labelled line per field, with the data index last.
            Writer.WriteLine("file header:");
            Writer.WriteLine("        Revision    <" + m_Revision.ToString() + ">");
            Writer.WriteLine("        Type        <" + m_Type + ">");
            Writer.WriteLine("        Start       <" + m_Start.ToString() + ">");
            Writer.WriteLine("        Points      <" + m_Points.ToString() + ">");
            Writer.WriteLine("        Count       <" + m_Count.ToString() + ">");
            Writer.WriteLine("        XDispRange  <" + m_XDispRange.ToString() + ">");
            Writer.WriteLine("        XDispOrg    <" + m_XDispOrg.ToString() + ">");
            Writer.WriteLine("        XInc        <" + m_XInc.ToString() + ">");
            Writer.WriteLine("        XOrg        <" + m_XOrg.ToString() + ">");
            Writer.WriteLine("        XUnits      <" + m_XUnits + ">");
            Writer.WriteLine("        YDispRange  <" + m_YDispRange.ToString() + ">");
            Writer.WriteLine("        YDispOrg    <" + m_YDispOrg.ToString() + ">");
            Writer.WriteLine("        YInc        <" + m_YInc.ToString() + ">");
            Writer.WriteLine("        YOrg        <" + m_YOrg.ToString() + ">");
            Writer.WriteLine("        YUnits      <" + m_YUnits + ">");
            Writer.WriteLine("        Frame       <" + m_Frame + ">");
            Writer.WriteLine("        Date        <" + m_Date + ">");
            Writer.WriteLine("        Time        <" + m_Time + ">");
            Writer.WriteLine("        MaxBandwidth<" + m_MaxBandwidth.ToString() + ">");
            Writer.WriteLine("        MinBandwidth<" + m_MinBandwidth.ToString() + ">");
            Writer.WriteLine("        DataIndex   <" + m_DataIndex.ToString() + ">");
        }

    }
}
