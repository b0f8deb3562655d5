namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    ///   Shape of a DRAROVEL_Bevel (the VCL TBevelShape values, kept for compatibility with
    ///   forms ported from VCL).
    /// </summary>
    public enum TBevelShape
    {
        /// <summary>Raised or lowered box.</summary>
        bsBox,
        /// <summary>Frame around the client area.</summary>
        bsFrame,
        /// <summary>Line along the top edge.</summary>
        bsTopLine,
        /// <summary>Line along the bottom edge.</summary>
        bsBottomLine,
        /// <summary>Line along the left edge.</summary>
        bsLeftLine,
        /// <summary>Line along the right edge.</summary>
        bsRightLine,
        /// <summary>Empty space.</summary>
        bsSpacer
    }
}
