/*
 * Displays an OGC WMS server as a raster layer: each draw requests one map image for the visible
 * area and draws it through a GIF, JPEG or PNG pixel layer decoded from the response. setUp must
 * run before drawing. It reads connection parameters from a parameter file, or uses the path
 * itself as the server URL. It then loads the capabilities and picks the image format, coordinate
 * system, extent, sublayers and maximum tile size. Draw and GetFeatureInfo both fit the request
 * size to the visible part of the layer, capped by that tile size, and the last decoded image is
 * kept for Alive and GetBitmapInternal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using LorlaRel.RTL;
using LorlaRel.NDK;
using DRAROVEL_RendererContentType = LorlaRel.NDK.DRAROVEL_ContentType;

namespace LorlaRel.NDK
{
    /// <summary>
    ///  Handles a WMS layer.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_LayerWMS : DRAROVEL_LayerPixel
    {
        /// <summary>
        /// Layer names to request, exposed as UseLayers; setUp fills it with the server's
        /// predefined layers, and GetFeatureInfo clears and refills it with the active sublayer
        /// names.
        /// </summary>
        private DRAROVEL_StringList extLayers;
        /// <summary>
        /// Every layer name the server advertises, appended in server order during setUp; Draw
        /// falls back to it when there are no sublayers.
        /// </summary>
        private DRAROVEL_StringList extfoundLayers;
        /// <summary>
        /// Every SRS the server advertises, copied in setUp and exposed as FoundSRS.
        /// </summary>
        private DRAROVEL_StringList extfoundSrs;
        /// <summary>
        /// Image formats the server advertises, copied in setUp and exposed as FoundImageFormats.
        /// </summary>
        private DRAROVEL_StringList extfoundFormats;

        /// <summary>
        /// Server connection that builds the requests and parses the capabilities; created on the
        /// first setUp, so LastUrl and TransmittedBytes need setUp to have run.
        /// </summary>
        private DRAROVEL_FileWMS wms;
        /// <summary>
        /// EPSG code sent with GetMap; 0 means none is forced and the server's default SRS is used.
        /// </summary>
        private int wmsForcedSrs;
        /// <summary>
        /// Tile width cap from the parameter file or metadata; -1 means unset, and then the
        /// server's own maximum is used.
        /// </summary>
        private int maxWidth;
        private int maxHeight;
        private bool forceXY;
        /// <summary>
        /// Response of the last GetMap, kept in a field so doDestroy can release its stream.
        /// </summary>
        private DRAROVEL_HttpResponse httpResponse;

        /// <summary>
        /// Pixel layer decoded from the last successful GetMap; it is drawn by Draw and used by
        /// Alive and GetBitmapInternal.
        /// </summary>
        private DRAROVEL_LayerPixel extMemoLayer;
        /// <summary>
        /// MIME type sent as the image format in GetMap and GetFeatureInfo requests, chosen during
        /// setUp.
        /// </summary>
        private string extImageFormat;
        private string imgCaption;
        private string imgInfo;
        private string url;
        private string userAgent;
        private int timeout;

        private string getLastUrl()
        {
            return wms.LastUrl;
        }

        public string LastUrl
        {
            get { return getLastUrl(); }
        }
        /// <summary>
        /// A new coordinate system is accepted only when the server confirms it supports
        /// "EPSG:&lt;code&gt;". Otherwise the call does nothing and the current CS stays. On
        /// acceptance the code becomes the forced SRS, and the extent is read again from the server
        /// for that SRS.
        /// </summary>
        protected override void setCS(DRAROVEL_CSCoordinateSystem _value)
        {
            if ((_value != null) && (wms != null) && wms.VerifySRS("EPSG:" + RTL.__Global.IntToStr(_value.EPSG)))
            {
                wmsForcedSrs = _value.EPSG;
                base.setCS(_value);

                Extent = wms.GetExtent("EPSG:" + RTL.__Global.IntToStr(wmsForcedSrs));
            }
            
        }
        /// <summary>
        /// Opens the connection and configures the layer from the server capabilities. Failures
        /// while loading are wrapped as a bad-format layer error, and a server-reported error or a
        /// failure in the base setup is raised as a server error.
        /// </summary>
        protected internal override void setUp()
        {
            int i;
            DRAROVEL_Tokenizer tmpList;
            String errorMessage;
            
            DRAROVEL_StringList lst;
            DRAROVEL_SubLayer lay;

            String s;
            bool found;

            if (wms == null)
            {
                wms = new DRAROVEL_FileWMS(Viewer, this);
            }
            // The password handler is assigned on every setUp, so a handler changed since the last
            // call takes effect.
            wms.OnPassword = FOnPassword;


            try
            {
                // A non-server path is treated as a parameter file whose URL entry is required;
                // the other entries fall back to the shown defaults, such as a 40000 timeout and
                // -1 for an unset tile size.
                if (!(__Global.IsServerPath(Path)))
                {
                    lst = new DRAROVEL_StringList();
                    try
                    {
                        __Global.ReadParamsFromPath(Path, lst);

                        url = __Global.LstReadString(lst, "URL",  "");
                        Name = __Global.LstReadString(lst, "NAME", Name);
                        Caption = __Global.LstReadString(lst, "CAPTION", Caption);
                        imgCaption = __Global.LstReadString(lst, "LAYERCAPTION", "");
                        imgInfo = __Global.LstReadString(lst, "COPYRIGHT", "");
                        userAgent = __Global.LstReadString(lst, "USERAGENT", __Global.GetDefaultUserAgent("WMS"));
                        timeout = __Global.LstReadInteger(lst, "TIMEOUT", 40000);
                        maxWidth = __Global.LstReadInteger(lst, "MAX_WIDTH", -1);
                        maxHeight = __Global.LstReadInteger(lst, "MAX_HEIGHT", -1);

                        if (__Global.IsStringEmpty(url))
                        {
                            // An empty URL aborts here; the exception is then caught by the outer
                            // handler and raised again as a bad-format layer error.
                            throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_BADPARAM), "URL",
                                0);
                        }

                    }
                    finally
                    {
                        // The list passes through an object reference so the release helper can
                        // write back into the local.
                        object o = lst;
                        __Global.FreeObject(ref o);
                        lst = (DRAROVEL_StringList)o;
                    }

                    wms.UserAgent = userAgent;
                    wms.TimeOut = timeout;
                }
                else
                {
                    // A server path is itself the URL, with the default user agent and a 40000
                    // timeout.
                    url = Path;
                    wms.UserAgent = __Global.GetDefaultUserAgent("WMS");
                    wms.TimeOut = 40000;
                }

                // Global metadata takes precedence over the layer's config parameter; only "1"
                // turns axis inversion on, any other non-empty value turns it off, and an empty
                // value leaves the current setting.
                s = __Global.GisMetadata().get_Values("WMS_INVERTED_XY");
                if (__Global.IsStringEmpty(s))
                {
                    s = ReadConfigParam("WMS_INVERTED_XY");
                }

                if (!__Global.IsStringEmpty(s))
                {
                    forceXY = (s == "1");
                }

                wms.InverseXY = forceXY;

                wms.Load(url, null);

            }
            catch (System.Exception e)
            {

                // The error names the first available identifier: an existing file path, then
                // Name, then Caption, then the class name.
                if (RTL.__Global.FileExists(Path))
                {
                    errorMessage = Path;
                }
                else if (!__Global.IsStringEmpty(Name))
                {
                    errorMessage = Name;
                }
                else if (!__Global.IsStringEmpty(Caption))
                {
                    errorMessage = Caption;
                }
                else
                {
                    errorMessage = __Global.GetClassName(this);
                }

                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_LAYERBADFORMAT), errorMessage,
                    0, e);
            }

            // Picks the first advertised format that decodes as GIF, JPEG, PNG or TIFF. If none
            // decodes, the loop runs to the end and the last advertised string is used as it
            // stands. For example, ["application/x", "image/png", "image/jpeg"] gives "image/png",
            // while an empty list leaves the format unchanged.
            if (wms.ImageFormats != null)
            {
                found = false;
                for (i = 0; (i <= wms.ImageFormats.Count - 1) && !found; i++)
                {
                    found = true;
                    switch (__Global.DecodeContentType(wms.ImageFormats[i], false))
                    {
                        case DRAROVEL_RendererContentType.Gif: extImageFormat = "image/gif"; break;
                        case DRAROVEL_RendererContentType.Jpeg: extImageFormat = "image/jpeg"; break;
                        case DRAROVEL_RendererContentType.Png: extImageFormat = "image/png"; break;
                        case DRAROVEL_RendererContentType.Tiff: extImageFormat = "image/tiff"; break;
                        default: extImageFormat = wms.ImageFormats[i]; found = false; break;
                    }
                }

                extfoundFormats.Assign(wms.ImageFormats);
            }

            // A predefined format from the connection overrides the choice above; a recognized
            // type is normalized to its MIME string, and anything else is used verbatim.
            if (!__Global.IsStringEmpty(wms.PredefinedFormat))
            {
                if (__Global.DecodeContentType(wms.PredefinedFormat, false) != DRAROVEL_RendererContentType.Unknown)
                {
                    switch (__Global.DecodeContentType(wms.PredefinedFormat, false))
                    {
                        case DRAROVEL_RendererContentType.Gif: extImageFormat = "image/gif"; break;
                        case DRAROVEL_RendererContentType.Jpeg: extImageFormat = "image/jpeg"; break;
                        case DRAROVEL_RendererContentType.Png: extImageFormat = "image/png"; break;
                        case DRAROVEL_RendererContentType.Tiff: extImageFormat = "image/tiff"; break;
                        default: extImageFormat = wms.PredefinedFormat;break;
                    }
                    
                }
                else
                {
                    extImageFormat = wms.PredefinedFormat;
                }
            }

            // Predefined layers replace the requested layer list (UseLayers is the same list
            // object as extLayers), which later limits which sublayers are created.
            if (wms.PredefinedLayers.Count > 0)
            {
                UseLayers.Assign(wms.PredefinedLayers);
            }

            if (!__Global.IsStringEmpty(wms.Error))
            {
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_SERVER_ERROR), wms.Error, 0);
            }

            // The bitmap starts at the viewer's client size before the base setup runs.
            if (Viewer != null)
            {
                FBitWidth = Viewer.ClientWidth;
                FBitHeight = Viewer.ClientHeight;
            }

            try
            {
                base.setUp();
            }
            catch (System.Exception e)
            {
                // Only the message of the base failure is carried into the server error.
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_SERVER_ERROR), e.Message, 0);
            }

            if (wmsForcedSrs > 0)
            {

                // A forced SRS set before setUp, through ForcedSRS or setCS, wins over the
                // server's default SRS.
                FCS = DRAROVEL_CSFactory.ByEPSG(wmsForcedSrs);

                Extent = wms.GetExtent("EPSG:" + RTL.__Global.IntToStr(wmsForcedSrs));
            }
            else
            {

                tmpList = new DRAROVEL_Tokenizer();
                try
                {
                    // Splits the server SRS on ':' and takes the second token as the EPSG code;
                    // for example "EPSG:3857" gives 3857, and a non-numeric code falls back to
                    // 4326. A value with no ':' leaves FCS unchanged.
                    tmpList.Execute(wms.SRS, new char[] { ':' });

                    if (tmpList.Result.Count > 1)
                    {

                        try
                        {
                            FCS = DRAROVEL_CSFactory.ByEPSG(RTL.__Global.StrToInt(
                                tmpList.Result[1]));
                        }
                        catch (Exception)
                        {
                            FCS = DRAROVEL_CSFactory.ByEPSG(4326);
                        }

                    }
                }
                finally
                {
                    object o = tmpList;
                    __Global.FreeObject(ref o);
                    tmpList = (DRAROVEL_Tokenizer)o;
                }

                Extent = wms.GetExtent(wms.SRS);
            }

            // An extent that covers nothing, or an unknown CS, switches the layer to a forced
            // 4326. The extent is then asked for in that SRS, with the whole-world box as the last
            // resort.
            if (__Global.GisIsNoWorld(Extent) || (FCS is DRAROVEL_CSUnknownCoordinateSystem))
            {

                wmsForcedSrs = 4326;

                Extent = wms.GetExtent("EPSG:" + RTL.__Global.IntToStr(4326));

                if (__Global.GisIsNoWorld(Extent))
                {
                    Extent = __Global.GisExtent(-180, -90, 180, 90);
                }
                FCS = DRAROVEL_CSFactory.ByEPSG(4326);
            }

            extfoundSrs.Assign(wms.AllSRS);

            // Incremental painting is turned off for this layer.
            IncrementalPaint = false;

            if (SubLayers == null)
            {
                SubLayers = new DRAROVEL_ObjectList(false);
            }

            // With a requested list, only listed server layers become sublayers, and their Active
            // state is not set here. All server layers are still recorded as found.
            // AllLayersCaptions is read at the same index as AllLayers.
            if (extLayers.Count > 0)
            {
                for (i = 0; i <= wms.AllLayers.Count - 1; i++)
                {
                    if (extLayers.IndexOf(wms.AllLayers[i]) > -1)
                    {
                        lay = new DRAROVEL_SubLayer();
                        lay.Name = wms.AllLayers[i];
                        lay.Caption = wms.AllLayersCaptions[i];
                        lay.Viewer = Viewer;
                        lay.ParentLayer = this;
                        SubLayers.Add(lay);

                    }
                    extfoundLayers.Add(wms.AllLayers[i]);
                }
            }
            else
            {
                // With no requested list, every server layer becomes a sublayer, and only the
                // server's default layer starts active.
                for (i = 0; i <= wms.AllLayers.Count - 1; i++)
                {
                    lay = new DRAROVEL_SubLayer();
                    lay.Name = wms.AllLayers[i];
                    lay.Caption = wms.AllLayersCaptions[i];
                    lay.Viewer = Viewer;
                    lay.ParentLayer = this;
                    lay.Active = wms.AllLayers[i] == wms.DefaultLayer;
                    SubLayers.Add(lay);
                    extfoundLayers.Add(wms.AllLayers[i]);
                }
            }

            // Metadata tile limits replace the parameter-file values; an unparsable value becomes
            // -1.
            s = __Global.GisMetadata().get_Values("WMS_TILE_MAX_WIDTH");
            if (!__Global.IsStringEmpty(s))
            {
                maxWidth = RTL.__Global.StrToIntDef(s, -1);
            }

            s = __Global.GisMetadata().get_Values("WMS_TILE_MAX_HEIGHT");
            if (!__Global.IsStringEmpty(s))
            {
                maxHeight = RTL.__Global.StrToIntDef(s, -1);
            }

            // Both limits must be set to override the server's maximum; if either is -1, the
            // server's MaxWidth and MaxHeight are used.
            if ((maxWidth != -1) && (maxHeight != -1))
            {
                FMaxTileSize = __Global.MakePoint(maxWidth, maxHeight);
            }
            else
            {
                FMaxTileSize = __Global.MakePoint(wms.MaxWidth, wms.MaxHeight);
            }

            FFileInfo = "(OGC WMS)";
            if (!__Global.IsStringEmpty(imgCaption))
            {
                FFileInfo = "(OGC WMS : " + imgCaption;
            }

            if (!__Global.IsStringEmpty(imgInfo))
            {
                FFileInfo = "(OGC WMS : " + imgInfo;
            }

            FFileCopyright = imgInfo;
        }
        /// <summary>
        /// Releases the last decoded image, the last GetMap stream, the four string lists and the
        /// server connection before the base teardown. Each goes through an object reference so the
        /// helper can write back into the field.
        /// </summary>
        protected override void doDestroy()
        {
            {
                object o = extMemoLayer;
                __Global.FreeObject(ref o);
                extMemoLayer = (LorlaRel.NDK.DRAROVEL_LayerPixel)o;
            }
            {
                object o = httpResponse.Stream;
                __Global.FreeObject(ref o);
                httpResponse.Stream = (System.IO.Stream)o;
            }
            {
                object o = extLayers;
                __Global.FreeObject(ref o);
                extLayers = (LorlaRel.NDK.DRAROVEL_StringList)o;
            }
            {
                object o = extfoundLayers;
                __Global.FreeObject(ref o);
                extfoundLayers = (LorlaRel.NDK.DRAROVEL_StringList)o;
            }
            {
                object o = extfoundFormats;
                __Global.FreeObject(ref o);
                extfoundFormats = (LorlaRel.NDK.DRAROVEL_StringList)o;
            }
            {
                object o = extfoundSrs;
                __Global.FreeObject(ref o);
                extfoundSrs = (LorlaRel.NDK.DRAROVEL_StringList)o;
            }
            {
                object o = wms;
                __Global.FreeObject(ref o);
                wms = (LorlaRel.NDK.DRAROVEL_FileWMS)o;
            }

            base.doDestroy();
        }

        /// <summary>
        /// Bytes transferred by the server connection.
        /// </summary>
        protected long getTransmittedBytes()
        {
            return wms.TransmittedBytes;
        }

        /// <summary>
        /// Create instance of layer WMS.
        /// </summary>
        public DRAROVEL_LayerWMS() :
            base()
        {

            // Adds Wms to the inherited subtype set, keeping whatever the base already set.
            FSubType = __Global.ConvertSubTypeSet(__Global.ConvertSubTypeSet(FSubType) + 
                (new LorlaRel.RTL.Set<DRAROVEL_LayerSubType>(DRAROVEL_LayerSubType.Wms)));

            // The lists are created here because setUp assigns to them and appends to them without
            // creating them.
            extLayers = new DRAROVEL_StringList();
            extfoundLayers = new DRAROVEL_StringList();
            extfoundSrs = new DRAROVEL_StringList();
            extfoundFormats = new DRAROVEL_StringList();

            // No forced SRS and unset tile limits until setUp or a caller changes them.
            wmsForcedSrs = 0;
            maxWidth = -1;
            maxHeight = -1;
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public override void Paint()
        {
            // Nothing is painted at zoom 0.
            if (Viewer.Zoom == 0)
            {
                return;
            }


            // A paint handler replaces the default Draw; its event args are released once the
            // handler returns or throws.
            if (FOnPaintLayer != null)
            {
                DRAROVEL_PaintLayerEventArgs args = new DRAROVEL_PaintLayerEventArgs(this);
                try
                {
                    FOnPaintLayer.Invoke(Viewer, args);
                }
                finally
                {
                    object o = args;
                    __Global.FreeObject(ref o);
                    args = (DRAROVEL_PaintLayerEventArgs)o;
                }
            }
            else
            {
                Draw();
            }
        }

        /// <summary>
        /// Queries the server for information at a map point and returns the response body as text.
        /// The result is an empty string for an empty body and null when the image would be too
        /// small or the status is not 200. The request size and clicked pixel are derived from the
        /// visible window the same way Draw derives its map request.
        /// </summary>
        public string GetFeatureInfo(DRAROVEL_Point _point)
        {
            String s;
            int wid, hei;
            DRAROVEL_Extent rct, rct2;
            double ratio;
            System.Drawing.Point ptScr, ptScr2;
            int i;
            byte[] data = null;
            DRAROVEL_HttpResponse response = default(DRAROVEL_HttpResponse);

            wid = Viewer.ClientWidth;
            hei = Viewer.ClientHeight;

            // The click is made relative to the top-left corner (XMin, YMax) of the visible part
            // of the layer, because the request covers only that part.
            ptScr = Viewer.MapToScreen(_point);

            rct = ProjectedExtent;

            // honors visible window, so doesn't calculate pre images
            // and doesn't generate uneccessary url
            rct = __Global.GisCommonExtent(rct, Viewer.VisibleExtent);

            ptScr2 = Viewer.MapToScreen(__Global.GisPoint(rct.XMin, rct.YMax));

            ptScr.X = ptScr.X - ptScr2.X;
            ptScr.Y = ptScr.Y - ptScr2.Y;


            // The visible window is unrotated and unprojected into the layer CS, then clipped to
            // the layer extent.
            rct2 = Viewer.UnrotatedExtent(Viewer.VisibleExtent);
            rct2 = unprojectExtent(rct2);

            rct = __Global.GisCommonExtent(rct2, Extent);

            // The pixel size scales with the clipped share of the window. For example, 800 pixels
            // over a window 100 units wide, clipped to 50 units, gives 400 pixels.
            if (((rct.XMax - rct.XMin) > 0) && ((rct.YMax - rct.YMin) > 0))
            {
                wid = (int)(RTL.__Global.Round(wid * ((rct.XMax - rct.XMin) / (rct2.XMax - rct2.XMin))));
                hei = (int)(RTL.__Global.Round(hei * ((rct.YMax - rct.YMin) / (rct2.YMax - rct2.YMin))));
            }
            else
            {
                wid = 0;
                hei = 0;
            }

            // Oversized requests shrink uniformly to fit the tile cap. For example, 3000x1500
            // against 2048x2048 gives ratio min(0.683, 1.365), so the request becomes 2048x1024
            // and keeps its aspect ratio.
            if ((wid > FMaxTileSize.X) || (hei > FMaxTileSize.Y))
            {
                ratio = RTL.__Global.Min((double)FMaxTileSize.X / (double)wid, (double)FMaxTileSize.Y / (double)hei);
                wid = (int)RTL.__Global.Round(ratio * wid);
                hei = (int)RTL.__Global.Round(ratio * hei);
            }


            s = null;
            if ((wid > 10) && (hei > 10))
            {
                // image smaller than 10 pixel will not be drawn
                // and will save some resources

                if (SubLayers != null)
                {
                    // The active sublayer names are written into extLayers, so after this call
                    // UseLayers holds them.
                    extLayers.Clear();

                    for (i = 0; i <= SubLayers.Count - 1; i++)
                    {
                        if ((SubLayers[i] as DRAROVEL_LayerAbstract).Active)
                        {
                            extLayers.Add((SubLayers[i] as DRAROVEL_LayerAbstract).Name);
                        }
                    }

                }
                // The stream is cleared first so the finally block has a defined value to release
                // even if the request throws.
                response.Stream = null;
                try
                {
                    // Requests a one-item feature count at the offset pixel, using the chosen
                    // image format for both the map format and the info format slot, which is left
                    // empty here.
                    response = wms.GetFeatureInfo(rct, extImageFormat, "", wid, hei,
                        extLayers, "", 1, ptScr.X, ptScr.Y);

                    if (response.Status == 200)
                    {
                        // link is OK
                        RTL.__Global.SetLength(ref data, (int)(TStreamExtender.Size(response.Stream)));

                        if (TStreamExtender.Size(response.Stream) > 0)
                        {
                            TStreamExtender.Read(response.Stream, data,
                                (int)(TStreamExtender.Size(response.Stream)));

                            // The whole body is read and converted as an ANSI string.
                            s = __Global.ConvertAnsiString(data);
                        }
                        else
                        {
                            s = "";
                        }
                    }
                }
                finally
                {
                    {
                        object o = response.Stream;
                        __Global.FreeObject(ref o);
                        response.Stream = (System.IO.Stream)o;
                    }
                }
            }

            return s;
        }

        /// <inheritdoc/>
        public override bool Draw()
        {
            bool result;
            int wid, hei;
            DRAROVEL_Extent rect, rct3, rct4, rctRot, rct5;
            DRAROVEL_LayerPixel memoLayer;

            String err = null;
            DRAROVEL_StringList tmpLayers = new DRAROVEL_StringList();
            double ratio;
            int i;


            try
            {
                memoLayer = null;

                // The request list starts as all found layers and is replaced by the active
                // sublayers whenever a sublayer list exists.
                tmpLayers.Assign(extfoundLayers);

                if (SubLayers != null)
                {
                    tmpLayers.Clear();
                    for (i = 0; i <= SubLayers.Count - 1; i++)
                    {
                        if ((SubLayers[i] as DRAROVEL_LayerAbstract).Active)
                        {
                            tmpLayers.Add((SubLayers[i] as DRAROVEL_LayerAbstract).Name);

                        }
                    }
                }

                // With nothing to request, the layer deactivates itself and reports success
                // without contacting the server.
                if (tmpLayers.Count <= 0)
                {
                    Active = false;
                    result = true;
                    return result;
                }

                result = false;

                wid = Viewer.ClientWidth;
                rct3 = Viewer.VisibleExtent;

                // The window is unprojected and projected back; the round-trip width corrects the
                // pixel count for any distortion between the two CSs.
                rctRot = unprojectExtent(rct3);
                rct5 = projectExtent(rctRot);   // paranoidal check

                wid = (int)RTL.__Global.Round(wid * ((rct5.XMax - rct5.XMin) /
                    (rct3.XMax - rct3.XMin)));

                // Map units of the layer CS per pixel of the whole window. For example, 1000
                // pixels over 10 degrees gives 0.01, so a clipped area of 4 by 3 degrees becomes a
                // 400x300 request.
                ratio = (rctRot.XMax - rctRot.XMin) / wid;

                // The area is clipped twice: first the window to the projected layer extent, then
                // the unprojected result to the native extent.
                rct4 = __Global.GisCommonExtent(Viewer.VisibleExtent, ProjectedExtent);
                rct3 = Viewer.UnrotatedExtent(rct4);
                rctRot = unprojectExtent(rct3);
                rect = __Global.GisCommonExtent(rctRot, Extent);

                if (((rect.XMax - rect.XMin) > 0) && ((rect.YMax - rect.YMin) > 0))
                {
                    wid = (int)RTL.__Global.Round((rect.XMax - rect.XMin) / ratio);
                    hei = (int)RTL.__Global.Round((rect.YMax - rect.YMin) / ratio);
                }
                else
                {
                    wid = 0;
                    hei = 0;
                }

                // Same uniform shrink to the tile cap as in GetFeatureInfo.
                if ((wid > FMaxTileSize.X) || (hei > FMaxTileSize.Y))
                {
                    ratio = RTL.__Global.Min((double)FMaxTileSize.X / (double)wid, (double)FMaxTileSize.Y / (double)hei);
                    wid = (int)RTL.__Global.Round(ratio * wid);
                    hei = (int)RTL.__Global.Round(ratio * hei);
                }


                if ((wid > 10) && (hei > 10))
                {
                    // image smaller than 10 pixel will not be drawn
                    // and will save some resources
                    if (wmsForcedSrs > 0)
                    {
                        // The forced SRS is sent explicitly as "EPSG:<code>"; otherwise an empty
                        // SRS leaves the choice to the connection.
                        httpResponse = wms.GetMap(rect, extImageFormat, "EPSG:" + RTL.__Global.IntToStr(wmsForcedSrs), wid, hei, tmpLayers);
                    }
                    else
                    {
                        httpResponse = wms.GetMap(rect, extImageFormat, "", wid, hei, tmpLayers);
                    }

                    if (httpResponse.Stream != null)
                    {
                        try
                        {
                            // The status code is mapped to an error message: 2 and 3 as timeout,
                            // 404 as a wrong URL, 503 as a server error and 401 as authorization
                            // required. Any other status, including 200, is decoded as an image.
                            if ((httpResponse.Status == 2) || (httpResponse.Status == 3))
                            {
                                // timeout
                                err = __Global._rsrc(ref __Global.GIS_RS_ERR_SERVER_TIMEOUT);
                            }
                            else
                            {
                                if (httpResponse.Status == 404)
                                {
                                    // bad URL
                                    err = __Global._rsrc(ref __Global.GIS_RS_ERR_SERVER_WRONGURL);
                                }
                                else
                                {
                                    if (httpResponse.Status == 503)
                                    {
                                        // wms error
                                        err = __Global._rsrc(ref __Global.GIS_RS_ERR_SERVER_ERROR);
                                    }
                                    else
                                    {
                                        if (httpResponse.Status == 401)
                                        {
                                            // login error
                                            err = __Global._rsrc(
                                                ref __Global.GIS_RS_ERR_SERVER_AUTHORIZATIONREQ);
                                        }
                                        else
                                        {

                                            try
                                            {
                                                // Only GIF, JPEG and PNG bodies become image layers;
                                                // any other content type aborts into the catch block
                                                // below, which reports the body as a server error.
                                                switch (__Global.DecodeContentType(httpResponse.ContentType, true))
                                                {
                                                    case DRAROVEL_RendererContentType.Gif: memoLayer =
                                                        new DRAROVEL_LayerGIF();
                                                        break;
                                                    case DRAROVEL_RendererContentType.Jpeg: memoLayer =
                                                        new DRAROVEL_LayerJPG();
                                                        break;
                                                    case DRAROVEL_RendererContentType.Png: memoLayer =
                                                        new DRAROVEL_LayerPNG();
                                                        break;
                                                    default: RTL.__Global.Abort();
                                                        break;
                                                }

                                                if (memoLayer != null)
                                                {
                                                    memoLayer.Viewer = Viewer;
                                                    // The pixel layer reads the response stream directly
                                                    // and is then given the requested extent, parameters
                                                    // and CS so it lines up with this layer.
                                                    memoLayer.Stream = httpResponse.Stream;
                                                    memoLayer.Open();
                                                    memoLayer.Extent = rect;
                                                    memoLayer.ParamsList.Assign(ParamsList);
                                                    memoLayer.CS = CS;
                                                    memoLayer.RecalcProjectedExtent();
                                                }

                                                {
                                                    // The previous image is released only after the new
                                                    // one has opened, so a failed decode leaves the
                                                    // earlier image in place.
                                                    object o = extMemoLayer;
                                                    __Global.FreeObject(ref o);
                                                    extMemoLayer = (LorlaRel.NDK.DRAROVEL_LayerPixel)o;
                                                }
                                                extMemoLayer = memoLayer;
                                                err = "";
                                            }
                                            catch (Exception)
                                            {
                                                {
                                                    object o = memoLayer;
                                                    __Global.FreeObject(ref o);
                                                    memoLayer = (LorlaRel.NDK.DRAROVEL_LayerPixel)o;
                                                }
                                                // The stream is rewound so the whole body can be
                                                // read as the server's error text.
                                                httpResponse.Stream.Position = 0;

                                                DRAROVEL_StringList sl = new DRAROVEL_StringList();
                                                try
                                                {
                                                    sl.LoadFromStream(httpResponse.Stream);
                                                    err = RTL.__Global.Format(
                                                        __Global._rsrc(ref __Global.GIS_RS_ERR_SERVER_ERROR), 
                                                        new Object[]{ sl.Text });
                                                }
                                                finally
                                                {
                                                    object o = sl;
                                                    __Global.FreeObject(ref o);
                                                    sl = (DRAROVEL_StringList)o;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            {
                                object o = httpResponse.Stream;
                                __Global.FreeObject(ref o);
                                httpResponse.Stream = (System.IO.Stream)o;
                            }
                        }
                    }
                }

                // The stored image is drawn even when this call made no request, for example when
                // the area was 10 pixels or smaller, so the earlier image may be shown.
                if (Active && (extMemoLayer != null))
                {
                    extMemoLayer.Draw();
                    result = true;
                }

                // The file info is rebuilt after every draw to show the last URL requested.
                FFileInfo = "(OGC WMS : " + imgCaption + ")" + "|" +
                    "URL : " + LastUrl;

                if (!__Global.IsStringEmpty(err))
                {
                    // The error is raised after drawing, so a failed request still leaves the
                    // previous image on screen.
                    throw new EGIS_Exception(err, Path, 0);
                }
            }
            finally
            {
                object o = tmpLayers;
                __Global.FreeObject(ref o);
                tmpLayers = (DRAROVEL_StringList)o;
            }

            return result;
        }

        /// <summary>
        /// Forwards to the decoded image if one exists.
        /// </summary>
        public override void Alive()
        {
            if (extMemoLayer != null)
            {
                extMemoLayer.Alive();
            }

        }

        /// <summary>
        /// Verify if given file is handled by this layer.
        /// </summary>
        /// <param name="_path">
        /// path to file
        /// </param>
        /// <param name="_newPath">
        /// path to file which can be used when path changed
        /// </param>
        /// <returns>
        /// True if handled.
        /// </returns>
        public override bool PreRecognize(String _path, ref String _newPath)
        {
            // A path is accepted when the base accepts it and, if it has a SERVICE parameter, that
            // value is WMS in any letter case; a path without SERVICE is not rejected here.
            bool result;

            result = base.PreRecognize(_path, ref _newPath) && 
                ((__Global.GetParamFromPath(_path, "SERVICE") != "") ?
                (RTL.__Global.UpperCase(__Global.URLGetParameterValue(_path, "SERVICE")) == "WMS") : true);
            return result;
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="_extent"></param>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override bool GetBitmapInternal(DRAROVEL_Extent _extent, System.Drawing.Bitmap _bitmap)
        {
            // Bitmaps come from the last decoded image; false means no image has been decoded yet.
            if (extMemoLayer != null)
            {
                return extMemoLayer.GetBitmapInternal(_extent, _bitmap);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// List of Layer names to be used in the map
        /// separed by (,)
        /// </summary>
        public DRAROVEL_StringList UseLayers
            {
            // Returns the live list, not a copy, so changes made by callers or by setUp and
            // GetFeatureInfo are shared.
            get {return extLayers;}
        }


       /// <summary>
        /// Projection code in EPSG.
       /// </summary>
        public int ForcedSRS
        {
            get { return wmsForcedSrs; }
            // Unlike setCS, this setter does not check the code with the server; the value is read
            // at the next setUp or Draw.
            set { wmsForcedSrs = value; }
        }

        /// <summary>
        /// List of found layers, used to force the subset to read
        /// </summary>
        public DRAROVEL_StringList FoundLayers
        {
            get { return extfoundLayers; }
        }


        /// <summary>
        /// List of found SRS.
        /// </summary>
        public DRAROVEL_StringList FoundSRS
        {
            get { return extfoundSrs; }
        }

        /// <summary>
        /// List of found image formats.
        /// </summary>
        public DRAROVEL_StringList FoundImageFormats
        {
            get { return extfoundFormats; }
        }

        public long TransmittedBytes
        {
            // Reads from the server connection, which exists only after setUp.
            get { return getTransmittedBytes(); }
        }

        /// <summary>
        /// Returns the shared metaclass instance that describes and creates this layer type.
        /// </summary>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_LayerWMS.MetaClass.fInstance;
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public new class MetaClass : DRAROVEL_LayerPixel.MetaClass
        {
            /// <summary>
            /// Single shared instance, built once by the static constructor.
            /// </summary>
            internal readonly static DRAROVEL_LayerWMS.MetaClass fInstance;

            public MetaClass()
            {
            }


            public static new DRAROVEL_LayerWMS.MetaClass Instance 
            {
                get 
                {
                    return fInstance;
                }
            }
            public override Type ActualType
            {
                get 
                {
                    return typeof(DRAROVEL_LayerWMS);
                }
            }


            static MetaClass()
            {
                fInstance = new DRAROVEL_LayerWMS.MetaClass();
            }
            /// <summary>
            /// Creates a new layer through the metaclass, using the parameterless constructor.
            /// </summary>
            public override Object @new()
            {
                return new DRAROVEL_LayerWMS();
            }

        } // End of class MetaClass
    } // End of class DRAROVEL_LayerWMS

    // End of file

}
