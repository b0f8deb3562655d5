/*
 * Holds three unrelated helpers of the static __Global class: alias registration for a block of
 * EPSG projected coordinate system codes, a word-boundary search over a byte buffer, and a reader
 * that turns an XML check description into a DRAROVEL_FieldValueCheck. The only shared state is
 * the WordDelimiters set, which the word-boundary search reads and which is built once when the
 * class is initialized. The two alias methods only call AddAlias on the list they are given, so
 * which list they fill and when depends on their callers. The XML reader accepts only exact,
 * case-sensitive enum names. It throws EGIS_Exception before adding anything when a name is
 * unknown.
 */
namespace LorlaRel.NDK {
	using System.Windows;

	using LorlaRel.RTL;

	/// <summary>
	/// General routines.
	/// </summary>
	public static partial class __Global
    {
        /// <summary>
        /// Built once by wordDelimiters() during type initialization and then only read.
        /// __IsWordBreak tests each byte it steps over for membership in this set to tell delimiter
        /// bytes from word bytes.
        /// </summary>
        public static readonly Set<byte> WordDelimiters = wordDelimiters();

        /// <summary>
        /// Makes 100 AddAlias calls in one run. Each URN string ends in the same number that is
        /// passed as the third argument, covering codes 32614 to 32662, 32664 to 32667 and 32701 to
        /// 32747, and the first argument is -1 in every call. Nothing is returned or checked, so
        /// calling this twice on one list repeats every call; what happens to a repeated alias is
        /// up to AddAlias.
        /// </summary>
        private static void AddProjectedCsAliases32614( DRAROVEL_CSProjectedCoordinateSystemList _cs )
        {
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32614"            , 32614  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32615"            , 32615  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32616"            , 32616  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32617"            , 32617  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32618"            , 32618  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32619"            , 32619  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32620"            , 32620  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32621"            , 32621  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32622"            , 32622  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32623"            , 32623  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32624"            , 32624  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32625"            , 32625  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32626"            , 32626  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32627"            , 32627  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32628"            , 32628  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32629"            , 32629  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32630"            , 32630  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32631"            , 32631  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32632"            , 32632  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32633"            , 32633  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32634"            , 32634  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32635"            , 32635  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32636"            , 32636  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32637"            , 32637  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32638"            , 32638  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32639"            , 32639  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32640"            , 32640  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32641"            , 32641  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32642"            , 32642  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32643"            , 32643  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32644"            , 32644  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32645"            , 32645  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32646"            , 32646  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32647"            , 32647  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32648"            , 32648  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32649"            , 32649  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32650"            , 32650  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32651"            , 32651  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32652"            , 32652  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32653"            , 32653  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32654"            , 32654  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32655"            , 32655  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32656"            , 32656  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32657"            , 32657  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32658"            , 32658  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32659"            , 32659  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32660"            , 32660  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32661"            , 32661  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32662"            , 32662  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32664"            , 32664  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32665"            , 32665  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32666"            , 32666  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32667"            , 32667  );
            // The codes jump here from the 326xx block to the 327xx block and start again at
            // 32701.
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32701"            , 32701  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32702"            , 32702  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32703"            , 32703  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32704"            , 32704  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32705"            , 32705  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32706"            , 32706  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32707"            , 32707  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32708"            , 32708  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32709"            , 32709  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32710"            , 32710  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32711"            , 32711  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32712"            , 32712  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32713"            , 32713  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32714"            , 32714  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32715"            , 32715  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32716"            , 32716  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32717"            , 32717  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32718"            , 32718  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32719"            , 32719  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32720"            , 32720  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32721"            , 32721  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32722"            , 32722  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32723"            , 32723  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32724"            , 32724  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32725"            , 32725  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32726"            , 32726  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32727"            , 32727  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32728"            , 32728  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32729"            , 32729  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32730"            , 32730  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32731"            , 32731  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32732"            , 32732  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32733"            , 32733  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32734"            , 32734  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32735"            , 32735  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32736"            , 32736  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32737"            , 32737  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32738"            , 32738  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32739"            , 32739  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32740"            , 32740  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32741"            , 32741  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32742"            , 32742  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32743"            , 32743  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32744"            , 32744  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32745"            , 32745  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32746"            , 32746  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32747"            , 32747  );
        }

