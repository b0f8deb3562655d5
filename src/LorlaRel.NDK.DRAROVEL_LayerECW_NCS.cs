namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    ///   Result of a line read of the ECW library (NCSEcwReadStatus of NCSECWClient.h).
    /// </summary>
    public enum DRAROVEL_LayerECW_NCSEcwReadStatus
    {
        /// <summary>The line was read.</summary>
        NCSECW_READ_OK = 0,

        /// <summary>The read succeeded (NCS_SUCCESS of the NCSError codes, the same value as NCSECW_READ_OK).</summary>
        NCS_SUCCESS = 0,

        /// <summary>The view was cancelled while it was read.</summary>
        NCSECW_READ_CANCELLED = 2
    }

    /// <summary>
    ///   Cell (sample) type of an ECW file (NCSEcwCellType of NCSECWClient.h).
    /// </summary>
    public enum DRAROVEL_LayerECW_NCSCellType
    {
        /// <summary>Unsigned 8 bit samples.</summary>
        NCSCT_UINT8 = 0,

        /// <summary>Unsigned 16 bit samples.</summary>
        NCSCT_UINT16 = 1
    }

    /// <summary>
    ///   Units of the cell size of an ECW file (CellSizeUnits of NCSECWClient.h).
    /// </summary>
    public enum DRAROVEL_LayerECW_CellSizeUnits
    {
        /// <summary>Metres.</summary>
        ECW_CELL_UNITS_METERS = 1,

        /// <summary>Degrees.</summary>
        ECW_CELL_UNITS_DEGREES = 2,

        /// <summary>US survey feet.</summary>
        ECW_CELL_UNITS_FEET = 3
    }

    /// <summary>
    ///   Information about an open ECW file (NCSFileViewFileInfoEx of NCSECWClient.h), as the
    ///   library lays it out; filled by NCSecwGetViewFileInfo.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Ansi )]
    public struct DRAROVEL_LayerECW_NCSViewFileInfoEx
    {
        /// <summary>Width in cells (an unsigned 32 bit value of the library).</summary>
        public int nSizeX;

        /// <summary>Height in cells (an unsigned 32 bit value of the library).</summary>
        public int nSizeY;

        /// <summary>Number of bands.</summary>
        public ushort nBands;

        /// <summary>Target compression rate.</summary>
        public ushort nCompressionRate;

        /// <summary>Units of the cell size.</summary>
        public DRAROVEL_LayerECW_CellSizeUnits eCellSizeUnits;

        /// <summary>Cell size along X.</summary>
        public double fCellIncrementX;

        /// <summary>Cell size along Y.</summary>
        public double fCellIncrementY;

        /// <summary>X of the top left corner.</summary>
        public double fOriginX;

        /// <summary>Y of the top left corner.</summary>
        public double fOriginY;

        /// <summary>Datum name (ER Mapper style).</summary>
        public string szDatum;

        /// <summary>Projection name (ER Mapper style).</summary>
        public string szProjection;

        /// <summary>Clockwise rotation in degrees.</summary>
        public double fCWRotationDegrees;

        /// <summary>Colour space.</summary>
        public int eColorSpace;

        /// <summary>Cell type of the bands.</summary>
        public DRAROVEL_LayerECW_NCSCellType eCellType;

        /// <summary>Address of the band information array.</summary>
        public IntPtr pBands;
    }

    /// <summary>
    ///   Current view of an open ECW file (NCSFileViewSetInfo of NCSECWClient.h), as the library
    ///   lays it out; filled by NCSecwGetViewInfo.
    /// </summary>
    [StructLayout( LayoutKind.Sequential )]
    public struct DRAROVEL_LayerECW_NCSFileViewSetInfo
    {
        /// <summary>Client data of the view.</summary>
        public IntPtr pClientData;

        /// <summary>Number of bands in the view.</summary>
        public uint nBands;

        /// <summary>Address of the band list of the view.</summary>
        public IntPtr pBandList;

        /// <summary>Left column of the view.</summary>
        public uint nTopX;

        /// <summary>Top line of the view.</summary>
        public uint nLeftY;

        /// <summary>Right column of the view.</summary>
        public uint nBottomX;

        /// <summary>Bottom line of the view.</summary>
        public uint nRightY;

        /// <summary>Width of the view in output cells.</summary>
        public uint nSizeX;

        /// <summary>Height of the view in output cells.</summary>
        public uint nSizeY;

        /// <summary>Blocks the view needs.</summary>
        public uint nBlocksInView;

        /// <summary>Blocks of the view available now.</summary>
        public uint nBlocksAvailable;

        /// <summary>Blocks available when the view was set.</summary>
        public uint nBlocksAvailableAtSetView;

        /// <summary>Blocks missed during the last read.</summary>
        public uint nMissedBlocksDuringRead;

        /// <summary>World X of the left side.</summary>
        public double fTopX;

        /// <summary>World Y of the top side.</summary>
        public double fLeftY;

        /// <summary>World X of the right side.</summary>
        public double fBottomX;

        /// <summary>World Y of the bottom side.</summary>
        public double fRightY;
    }
}
