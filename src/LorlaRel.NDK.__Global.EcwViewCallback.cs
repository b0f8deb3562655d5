/*
 * Reads the decoder's current set view of an ECW file line by line into the layer's view buffer,
 * and returns a read status to the decoder. The layer's viewState carries everything between
 * calls: the requested extents and size, the target byte buffer, the line counters, the
 * completeness flags and the re-entry guard. The method first checks that the decoder's view still
 * matches viewState. When callbacks are off, it briefly waits for blocks to arrive. It then copies
 * nSizeY lines of portion bytes each and updates the completeness flags from the block counts.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Ink;
using LorlaRel.RTL;

#pragma warning disable 1591

namespace LorlaRel.NDK
{
    public static partial class __Global
    {

        internal static DRAROVEL_LayerECW_NCSEcwReadStatus ViewCallback( nint _fileView)
        {
            int i;
            DRAROVEL_LayerECW_NCSEcwReadStatus readStatus;
            DRAROVEL_LayerECW_NCSFileViewSetInfo fileViewSetInfo;
            DRAROVEL_LayerECW el;
            nint buffer;
            IntPtr ppFileViewSetInfo;

            // The view info is fetched again on every call because the decoder fills blocks
            // progressively. A null pointer goes to Abort instead of being returned as a status.
            ncsGetViewInfo(_fileView, out ppFileViewSetInfo);
            if (ppFileViewSetInfo == IntPtr.Zero)
                LorlaRel.RTL.__Global.Abort();

            fileViewSetInfo = (DRAROVEL_LayerECW_NCSFileViewSetInfo)Marshal.PtrToStructure(
                ppFileViewSetInfo,
            typeof(DRAROVEL_LayerECW_NCSFileViewSetInfo));

            el = Layer;

            // If the decoder's view no longer has the extents and size stored in viewState,
            // another view has been set since, and this read is reported cancelled. The pairings
            // left/nTopX, top/nLeftY, right/nBottomX and bottom/nRightY must stay consistent with
            // wherever viewState is filled.
            if ((el.viewState.left != (int)fileViewSetInfo.nTopX) ||
                (el.viewState.top != (int)fileViewSetInfo.nLeftY) ||
                (el.viewState.right != (int)fileViewSetInfo.nBottomX) ||
                (el.viewState.bottom != (int)fileViewSetInfo.nRightY) ||
                (el.viewState.sizeX != fileViewSetInfo.nSizeX) ||
                (el.viewState.sizeY != fileViewSetInfo.nSizeY))

            {
                // view was canceled
                return DRAROVEL_LayerECW_NCSEcwReadStatus.NCSECW_READ_CANCELLED;
            }

            // With no decoded blocks there is nothing to copy, so the call returns before any
            // viewState field is changed.
            if (fileViewSetInfo.nBlocksAvailable == 0)
            {
                // view was canceled
                return DRAROVEL_LayerECW_NCSEcwReadStatus.NCSECW_READ_CANCELLED;
            }

            // wait for a view update - if view needs updating
            if (!el.useCallBack)
            {
                // Without callbacks, this polls the view info while at most 5 ticks have passed
                // since lastreadtime. It leaves early once every block of the view is available;
                // after that window it reads whatever is there.
                while ((LorlaRel.RTL.__Global.GetTickCount() - el.viewState.lastreadtime) <= 5)

                {
                    ncsGetViewInfo(_fileView, out ppFileViewSetInfo);
                    if (ppFileViewSetInfo == IntPtr.Zero)
                        LorlaRel.RTL.__Global.Abort();
                    fileViewSetInfo = (DRAROVEL_LayerECW_NCSFileViewSetInfo)Marshal.PtrToStructure(
                        ppFileViewSetInfo,
                           typeof(DRAROVEL_LayerECW_NCSFileViewSetInfo));

                    if (fileViewSetInfo.nBlocksAvailable == fileViewSetInfo.nBlocksInView)
                        break;
                }
            }


            try
            {
                // Skips the read when the previous pass already copied every needed line and the
                // view was complete. The outer finally still clears inReadProcess on this return.
                if ((el.viewState.linesRead == el.viewState.linesNeeded) && (
                     !el.viewState.notComplette))
                    return DRAROVEL_LayerECW_NCSEcwReadStatus.NCSECW_READ_OK;


                // Each pass restarts from line zero and marks the view incomplete until the block
                // counts below show otherwise. lastreadtime restarts the polling window for the
                // next call.
                el.viewState.linesRead = 0;
                el.viewState.notComplette = true;
                el.viewState.lastreadtime = LorlaRel.RTL.__Global.GetTickCount();

                // Allocate a native (unmanaged) buffer
                // to store a single image line into
                buffer = Marshal.AllocHGlobal(el.viewState.portion);
                // buffer holds exactly one line of portion bytes and is freed in the finally
                // below, even if a read throws.
                try
                {
                    // Copy new line to preprocess buffer
                    el.viewState.workBuffer = el.viewState.buffer;
                    // workBufferx is the byte offset of the next line in workBuffer, so the buffer
                    // must hold at least nSizeY * portion bytes. For example, 3 lines of 1200
                    // bytes end at offset 3600.
                    el.viewState.workBufferx = 0;

                    i = el.viewState.linesRead;
                    while (i <= (int)(fileViewSetInfo.nSizeY - 1))
                    {
                        // inReadProcess marks a line read in progress on this view state. It is
                        // cleared after each copied line and again in the outer finally.
                        if (el.viewState.inReadProcess)
                        {
                            continue;
                        }
                        else
                            el.viewState.inReadProcess = true;

                        // Four bands are read as BGRA and any other band count as BGR, so portion
                        // has to cover one line in the chosen layout.
                        if (fileViewSetInfo.nBands == 4)
                            readStatus = (DRAROVEL_LayerECW_NCSEcwReadStatus)ncsReadViewLineBGRA(_fileView, buffer);
                        else
                            readStatus = (DRAROVEL_LayerECW_NCSEcwReadStatus)ncsReadViewLineBGR(_fileView, buffer);

                        // A non-OK line status stops the loop, leaving linesRead at the number of
                        // lines actually copied.
                        if (readStatus != DRAROVEL_LayerECW_NCSEcwReadStatus.NCSECW_READ_OK)
                            break;

                        Marshal.Copy(buffer, el.viewState.workBuffer, el.viewState.workBufferx,
                          el.viewState.portion);

                        // next line in buffer
                        el.viewState.workBufferx = el.viewState.workBufferx + el.viewState.portion;
                        el.viewState.linesRead = el.viewState.linesRead + 1;


                        el.viewState.inReadProcess = false;

                        i++;
                    }


                    // I'M WORKAROUND - CALLBACK IS NOT WORKING
                    if (!el.useCallBack)
                    {
                        // When callbacks are off, the block counts are forced to one of one, so
                        // the view is recorded as complete and non-empty after a single pass.
                        fileViewSetInfo.nBlocksInView = 1;
                        fileViewSetInfo.nBlocksAvailable = fileViewSetInfo.nBlocksInView;
                    }

                    // With no available blocks, the view is flagged empty and the line count is
                    // reset to zero.
                    if (fileViewSetInfo.nBlocksAvailable == 0)
                    {
                        el.viewState.empty = true;
                        el.viewState.linesRead = 0;
                    }
                    else
                        el.viewState.empty = false;

                    el.viewState.actualBlocks = fileViewSetInfo.nBlocksAvailable;
                    // notComplette stays true while fewer blocks are available than the view
                    // contains. notRead is cleared only once all blocks have arrived.
                    el.viewState.notComplette = (fileViewSetInfo.nBlocksAvailable != fileViewSetInfo.
                                 nBlocksInView);
                    if (!el.viewState.notComplette)
                        el.viewState.notRead = false;
                }
                finally
                {
                    // Free the unmanaged buffer
                    Marshal.FreeHGlobal(buffer);
                }

                // Go back to original buffer
                el.viewState.workBuffer = el.viewState.buffer;

                // A cancellation flagged on viewState overrides the result and also clears
                // notRead.
                if (el.viewState.cancelled)
                {
                    readStatus = DRAROVEL_LayerECW_NCSEcwReadStatus.NCSECW_READ_CANCELLED;
                    el.viewState.notRead = false;
                }
                else
                {
                    if (fileViewSetInfo.nBlocksAvailable == 0)
                        readStatus = DRAROVEL_LayerECW_NCSEcwReadStatus.NCSECW_READ_OK;
                    else
                        readStatus = DRAROVEL_LayerECW_NCSEcwReadStatus.NCSECW_READ_OK;
                }

                return readStatus;
            }
            finally
            {
                // Clears the re-entry flag on every exit path, including the early OK return and
                // exceptions.
                el.viewState.inReadProcess = false;
            }
        }
    }
}
