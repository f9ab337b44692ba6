using System;

namespace InterReg
{
    /// <summary>
    /// Category of a graph: what it was computed as.
    /// </summary>
    public enum GraphTypes
    {
        gtFunction,
        gtRegression,
        gtInterpolation,
        gtDerivation,
        gtTangent,
        gtIntegral,
        gtSpecialPoints,
        gtStatsMean
    }

    /// <summary>
    /// Algorithm a graph was computed with; ucGraphList.ClearSubType removes graphs by it.
    /// </summary>
    public enum GraphSubTypes
    {
        gstPlotFunction,
        gstLM,
        gstLBFGS,
        gstGenetic,
        gstLinear,
        gstCubic,
        gstAkima,
        gstDerivationDifferenceQuotient,
        gstTangent,
        gstRomberg,
        gstSimpson,
        gstZeroCrossings,
        gstMedian
    }

    /// <summary>
    /// Type of the X axis. With axDateTime the X columns hold DateTime and graphs hold dates as
    /// doubles (clsDoubleConvert).
    /// </summary>
    public enum AxisDataTypes
    {
        axNumeric = 0,
        axDateTime = 1
    }

    /// <summary>
    /// Unit of an integral on a date axis. The values 0..3 are the item values of
    /// frmIntegralOptions.cboStepSize.
    /// </summary>
    public enum StepSizes
    {
        None = 0,
        Day = 1,
        Month = 2,
        Year = 3
    }
}
