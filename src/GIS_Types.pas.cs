using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   <para>
    ///      Global variables
    ///   </para>
    /// </summary>
    public static partial class __Global
    {

        #region ToXml

        /// <summary>
        /// Writes one check as "condition", "value" and "message" children. Each child is omitted
        /// when its text is empty, so a check with no formula text keeps only the children that
        /// have content.
        /// </summary>
        static void ToXml_FieldValueCheck(IXMLNode _nd, DRAROVEL_FieldValueCheck _check)
        {
            IXMLNode nd, ndchild;
            string sCondition = null;

            nd = _nd.AddChild("check");
            switch (_check.Formula)
            {
                case DRAROVEL_FieldValueCheckFormula.Equal: sCondition = "="; break;
                case DRAROVEL_FieldValueCheckFormula.NotEqual: sCondition = "<>"; break;
                case DRAROVEL_FieldValueCheckFormula.Greater: sCondition = ">"; break;
                case DRAROVEL_FieldValueCheckFormula.GreaterEqual: sCondition = ">="; break;
                case DRAROVEL_FieldValueCheckFormula.Less: sCondition = "<"; break;
                case DRAROVEL_FieldValueCheckFormula.LessEqual: sCondition = "<="; break;
                case DRAROVEL_FieldValueCheckFormula.Between: sCondition = "between"; break;
                case DRAROVEL_FieldValueCheckFormula.NotBetween: sCondition = "notbetween"; break;
                case DRAROVEL_FieldValueCheckFormula.Overlap: sCondition = "overlap"; break;
                case DRAROVEL_FieldValueCheckFormula.NotOverlap: sCondition = "notoverlap"; break;
                case DRAROVEL_FieldValueCheckFormula.IsNull: sCondition = "isnull"; break;
                case DRAROVEL_FieldValueCheckFormula.IsNotNull: sCondition = "isnotnull"; break;
                case DRAROVEL_FieldValueCheckFormula.Like: sCondition = "like"; break;
                case DRAROVEL_FieldValueCheckFormula.NotLike: sCondition = "notlike"; break;
                case DRAROVEL_FieldValueCheckFormula.Inside: sCondition = "inside"; break;
                case DRAROVEL_FieldValueCheckFormula.NotInside: sCondition = "notinside"; break;
                case DRAROVEL_FieldValueCheckFormula.Disjoint: sCondition = "disjoint"; break;
                case DRAROVEL_FieldValueCheckFormula.NotDisjoint: sCondition = "notdisjoint"; break;
                case DRAROVEL_FieldValueCheckFormula.Touches: sCondition = "touches"; break;
                case DRAROVEL_FieldValueCheckFormula.NotTouches: sCondition = "nottouches"; break;
                case DRAROVEL_FieldValueCheckFormula.Crosses: sCondition = "crosses"; break;
                case DRAROVEL_FieldValueCheckFormula.NotCrosses: sCondition = "notcrosses"; break;
                case DRAROVEL_FieldValueCheckFormula.Contains: sCondition = "contains"; break;
                case DRAROVEL_FieldValueCheckFormula.NotContains: sCondition = "notcontains"; break;
                case DRAROVEL_FieldValueCheckFormula.Equals: sCondition = "equals"; break;
                case DRAROVEL_FieldValueCheckFormula.NotEquals: sCondition = "notequals"; break;
                default: new EGIS_Exception(_rtl.Resources.Resource_3[446], "", 0); break;
            }
            // The condition text stays null only when the formula matches none of the listed
            // cases. In that case the "condition" node is left out.
            if (!IsStringEmpty(sCondition))
            {
                ndchild = nd.AddChild("condition");
                ndchild.NodeValue = sCondition;
            }
            if (!IsStringEmpty(_check.Content))
            {
                ndchild = nd.AddChild("value");
                ndchild.NodeValue = _check.Content;
            }
            if (!IsStringEmpty(_check.Message))
            {
                ndchild = nd.AddChild("message");
                ndchild.NodeValue = _check.Message;
            }
        }

        /// <summary>
        /// Only "check" children are handed on; any other node under "fieldValueChecks" is ignored.
        /// </summary>
        static void ToXml__classes_DRAROVEL_FieldValueChecks(IXMLNode _nd, DRAROVEL_FieldValueChecks _obj)
        {
            IXMLNode nd;
            IXMLNodeList subnd = _nd.ChildNodes;
            for (int i = 0; i <= subnd.Count - 1; i++)
            {
                nd = subnd[i];
                if (nd.NodeName == "check")
                {
                    ToXml__classes_DRAROVEL_FieldValueCheck(nd, _obj);
                }
            }
        }

        /// <summary>
        /// Checks are written in list order, and the reader walks child nodes in document order, so
        /// their order survives a round trip.
        /// </summary>
        static void ToXml_FieldValueChecks(IXMLNode _nd, DRAROVEL_FieldValueChecks _checks)
        {
            IXMLNode ndParent;

            ndParent = _nd.AddChild("fieldValueChecks");
            for (int i = 0; i <= _checks.Checks.Count - 1; i++)
            {
                ToXml_FieldValueCheck(ndParent, _checks.Checks[i]);
            }
        }

        /// <summary>
        /// Reads one alias pair. A missing child leaves its part as an empty string. If a child
        /// appears twice, the later one wins. Exactly one alias is added per call.
        /// </summary>
        static void ToXml__classes_DRAROVEL_FieldValueAliases(IXMLNode _nd, DRAROVEL_FieldValueAliases _obj)
        {
            IXMLNode nd;
            IXMLNodeList subnd;
            int i;
            string sAlias = "";
            string sValue = "";

            subnd = _nd.ChildNodes;
            for (i = 0; i <= subnd.Count - 1; i++)
            {
                nd = subnd[i];
                if (nd.NodeName == "alias")
                {
                    sAlias = nd.NodeValue as string;
                }
                else if (nd.NodeName == "value")
                {
                    sValue = nd.NodeValue as string;
                }
            }

            _obj.Aliases.Add(new DRAROVEL_FieldValueAlias(sAlias, sValue));
        }

        /// <summary>
        /// The outer node and its first child are both named "alias". A reader must look for the
        /// alias text one level down, not in the outer node's value.
        /// </summary>
        static void ToXml_FieldValueAlias(IXMLNode _nd, DRAROVEL_FieldValueAlias _alias)
        {
            IXMLNode nd;
            IXMLNode ndchild;

            nd = _nd.AddChild("alias");
            ndchild = nd.AddChild("alias");
            ndchild.NodeValue = _alias.Alias;
            ndchild = nd.AddChild("value");
            ndchild.NodeValue = _alias.Value;
        }

        /// <summary>
        /// Children named "alias", as written by ToXml_FieldValueAlias, or "fieldValueAlias" are
        /// read.
        /// </summary>
        static void ToXml__classes_DRAROVEL_FieldValueAliases_1(IXMLNode _nd, DRAROVEL_FieldValueAliases _obj)
        {
            IXMLNode nd;
            IXMLNodeList subnd = _nd.ChildNodes;
            for (int i = 0; i <= subnd.Count - 1; i++)
            {
                nd = subnd[i];
                if (nd.NodeName == "alias" || nd.NodeName == "fieldValueAlias")
                {
                    ToXml__classes_DRAROVEL_FieldValueAliases(nd, _obj);
                }
            }
        }

        static void ToXml_FieldValueAliases(IXMLNode _nd, DRAROVEL_FieldValueAliases _aliases)
        {
            IXMLNode ndParent;


            ndParent = _nd.AddChild("fieldValueAliases");
            for (int i = 0; i <= _aliases.Aliases.Count - 1; i++)
            {
                ToXml_FieldValueAlias(ndParent, _aliases.Aliases[i]);
            }
        }

        /// <summary>
        /// Each "item" node adds one entry, in document order. Duplicates are kept. A node whose
        /// value is not a string adds null.
        /// </summary>
        static void ToXml__classes_DRAROVEL_FieldValues(IXMLNode _nd, DRAROVEL_FieldValues _obj)
        {
            IXMLNode nd;
            IXMLNodeList subnd = _nd.ChildNodes;
            for (int i = 0; i <= subnd.Count - 1; i++)
            {
                nd = subnd[i];
                if (nd.NodeName == "item")
                {
                    _obj.Items.Add(nd.NodeValue as string);
                }
            }
        }

        /// <summary>
        /// An unrecognised mode text raises an exception only after all children have been read, so
        /// items and the default are already stored on the object when it fails.
        /// </summary>
        static void ToXml__classes_DRAROVEL_FieldValues_1(IXMLNode _nd, DRAROVEL_FieldValues _obj)
        {
            IXMLNode nd;
            IXMLNodeList subnd;
            int i;
            string sMode = "";

            subnd = _nd.ChildNodes;
            for (i = 0; i <= subnd.Count - 1; i++)
            {
                nd = subnd[i];
                if (nd.NodeName == "mode")
                {
                    sMode = nd.NodeValue as string;
                }
                else if (nd.NodeName == "items")
                {
                    ToXml__classes_DRAROVEL_FieldValues(nd, _obj);
                }
                else if (nd.NodeName == "default")
                {
                    {
                        string sDefault = nd.NodeValue as string;
                        // An empty "default" node resets the default to Unassigned rather than to
                        // an empty string. The writer never emits an empty default, so this only
                        // matters for hand-edited XML.
                        if (!IsStringEmpty(sDefault))
                        {
                            _obj.FDefaultValue = sDefault;
                        }
                        else
                        {
                            _obj.FDefaultValue = LorlaRel.RTL.__Global.Unassigned();
                        }
                    }
                }
            }
            // Mode texts are compared case-sensitively. "SelectList" is rejected, not mapped.
            if (sMode == "selectlist")
            {
                _obj.FMode = DRAROVEL_FieldValuesMode.gisFieldValuesMode_SelectList;
            }
            else if (sMode == "multiline")
            {
                _obj.FMode = DRAROVEL_FieldValuesMode.gisFieldValuesMode_MultiLine;
            }
            else if (sMode == "hidden")
            {
                _obj.FMode = DRAROVEL_FieldValuesMode.gisFieldValuesMode_Hidden;
            }
            else if (sMode == "")
            {
                _obj.FMode = DRAROVEL_FieldValuesMode.gisFieldValuesMode_Edit;
            }
            else
            {
                throw new EGIS_Exception(_rtl.Resources.Resource_3[450], "", 0);
            }
        }

        /// <summary>
        /// The Edit mode is written as an absent "mode" node. The reader maps a missing or empty
        /// mode back to Edit, so the two stay symmetric. Any other mode value raises an exception
        /// before anything but the empty "fieldValues" node is written.
        /// </summary>
        static void ToXml_FieldValues(IXMLNode _nd, DRAROVEL_FieldValues _values)
        {
            IXMLNode nd = _nd.AddChild("fieldValues");
            IXMLNode ndchild, ndchild1;
            string sMode;
            switch (_values.Mode)
            {
                case DRAROVEL_FieldValuesMode.gisFieldValuesMode_SelectList: sMode = "selectlist"; break;
                case DRAROVEL_FieldValuesMode.gisFieldValuesMode_MultiLine: sMode = "multiline"; break;
                case DRAROVEL_FieldValuesMode.gisFieldValuesMode_Hidden: sMode = "hidden"; break;
                case DRAROVEL_FieldValuesMode.gisFieldValuesMode_Edit: sMode = ""; break;
                default: throw new EGIS_Exception(_rtl.Resources.Resource_3[450], "", 0);
            }
            if (!IsStringEmpty(sMode))
            {
                ndchild = nd.AddChild("mode");
                ndchild.NodeValue = sMode;
            }
            // An empty item list writes no "items" node at all. That reads back as an empty list.
            if (_values.Items.Count > 0)
            {
                ndchild = nd.AddChild("items");
                for (int i = 0; i <= _values.Items.Count - 1; i++)
                {
                    ndchild1 = ndchild.AddChild("item");
                    ndchild1.NodeValue = _values.Items[i];
                }
            }
            // A default value that is not a string gives null here, so such a default is not
            // written.
            if (!IsStringEmpty(_values.DefaultValue as string))
            {
                ndchild = nd.AddChild("default");
                ndchild.NodeValue = _values.DefaultValue;
            }
        }

        /// <summary>
        /// Reads one "rule" node and attaches the resulting rule to the layer field named by its
        /// "name" child. Child order does not matter because the field lookup happens after every
        /// child has been read.
        /// </summary>
        static void ToXml__classes_DRAROVEL_FieldRule(IXMLNode _nd, DRAROVEL_LayerVector _layer)
        {
            IXMLNode nd;
            IXMLNodeList subnd;
            int i;
            string sName = null;
            DRAROVEL_FieldRule val;
            int id;

            subnd = _nd.ChildNodes;
            val = new DRAROVEL_FieldRule();
            for (i = 0; i <= subnd.Count - 1; i++)
            {
                nd = subnd[i];
                if (nd.NodeName == "name")
                {
                    sName = nd.NodeValue as string;
                }
                else if (nd.NodeName == "caption")
                {
                    val.FCaption = nd.NodeValue as string;
                }
                else if (nd.NodeName == "longName")
                {
                    val.FLongName = nd.NodeValue as string;
                }
                else if (nd.NodeName == "fieldValueChecks")
                {
                    ToXml__classes_DRAROVEL_FieldValueChecks(nd, val.ValueChecks);
                }
                else if (nd.NodeName == "fieldValueAliases")
                {
                    ToXml__classes_DRAROVEL_FieldValueAliases_1(nd, val.ValueAliases);
                }
                else if (nd.NodeName == "fieldValues")
                {
                    ToXml__classes_DRAROVEL_FieldValues_1(nd, val.Values);
                }
            }
            //caption blank
            if (val.Caption == "") val.FCaption = sName;

            // When the name node is missing, sName stays null and the lookup is made with null.
            // The rule is then released before the exception, so a failed lookup leaves no orphan
            // object behind.
            id = _layer.FindField(sName);
            if (id < 0)
            {
                object oRule = val; FreeObject(ref oRule); val = (DRAROVEL_FieldRule)oRule;
                throw new EGIS_Exception(_rtl.Resources.Resource_3[455], "", 0);
            }

            // A field that already has a rule has it released before the new one is assigned.
            // Reading the same rules twice therefore replaces them and does not accumulate them.
            if (_layer.FieldInfo(id).Rules != null)
            {
                FreeObjectNotNil(_layer.FieldInfo(id).Rules);
            }
            _layer.FieldInfo(id).Rules = val;
        }

        /// <summary>
        /// Writes one field's rule. Each part is emitted only when it holds a value, so the
        /// reader's defaults (caption from the name, Edit mode) restore what was left out. The name
        /// comes from NewName, so a renamed field is stored under its new name.
        /// </summary>
        static void ToXml__DRAROVEL_LayerVector_DRAROVEL_FieldRule(IXMLNode _nd, DRAROVEL_LayerVector _layer, int _id)
        {
            IXMLNode ndparent, nd;
            DRAROVEL_FieldInfo fi = _layer.FieldInfo(_id);
            DRAROVEL_FieldRule fr = fi.Rules as DRAROVEL_FieldRule;

            //set parent node
            ndparent = _nd.AddChild("rule");
            //name
            if (!IsStringEmpty(fi.NewName))
            {
                nd = ndparent.AddChild("name");
                nd.NodeValue = fi.NewName;
            }
            //long name
            if (!IsStringEmpty(fr.LongName))
            {
                nd = ndparent.AddChild("longName");
                nd.NodeValue = fr.LongName;
            }
            //caption
            if (!IsStringEmpty(fr.Caption))
            {
                nd = ndparent.AddChild("caption");
                nd.NodeValue = fr.Caption;
            }
            //aliases
            if (fr.ValueAliases != null)
            {
                ToXml_FieldValueAliases(ndparent, fr.ValueAliases);
            }
            //checks
            if (fr.ValueChecks != null)
            {
                ToXml_FieldValueChecks(ndparent, fr.ValueChecks);
            }
            //values
            if (fr.Values != null)
            {
                ToXml_FieldValues(ndparent, fr.Values);
            }
        }

        static void ToXml__DRAROVEL_LayerVector_DRAROVEL_FieldRules(IXMLNode _nd, DRAROVEL_LayerVector _layer)
        {
            IXMLNode nd;
            IXMLNodeList subnd = _nd.ChildNodes;
            for (int i = 0; i <= subnd.Count - 1; i++)
            {
                nd = subnd[i];
                if (nd.NodeName != "rule") continue;
                //fields
                ToXml__classes_DRAROVEL_FieldRule(nd, _layer);
            }
        }

        /// <summary>
        /// Emits a "rules" node even when no field has rules. The return value reports whether at
        /// least one rule was written, so the caller can judge whether the node is meaningful.
        /// Deleted fields are skipped.
        /// </summary>
        static bool ToXml_DRAROVEL_FieldRules(IXMLNode _nd, DRAROVEL_LayerVector _layer)
        {
            int i;
            IXMLNode ndchild;
            DRAROVEL_FieldInfo fi;
            bool result = false;

            ndchild = _nd.AddChild("rules");

            // Fields are visited in layer order, so the rules appear in the XML in field order.
            for (i = 0; i <= _layer.Fields.Count - 1; i++)
            {
                fi = _layer.FieldInfo(i);
                if (!fi.Deleted && fi.Rules != null)
                {
                    result = true;
                    ToXml__DRAROVEL_LayerVector_DRAROVEL_FieldRule(ndchild, _layer, i);
                }
            }

            return result;
        }

        /// <summary>
        /// Several "rules" nodes under one parent are all applied in document order. A later rule
        /// for the same field replaces an earlier one.
        /// </summary>
        static void ToXml__DRAROVEL_LayerVector_DRAROVEL_FieldRules_1(IXMLNode _nd, DRAROVEL_LayerVector _layer)
        {
            IXMLNode nd;
            IXMLNodeList subnd = _nd.ChildNodes;
            for (int i = 0; i <= subnd.Count - 1; i++)
            {
                nd = subnd[i];
                if (nd.NodeName != "rules") continue;
                ToXml__DRAROVEL_LayerVector_DRAROVEL_FieldRules(nd, _layer);
            }
        }
        #endregion ToXml

        /// <summary>
        ///   Read a projection unit value from a file.
        /// </summary>
        /// <param name="lst2">
        ///   parsed StringList
        /// </param>
        /// <returns>
        ///   Projection unit value
        /// </returns>
        static double ReadProjUnits(DRAROVEL_StringList lst2)
        {
            String sVal = lst2.get_Values(_rtl.Resources.Resource_3[456]);
            // A missing or empty entry reads as 0 rather than failing the parse. Any other text is
            // parsed with a dot as the decimal separator, whatever the current culture.
            return IsStringEmpty(sVal) ? 0 : DotStrToFloat(sVal);
        }

        /// <summary>
        ///   Read the group column from a file.
        /// </summary>
        /// <param name="lst2">
        ///   parsed StringList
        /// </param>
        /// <returns>
        ///   Group column index
        /// </returns>
        static int ReadGroupColumn(DRAROVEL_StringList lst2)
        {
            String sVal = lst2.get_Values(_rtl.Resources.Resource_3[457]);
            // The entry text goes to StrToInt unchanged, so a missing or non-numeric entry is
            // handled however StrToInt handles it.
            return LorlaRel.RTL.__Global.StrToInt(sVal);
        }

        /// <summary>
        ///   Read the group flag from a file.
        /// </summary>
        /// <param name="lst2">
        ///   parsed StringList
        /// </param>
        /// <returns>
        ///   Group flag
        /// </returns>
        static bool ReadGrouped(DRAROVEL_StringList lst2)
        {
            String sVal = lst2.get_Values(_rtl.Resources.Resource_3[458]);
            // The flag is true whenever the entry has any text at all, including text such as "0".
            return !IsStringEmpty(sVal);
        }

        /// <summary>
        ///   Read the start XY units from a file.
        /// </summary>
        /// <param name="lst2">
        ///   parsed StringList
        /// </param>
        /// <returns>
        ///   XY units
        /// </returns>
        static DRAROVEL_CSUnits ReadStartXYUnits(DRAROVEL_StringList lst2)
        {
            String sVal = lst2.get_Values(_rtl.Resources.Resource_3[459]);

            // Any text matching none of the three known entries gives null, so callers must handle
            // the case where no units were set.
            if (sVal == _rtl.Resources.Resource_3[460])
                return CSUnitsList().ByEPSG(9122);
            else if (sVal == _rtl.Resources.Resource_3[461])
                return CSUnitsList().ByEPSG(9001);
            else if (sVal == _rtl.Resources.Resource_3[462])
                return CSUnitsList().ByEPSG(9003);
            else
                return null;
        }

        /// <summary>
        ///   Read the start ZM units set flag from a file.
        /// </summary>
        /// <param name="lst2">
        ///   parsed StringList
        /// </param>
        /// <returns>
        ///   Start ZM units set flag
        /// </returns>
        static bool ReadStartZMUnitsSet(DRAROVEL_StringList lst2)
        {
            string sVal = lst2.get_Values(_rtl.Resources.Resource_3[463]);
            return !IsStringEmpty(sVal);
        }

        /// <summary>
        ///   Read the geographic system from a file.
        /// </summary>
        /// <param name="lst2">
        ///   parsed StringList
        /// </param>
        /// <returns>
        ///   Found geographic system
        /// </returns>
        static DRAROVEL_CSGeographicCoordinateSystem ReadGeographicSystem(DRAROVEL_StringList lst2)
        {
            String sVal = lst2.get_Values(_rtl.Resources.Resource_3[464]);
            // When no system matches the text, WGS84 (EPSG 4326) is used, so the result is
            // non-null whenever that entry exists in the list.
            DRAROVEL_CSGeographicCoordinateSystem res = CSGeographicCoordinateSystemList().ByWKT(sVal);
            if (res == null)
                res = CSGeographicCoordinateSystemList().ByEPSG(GIS_EPSG_WGS84); // default

            return res;
        }

        /// <summary>
        /// Get the index of the last character of a string.
        /// </summary>
        /// <param name="_val">
        /// string to measure
        /// </param>
        private static int LengthZ(String _val)
        {
            // A null string gives -1, the same as an empty string. A loop up to this bound then
            // runs zero times.
            if (!(_val != null))
                return -1;
            return _val.Length-1;
        }

        #region Methods

        /// <summary>
        ///   Check string for invalid chars and abort on anything other than
        ///   numbers, dot, comma, slash, sign minus or plus.
        /// </summary>
        /// <param name="_s">
        ///   string for test
        /// </param>
        private static void CheckStrForFloat(String _s)
        {
            int i;

            // An empty string passes without a check. Separators and signs are accepted in any
            // position and any number, so "1-,/+" passes. Only the character set is checked here,
            // not the layout of the number.
            for (i = StringFirst(); i <= StringLast(_s); i++)
                switch (_s[i])
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                    case ',':
                    case '.':
                    case '-':
                    case '+':
                    case '/':
                        break;
                    default:
                        Abort();
                        break;
                }
        }

        /// <summary>
        ///   Check the given path whether is UNC path.
        /// </summary>
        /// <param name="_path">
        ///   UNC path string
        /// </param>
        /// <returns>
        ///   UNC (server-name) as string
        /// </returns>
        private static String GetUNCServerName(String _path)
        {
            // This extracts the leading server portion of a UNC-style path. It returns an empty
            // string for anything that does not begin with a doubled separator.
            int iStart, iIdx, iDelimCnt, iEnd;
            String res;

            res = "";
            iStart = 0;
            iIdx = 0;
            iDelimCnt = 0;

            iStart = StringFirst();
            iEnd = 0;
            // Backslash and forward slash count alike as separators, so mixed forms such as
            // //server\share are accepted the same way.
            for (iIdx = StringFirst(); iIdx <= StringLast(_path); iIdx++)
            {
                if (_path[iIdx] != '\\' && _path[iIdx] != '/') continue;
                iDelimCnt = iDelimCnt + 1;
                // A separator in the first position starts a candidate leading pair; the start
                // moves past it.
                if (iIdx == StringFirst())
                    iStart = StringFirst() + 1;
                else if (iIdx == StringFirst() + 1)
                {
                    // The start moves past the second slash only when the first character was also
                    // a slash. A path such as a\b leaves the start where it was, so nothing is
                    // returned.
                    if (iStart == StringFirst() + 1)
                        iStart = StringFirst() + 2;
                }
                else if (iIdx > StringFirst() + 1)
                {
                    // Separators after the leading pair are only counted. The scan stops at the
                    // fourth one overall, which closes the share segment.
                    if (iDelimCnt == 4)
                    {
                        // iEnd is a length, not an index: the span runs from the character after
                        // the leading pair up to the fourth separator, so for a path like
                        // \\server\share\dir it covers the server and share parts together.
                        iEnd = iIdx - iStart;
                        break;
                    }
                }
                else
                {
                    iStart = 0;
                    iEnd = 0;
                }
            }

            // A result is produced only for a path that opens with two separators. Any other path,
            // or an empty or shorter one, returns an empty string.
            if (iStart == StringFirst() + 2)
            {
                // With no fourth separator the span is open-ended. 8192 is passed as a length, so
                // Copy takes the rest of the path from the start position.
                if (iEnd == 0)
                    iEnd = 8192;

                res = LorlaRel.RTL.__Global.Copy(_path, iStart, iEnd);
            }

            return res;
        }

        /// <summary>
        ///   Append a text to the StringBuilder.
        /// </summary>
        /// <param name="_txt">
        ///   text to append
        /// </param>
        /// <param name="res">
        ///   StringBuilder with the result
        /// </param>
        private static void FormatResult( String _txt, StringBuilder res)
        {
            res.Append(_txt);
        }

        /// <summary>
        ///   Append a text to the StringBuilder.
        /// </summary>
        /// <param name="_txt">
        ///   text to append
        /// </param>
        /// <param name="res">
        ///   StringBuilder with the result
        /// </param>
        private static void FormatParam( String _txt, StringBuilder res)
        {
            res.Append(_txt);
        }

        /// <summary>
        /// Format an exception.
        /// </summary>
        /// <param name="_txt">
        /// exception to format
        /// </param>
        private static void FormatError( String _txt)
        {
        }

        /// <summary>
        /// Check if position is outside the command text.
        /// </summary>
        /// <param name="query_pos">
        /// command cursor position
        /// </param>
        /// <param name="_command">
        /// SQL command text
        /// </param>
        private static bool FCmd( int query_pos,  String _command)
        {
            // The position has run past the end once it exceeds the last index, so an empty
            // command counts as exhausted at any starting position.
            return query_pos > StringLast(_command);
        }

        /// <summary>
        /// Check if position is outside the command text.
        /// </summary>
        /// <param name="query_pos">
        /// command cursor position
        /// </param>
        /// <param name="_command">
        /// SQL command text
        /// </param>
        private static bool FSel( int query_pos,  String _command)
        {
            return query_pos > StringLast(_command);
        }

        /// <summary>
        /// Check if position is outside the command text.
        /// </summary>
        /// <param name="query_pos">
        /// command cursor position
        /// </param>
        /// <param name="_command">
        /// SQL command text
        /// </param>
        private static bool FIn( int query_pos,  String _command)
        {
            return query_pos > StringLast(_command);
        }

        /// <summary>
        /// Read a character from the command.
        /// </summary>
        /// <param name="_command">
        /// command text
        /// </param>
        /// <param name="query_pos">
        /// source cursor position
        /// </param>
        private static char CmdChar( String _command, int query_pos)
        {
            // There is no bounds check here. Callers must test the end position first, or indexing
            // throws.
            return _command[query_pos];
        }

        /// <summary>
        /// Read a character from the source.
        /// </summary>
        /// <param name="_command">
        /// source text
        /// </param>
        /// <param name="query_pos">
        /// source cursor position
        /// </param>
        private static char SelChar( String _command, int query_pos)
        {
            return _command[query_pos];
        }

        /// <summary>
        /// Read a character from the source.
        /// </summary>
        /// <param name="_command">
        /// source text
        /// </param>
        /// <param name="query_pos">
        /// source cursor position
        /// </param>
        private static char InChar( String _command, int query_pos)
        {
            return _command[query_pos];
        }

        /// <summary>
        /// Consume a command character.
        /// </summary>
        /// <param name="query_pos">
        /// command cursor position
        /// </param>
        /// <param name="_command">
        /// SQL command text
        /// </param>
        private static char ConsumeCmdChar( ref int query_pos,  String _command)
        {
            // Reads before advancing, so the returned character is the one at the old position.
            char c = CmdChar(_command, query_pos);
            query_pos++;
            return c;
        }

        /// <summary>
        /// Consume a SELECT character.
        /// </summary>
        /// <param name="query_pos">
        /// command cursor position
        /// </param>
        /// <param name="_command">
        /// SQL command text
        /// </param>
        private static char ConsumeSelChar( ref int query_pos,  String _command)
        {
            char c = SelChar(_command, query_pos);
            query_pos++;
            return c;
        }

        /// <summary>
        /// Consume an IN character.
        /// </summary>
        /// <param name="query_pos">
        /// command cursor position
        /// </param>
        /// <param name="_command">
        /// SQL command text
        /// </param>
        private static char ConsumeInChar( ref int query_pos,  String _command)
        {
            char c = InChar(_command, query_pos);
            query_pos++;
            return c;
        }

        /// <summary>
        /// Consume a command character and append to SB.
        /// </summary>
        /// <param name="res">
        /// SB
        /// </param>
        /// <param name="query_pos">
        /// command cursor position
        /// </param>
        /// <param name="_command">
        /// SQL command text
        /// </param>
        private static void AppendCmdChar( StringBuilder res, ref int query_pos,  String _command)
        {
            // Each call consumes exactly one character and appends it unchanged.
            FormatResult(new string( ConsumeCmdChar(ref query_pos, _command), 1), res);
        }

        /// <summary>
        /// Consume a SELECT character and append to SB.
        /// </summary>
        /// <param name="res">
        /// SB
        /// </param>
        /// <param name="query_pos">
        /// source cursor position
        /// </param>
        /// <param name="_command">
        /// SQL command text
        /// </param>
        private static void AppendSelChar( StringBuilder res, ref int query_pos,  String _command)
        {
            FormatParam(new string( ConsumeSelChar(ref query_pos, _command), 1), res);
        }

        /// <summary>
        /// Consume an IN character and append to SB.
        /// </summary>
        /// <param name="query_pos">
        /// source cursor position
        /// </param>
        /// <param name="_command">
        /// SQL command text
        /// </param>
        private static void AppendInChar( ref int query_pos,  String _command)
        {
            // The character is consumed and passed on, but FormatError has an empty body, so only
            // the position moves forward.
            FormatError(new string( ConsumeInChar(ref query_pos, _command), 1));
        }

        #endregion Methods
    }
}
