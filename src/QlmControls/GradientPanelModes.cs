/*
 * Defines two option enums for a panel: a flag set picking which of four corners are curved, and
 * the direction of its colour gradient, with None added as a fifth choice after the four
 * directions.
 */
using System;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using QlmLicenseLib;

#pragma warning disable SYSLIB0003

namespace QlmControls
{
    /// <summary>
    /// Each corner is one bit, so every named combination is an OR of them: TopLeft (1) |
    /// BottomRight (8) = 9, which is BottomRight_TopLeft, and all four bits give 15, All.
    /// </summary>
    [Flags]
    public enum CornerCurveMode
    {
        None = 0 /* 0000 */,
        TopLeft = 1 /* 0001 */,
        TopRight = 2 /* 0010 */,
        TopLeft_TopRight = TopRight | TopLeft /* 0011 */,
        BottomLeft = 4 /* 0100 */,
        TopLeft_BottomLeft = BottomLeft | TopLeft /* 0101 */,
        TopRight_BottomLeft = BottomLeft | TopRight /* 0110 */,
        TopLeft_TopRight_BottomLeft = TopLeft_TopRight | BottomLeft /* 0111 */,
        BottomRight = 8 /* 1000 */,
        BottomRight_TopLeft = BottomRight | TopLeft /* 1001 */,
        BottomRight_TopRight = BottomRight | TopRight /* 1010 */,
        BottomRight_TopLeft_TopRight = BottomRight_TopRight | TopLeft /* 1011 */,
        BottomRight_BottomLeft = BottomRight | BottomLeft /* 1100 */,
        BottomRight_TopLeft_BottomLeft = BottomRight_BottomLeft | TopLeft /* 1101 */,
        BottomRight_TopRight_BottomLeft = BottomRight_BottomLeft | TopRight /* 1110 */,
        All = BottomRight_TopRight_BottomLeft | TopLeft /* 1111 */,
    }

    public enum LinearGradientMode
    {
        Horizontal,
        Vertical,
        ForwardDiagonal,
        BackwardDiagonal,
        None
    }
}
