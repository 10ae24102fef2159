namespace TelbeRen.SerialDecode.FileFormats.Bin
{
    /// <summary>
    /// Buffer type codes; the reader accepts only the first three, all read as floats.
    /// </summary>
    enum e_WaveForm
    {
        PB_DATA_NORMAL = 1,		// normalized values no constrain
        PB_DATA_MIN = 2,		// normalized values related to Min
        PB_DATA_MAX = 3,		// normalized values related to Max
        PB_DATA_COUNTS = 4,		// all integer values no constrain
        PB_DATA_LOGIC = 5,		// for logic data. Values will be 0 and 1
    }
}
