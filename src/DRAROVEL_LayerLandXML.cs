namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    ///   Coordinate geometry point (CgPoint) of a LandXML file, kept by name so that parcels and
    ///   alignments can refer to it (pntRef).
    /// </summary>
    internal class T_CgPoint
    {
        /// <summary>Location of the point.</summary>
        internal DRAROVEL_Point3D ptg;
    }

    /// <summary>
    ///   Layer of a LandXML file (read only): the file is read into memory by T_LandXML, which
    ///   puts its coordinate geometry points, parcels, alignments and TIN surfaces into sublayers
    ///   of this layer (each a DRAROVEL_LayerLandXML of its own, filled in memory).
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerLandXML : DRAROVEL_LayerVector
    {
        /// <summary>
        ///   Reads the file: a layer without a path (a sublayer) is only set up empty.
        /// </summary>
        protected internal override void setUp()
        {
            base.setUp();

            if (__Global.IsStringEmpty(Path))
                return;

            if (Viewer != null)
                Viewer.BusyPrepare(this, LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_BUSY_READ), Name));
            T_LandXML reader = new T_LandXML();
            try
            {
                try
                {
                    reader.LoadLandXMLFile(Path, this);
                }
                catch (EGIS_Exception)
                {
                    throw;
                }
                catch (Exception e)
                {
                    throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT) + " (" + e.Message,
                                             Path, 0);
                }
                if (__Global.SafeFileExists(Path))
                    FAge = __Global.GisFileAge(Path);
                FFileInfo = "LandXML";
            }
            finally
            {
                object obj = reader;
                __Global.FreeObject(ref obj);
                if (Viewer != null)
                    Viewer.BusyRelease(this);
                FIsModified = false;
            }
        }

        /// <summary>
        ///   True if _path is a file whose beginning names the LandXML root element.
        /// </summary>
        public override bool PreRecognize(string _path, ref string _newPath)
        {
            bool res = base.PreRecognize(_path, ref _newPath);
            if (!res || !__Global.SafeFileExists(_path))
                return res;
            try
            {
                using (System.IO.StreamReader rd = new System.IO.StreamReader(_path))
                {
                    char[] buf = new char[2048];
                    int n = rd.Read(buf, 0, buf.Length);
                    return new string(buf, 0, n).IndexOf("<LandXML", StringComparison.Ordinal) >= 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_LayerLandXML.MetaClass.fInstance;
        }

        /// <summary>
        ///   Layer metaclass.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public new class MetaClass : DRAROVEL_LayerVector.MetaClass
        {
            internal static readonly MetaClass fInstance = new MetaClass();

            /// <summary>Instance of the class.</summary>
            public static new MetaClass Instance { get { return fInstance; } }

            /// <inheritdoc/>
            public override Type ActualType { get { return typeof(DRAROVEL_LayerLandXML); } }

            /// <inheritdoc/>
            public override object @new() { return new DRAROVEL_LayerLandXML(); }
        }
    }
}