        /// <summary>
        /// Continues the 327xx run where AddProjectedCsAliases32614 stops, with the same pattern of
        /// -1, URN text and matching code. It makes 14 calls for 32748 to 32761, then one for
        /// 32766, for 15 calls in all.
        /// </summary>
        private static void AddProjectedCsAliases32748( DRAROVEL_CSProjectedCoordinateSystemList _cs )
        {
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32748"            , 32748  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32749"            , 32749  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32750"            , 32750  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32751"            , 32751  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32752"            , 32752  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32753"            , 32753  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32754"            , 32754  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32755"            , 32755  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32756"            , 32756  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32757"            , 32757  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32758"            , 32758  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32759"            , 32759  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32760"            , 32760  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32761"            , 32761  );
            _cs.AddAlias( -1, "urn:ogc:def:crs:EPSG::32766"            , 32766  );
        }

        /// <summary>
        /// With Direction 1 this moves BufOff forward to the next word start; with Direction -1 it
        /// moves back to the start of the current or previous word. Each byte stepped over costs
        /// one unit of SearchCount. Both values are ref, so the caller gets the new position and
        /// the remaining budget. Buf[BufOff] is read only while SearchCount is positive, so the
        /// caller must keep SearchCount within the bytes that lie in that direction. Direction is
        /// expected to be 1 or -1, because both XOR tests rely on exactly those two values.
        /// </summary>
        private static bool __IsWordBreak( ref int BufOff, ref int SearchCount, sbyte Direction, byte[] Buf )
        {
            // With Direction 1 the XOR is true on a non-delimiter, so this pass skips the rest of
            // the current word. With Direction -1 it is true on a delimiter, so it skips
            // delimiters lying behind the start point.
            while ( ( SearchCount > 0 ) && (  ( Direction == 1 ) ^ ( WordDelimiters.__In( Buf[BufOff] ) ) ) )
            {
                BufOff += Direction;
                SearchCount--;
            }
            // The second pass flips the test. Going forward it skips the delimiters after the
            // word, leaving BufOff on the next word's first byte; going backward it skips the
            // word's bytes and stops on the delimiter in front of them. Example, five-byte buffer
            // where only byte 2 is a delimiter: forward from 0 with count 5 ends at BufOff 3,
            // count 2; backward from 4 with count 5 stops at BufOff 2, count 3.
            while ( ( SearchCount > 0 ) && (  ( Direction == -1 ) ^ ( WordDelimiters.__In( Buf[BufOff] ) ) ) )
            {
                BufOff += Direction;
                SearchCount--;
            }

            // True only if a stopping byte was reached before the budget ran out. It is taken
            // before the backward correction below, so that correction cannot change the result.
            bool ret = SearchCount > 0;

            // Going backward, the loops end one byte before the word: on the delimiter or, when
            // the budget ran out, one step beyond the last byte examined. Stepping forward one
            // byte and returning one unit of budget puts BufOff on the word's first byte, so in
            // the example BufOff 2, count 3 becomes BufOff 3, count 4. With a starting SearchCount
            // of 0 no byte is read, and this still adds one to both values.
            if ( Direction == -1 )
            {
                BufOff -= Direction;
                SearchCount++;
            }

            return ret;
        }

