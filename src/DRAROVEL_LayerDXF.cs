/*
 * Reads a DXF file as pairs of group code and value from a buffered stream, and keeps per-layer
 * visibility, the header extent, block positions and coordinate transforms for the entities it
 * reads. Layer state lives in two string lists: one holds explicit on/off settings and the other
 * records every name seen with a default visibility. Points go through transformPoint using
 * ocsMatrix. prepareOcsMatrix builds that matrix from an entity's extrusion and, inside an insert,
 * combines it with insertMatrix, so prepareInsertMatrix must run first for inserted entities.
 */
namespace LorlaRel.NDK {
	using System ;
	using LorlaRel.RTL ;

	[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto )]
    public partial class DRAROVEL_LayerDXF : DRAROVEL_LayerVector
    {
        /// <summary>
        /// Maps a layer name to a boxed int: 1 means explicitly active and 0 means inactive; a null
        /// object also counts as inactive.
        /// </summary>
        private DRAROVEL_StringList layersActive ;

        private bool isPrepared ;

        /// <summary>
        /// Holds every layer name met so far, each with an int default visibility; names not yet
        /// seen are added with 1 by isLayerVisible.
        /// </summary>
        private DRAROVEL_StringList layerList ;

        private DRAROVEL_BufferedStream dxfStream ;

        private bool isOpened ;

        private bool isEof ;

        /// <summary>
        /// Set by getLayerActive to say whether its last lookup found an explicit setting, so it
        /// only means something right after that call.
        /// </summary>
        private bool layerFound ;

        private int currentCode ;

        private int lineNo ;

        private int sectionPos ;

        private int entityCount ;

        /// <summary>
        /// Holds the value of the latest group read; readExtMin and registerBlock parse or store it
        /// right after each readGroup.
        /// </summary>
        private string currentValue ;

        private DRAROVEL_Shape currentShape ;

        /// <summary>
        /// Maps a block name to the stream position captured when registerBlock was entered.
        /// </summary>
        private DRAROVEL_StringList blockPositions ;

        private DRAROVEL_StringList lineTypes ;

        private DRAROVEL_StringList textStyles ;

        private DRAROVEL_StringList dimStyles ;

        private DRAROVEL_StringList blockRecords ;

        /// <summary>
        /// A 4x4 matrix in row-vector form: rows 0 to 2 hold the axes and row 3 holds the
        /// translation, as transformPoint reads it.
        /// </summary>
        private double[,] ocsMatrix ;

        private double[,] insertMatrix ;

        /// <summary>
        /// A value above zero makes prepareOcsMatrix append insertMatrix to the entity transform.
        /// </summary>
        private int insertDepth ;

        private DRAROVEL_Extent3D headerExtent ;

        private DRAROVEL_Point3D[] vertexBuffer ;

        private int[][] faceIndices ;

        private string blockName ;

        private DRAROVEL_Point3D basePoint ;

        private DRAROVEL_Point3D extrusionDir ;

        private string layerName ;

        private bool getLayerActive ( string name )
        {
            int idx ;
            bool active ;

            idx = 0 ;
            active = false ;
            // Cleared first, so a miss leaves both the result and the flag false.
            layerFound = false ;

            if ( layersActive.Find( name , ref idx ) )
            {
                if ( layersActive.get_Objects( idx ) == null )
                    active = false ;
                else
                    active = ( int )layersActive.get_Objects( idx ) == 1 ;

                layerFound = true ;
            }
				
            return active ;
        }

        private void setLayerActive ( string name , bool value )
        {
            int idx ;

            idx = 0 ;
            if ( layersActive.Find( name , ref idx ) )
                layersActive.set_Objects( idx , value ? 1 : 0 ) ;
            else
                layersActive.AddObject( name , value ? 1 : 0 ) ;
        }

        private bool isLayerVisible ( string name )
        {
            int idx ;
            bool active ;
            
            idx = 0 ;
            if ( layerList.Find( name , ref idx ) )
            {
                // Reads layerFound right after the indexer lookup to choose between an explicit
                // setting and the stored default.
                active = this [ name ] ;
                if ( layerFound )
                    return active ;
                else
                    return  ! ( ( int )layerList.get_Objects( idx ) == 0 ) ;
            }
            else
            {
                // An unknown name is recorded as visible, so later lookups find it in the list.
                layerList.AddObject( name , 1 ) ;

                return true ;
            }
        }

        private void createLists (  )
        {
            // All five lists are sorted and ignore duplicates, so a second add with the same name
            // leaves the first entry unchanged; layersActive and layerList are not created here.
            blockPositions = new DRAROVEL_StringList (  ) ;
            blockPositions.Sorted = true ;
            blockPositions.Duplicates = TDuplicates.dupIgnore ;

            blockRecords = new DRAROVEL_StringList (  ) ;
            blockRecords.Sorted = true ;
            blockRecords.Duplicates = TDuplicates.dupIgnore ;

            lineTypes = new DRAROVEL_StringList (  ) ;
            lineTypes.Sorted = true ;
            lineTypes.Duplicates = TDuplicates.dupIgnore ;

            textStyles = new DRAROVEL_StringList (  ) ;
            textStyles.Sorted = true ;
            textStyles.Duplicates = TDuplicates.dupIgnore ;

            dimStyles = new DRAROVEL_StringList (  ) ;
            dimStyles.Sorted = true ;
            dimStyles.Duplicates = TDuplicates.dupIgnore ;
        }

        private void prepareOcsMatrix( DRAROVEL_Point3D extrusion)
        {
            ocsMatrix = __Global.mtrx_fill (  ) ;

            // A +Z extrusion keeps the identity matrix, so common 2D entities skip the axis work.
            if ( !__Global.GisIsSamePoint3D( extrusion , __Global.GisPoint3D( 0 , 0 , 1 ) ) )
            {
                DRAROVEL_Point3D axisX ;
                // This is the DXF arbitrary axis rule: when the extrusion is within 1/64 of the Z
                // axis in both X and Y, world Y is the reference; for example (0.01, 0, 1) gives
                // 0.01 < 0.015625, so world Y is used.
                if ( ( Math.Abs( extrusion.X ) < 1.0 / 64 ) && ( Math.Abs( extrusion.Y ) < 1.0 / 64 ) )
                {
                    axisX = __Global.mtrx_normalize( __Global.mtrx_cross( __Global.GisPoint3D( 0 , 1 , 0 ) , extrusion ) ) ;
                }
                else
                {
                    axisX = __Global.mtrx_normalize( __Global.mtrx_cross( __Global.GisPoint3D( 0 , 0 , 1 ) , extrusion ) ) ;
                }
                DRAROVEL_Point3D axisY = __Global.mtrx_normalize( __Global.mtrx_cross( extrusion , axisX ) ) ;
                ocsMatrix = __Global.mtrx_transform( axisX , axisY , extrusion ) ;
            }

            if ( insertDepth > 0 )
            {
                // With row vectors, p·(O·I) applies the entity OCS first and then the block insert
                // transform.
                ocsMatrix = __Global.mtrx_multiply( ocsMatrix , insertMatrix ) ;
            }
        }

        private void prepareInsertMatrix( DRAROVEL_Point3D extrusion , DRAROVEL_Point3D scale , double angle , DRAROVEL_Point3D insertPoint)
        {
            insertMatrix = __Global.mtrx_fill (  ) ;

            DRAROVEL_Point3D axisX ;
            if ( ( Math.Abs( extrusion.X ) < 1.0 / 64 ) && ( Math.Abs( extrusion.Y ) < 1.0 / 64 ) )
            {
                axisX = __Global.mtrx_normalize( __Global.mtrx_cross( __Global.GisPoint3D( 0 , 1 , 0 ) , extrusion ) ) ;
            }
            else
            {
                axisX = __Global.mtrx_normalize( __Global.mtrx_cross( __Global.GisPoint3D( 0 , 0 , 1 ) , extrusion ) ) ;
            }
            DRAROVEL_Point3D axisY = __Global.mtrx_normalize( __Global.mtrx_cross( extrusion , axisX ) ) ;

            // Built left to right in row-vector order: scale, then rotation, then move to the
            // insert point, then the insert's own extrusion axes, so the insert point is given in
            // that OCS.
            insertMatrix = __Global.mtrx_multiply( insertMatrix , __Global.mtrx_scale( scale ) ) ;
            // Math.Cos and Math.Sin take radians, so angle must already be in radians.
            insertMatrix = __Global.mtrx_multiply( insertMatrix , __Global.mtrx_rotate( Math.Cos( -angle ) , Math.Sin( -angle ) ) ) ;
            insertMatrix = __Global.mtrx_multiply( insertMatrix , __Global.mtrx_translate( insertPoint ) ) ;
            insertMatrix = __Global.mtrx_multiply( insertMatrix , __Global.mtrx_transform( axisX , axisY , extrusion ) ) ;
        }

        private DRAROVEL_Point3D transformPoint( DRAROVEL_Point3D point)
        {
            DRAROVEL_Point3D result = new DRAROVEL_Point3D();

            // Row vector times matrix; for example, an identity with ocsMatrix[3,0] = 5 maps
            // (1,2,0) to (6,2,0), and M is copied through unchanged.
            result.X = point.X * ocsMatrix[ 0 , 0 ] + point.Y * ocsMatrix[ 1 , 0 ] + point.Z * ocsMatrix[ 2 , 0 ] + ocsMatrix[ 3 , 0 ] ;
            result.Y = point.X * ocsMatrix[ 0 , 1 ] + point.Y * ocsMatrix[ 1 , 1 ] + point.Z * ocsMatrix[ 2 , 1 ] + ocsMatrix[ 3 , 1 ] ;
            result.Z = point.X * ocsMatrix[ 0 , 2 ] + point.Y * ocsMatrix[ 1 , 2 ] + point.Z * ocsMatrix[ 2 , 2 ] + ocsMatrix[ 3 , 2 ] ;
            result.M = point.M ;

            return result ;
        }

        private void readExtMin (  )
        {
            readGroup (  ) ;
            // Stops at the next group with code 0 or at end of file, so a header variable missing
            // some coordinates leaves those fields as they were.
            while ( ! ( isEof || isGroup( 0 , string.Empty ) ) )
            {
                if ( isGroup( 10 , string.Empty ) )
                {
                    headerExtent.XMin = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 20 , string.Empty ) )
                {
                    headerExtent.YMin = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 30 , string.Empty ) )
                {
                    headerExtent.ZMin = __Global.DotStrToFloat( currentValue ) ;
                    // Stops right after Z, leaving the 30 group as the current group.
                    break ;
                }

                readGroup (  ) ;
            }
        }

        private void readExtMax (  )
        {
            readGroup (  ) ;
            // Same pattern as readExtMin, filling the maximum corner instead.
            while ( ! ( isEof || isGroup( 0 , string.Empty ) ) )
            {
                if ( isGroup( 10 , string.Empty ) )
                {
                    headerExtent.XMax = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 20 , string.Empty ) )
                {
                    headerExtent.YMax = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 30 , string.Empty ) )
                {
                    headerExtent.ZMax = __Global.DotStrToFloat( currentValue ) ;
                    break ;
                }

                readGroup (  ) ;
            }
        }

        private void registerBlock (  )
        {
            // Taken before any read, so the stored position points at the groups that follow the
            // block's start; the cast to int limits this to positions that fit an int.
            int position = ( int )dxfStream.Position ;
            bool isFirst = true ;
            // Tests the current group before the first readGroup, so the group that is current on
            // entry is checked too.
            while ( ! ( isEof || isGroup( 0 , CODE_END_BLOCK ) || isGroup( 1 , "BLOCK" ) ) )
            {
                // Only the first code 2 group names the block; because the list ignores
                // duplicates, a repeated name keeps its first position.
                if ( isFirst && isGroup( 2 , string.Empty ) )
                {
                    blockPositions.AddObject( currentValue , position ) ;
                    isFirst = false ;
                }
                readGroup (  ) ;
            }
        }

        private void skipToEnd (  )
        {
            skipToGroup( string.Empty ) ;
        }
    }
}
