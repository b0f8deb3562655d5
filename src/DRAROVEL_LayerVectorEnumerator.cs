namespace LorlaRel.NDK
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Enumerator of the shapes of a vector layer (see DRAROVEL_LayerVector.Loop). It opens a
    /// cursor of its own on the first MoveNext and closes it when disposed, so several
    /// enumerations of one layer can run at the same time.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerVectorEnumerator : IEnumerator, IDisposable
    {
        private DRAROVEL_LayerVector FLayer;
        private DRAROVEL_Extent      FExtent;
        private string               FQuery;
        private DRAROVEL_Shape       FShape;
        private string               FDe9i;
        private bool                 FSkipDeleted;
        private int                  FCursor;
        private bool                 FStarted;

        /// <summary>
        /// Create an enumerator.
        /// </summary>
        /// <param name="_layer">layer to be enumerated</param>
        /// <param name="_extent">extent (layer coordinate system) the shapes must touch</param>
        /// <param name="_query">attribute query</param>
        /// <param name="_shape">shape the found shapes must be in relation with</param>
        /// <param name="_de9i">DE-9IM relation with _shape</param>
        /// <param name="_skipDeleted">skip deleted shapes</param>
        public DRAROVEL_LayerVectorEnumerator(DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent, string _query,
                                          DRAROVEL_Shape _shape, string _de9i, bool _skipDeleted)
        {
            FLayer       = _layer;
            FExtent      = _extent;
            FQuery       = _query ?? "";
            FShape       = _shape;
            FDe9i        = _de9i ?? "";
            FSkipDeleted = _skipDeleted;
            FCursor      = -1;
            FStarted     = false;
        }

        /// <summary>
        /// The enumerator itself, so that it can be used in foreach.
        /// </summary>
        public DRAROVEL_LayerVectorEnumerator GetEnumerator()
        {
            return this;
        }

        /// <summary>
        /// Move to the next shape.
        /// </summary>
        /// <returns>false at the end</returns>
        public bool MoveNext()
        {
            if (FLayer == null)
                return false;

            if (!FStarted)
            {
                if (FCursor < 0)
                    FCursor = FLayer.cursorOpen();
                FLayer.cursorFirst(FCursor, false, FExtent, FQuery, FShape, FDe9i, FSkipDeleted);
                FStarted = true;
            }
            else
            {
                if (FLayer.cursorEof(FCursor))
                    return false;
                FLayer.cursorNext(FCursor);
            }

            return !FLayer.cursorEof(FCursor);
        }

        /// <summary>
        /// Start the enumeration again.
        /// </summary>
        public void Reset()
        {
            FStarted = false;
        }

        /// <summary>
        /// Current shape.
        /// </summary>
        public DRAROVEL_Shape Current
        {
            get { return GetCurrent(); }
        }

        object IEnumerator.Current
        {
            get { return GetCurrent(); }
        }

        /// <summary>
        /// Current shape or null before the first MoveNext and after the end.
        /// </summary>
        public DRAROVEL_Shape GetCurrent()
        {
            if ((FLayer == null) || !FStarted || (FCursor < 0) || FLayer.cursorEof(FCursor))
                return null;
            return FLayer.cursorShape(FCursor);
        }

        /// <summary>
        /// Close the cursor of the enumerator.
        /// </summary>
        public void Dispose()
        {
            if ((FLayer != null) && (FCursor >= 0))
                FLayer.cursorClose(FCursor);
            FCursor  = -1;
            FStarted = false;
            FLayer   = null;
        }
    }
}
