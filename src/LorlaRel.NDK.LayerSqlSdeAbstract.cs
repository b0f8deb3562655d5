/*
 * Keeps an SQL layer's database objects and rows in step with its in-memory fields and shapes,
 * through a shared database object (oGisDb) whose command texts come from getCmd. macroTableAlter
 * adds, widens or drops feature-table columns to match a layer's field list. macroTableDrop
 * removes the layer's indexes, helper tables, feature, index and geometry tables and views. Both
 * run inside a restructure transaction that is committed in a finally block. To write rows,
 * macroTableAppend or macroTableUpdate first prepares a command for a slot id and declares its
 * typed parameters, and macroTableSetField then fills values into that slot. macroShapeDelete
 * removes one uid from the index, geometry and feature tables, and read-only layers skip alter,
 * drop, set-field and delete.
 */
#pragma warning disable 1591

using System;
using System.Reflection;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// API specific part for DRAROVEL_LayerSqlSdeAbstract
    /// </summary>
	public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract
	{
		#region ProtectedMacros
            /// <summary>
            /// Macro for alter table of features. Calls:
            /// sqlTransactRestructStart and sqlTransactRestructCommit.
            /// </summary>
            /// <param name="_layer">layer to analyze fields</param>
            protected override void macroTableAlter(DRAROVEL_LayerVector _layer)
            {
                DRAROVEL_FieldInfo fld;
                string fldName;
                int i, j, len, maxLen, count;
                // precision, scale, arcGisLen and arcGisDescr live for the whole field loop and go
                // by ref into addFieldEx, so whatever one field leaves in them is what the next
                // field starts with; precision and scale are only assigned on the
                // numeric-with-decimals and float paths.
                string precision = null;
                string scale = null;
                int shapeType = 0;
                int arcGisLen = 0;
                string arcGisDescr = null;
                // A read-only layer returns before any cursor is closed or any transaction is
                // started, so nothing in the database is touched.
                if (IsReadOnly)
                    return;

                // Query and table slot 0 are closed first, so no open cursor is left on the table
                // while its structure is changed.
                oGisDb.sqlQueryClose(0);
                oGisDb.sqlTableClose(0);

                try
                {
                    // The BlobLen command text is parsed as an integer and used as the longest
                    // allowed column name; if it is missing or not numeric the parse throws and
                    // the limit falls back to 16.
                    maxLen = LorlaRel.RTL.__Global.StrToInt(this.getCmd(DRAROVEL_LayerSqlGisCmdType.BlobLen));
                }
                catch (Exception)
                {
                    maxLen = 16;
                }

                // Export names are fitted to maxLen before any DDL is built; the second argument
                // is true only when the fields come from another layer than this one.
                _layer.PrepareExportFieldNames(maxLen, this != _layer);

                // The feature table name is read once and used for every column statement in this
                // call.
                String nameTable = nameTableFeatures;

                // All column changes share one restructure transaction; the finally block commits
                // it even when an exception escapes, such as the rethrow after the last rename
                // attempt.
                oGisDb.sqlTransactRestructStart();

                try
                {

                    // at first alter existing fields and add new fields according to layer
                    count = _layer.Fields.Count;
                    // Fields are handled in index order, so a field renamed after a clash is
                    // created before any later field is tried.
                    for (i = 0; i < count; i++)
                    {
                        fld = _layer.FieldInfo(i);

                        fldName = fld.ExportName;
                        // len is computed once per field from the name as it was before any retry,
                        // and it caps the prefix kept on a rename: a 4-character name with maxLen
                        // 16 gives len 6, so 4 characters are kept; a null name gives len 2 and
                        // keeps none.
                        len = LorlaRel.RTL.__Global.Min((fldName != null ? fldName.Length : 0) + 2, maxLen);

                        // Temporary fields never reach the database and are not marked saved.
                        if (fld.Temporary)
                            continue;
                        // A deleted field gets a drop-column statement whose failure is ignored,
                        // and alterRegistration runs for it whether or not the drop worked.
                        if (fld.Deleted)
                        {
                            try
                            {
                                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.FieldDropColumn),
                                    nameTable, fldName));
                            }
                            catch (Exception)
                            {
                            }

                            alterRegistration(fldName);

                            continue;
                        }
                        // A field already saved in this same layer is never added again; only its
                        // names and, for strings, its width are brought in line.
                        if (fld.Saved && (this == _layer))
                        {
                            // A pending rename is dropped here: NewName and ExportName are reset
                            // to the current Name and no rename statement is issued.
                            if (fld.NewName != fld.Name)
                            {
                                fld.NewName = fld.Name;
                                fld.ExportName = fld.Name;
                            }

                            // Only string fields have their width altered. If the alter or
                            // alterFieldEx fails, NewWidth is set back to Width so the field
                            // metadata keeps matching the unchanged column.
                            if ((int)fld.FieldType == (int)DRAROVEL_FieldType.gisFieldTypeString)
                                if (fld.NewWidth != fld.Width)
                                    try
                                    {
                                        oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.FieldAlterText),
                                            nameTable, fldName, fld.NewWidth));
                                        shapeType = 5;
                                        alterFieldEx(fldName, shapeType, fld);
                                    }
                                    catch (Exception)
                                    {
                                        fld.NewWidth = fld.Width;
                                    }

                            // Saved fields skip the add loop below, so the saved flag and names
                            // set after it only change for newly added fields.
                            continue;
                        }

                        // Up to 256 tries (j from 0 to 255) to add the column; each failure gives
                        // the name a numeric suffix and tries again.
                        for (j = 0; j <= 255; j++)
                        {
                            try
                            {
                                // Each case runs the add-column command and then addFieldEx with a
                                // type code: 5 for strings, 7 for dates, 1 for booleans, 2 for
                                // whole numbers and 4 for numbers with decimals and floats.
                                switch ((int)(fld.FieldType))
                                {
                                    case (int)(DRAROVEL_FieldType.gisFieldTypeString):
                                        oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.FieldAddText),
                                            nameTable, fldName, fld.NewWidth));
                                        shapeType = 5;
                                        addFieldEx(fldName, fld.FieldType,
                                            shapeType, fld, ref precision, ref scale, ref arcGisLen, ref arcGisDescr);
                                        break;
                                    case (int)(DRAROVEL_FieldType.gisFieldTypeDate):
                                        oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.FieldAddDate),
                                            nameTable, fldName));
                                        shapeType = 7;
                                        addFieldEx(fldName, fld.FieldType,
                                            shapeType, fld, ref precision, ref scale, ref arcGisLen, ref arcGisDescr);
                                        break;
                                    case (int)(DRAROVEL_FieldType.gisFieldTypeBoolean):
                                        oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.FieldAddBool),
                                            nameTable, fldName));
                                        shapeType = 1;
                                        addFieldEx(fldName, fld.FieldType,
                                            shapeType, fld, ref precision, ref scale, ref arcGisLen, ref arcGisDescr);
                                        break;
                                    case (int)(DRAROVEL_FieldType.gisFieldTypeNumber):
                                        // A number with no decimals becomes an integer column.
                                        // With decimals it becomes precision 38, scale 4 and is
                                        // passed to addFieldEx as a float.
                                        if (fld.NewDecimal == 0)
                                        {
                                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.FieldAddInteger),
                                                nameTable, fldName));
                                            shapeType = 2;
                                            addFieldEx(fldName, DRAROVEL_FieldType.gisFieldTypeNumber,
                                                shapeType, fld, ref precision, ref scale, ref arcGisLen, ref arcGisDescr);
                                        }
                                        else
                                        {
                                            precision = "38";
                                            scale = "4";
                                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.FieldAddSmallNum),
                                                nameTable, fldName, precision, scale));
                                            shapeType = 4;
                                            addFieldEx(fldName, DRAROVEL_FieldType.gisFieldTypeFloat,
                                                shapeType, fld, ref precision, ref scale, ref arcGisLen, ref arcGisDescr);
                                        }
                                        break;
                                    // Float fields always use the same 38/4 numeric column as
                                    // numbers with decimals.
                                    case (int)DRAROVEL_FieldType.gisFieldTypeFloat:
                                        precision = "38";
                                        scale = "4";
                                        oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.FieldAddSmallNum),
                                            nameTable, fldName, precision, scale));
                                        shapeType = 4;
                                        addFieldEx(fldName, DRAROVEL_FieldType.gisFieldTypeFloat,
                                                shapeType, fld, ref precision, ref scale, ref arcGisLen, ref arcGisDescr);
                                        break;
                                    // An unsupported type throws inside the retry try block, so it
                                    // is caught like a failed add, renamed and retried, and only
                                    // rethrown at j 255.
                                    default:
                                        throw new EGIS_Exception(
                                            __Global._rsrc(ref __Global.GIS_RS_ERR_WRONGFIELD), "", 0
                                          );
                                }
                                // After a successful add, break leaves the retry loop; only the
                                // catch path reaches the next j.
                                break;
                            }
                            catch (Exception)
                            {
                                // The retry name takes the first len-2 characters of the current
                                // name plus j, so an earlier suffix is cut off again: with len 6,
                                // "ROAD" becomes "ROAD0", and on the next failure "ROAD0" becomes
                                // "ROAD1".
                                fldName = LorlaRel.RTL.__Global.Format(
                                    "%s%d",
                                    LorlaRel.RTL.__Global.Copy(fldName, __Global.StringFirst(), len - 2), j);

                                // After the 256th failure the last exception goes up through the
                                // finally commit, and this field and any later ones are left
                                // unsaved.
                                if (j == 255)
                                    throw;
                            }
                        }

                        // A newly added field is marked saved and takes the name that finally
                        // worked, possibly with a suffix, as both export and internal name; its
                        // pending width and decimals become current.
                        fld.Saved = true;
                        fld.ExportName = fldName;
                        fld.Name = fld.ExportName;
                        fld.Width = fld.NewWidth;
                        fld.Decimal = fld.NewDecimal;

                    }
                    
                }
                finally
                {
                    oGisDb.sqlTransactRestructCommit();
                }
            }



            /// <summary>
            /// Macro for drop central table for geometry. Calls:
            /// sqlTransactRestructStart and sqlTransactRestructCommit.
            /// </summary>
            protected internal virtual void macroTableDrop()
            {
                // Read-only layers return before the restructure transaction is opened.
                if (IsReadOnly)
                    return;

                // Every drop below runs in one restructure transaction, committed in the finally
                // block whatever happens.
                oGisDb.sqlTransactRestructStart();

                try
                {
                    // Each statement has its own try with an empty catch, so an object that is
                    // missing or cannot be dropped does not stop the later steps.
                    try
                    {
                        // When strCatalog is empty it is passed to the command as it is; otherwise
                        // it is first wrapped by the DbRef command text. The same pattern repeats
                        // for the later index drops.
                        if (__Global.IsStringEmpty(strCatalog))
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDrop),
                                strCatalog, strSchema, strName));
                        else
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDrop),
                                LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.DbRef), strCatalog), strSchema, strName));
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        if (__Global.IsStringEmpty(strCatalog))
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDropRi),
                                strCatalog, strSchema, strName));
                        else
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDropRi),
                                LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.DbRef), strCatalog), strSchema, strName));
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        if (__Global.IsStringEmpty(strCatalog))
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDropFi),
                                strCatalog, strSchema, strName));
                        else
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDropFi),
                                LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.DbRef), strCatalog), strSchema, strName));
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        if (__Global.IsStringEmpty(strCatalog))
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDropAi),
                                strCatalog, strSchema, strName));
                        else
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDropAi),
                                LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.DbRef), strCatalog), strSchema, strName));
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        // These helper tables are named from the schema, a constant prefix and
                        // layerId, and are only tried when layerId is positive.
                        if (this.layerId > 0)
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.TableDrop),
                                strSchema + "." + DRAROVEL_LayerSqlSdeDb.QMARK + this.layerId.ToString()));
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        if (this.layerId > 0)
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.TableDrop),
                                strSchema + "." + DRAROVEL_LayerSqlSdeDb.DELTA + this.layerId.ToString()));
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        // The feature and index tables are only dropped when their names are set.
                        if (!__Global.IsStringEmpty(nameTableFeatures))
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.TableDrop),
                                this.TableFeatures));
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        if (!__Global.IsStringEmpty(nameTableIndex))
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.TableDrop),
                                this.TableIndex));
                    }
                    catch (Exception)
                    {
                    }

                    // The geometry block runs only when a geometry table name is set.
                    if (!__Global.IsStringEmpty(nameTableGeometry))
                    {
                        // storageName is compared with the upper-cased constant, so this branch
                        // matches only when storageName is upper case. It also drops the storage
                        // table named with layerId and a trailing underscore, and runs
                        // PgDropHelper with schema and name.
                        if (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_BINARY))
                        {
                            try
                            {
                                if (this.layerId > 0)
                                    oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.TableDropStorage),
                                        strSchema + "." + DRAROVEL_LayerSqlSdeDb.B_STORAGE + this.layerId.ToString() + "_"));
                            }
                            catch (Exception)
                            {
                            }

                            try
                            {
                                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.PgDropHelper),
                                    strSchema, strName));
                            }
                            catch (Exception)
                            {
                            }

                        }

                        // The drop is attempted before the rename, so the rename only moves aside a
                        // table that could not be dropped. Each is tried on its own, and a failure
                        // of either is ignored.
                        try
                        {
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.TableDrop),
                                this.TableGeometry));
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.TableRename),
                                this.TableGeometry, nameTableGeometry + "_old"));
                        }
                        catch (Exception)
                        {
                        }

                    }

                    try
                    {
                        // Only on Oracle the feature view is dropped; if ViewDrop fails,
                        // DbRemoveViewGeom is tried, and if that fails too the outer catch ignores
                        // it.
                        if (oGisDb.IsOracle)
                            try
                            {
                                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.ViewDrop),
                                    nameTableFeatures));
                            }
                            catch (Exception)
                            {
                                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.DbRemoveViewGeom),
                                    strSchema, nameTableFeatures));
                            }
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        // The unique index drop wraps the catalog with DbRefUnique, while the Bi
                        // and Gi index drops below use DbRefIndex.
                        if (__Global.IsStringEmpty(strCatalog))
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDropUk),
                                strCatalog, strSchema, strName));
                        else
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDropUk),
                                LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.DbRefUnique), strCatalog), strSchema, strName));
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        if (__Global.IsStringEmpty(strCatalog))
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDropBi),
                                strCatalog, strSchema, strName));
                        else
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDropBi),
                                LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.DbRefIndex), strCatalog), strSchema, strName));
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        if (__Global.IsStringEmpty(strCatalog))
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDropGi),
                                strCatalog, strSchema, strName));
                        else
                            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDropGi),
                                LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.DbRefIndex), strCatalog), strSchema, strName));
                    }
                    catch (Exception)
                    {
                    }

                    // Layers flagged isNewVersion get one more index drop, whose command takes an
                    // empty string ahead of catalog, schema and name.
                    if (this.isNewVersion)
                    {
                        try
                        {
                            if (__Global.IsStringEmpty(strCatalog))
                                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDrop2),
                                    "", strCatalog, strSchema, strName));
                            else
                                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.IndexDrop2),
                                    "", LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.DbRefIndex), strCatalog), strSchema, strName));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                finally
                {
                    oGisDb.sqlTransactRestructCommit();
                }
            }




            /// <summary>
            /// Macro for append central table for geometry. Calls:
            /// sqlTableAppend.
            /// </summary>
            /// <param name="_id">
            /// ID table to open
            /// </param>
            /// <param name="_table">
            /// new table name
            /// </param>
            protected internal void macroTableAppend(
					int    _id  ,
					string _table
				)
            {
                int i;
                string fldName;
                string uidName = null;

                // If the slot already has a prepared append, the method returns, so command and
                // parameters are declared only once per id.
                if (oGisDb.sqlTablePrepared(_id))
                    return;

                // The insert command is prepared before any parameter is declared; the
                // sqlTableCreateParam calls below all add to this prepared slot.
                oGisDb.sqlTableAppend(_id, this.prepareAppendCmd(_table));

                // The uid column depends on the target table: features and geometry tables use
                // their own uid column names, the index table uses the UID command text, and any
                // other table leaves uidName null.
                if (_table == this.TableFeatures)
                    uidName = nameColumnFeaUid;
                else if (_table == this.TableGeometry)
                    uidName = nameColumnGeoUid;
                else if (_table == this.TableIndex)
                    uidName = this.getCmd(DRAROVEL_LayerSqlGisCmdType.UID);

                // The uid always comes first, as an integer parameter of length 8.
                oGisDb.sqlTableCreateParam(_id, safeParam(uidName),
                    DRAROVEL_DataType.gisDataTypeInteger, DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8);

                for (i = 0; i < Fields.Count; ++i)
                {
                    // Only fields with the value-2 bit set in Flags get a parameter; the others
                    // are left out of the insert.
                    if ((2 & (int)(FieldInfo(i).Flags)) == 0)
                        continue;

                    fldName = safeParam(FieldInfo(i).ExportName);
                    // The parameter length is the field's current Width, not NewWidth.
                    int fldLen = FieldInfo(i).Width;
                    DRAROVEL_DataType fldType;

                    switch ((int)(FieldInfo(i).FieldType))
                    {
                        case (int)DRAROVEL_FieldType.gisFieldTypeString:
                            fldType = DRAROVEL_DataType.gisDataTypeString;
                            break;
                        case (int)DRAROVEL_FieldType.gisFieldTypeNumber:
                            // A number with no decimals is typed by width: width 9 gives Integer
                            // and width 10 gives LargeInt. Any number with decimals is passed as
                            // Float.
                            if (FieldInfo(i).NewDecimal == 0)
                                if (FieldInfo(i).Width <= 9)
                                    fldType = DRAROVEL_DataType.gisDataTypeInteger;
                                else
                                    fldType = DRAROVEL_DataType.gisDataTypeLargeInt;
                            else
                                fldType = DRAROVEL_DataType.gisDataTypeFloat;
                            break;
                        case (int)DRAROVEL_FieldType.gisFieldTypeFloat:
                            fldType = DRAROVEL_DataType.gisDataTypeFloat;
                            break;
                        case (int)DRAROVEL_FieldType.gisFieldTypeBoolean:
                            fldType = DRAROVEL_DataType.gisDataTypeBoolean;
                            break;
                        case (int)DRAROVEL_FieldType.gisFieldTypeDate:
                            fldType = DRAROVEL_DataType.gisDataTypeDateTime;
                            break;
                        // Field types not listed are sent as strings.
                        default:
                            fldType = DRAROVEL_DataType.gisDataTypeString;
                            break;
                    }

                    oGisDb.sqlTableCreateParam(_id, fldName,
                        fldType, DRAROVEL_SubDataType.gisSubDataTypeUnknown, fldLen);
                }

                // A geometry parameter is added for the geometry table always, and for the feature
                // table only when storage is BINARY, SQL_GEOGRAPHY or SQL_GEOMETRY, as the
                // geometry then lives in the feature table.
                if ((_table == this.TableGeometry) ||
                    ((_table == this.TableFeatures) &&
                     ((storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_BINARY)) ||
                      (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_SQL_GEOGRAPHY)) ||
                      (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_SQL_GEOMETRY)))))
                {
                    int storageLen = 0;
                    DRAROVEL_DataType shpType;

                    // Those three storages pass the shape as an object, DB2 storage as a string of
                    // length 4000, and every other storage as a blob of length 0. The DB2 case can
                    // only be reached for the geometry table.
                    if ((storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_BINARY)) ||
                        (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_SQL_GEOGRAPHY)) ||
                        (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_SQL_GEOMETRY)))
                    {
                        shpType = DRAROVEL_DataType.gisDataTypeObject;
                    }
                    else if (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_DB2))
                    {
                        shpType = DRAROVEL_DataType.gisDataTypeString;
                        storageLen = 4000;
                    }
                    else
                        shpType = DRAROVEL_DataType.gisDataTypeBlob;

                    DRAROVEL_SubDataType shpSubtype;

                    // The subtype is set only for the three object storages, and BINARY maps to
                    // the Sdo geometry subtype.
                    if (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_SQL_GEOMETRY))
                        shpSubtype = DRAROVEL_SubDataType.gisSubDataTypeSqlGeometry;
                    else if (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_SQL_GEOGRAPHY))
                        shpSubtype = DRAROVEL_SubDataType.gisSubDataTypeSqlGeography;
                    else if (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_BINARY))
                        shpSubtype = DRAROVEL_SubDataType.gisSubDataTypeSdoGeometry;
                    else
                        shpSubtype = DRAROVEL_SubDataType.gisSubDataTypeUnknown;

                    oGisDb.sqlTableCreateParam(_id, safeParam(nameColumnGeometry),
                        shpType, shpSubtype, storageLen);
                }

            }



            /// <summary>
            /// Macro for update central table for geometry. Calls:
            /// sqlTableOpenWrite.
            /// </summary>
            /// <param name="_id">
            /// ID table to open
            /// </param>
            /// <param name="_shp">
            /// shape to be stored
            /// </param>
            /// <param name="_skipFields">
            /// if True, skip fields
            /// </param>
            /// <param name="_skipGeom">
            /// if True, skip geom
            /// </param>
            /// <param name="_table">
            /// new table name
            /// </param>
            /// <param name="_uidCol">
            /// new UID column name
            /// </param>
            protected internal void macroTableUpdate(
					int        _id       ,
					DRAROVEL_Shape _shp      ,
					bool       _skipFields,
					bool       _skipGeom ,
					string     _table    ,
					string     _uidCol
				)
            {
                int i;
                string fldName;
                string uidName = null;

                // The update command is built from the same shape, skip flags, table and uid
                // column, and the slot is opened for writing before any parameter is declared.
                oGisDb.sqlTableOpenWrite(_id,
                    this.prepareUpdateCmd(_shp, _skipFields,
                    _skipGeom, _table, _uidCol)
                    );

                // The uid column is chosen as in macroTableAppend; for a table that matches none
                // of the three, uidName stays null.
                if (_table == TableGeometry)
                    uidName = nameColumnGeoUid;
                else if (_table == TableFeatures)
                    uidName = nameColumnFeaUid;
                else if (_table == TableIndex)
                    uidName = getCmd(DRAROVEL_LayerSqlGisCmdType.UID);

                oGisDb.sqlTableCreateParam(_id, safeParam(uidName),
                    DRAROVEL_DataType.gisDataTypeInteger, DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8);

                // When fields are skipped, the uid parameter is followed only by the geometry
                // parameter, if there is one.
                if (!_skipFields)
                {

                    for (i = 0; i < Fields.Count; ++i)
                    {
                        // As in macroTableAppend, a field needs the value-2 flag bit; it also
                        // needs to be marked modified in the shape, so the parameter list changes
                        // with each shape passed in.
                        if ((2 & (int)(FieldInfo(i).Flags)) == 0)
                            continue;

                        if (!_shp.IsFieldModifiedEx(i))
                            continue;

                        fldName = safeParam(FieldInfo(i).ExportName);
                        int fldLen = FieldInfo(i).Width;
                        DRAROVEL_DataType fldType;

                        switch ((int)(FieldInfo(i).FieldType))
                        {
                            case (int)DRAROVEL_FieldType.gisFieldTypeString:
                                fldType = DRAROVEL_DataType.gisDataTypeString;
                                break;
                            case (int)DRAROVEL_FieldType.gisFieldTypeNumber:
                                // Same type mapping as macroTableAppend: no decimals and width up
                                // to 9 is Integer, wider is LargeInt, and decimals give Float.
                                if (FieldInfo(i).NewDecimal == 0)
                                    if (FieldInfo(i).Width <= 9)
                                        fldType = DRAROVEL_DataType.gisDataTypeInteger;
                                    else
                                        fldType = DRAROVEL_DataType.gisDataTypeLargeInt;
                                else
                                    fldType = DRAROVEL_DataType.gisDataTypeFloat;
                                break;
                            case (int)DRAROVEL_FieldType.gisFieldTypeFloat:
                                fldType = DRAROVEL_DataType.gisDataTypeFloat;
                                break;
                            case (int)DRAROVEL_FieldType.gisFieldTypeBoolean:
                                fldType = DRAROVEL_DataType.gisDataTypeBoolean;
                                break;
                            case (int)DRAROVEL_FieldType.gisFieldTypeDate:
                                fldType = DRAROVEL_DataType.gisDataTypeDateTime;
                                break;
                            default:
                                fldType = DRAROVEL_DataType.gisDataTypeString;
                                break;
                        }

                        oGisDb.sqlTableCreateParam(_id, fldName,
                            fldType, DRAROVEL_SubDataType.gisSubDataTypeUnknown, fldLen);
                    }
                }

                // Unlike macroTableAppend, there is no DB2 case here: storages other than the
                // three object ones always get a blob, and the length is always 0.
                if (!_skipGeom)
                {
                    if ((_table == TableGeometry) ||
                        ((_table == TableFeatures) &&
                         ((storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_BINARY)) ||
                          (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_SQL_GEOGRAPHY)) ||
                          (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_SQL_GEOMETRY)))))
                    {
                        DRAROVEL_DataType shpType;

                        if ((storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_BINARY)) ||
                            (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_SQL_GEOGRAPHY)) ||
                            (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_SQL_GEOMETRY)))
                            shpType = DRAROVEL_DataType.gisDataTypeObject;
                        else
                            shpType = DRAROVEL_DataType.gisDataTypeBlob;

                        DRAROVEL_SubDataType shpSubtype;

                        if (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_SQL_GEOMETRY))
                            shpSubtype = DRAROVEL_SubDataType.gisSubDataTypeSqlGeometry;
                        else if (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_SQL_GEOGRAPHY))
                            shpSubtype = DRAROVEL_SubDataType.gisSubDataTypeSqlGeography;
                        else if (storageName == LorlaRel.RTL.__Global.UpperCase(DRAROVEL_LayerSqlSdeDb.SDE_STORAGE_BINARY))
                            shpSubtype = DRAROVEL_SubDataType.gisSubDataTypeSdoGeometry;
                        else
                            shpSubtype = DRAROVEL_SubDataType.gisSubDataTypeUnknown;

                        oGisDb.sqlTableCreateParam(_id, safeParam(nameColumnGeometry),
                            shpType, shpSubtype, 0);
                    }
                }

            }




            /// <summary>
            /// Macro for set field. Calls:
            /// sqlTableSetField.
            /// </summary>
            /// <param name="_id">
            /// ID table to open
            /// </param>
            /// <param name="_name">
            /// field name
            /// </param>
            /// <param name="_val">
            /// field value
            /// </param>
            protected internal virtual void macroTableSetField(
					int    _id  ,
					string _name,
					object _val
				)
            {
                // Writes one value into the prepared command. Known non-file-format fields use
                // their export name and pending width. Anything else is passed by the given name
                // with width 1. A failed assignment is raised.
                if (IsReadOnly)
                    return;

                // FindField turns _name into an index into Fields, or a negative value when there
                // is none. The value goes into slot _id, so macroTableAppend or macroTableUpdate
                // must have prepared that slot first.
                int n = FindField(_name);
                try
                {
                    if (n >= 0 && !FieldInfo(n).FileFormat)
                        oGisDb.sqlTableSetField(_id, FieldInfo(n).ExportName,
                            _val, FieldInfo(n).NewWidth);
                    else
                        oGisDb.sqlTableSetField(_id, _name, _val, 1);
                }
                catch (Exception)
                {
                    throw;
                }
            }




            /// <summary>
            /// Macro for delete shape. Calls:
            /// sqlExec.
            /// </summary>
            /// <param name="_uid">
            /// UID
            /// </param>
            protected internal virtual void macroShapeDelete(int _uid)
            {
                // Read-only layers return before any delete is issued.
                if (IsReadOnly)
                    return;

                // The uid is removed from the index, geometry and feature tables in that order,
                // each by its own uid column. Each delete has its own empty catch and there is no
                // restructure transaction, so a failure in one table does not stop or undo the
                // others.
                try
                {
                    oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.Delete),
                        TableIndex, getCmd(DRAROVEL_LayerSqlGisCmdType.UID), _uid));
                }
                catch (Exception)
                {
                }

                try
                {
                    oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.Delete),
                        TableGeometry, nameColumnGeoUid, _uid));
                }
                catch (Exception)
                {
                }

                try
                {
                    oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(DRAROVEL_LayerSqlGisCmdType.Delete),
                        TableFeatures, nameColumnFeaUid, _uid));
                }
                catch (Exception)
                {
                }
            }
		#endregion
	}
}
#pragma warning restore 1591
