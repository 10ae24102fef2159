/*
 * Integer-backed enumeration naming three axes, X1, Y1 and Y2, numbered 0 to 2.
 */
namespace TelbeRen.DormeDor.ExcelGraphTableViewer
{
    internal enum AxisTypeE : int
    {
        X1Axis = 0,
        Y1Axis = 1,
        Y2Axis = 2,
    }
}
