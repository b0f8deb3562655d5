/*
 * Turns one XML check node into a field value check and appends it to the given checks object. The
 * node's children are read by name into three texts. The condition text is matched against a fixed
 * table of operator keywords to choose a formula, and an unmatched condition stops the read with
 * an exception before anything is added. Only after a formula is found does the check join
 * _obj.Checks, always with the after-edit mode.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Reading of the field rules XML (see GIS_Types.pas.cs): the one reader of a value check
    ///   that the other pieces call and none declares.
    /// </summary>
    public static partial class __Global
    {
        /// <summary>
        ///   Reads one "check" node, as ToXml_FieldValueCheck writes it ("condition", "value" and
        ///   "message" children, each optional), and adds the check to _obj. The writer stores no
        ///   mode, so the check runs after the edit (gisFieldValueCheckMode_AfterEdit). A condition
        ///   text the writer never produces raises the same error as an unknown formula there.
        /// </summary>
        static void ToXml__classes_DRAROVEL_FieldValueCheck( IXMLNode _nd, DRAROVEL_FieldValueChecks _obj )
        {
            // Each text starts empty, so a child that is absent leaves it empty rather than null.
            string sCondition = "";
            string sValue     = "";
            string sMessage   = "";

            // Children whose names match none of the three are skipped without error.
            IXMLNodeList subnd = _nd.ChildNodes;
            // A name that repeats overwrites the earlier value, so the last such child wins.
            for ( int i = 0; i <= subnd.Count - 1; i++ )
            {
                // The "as string" cast yields null when NodeValue is not a string, which is why
                // the texts are guarded with ?? later.
                IXMLNode nd = subnd[i];
                // Names are compared exactly and case-sensitively, so a child named "Condition"
                // would be ignored.
                if ( nd.NodeName == "condition" )
                    sCondition = nd.NodeValue as string;
                else if ( nd.NodeName == "value" )
                    sValue = nd.NodeValue as string;
                else if ( nd.NodeName == "message" )
                    sMessage = nd.NodeValue as string;
            }

            DRAROVEL_FieldValueCheckFormula formula;
            // A null condition is turned into "" here, and "" matches no case, so a missing
            // condition ends in the default branch and throws.
            switch ( sCondition ?? "" )
            {
                // Symbol conditions must match exactly; "==", "=>" or " =" with a space all fall
                // to default.
                case "=":           formula = DRAROVEL_FieldValueCheckFormula.Equal;        break;
                case "<>":          formula = DRAROVEL_FieldValueCheckFormula.NotEqual;     break;
                case ">":           formula = DRAROVEL_FieldValueCheckFormula.Greater;      break;
                case ">=":          formula = DRAROVEL_FieldValueCheckFormula.GreaterEqual; break;
                case "<":           formula = DRAROVEL_FieldValueCheckFormula.Less;         break;
                case "<=":          formula = DRAROVEL_FieldValueCheckFormula.LessEqual;    break;
                // Keyword conditions are lowercase and written without spaces, e.g. "notbetween",
                // not "NotBetween" or "not between".
                case "between":     formula = DRAROVEL_FieldValueCheckFormula.Between;      break;
                case "notbetween":  formula = DRAROVEL_FieldValueCheckFormula.NotBetween;   break;
                case "overlap":     formula = DRAROVEL_FieldValueCheckFormula.Overlap;      break;
                case "notoverlap":  formula = DRAROVEL_FieldValueCheckFormula.NotOverlap;   break;
                case "isnull":      formula = DRAROVEL_FieldValueCheckFormula.IsNull;       break;
                case "isnotnull":   formula = DRAROVEL_FieldValueCheckFormula.IsNotNull;    break;
                case "like":        formula = DRAROVEL_FieldValueCheckFormula.Like;         break;
                case "notlike":     formula = DRAROVEL_FieldValueCheckFormula.NotLike;      break;
                case "inside":      formula = DRAROVEL_FieldValueCheckFormula.Inside;       break;
                case "notinside":   formula = DRAROVEL_FieldValueCheckFormula.NotInside;    break;
                case "disjoint":    formula = DRAROVEL_FieldValueCheckFormula.Disjoint;     break;
                case "notdisjoint": formula = DRAROVEL_FieldValueCheckFormula.NotDisjoint;  break;
                case "touches":     formula = DRAROVEL_FieldValueCheckFormula.Touches;      break;
                case "nottouches":  formula = DRAROVEL_FieldValueCheckFormula.NotTouches;   break;
                case "crosses":     formula = DRAROVEL_FieldValueCheckFormula.Crosses;      break;
                case "notcrosses":  formula = DRAROVEL_FieldValueCheckFormula.NotCrosses;   break;
                case "contains":    formula = DRAROVEL_FieldValueCheckFormula.Contains;     break;
                case "notcontains": formula = DRAROVEL_FieldValueCheckFormula.NotContains;  break;
                case "equals":      formula = DRAROVEL_FieldValueCheckFormula.Equals;       break;
                case "notequals":   formula = DRAROVEL_FieldValueCheckFormula.NotEquals;    break;
                default:
                    // The unmatched condition text, which may be null, goes into the exception as
                    // its argument; nothing has been added to _obj at this point.
                    throw new EGIS_Exception( _rtl.Resources.Resource_3[446], sCondition, 0 );
            }

            // The value is kept as raw text, not parsed, so a "between" range stays one string;
            // null value or message texts become "".
            _obj.Checks.Add( new DRAROVEL_FieldValueCheck( DRAROVEL_FieldValueCheckMode.gisFieldValueCheckMode_AfterEdit,
                                                           formula, sValue ?? "", sMessage ?? "" ) );
        }
    }
}