        /// <summary>
        /// Reads one check description from the child nodes of _nd and appends exactly one
        /// DRAROVEL_FieldValueCheck to _obj.Checks. An unknown Mode or Formula name throws
        /// EGIS_Exception, and because both are resolved before the Add, a failing node adds
        /// nothing. A missing or empty Mode falls back to OnEdit, while a missing Formula throws.
        /// Calling this twice with the same node appends two equal checks.
        /// </summary>
        private static void __Field_VerifyCheck( IXMLNode _nd, DRAROVEL_FieldValueChecks _obj )
        {
            IXMLNode __nd  ;
            IXMLNodeList __list;
            int __i  ;
            // The empty-string starting values let an absent element be told apart from a
            // misspelled one in the checks below. ParamNum and ParamStr simply stay empty when
            // their elements are absent.
            string __mode_s = "";
            DRAROVEL_FieldValueCheckMode __mode  ;
            string __formula_s = "";
            DRAROVEL_FieldValueCheckFormula __formula  ;
            string __param_num_s = "";
            string __param_str_s = "";

            __list = _nd.ChildNodes;
            // Children are matched by name only, and other names are ignored. If a name appears
            // more than once the last one wins, because each match overwrites the variable.
            // NodeValue goes through 'as string', so a value that is not a string becomes null
            // here rather than throwing.
            for ( __i = 0 ; __i <= __list.Count - 1 ; __i++ )
            {
                __nd   = (IXMLNode)(__list[__i]);
                if      ( __nd.NodeName == "Mode"   ) __mode_s    =  __nd.NodeValue as string;
                else if ( __nd.NodeName == "Formula") __formula_s =  __nd.NodeValue as string;
                else if ( __nd.NodeName == "ParamNum" ) __param_num_s =  __nd.NodeValue as string;
                else if ( __nd.NodeName == "ParamStr" ) __param_str_s =  __nd.NodeValue as string;
            }

            // Only the empty string maps to the default. A null left by the 'as string' cast
            // matches no branch and reaches the throw. Mode is resolved first, so a bad mode is
            // reported even when Formula is also bad.
            if ( __mode_s == "gisFieldValueCheckMode_AfterEdit" ) __mode = DRAROVEL_FieldValueCheckMode.gisFieldValueCheckMode_AfterEdit;
            else if ( __mode_s == "gisFieldValueCheckMode_OnEdit" ) __mode = DRAROVEL_FieldValueCheckMode.gisFieldValueCheckMode_OnEdit;
            else if ( __mode_s == "" ) __mode = DRAROVEL_FieldValueCheckMode.gisFieldValueCheckMode_OnEdit;
            else
                throw new EGIS_Exception( "Invalid mode '%s'", "", 0 );

            // Unlike Mode, Formula has no default: an absent or empty Formula element leaves the
            // empty string, which matches no branch and throws. Matching is ordinal and
            // case-sensitive, so 'gisFieldValueCheckFormula_NumberGE' maps to the NumberGE member
            // while 'gisfieldvaluecheckformula_NumberGE' throws.
            if ( __formula_s == "gisFieldValueCheckFormula_Required" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_Required;
            else if ( __formula_s == "gisFieldValueCheckFormula_Regex" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_Regex;
            else if ( __formula_s == "gisFieldValueCheckFormula_Expression" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_Expression;
            else if ( __formula_s == "gisFieldValueCheckFormula_StringEQ" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_StringEQ;
            else if ( __formula_s == "gisFieldValueCheckFormula_StringNE" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_StringNE;
            else if ( __formula_s == "gisFieldValueCheckFormula_StringLT" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_StringLT;
            else if ( __formula_s == "gisFieldValueCheckFormula_StringLE" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_StringLE;
            else if ( __formula_s == "gisFieldValueCheckFormula_StringGT" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_StringGT;
            else if ( __formula_s == "gisFieldValueCheckFormula_StringGE" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_StringGE;
            else if ( __formula_s == "gisFieldValueCheckFormula_StringIn" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_StringIn;
            else if ( __formula_s == "gisFieldValueCheckFormula_TextEQ" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_TextEQ;
            else if ( __formula_s == "gisFieldValueCheckFormula_TextNE" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_TextNE;
            else if ( __formula_s == "gisFieldValueCheckFormula_TextLT" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_TextLT;
            else if ( __formula_s == "gisFieldValueCheckFormula_TextLE" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_TextLE;
            else if ( __formula_s == "gisFieldValueCheckFormula_TextGT" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_TextGT;
            else if ( __formula_s == "gisFieldValueCheckFormula_TextGE" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_TextGE;
            else if ( __formula_s == "gisFieldValueCheckFormula_TextIn" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_TextIn;
            else if ( __formula_s == "gisFieldValueCheckFormula_NumberRequired" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_NumberRequired;
            else if ( __formula_s == "gisFieldValueCheckFormula_NumberEQ" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_NumberEQ;
            else if ( __formula_s == "gisFieldValueCheckFormula_NumberNE" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_NumberNE;
            else if ( __formula_s == "gisFieldValueCheckFormula_NumberLT" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_NumberLT;
            else if ( __formula_s == "gisFieldValueCheckFormula_NumberLE" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_NumberLE;
            else if ( __formula_s == "gisFieldValueCheckFormula_NumberGT" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_NumberGT;
            else if ( __formula_s == "gisFieldValueCheckFormula_NumberGE" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_NumberGE;
            else if ( __formula_s == "gisFieldValueCheckFormula_DateRequired" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_DateRequired;
            else if ( __formula_s == "gisFieldValueCheckFormula_DateEQ" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_DateEQ;
            else if ( __formula_s == "gisFieldValueCheckFormula_DateNE" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_DateNE;
            else if ( __formula_s == "gisFieldValueCheckFormula_DateLT" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_DateLT;
            else if ( __formula_s == "gisFieldValueCheckFormula_DateLE" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_DateLE;
            else if ( __formula_s == "gisFieldValueCheckFormula_DateGT" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_DateGT;
            else if ( __formula_s == "gisFieldValueCheckFormula_DateGE" ) __formula = DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_DateGE;
            else
                throw new EGIS_Exception( "Invalid formula '%s'", "", 0 );

            // Both parameters stay as raw text. Parsing ParamNum as a number is left to
            // DRAROVEL_FieldValueCheck and its users.
            _obj.Checks.Add( new DRAROVEL_FieldValueCheck( __mode, __formula, __param_num_s, __param_str_s ) );
        }
    } // __Global
} // namespace LorlaRel.NDK
