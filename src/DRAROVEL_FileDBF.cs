/*
 * Reads and writes DBF attribute tables over a buffered file stream, tied to a vector layer whose
 * field list it fills when reading and exports when writing. On the read path, ReadHeader loads
 * the 32-byte file header and code page, and ReadStructure turns the 32-byte field descriptors
 * into layer fields and starts the offset table. GetField then seeks into a record and decodes one
 * value, caching the values of the last record asked for. On the write path, WriteStructure emits
 * the descriptors and fixes the header and record sizes, AddRecord or CopyRecords append records
 * through WriteRecord, and WriteHeader rewrites the header at offset 0 with the current counts.
 * The header object, value cache and offset table are state shared by all of these, and a created
 * table gets a 0x1A end marker on destruction unless SkipEndMarker is set.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Runtime.Versioning;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

using LorlaRel.RTL;
namespace LorlaRel.NDK
{
	#region DRAROVEL_FileDBF

	/// <summary>
	/// A DBF table bound to one layer. All offsets assume a 32-byte file header, 32-byte field
	/// descriptors ended by 0x0D, and records made of a one-byte flag followed by the fields in
	/// descriptor order.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_FileDBF : DRAROVEL_BufferedFileStream
	{

		#region fields

			/// <summary>
			/// Layer whose field list describes the columns. It may be null: ReadHeader,
			/// ReadStructure and WriteStructure then skip their layer work, but GetField,
			/// AddRecord, WriteRecord and WriteHeader use it without a null check.
			/// </summary>
			private DRAROVEL_LayerVector FLayer ;

			/// <summary>
			/// True only when the table was opened with gisStreamCreate; doDestroy reads it
			/// together with FAppendMode to decide whether to append the end marker.
			/// </summary>
			private bool FWriteMode ;

			/// <summary>
			/// Set to false by the constructor and never changed by any code here.
			/// </summary>
			private bool FAppendMode ;

			/// <summary>
			/// Holds the T_FileHeader created in the constructor; every method casts it back.
			/// ReadHeader, WriteStructure, AddRecord and CopyHeader change it in memory, and only
			/// WriteHeader puts it on disk.
			/// </summary>
			private object FHeader ;

			/// <summary>
			/// Scratch buffer for fixed-width field reads in GetField; it is zeroed before each
			/// read, so a value shorter than the buffer is followed by zero bytes.
			/// </summary>
			private byte[] FBuffer ;

			/// <summary>
			/// Record number whose values FValues currently holds.
			/// </summary>
			private int FLastUid ;

			/// <summary>
			/// One value slot per layer field, indexed like the layer's fields; an unassigned slot
			/// means that field has not been read yet for FLastUid.
			/// </summary>
			private DRAROVEL_VariantList FValues ;

			/// <summary>
			/// FOffsets[k] is the byte offset of field k inside a record, counted after the flag
			/// byte. ReadStructure resets it to the single entry 0, and GetField extends it as
			/// higher field ids are asked for.
			/// </summary>
			private int[] FOffsets ;


			/// <summary>
			/// <para>
			/// Skip adding an end-of-file marker when closing for write.
			/// </para>
			/// </summary>
			protected bool skipEndMarkerFlag ;
		#endregion //fields

		#region protected

			/// <inheritdoc/>
			protected int getRecordsCount(
				)
			{ 
				// Returns the in-memory count, which ReadHeader loads, AddRecord raises and
				// CopyHeader copies; the file only shows a new count after WriteHeader.
				return ((FHeader as T_FileHeader)).RecordsCount;
			}

			/// <inheritdoc/>
			protected override void doDestroy(
				)
			{
				// Releases the header first, then, for a table in write mode, appends the 0x1A
				// end-of-file byte, then drops the value cache and offsets. base.doDestroy runs
				// last, so the stream is still open for that final Write.
				if( RunSecurity.Instance.Verify( 9448 ) )
				{
					return ;
				}
				{					
					byte v ;
					object obj ;

					obj = FHeader ;
					__Global.FreeObject( ref obj ) ;
					FHeader = obj ;
					if( 	(	(	(	FWriteMode 
								&&	(	!(FAppendMode
										)
									)
								)
							||	(	(!FWriteMode
										) 
									&&	(FAppendMode
										)
									)
								)
							&&	!skipEndMarkerFlag ) ) 		
					   {

						 	// The marker is placed at the current end of the stream whatever the
						 	// position was, so it always follows the last record appended.
						 	Seek( 
								0L, 
								SeekOrigin.End
							) ;									    
							v = 0x1A ;
							Write( 
								v
							) ;
						} 	

						obj = FValues ;
						__Global.FreeObject( ref obj ) ;
						FValues = (DRAROVEL_VariantList)obj ;
						SystemUnit.SetLength<int>( ref FOffsets, 0 ) ;				
					base.doDestroy() ;
				}
			}
		#endregion //protected
 
		#region constructor

			/// <summary>
			/// <para>
			/// Open or create a DBF table.
			/// </para>
			/// </summary>
			/// <param name="_path">
			/// path of the DBF file
			/// </param>
			/// <param name="_layer">
			/// layer whose fields and values the table holds (may be null)
			/// </param>
			/// <param name="_mode">
			/// gisStreamCreate for a new table to be written, gisStreamRead to read one
			/// </param>
			/// <param name="_onread">
			/// read event
			/// </param>
			/// <param name="_onwrite">
			/// write event
			/// </param>
			public DRAROVEL_FileDBF(
				string _path,
				DRAROVEL_LayerVector _layer,
				DRAROVEL_StreamMode _mode,
				DRAROVEL_ReadWriteEvent _onread,
				DRAROVEL_ReadWriteEvent _onwrite
			) : base( _path, _mode, _onread, _onwrite )
			{
				FLayer = _layer ;
				// Every table starts with a blank header; ReadHeader fills it for reading, while a
				// created table gets its sizes from WriteStructure and its count from AddRecord.
				FHeader = new T_FileHeader() ;
				// A created table is written and gets the end-of-file marker when closed; there is
				// no mode that appends to an existing table.
				FWriteMode = _mode == DRAROVEL_StreamMode.gisStreamCreate ;
				FAppendMode = false ;
				// -1 can never match a valid record number, since records start at 1, so the first
				// GetField call always clears the cache.
				FLastUid = -1 ;
				// One cached value per field of the layer (GetField reads only fields inside the
				// cache).
				FValues = new DRAROVEL_VariantList() ;
				if( FLayer != null )
				{
					for( int i = 0 ; i < FLayer.Fields.Count ; i ++ )
					{
						FValues.Add( RTL.__Global.Unassigned() ) ;
					}
				}
			}

		#endregion //constructor

		#region public

			/// <summary>
			/// <para>
			/// Read DBF header.
			/// </para>
			/// </summary>
			public void ReadHeader(
				)				
			{
				// Clears the layer's declared fields first, so a following ReadStructure rebuilds
				// the field list from the file alone.
				ReadHeader(
					true
				) ;
			}

			/// <summary>
			/// <para>
			/// Read DBF header.
			/// </para>
			/// </summary>
			/// <param name="_clearLayerFields">
			/// if true then currently declared fields will be removed
			/// </param>
			public void ReadHeader(
				bool _clearLayerFields
			)				
			{
				// Reads from the current position without seeking, so the stream must be at offset
				// 0. The byte counts read add up to 32, the header size that ReadStructure and
				// GetField build on.
				if( RunSecurity.Instance.Verify( 9456 ) )
				{
					// Clearing matters because ReadStructure only adds names not yet on the layer
					// and gives repeated names numbered variants.
					if( ( _clearLayerFields ) && 
						( FLayer != null) ) 
					{
						FLayer.Fields.Clear() ;

					}

					T_FileHeader h = (FHeader as T_FileHeader) ;

					ReadBuffer( 
						ref h.FileCode, 1 ); 

					ReadBuffer(  
						ref h.Year, 1 );

					ReadBuffer( 
						ref h.Month, 1 );

					ReadBuffer( 
						ref h.Day, 1 );

					// RecordsCount bounds the record numbers GetField accepts and the loop in
					// CopyRecords.
					ReadBuffer( 
						ref h.RecordsCount, 4 );

					// HeaderSize is where record 1 starts and also ends the descriptor loop in
					// ReadStructure; RecordSize includes the flag byte of each record.
					ReadBuffer( 
						ref h.HeaderSize, 2);

					ReadBuffer( 
						ref h.RecordSize, 2);

					ReadBuffer( 
						ref h.Reserved1, 2);

					ReadBuffer( 
						ref h.StatustTrans, 1);

					ReadBuffer( 
						ref h.Encrypted, 1);

					Read(
						h.MultiUser, 12);

					ReadBuffer( 
						ref h.IndexByte, 1);

					ReadBuffer( 
						ref h.CodePage, 1);

					ReadBuffer( 
						ref h.Reserved2, 2);

					// The code-page byte is mapped to a Windows or DOS code page, and unknown
					// bytes give 0. Several bytes share one page, and WriteHeader writes back a
					// single byte per page. For example, 0x57 reads as 1252 and is written back as
					// 0x03. A table read without a layer keeps no code page.
					if( FLayer != null )
					switch( (FHeader as T_FileHeader).CodePage )				
					{
						case 0x01:
							FLayer.CodePage = 437 ;
							break ;
						case 0x02:
							FLayer.CodePage = 850 ;
							break ;
						case 0x03:
							FLayer.CodePage = 1252 ;
							break ;
						case 0x08:
							FLayer.CodePage = 865 ;
							break ;
						case 0x09:
							FLayer.CodePage = 437 ;
							break ;
						case 0x0A:
							FLayer.CodePage = 850 ;
							break ;
						case 0x0B:
							FLayer.CodePage = 437 ;
							break ;
						case 0x0D:
							FLayer.CodePage = 437 ;
							break ;
						case 0x0E:
							FLayer.CodePage = 850 ;
							break ;
						case 0x0F:
							FLayer.CodePage = 437 ;
							break ;
						case 0x10:
							FLayer.CodePage = 850 ;
							break ;
						case 0x11:
							FLayer.CodePage = 437 ;
							break ;
						case 0x12:
							FLayer.CodePage = 850 ;
							break ;
						case 0x13:
							FLayer.CodePage = 932 ;
							break ;
						case 0x14:
							FLayer.CodePage = 850 ;
							break ;
						case 0x15:
							FLayer.CodePage = 437 ;
							break ;
						case 0x16:
							FLayer.CodePage = 850 ;
							break ;
						case 0x17:
							FLayer.CodePage = 865 ;
							break ;
						case 0x18:
						case 0x19:
							FLayer.CodePage = 437 ;
							break ;
						case 0x1A:
							FLayer.CodePage = 850 ;
							break ;
						case 0x1B:
							FLayer.CodePage = 437 ;
							break ;
						case 0x1C:
							FLayer.CodePage = 863 ;
							break ;
						case 0x1D:
							FLayer.CodePage = 850 ;
							break ;
						case 0x1F:
							FLayer.CodePage = 852 ;
							break ;
						case 0x22:
						case 0x23:
							FLayer.CodePage = 852 ;
							break ;
						case 0x24:
							FLayer.CodePage = 860 ;
							break ;
						case 0x25:
							FLayer.CodePage = 850 ;
							break ;
						case 0x26:
							FLayer.CodePage = 866 ;
							break ;
						case 0x37:
							FLayer.CodePage = 850 ;
							break ;
						case 0x40:
							FLayer.CodePage = 852 ;
							break ;
						case 0x4D:
							FLayer.CodePage = 936 ;
							break ;
						case 0x4E:
							FLayer.CodePage = 949 ;
							break ;
						case 0x4F:
							FLayer.CodePage = 950 ;
							break ;
						case 0x50:
							FLayer.CodePage = 874 ;
							break ;
						case 0x57:
						case 0x58:
						case 0x59:
							FLayer.CodePage = 1252 ;
							break ;
						case 0x64:
							FLayer.CodePage = 852 ;
							break ;
						case 0x65:
							FLayer.CodePage = 866 ;
							break ;
						case 0x66:
							FLayer.CodePage = 865 ;
							break ;
						case 0x67:
							FLayer.CodePage = 861 ;
							break ;
						case 0x6A:
							FLayer.CodePage = 737 ;
							break ;
						case 0x6B:
							FLayer.CodePage = 857 ;
							break ;
						case 0x6C:
							FLayer.CodePage = 863 ;
							break ;
						case 0x78:
							FLayer.CodePage = 950 ;
							break ;
						case 0x79:
							FLayer.CodePage = 949 ;
							break ;
						case 0x7A:
							FLayer.CodePage = 936 ;
							break ;
						case 0x7B:
							FLayer.CodePage = 932 ;
							break ;
						case 0x7C:
							FLayer.CodePage = 874 ;
							break ;
						case 0x86:
							FLayer.CodePage = 737 ;
							break ;
						case 0x87:
							FLayer.CodePage = 852 ;
							break ;
						case 0x88:
							FLayer.CodePage = 857 ;
							break ;
						case 0xC8:
							FLayer.CodePage = 1250 ;
							break ;
						case 0xC9:
							FLayer.CodePage = 1251 ;
							break ;
						case 0xCA:
							FLayer.CodePage = 1254 ;
							break ;
						case 0xCB:
							FLayer.CodePage = 1253 ;
							break ;
						case 0xCC:
							FLayer.CodePage = 1257 ;
							break ;
						default:
							FLayer.CodePage = 0 ;
							break ;
					}
				}
			}

			/// <summary>
			/// <para>
			/// Write DBF header.
			/// </para>
			/// </summary>
			public void WriteHeader(
				)			
			{				
				// Needs a non-null layer. Rewrites the 32-byte header at offset 0 from the
				// in-memory values, so calling it after WriteStructure and the last AddRecord
				// stores the final sizes and record count.
				if( RunSecurity.Instance.Verify( 9460 ) )
				{		
					// Code pages without an entry here are written as 0x00, which ReadHeader maps
					// back to 0, so a value of 0 round-trips.
					switch( FLayer.CodePage )
					{
						case 1252:
							(FHeader as T_FileHeader).CodePage = 0x03 ;
							break ;
						case 860:
							(FHeader as T_FileHeader).CodePage = 0x24 ;
							break ;
						case 866:
							(FHeader as T_FileHeader).CodePage = 0x65 ;
							break ;
						case 865:
							(FHeader as T_FileHeader).CodePage = 0x66 ;
							break ;
						case 861:
							(FHeader as T_FileHeader).CodePage = 0x67 ;
							break ;
						case 863:
							(FHeader as T_FileHeader).CodePage = 0x6c ;
							break ;
						case 1250:
							(FHeader as T_FileHeader).CodePage = 0xc8 ;
							break ;
						case 1251:
							(FHeader as T_FileHeader).CodePage = 0xc9 ;
							break ;
						case 1254:
							(FHeader as T_FileHeader).CodePage = 0xca ;
							break ;
						case 1253:
							(FHeader as T_FileHeader).CodePage = 0xcb ;
							break ;
						case 1257:
							(FHeader as T_FileHeader).CodePage = 0xcc ;
							break ;
						case 437:
							(FHeader as T_FileHeader).CodePage = 0x01 ;
							break ;
						case 850:
							(FHeader as T_FileHeader).CodePage = 0x02 ;
							break ;
						case 874:
							(FHeader as T_FileHeader).CodePage = 0x7c ;
							break ;
						case 852:
							(FHeader as T_FileHeader).CodePage = 0x64 ;
							break ;
						case 857:
							(FHeader as T_FileHeader).CodePage = 0x6b ;
							break ;
						case 950:
							(FHeader as T_FileHeader).CodePage = 0x4f ;
							break ;
						case 949:
							(FHeader as T_FileHeader).CodePage = 0x4e ;
							break ;
						case 936:
							(FHeader as T_FileHeader).CodePage = 0x4d ;
							break ;
						case 932:
							(FHeader as T_FileHeader).CodePage = 0x13 ;
							break ;
						case 737:
							(FHeader as T_FileHeader).CodePage = 0x6a ;
							break ;
						default:
							(FHeader as T_FileHeader).CodePage = 0x00 ;
							break ;
					}

					(FHeader as T_FileHeader).FileCode = 0x03 ;

					{
						// The date stamp is always the current date, with the year stored as year
						// minus 1900 in one byte (years 1900 to 2155 fit), then the month and the
						// day.
						ushort year, month, day ;
						RTL.__Global.DecodeDate(
							RTL.__Global.Now() ,
								out year, out month, out day
						) ;

						(FHeader as T_FileHeader).Year = (byte)(year - 1900) ;
						(FHeader as T_FileHeader).Month = (byte)month ;
						(FHeader as T_FileHeader).Day = (byte)day ;
					}

					// Writes the fields in exactly the order and widths ReadHeader reads them, 32
					// bytes in all.
					Seek(
						0, SeekOrigin.Begin 
					) ;

					T_FileHeader h = (FHeader as T_FileHeader) ;

					Write(
							h.FileCode
					);
					Write(
							h.Year
					);
					Write(
							h.Month
					);
					Write(
							h.Day
					);

					Write(
							h.RecordsCount
					);

					Write(
							h.HeaderSize
					);

					Write(
							h.RecordSize
					);

					Write(
							h.Reserved1
					);

					Write(
							h.StatustTrans
					);

					Write(
							h.Encrypted
					);

					Write(
							h.MultiUser, 12
					);	

					Write(
							h.IndexByte
					);

					Write(
							h.CodePage
					);

					Write(
							h.Reserved2
					);
				}
			}

			/// <summary>
			/// <para>
			/// Read structure from DBF header.
			/// </para>
			/// </summary>
			public void ReadStructure(
				)
			{
				// Expects the stream just past the 32-byte header, where ReadHeader leaves it. It
				// reads descriptors until one fails to read, one has a blank name, or the position
				// passes HeaderSize - 32, which leaves the 0x0D terminator unread. Example: with
				// two fields HeaderSize is 97; after the descriptors pos is 64, which passes 64 <=
				// 65, then 96, which ends the loop.
				if( RunSecurity.Instance.Verify( 9464 ) )
				{
					return ;
				}
				{					
					int witdiLength ;
					string str, newStr ;
					int pos ;
				
					pos = (int)Position ;
					// The offset of field 0 is 0; GetField computes the other offsets lazily from
					// the layer's field sizes.
					SystemUnit.SetLength<int>( ref FOffsets, 1 ) ;
					FOffsets[0] = 0 ;
					do
					{
						LorlaRel.NDK.T_FieldDescriptor fd = 
							new LorlaRel.NDK.T_FieldDescriptor();
						try
						{
							if( !readFieldDescriptor( fd ) )
							{
								break ;
							}
					
							str = RTL.__Global.Trim(__Global.ConvertAnsiString(fd.Name)) ;
							witdiLength = fd.Width ;
 
							// A name that is empty after trimming ends the list, the same as a
							// failed read.
							if( SystemUnit.Length( str ) == 0 ) 
							{
								break ;
							}

							DRAROVEL_FieldType ftype;
							// Only the type letters C, F, D, N and L are accepted; any other
							// letter throws and aborts the rest of the structure read.
							switch ( fd.FieldType )
							{
								case (byte)'C':
									ftype = DRAROVEL_FieldType.gisFieldTypeString;
									break;                          
								case (byte)'F':                 
									ftype = DRAROVEL_FieldType.gisFieldTypeFloat; 
									break;
								case (byte)'D':                  
									ftype = DRAROVEL_FieldType.gisFieldTypeDate  ; 
									break;
								case (byte)'N':
									ftype = DRAROVEL_FieldType.gisFieldTypeNumber; 
									break;
								case (byte)'L':               
									ftype = DRAROVEL_FieldType.gisFieldTypeBoolean; 
									break;
								default:
									throw new EGIS_Exception( 
										__Global._rsrc( ref __Global.GIS_RS_ERR_WRONGFIELD ), "", 0 
									) ;
							}

							if( FLayer != null ) 
							{
								// A new name is added with the file's width and decimals. A name
								// already on the layer gets a numbered variant built from its
								// first nine characters and a counter from 1 to 255, and the first
								// free variant is used. If all 255 are taken, the field is not
								// added.
								if( FLayer.FindField( str )  
									== -1 ) 
								{
									FLayer.AddFieldInternal( 
										str, 
										ftype, 
										witdiLength,
										fd.Decimal
									);
								}
								else
								{
									// pos is borrowed as the counter here; it is reset from
									// Position after the descriptor, before the loop test reads
									// it.
									for( pos = 1 ; pos <= 255 ; pos ++ ) 
									{ 
										newStr = RTL.__Global.Format( 
											RunSecurity.Instance.GetString( 470102 ), 
											new object[] { RTL.__Global.Copy( str, 1, 9 ), pos }
										);

										if( FLayer.FindField( newStr )  
											== -1 ) 
										{  
											FLayer.AddFieldInternal( 
												newStr, 
												ftype, 
												witdiLength,
												fd.Decimal
											);
											break ;
										}
									} 
								} 
							}									        
							pos = (int)Position ;
						}
						finally
						{
							object obj ;

							obj = fd ;
							__Global.FreeObject( ref obj ) ;
							fd = (T_FieldDescriptor)obj;	
						}
					} while ( pos <= 
							( (FHeader as T_FileHeader).HeaderSize 
								- 32
							) 
						) ;          

					if( FLayer != null ) 
					{
						// If the layer has a field with one fixed name, that field is marked
						// Deleted, so CopyRecords, AddRecord and WriteStructure skip it.
						int iFlag=FLayer.FindFieldInternal(
							RunSecurity.Instance.GetString( 470118 )
						);
						if (iFlag>=0)
						{					
							FLayer.FieldInfo(
								iFlag
							).Deleted = true ;
						}
					}					
				}
			}
		
			/// <summary>
			/// <para>
			/// Copy records to already open file.
			/// </para>
			/// </summary>
			/// <param name="_file">
			/// destination file
			/// </param>	
			/// <param name="_layer">
			/// destination layer
			/// </param>		
			public void CopyRecords( 
				DRAROVEL_Stream _file,
				DRAROVEL_LayerVector _layer
			) 
			{
				// Appends every record of this table to the end of _file. Each record is a
				// one-character flag string followed by each field of _layer that is neither
				// Deleted nor Temporary; the value is read here by NewName through GetField and
				// written with _layer's type, width, decimals and binary size. Neither table's
				// RecordsCount changes here.
				int iCnt=0, i ;				
				object val ;
				string saveSeparator ;
				DRAROVEL_FieldInfo fi ;

				if( RunSecurity.Instance.Verify( 9468 ) )
				{
				
					// A null destination file or layer makes the call do nothing.
					if( ( _file == null ) || ( _layer == null ) ) 
				  	{      
						return ;
					}
					// A separator that is not yet set is taken from the current thread's culture
					// first, so the value saved and restored below is never null.
					if (RTL.__Global.DecimalSeparator == null)
						RTL.__Global.DecimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator ;

					saveSeparator = RTL.__Global.DecimalSeparator ;
					try
					{
						// The process-wide decimal separator is swapped for the copy; the finally
						// block puts the saved one back even if a read or write throws.
						RTL.__Global.DecimalSeparator =
							RunSecurity.Instance.GetString( 470134 ) ;		

						_file.Seek( 
							0, 
							SeekOrigin.End
						) ;

						#region copy data
							for(    iCnt = 0 ; 
									iCnt < ( FHeader as T_FileHeader 
										).RecordsCount ; 
									iCnt ++ 
							   ) 
							{
								_file.WriteStringCnt( 
									RunSecurity.Instance.GetString( 470140 ),1 
								) ;
								for(    i = 0 ; 
										i < _layer.Fields.Count ; 
										i ++ 
								   ) 
								{
									fi = _layer.FieldInfo( i ) ;
									if( fi.Deleted ) continue ;
									if( fi.Temporary ) continue ;

									// Record numbers run from 1, as GetField expects; the first
									// field of each new record clears the value cache.
									val = GetField( iCnt + 1, fi.NewName, -1 ) ;
									WriteRecord( 
										_file, val                                                        
										, fi.FieldType, fi.NewWidth, fi.NewDecimal, fi.Binary
									) ;
								}

							}
						#endregion  
					}
					finally
					{
						RTL.__Global.DecimalSeparator = saveSeparator ;  
					}
				}
			}
     
			/// <summary>
			/// <para>
			/// Write structure from to DBF header.
			/// </para>
			/// </summary>
			public void WriteStructure(
				)
			{
				// Writes one descriptor per exported layer field at the current position, so the
				// stream must already be past the 32-byte header. It then writes the 0x0D
				// terminator and sets HeaderSize to the resulting position. It also clamps each
				// field's NewWidth and NewDecimal in place, so later AddRecord and CopyRecords
				// calls write the widths the descriptors declare.
				if( RunSecurity.Instance.Verify( 9472 ) )
				{
					int i, iCnt ;
					T_FieldDescriptor fd ;
					byte empt ;
					byte[] name ;

					(FHeader as T_FileHeader).RecordSize = 1 ; 

					if( FLayer != null ) 
					{
						for( iCnt = 0 ; 
							iCnt < FLayer.Fields.Count ; 
							iCnt ++ ) 
						{
							// Fields whose export name equals one fixed string are marked Deleted
							// before export, so neither the descriptors nor AddRecord include
							// them.
							if( FLayer.FieldInfo( iCnt ).
									ExportName
									==
									RunSecurity.Instance.GetString( 470146 ) 
								) 
							{
								FLayer.FieldInfo( iCnt ).
									Deleted = true ;
							}
						}

						for( iCnt = 0 ; 
							iCnt < FLayer.Fields.Count ; 
							iCnt ++ ) 
						{
							if( FLayer.FieldInfo( iCnt ).
									Deleted 
								) 
							{
								continue ;
							}
							if( FLayer.FieldInfo( iCnt ).
									Temporary 
								) 
							{
								continue ;
							}
							fd = new T_FieldDescriptor();
							try
							{
								// The export name is upper-cased and copied byte by byte. Names
								// longer than fd.Name are cut off, and shorter ones leave the rest
								// of fd.Name as the new descriptor had it.
								name = __Global.ConvertAnsiString(RTL.__Global.UpperCase(
									FLayer.FieldInfo( iCnt ).
									ExportName
								)) ;

								for( i = 0 ; i < SystemUnit.Length<byte>(fd.Name) ; i ++ )
								{                                                                
									if( i >= SystemUnit.Length<byte>( name ) ) 
									{
										break ;
									}
									fd.Name[i] = name[i] ;
								}

								DRAROVEL_FieldInfo finfo = FLayer.FieldInfo( iCnt );
		
								switch ( (int)                               
									finfo.FieldType
								)
								{
									case (int)DRAROVEL_FieldType.gisFieldTypeString  :
										// Text columns are capped at 254 characters, and the
										// capped width is stored back on the field so records are
										// written at that width.
										if (finfo.NewWidth>254)
											finfo.NewWidth=254;										
										fd.FieldType = 
											(byte)'C' ;
											fd.Width = (byte)
												finfo.NewWidth;
										fd.Decimal = 0 ;
										break ;
									case (int)DRAROVEL_FieldType.gisFieldTypeDate    :
										finfo.NewWidth=8;
										fd.FieldType = 
											(byte)'D'       ;
										fd.Width =
											8 ;
										fd.Decimal = 0 ;
										break ;
									case (int)DRAROVEL_FieldType.gisFieldTypeBoolean :
										finfo.NewWidth=1;
										fd.FieldType = 
											(byte)'L'     ;
										fd.Width = 1 ;
										fd.Decimal = 0 ;
										break ;
									// Width is capped at 20, and at least two places are kept
									// ahead of the decimals, with decimals never below zero.
									// Example: NewWidth 25 with NewDecimal 24 becomes width 20
									// with 18 decimals; NewWidth 1 with 0 decimals gives -1
									// decimals, which is raised to 0.
									case (int)DRAROVEL_FieldType.gisFieldTypeNumber  :
										if ( finfo.NewWidth > 20)
											finfo.NewWidth=20;
										if ( finfo.NewWidth - finfo.NewDecimal < 2 )
											finfo.NewDecimal =  finfo.NewWidth - 2;
										if ( finfo.NewDecimal <0 )
											finfo.NewDecimal = 0;
								
										fd.FieldType = 
											(byte)'N'     ;
                                    
										fd.Width = (byte)  
											FLayer.FieldInfo( iCnt ).
											NewWidth ;
										fd.Decimal = (byte)  
											FLayer.FieldInfo( iCnt ).
											NewDecimal;
										break ;
									case (int)DRAROVEL_FieldType.gisFieldTypeFloat   :
										// Float columns are always declared as width 20 with 5
										// decimals, whatever the layer held.
										finfo.NewWidth=20;                                        
										fd.FieldType = 
											(byte)'F'       ;
										fd.Width = 20 ;
										fd.Decimal = 5 ;
										break ;
									default :
										throw new EGIS_Exception( 
											__Global._rsrc( ref __Global.GIS_RS_ERR_WRONGFIELD ), "", 0
										) ;
								}
								// A nonzero Binary size overrides the type: the column is declared
								// as C with width Binary, while GetField and WriteRecord still
								// encode those bytes by the field's own type.
								if (finfo.Binary>0)
								{
									fd.FieldType = 
										(byte)'C' ;
									fd.Width = ( byte ) finfo.Binary ;
									fd.Decimal = 0 ;
								}

								// The record size grows by the width actually declared, so the
								// binary override is counted too.
								writeFieldDescriptor(fd);
				
								(FHeader as 
									T_FileHeader).RecordSize = (short)
									( 
										(FHeader as 
										T_FileHeader).RecordSize 
										+ fd.Width
									) ;

							}
							finally
							{
							object obj ;

								obj = fd ;
								__Global.FreeObject( ref obj ) ;
								fd = (T_FieldDescriptor)obj;	
							}
						}                        
					}
                    
					// If no field was exported, one 1-byte C column with a fixed name is declared,
					// so every record has at least one column; AddRecord writes one filler
					// character for it in that case.
					if( ( FHeader as 
							T_FileHeader).RecordSize <= 1 
						)
					{
						fd = new T_FieldDescriptor();
						try
						{
							name = __Global.ConvertAnsiString(RunSecurity.Instance.GetString( 470162 )) ;

							for( i = 0 ; i < SystemUnit.Length<byte>(fd.Name) ; i ++ )
							{                                                                
								if( i < SystemUnit.Length<byte>( name ) ) 
								{
									fd.Name[i] = name[i] ;
								}
								else
								{
									fd.Name[i] = 0x00 ;   
								}
							}
						
							fd.FieldType = 
								(byte)'C' ;								 
							fd.Width = 0x01 ;
							fd.Decimal = 0x00 ;                    

							writeFieldDescriptor(
								fd
							);

							(FHeader as 
								T_FileHeader).RecordSize = (short)
								( 
									(FHeader as 
									T_FileHeader).RecordSize 
									+ fd.Width
								) ;

						}
						finally
						{
						object obj ;

							obj = fd ;
							__Global.FreeObject( ref obj ) ;
							fd = (T_FieldDescriptor)obj;	
						}
					} 

					// 0x0D closes the descriptor list and is counted in HeaderSize, so two fields
					// give 32 + 2 * 32 + 1 = 97.
					empt = 0x0D ;
					Write( 
						empt
					) ;

					(FHeader as T_FileHeader).HeaderSize =
						(short)this.Position  ;
				}
			}
    
			/// <summary>
			/// <para>
			/// Copy header to other table.
			/// </para>
			/// </summary>
			/// <param name="_file">
			/// Table to copy header to
			/// </param>
			public void CopyHeader(
				DRAROVEL_FileDBF _file
			)
			{
				// Copies every header value of this table into _file's header. srcH is _file's
				// header and receives the values; dstH is this table's header and is only read.
				// Nothing is written to disk, and a later WriteHeader on _file recomputes its file
				// code, date and code page.
				if( RunSecurity.Instance.Verify( 9476 ) )
				{
					T_FileHeader srcH = ( _file.FHeader as 
						T_FileHeader ) ;
					T_FileHeader dstH = ( FHeader as 
						T_FileHeader ) ;

					srcH.FileCode = dstH.FileCode ;
					srcH.Year = dstH.Year ;
					srcH.Month = dstH.Month ;
					srcH.Day = dstH.Day ;
					srcH.RecordsCount = dstH.RecordsCount ;
					srcH.HeaderSize = dstH.HeaderSize ;
					srcH.RecordSize = dstH.RecordSize ;
					srcH.Reserved1 = dstH.Reserved1 ;
					srcH.StatustTrans = dstH.StatustTrans ;
					srcH.Encrypted = dstH.Encrypted ;
					srcH.MultiUser = dstH.MultiUser ;
					srcH.IndexByte = dstH.IndexByte ;
					srcH.CodePage = dstH.CodePage ;
					srcH.Reserved2 = dstH.Reserved2 ;
				}
			}
       
			/// <summary>
			/// <para>
			/// Get a single attribute.
			/// </para>
			/// </summary>
			/// <param name="_uid">
			/// UID of the shape
			/// </param>
			/// <param name="_field">
			/// field name
			/// </param>
			/// <param name="_id">
			/// field id
			/// </param>
			/// <returns>
			/// attribute name; or unassigned if negative value
			/// </returns>  
			public object GetField(
				int _uid, 
				string _field, 
				int _id
			)
			{
				// Decodes one field of record _uid, which is 1-based, and caches the result. The
				// field is found by name when _field is given and by index _id otherwise. Record
				// numbers out of range, ids outside the cache and fields not marked Saved all give
				// Unassigned.
				int id ;
				int i, j ;
				int cnt ;
				long offset ;
				DRAROVEL_FieldInfo fi,fi2 ;
				int witdiLength;
				string str = null ;
				ushort hh,mm,ss,μs ;

				object res = RTL.__Global.Unassigned() ;

				// Numbers below 1 or above RecordsCount return Unassigned without touching the
				// file or the cache.
				if( _uid < 1 || _uid >  
					(FHeader as T_FileHeader).RecordsCount 
				  ) 
				{
					return res ;
				}
				
				// The layer's code pages are copied onto the stream before any string is read.
				CodePage = FLayer.CodePage;
				OutCodePage = FLayer.OutCodePage;

				// Asking for a different record drops every cached value, so the cache only ever
				// holds values of one record.
				if( FLastUid != _uid ) 
				{    
					for( i = 0 ; i < FValues.Count ; i ++ ) 
					{
						FValues[i] = RTL.__Global.Unassigned() ;
					}       
					FLastUid = _uid ;
				}

				if ( !string.IsNullOrEmpty( _field ) )
				{
					id = FLayer.FindFieldInternal(
						_field
					) ;
				}
				else
				{
					id =  _id;
				}

				try
				{
					if( ( id >= 0 ) && 
						( id < FValues.Count )
					) 
					{
						res = FValues[id] ;
						// A cached NullVar is not empty, so null results are also served from the
						// cache; only an unassigned slot causes a read.
						if( !RTL.__Global.VarIsEmpty( res ) )
						{
							return res ;
						}
						else 
						{
							fi = FLayer.FieldInfo( id ) ;  
							
							if( fi.Saved )
							{
								// A record starts at HeaderSize + (_uid - 1) * RecordSize.
								// Example: HeaderSize 97, RecordSize 15 and record 3 give 97 + 2 *
								// 15 = 127.
								offset = ( (long)( _uid - 1 ) * 
									( FHeader as T_FileHeader
									).RecordSize +
									( FHeader as T_FileHeader
									).HeaderSize );

								// The offsets are extended up to id by adding each earlier field's
								// size: its Binary size when nonzero, otherwise its Width.
								// Example: fields of widths 10 and 4 give offsets 0, 10 and 14.
								cnt = ( (FOffsets != null) ?  
										FOffsets.Length : 
												0 ) - 1 ;
								if ( cnt < 
									id 
									) 
								{
									SystemUnit.SetLength<int>( ref FOffsets, id +  1 ) ; 
									for( i = cnt ; 
												i < id ; i ++ )
									{
										fi2 = FLayer.FieldInfo( i );
										j = fi2.Binary;
										if (j==0)
											j=fi2.Width;
										
										FOffsets[i+1] = 
											FOffsets[i]	+
											j ;
									}
								}
     
								// The +1 skips the record's flag byte; with the numbers above and
								// a field offset of 10, reading starts at 127 + 10 + 1 = 138.
								offset += FOffsets[id] ;									
								Seek( 
									offset + 1, SeekOrigin.Begin 
								) ; 
                                                      
								for( i = 0 ; i < ( (FBuffer != null) ?  
											FBuffer.Length : 0 ) ; i ++ )
								{
									FBuffer[i] = 0x00 ;
								}

								switch( (int)fi.FieldType )
								{
									case (int)DRAROVEL_FieldType.gisFieldTypeString:
										ReadString( 
											ref str, fi.Width 
										) ;
										// Text values lose their trailing padding but keep any
										// leading spaces.
										res = RTL.__Global.TrimRight(str) ;
										break ;
									case (int)DRAROVEL_FieldType.gisFieldTypeFloat:
										ReadBytesCnt( 
											ref FBuffer,
											fi.Width ) ;
										// Text floats that are blank or start with '*' read as
										// null, and others are parsed with a dot separator; binary
										// floats take the first 8 bytes as a double.
										if (fi.Binary == 0)
										{
											str = RTL.__Global.Trim(__Global.ConvertAnsiString(
												FBuffer)) ;
											if ( string.IsNullOrEmpty( str ) )
												res = RTL.__Global.NullVar() ;
											else if (str[__Global.StringFirst()] == '*')
												res = RTL.__Global.NullVar() ;
											else
												res = 
													__Global.DotStrToFloat( str )
												;
										}
										else
										{
											res = 
												BitConverter.ToDouble( 
													FBuffer,
													0
											);
										}
										break ;
									case (int)DRAROVEL_FieldType.gisFieldTypeNumber:
										ReadBytesCnt( 
											ref FBuffer, 
											fi.Width ) ;

										try
										{
											// With no decimals, text widths above 9 parse as Int64
											// and widths up to 9 as Int32, since nine digits
											// always fit an Int32. Binary integers are read by
											// byte count: 2, 4 or 8, with any other size read as
											// Int32.
											if( fi.Decimal == 0 )
											{
												if (fi.Binary == 0)
												{
													str = RTL.__Global.Trim(__Global.ConvertAnsiString(
														FBuffer)) ;
													
													if ( string.IsNullOrEmpty( str ) )
														res = RTL.__Global.NullVar() ;
													else if (str[__Global.StringFirst()] == '*')
														res = RTL.__Global.NullVar() ;
													else if( fi.Width > 9 ) 
													{
														res = 
															RTL.__Global.StrToInt64( str )
														;
													}
													else
													{
														res = 
															RTL.__Global.StrToInt( str )
														;
													}
												}
												else
												{
													switch ( fi.Binary )
													{
														case 2: 
														{
															res = 
																BitConverter.ToInt16( 
																	FBuffer,
																	0
															);
															break;
														}
														case 4: 
														{
															res = 
																BitConverter.ToInt32( 
																	FBuffer,
																	0
															);
															break;
														}
														case 8: 
														{
															res = 
																BitConverter.ToInt64( 
																	FBuffer,
																	0
															);
															break;
														}
														default : 
														{
															res = 
																BitConverter.ToInt32( 
																	FBuffer,
																	0
															);
															break;
														}
													}
												}																								
											}
											else
											{
												// With decimals, text is parsed like a float; binary
												// values are read as a single for 4 bytes and as a
												// double for any other size.
												if (fi.Binary == 0)
												{
													str = RTL.__Global.Trim(__Global.ConvertAnsiString(
														FBuffer)) ;
													
													if ( string.IsNullOrEmpty( str ) )
														res = RTL.__Global.NullVar() ;
													else if (str[__Global.StringFirst()] == '*')
														res = RTL.__Global.NullVar() ;
													else
														res = 
															__Global.DotStrToFloat( str )
														;
												}
												else
												{
													switch ( fi.Binary )
													{
														case 4: 
														{
															res = 
																BitConverter.ToSingle( 
																	FBuffer,
																	0
															);
															break;
														}
														case 8: 
														{
															res = 
																BitConverter.ToDouble( 
																	FBuffer,
																	0
															);
															break;
														}
														default : 
														{
															res = 
																BitConverter.ToDouble( 
																	FBuffer,
																	0
															);
															break;
														}
													}
												}
											}
										}
										catch( System.Exception )
										{
											// Any parse or conversion failure in a number field
											// gives 0 rather than null or an error.
											res = 0 ;
										}
										break ;
									case (int)DRAROVEL_FieldType.gisFieldTypeBoolean:
										ReadBytesCnt( 
											ref FBuffer,
											fi.Width ) ;
										// Only the first byte decides: T, Y, 1 or 0x01 give true,
										// F, N, 0 or 0x00 give false, and anything else (such as a
										// blank) gives null.
										switch( FBuffer[0] )
										{
											case (byte)'T':
											case (byte)'t':
											case (byte)'Y':
											case (byte)'y':
											case (byte)'1':
											case 0x01: 
												res = true ;
												break ;   
											case (byte)'F':
											case (byte)'f':
											case (byte)'N':
											case (byte)'n':
											case (byte)'0':
											case 0x00: 
												res = false ;
												break ;    
											default:
												res = RTL.__Global.NullVar() ;
												break;
										}
										break ;                             
									case (int)DRAROVEL_FieldType.gisFieldTypeDate:
										ReadBytesCnt( 
											ref FBuffer,
											fi.Width ) ;
										try
										{
											if (fi.Binary == 0)
											{
												str = RTL.__Global.Trim(__Global.ConvertAnsiString(
													FBuffer)) ;
												// Text dates are read as four year digits, two month
												// digits and two day digits; blank or '*' values
												// read as null.
												if ( string.IsNullOrEmpty( str ) )
													res = RTL.__Global.NullVar() ;
												else if (str[__Global.StringFirst()] == '*')
													res = RTL.__Global.NullVar() ;
												else
													res = 
														RTL.__Global.EncodeDate(                                                      
															(ushort)RTL.__Global.StrToInt( 
																RTL.__Global.Copy( str, __Global.StringFirst(), 4 ) ), 
															(ushort)RTL.__Global.StrToInt( 
																RTL.__Global.Copy( str, __Global.StringFirst() + 4, 2 ) ), 
															(ushort)RTL.__Global.StrToInt( 
																RTL.__Global.Copy( str, __Global.StringFirst() + 6, 2 ) ) 
													) ;
											}
											else
											{
												// Binary dates hold the year in the low 16 bits, the
												// month in the third byte and the day in the fourth;
												// 8-byte values add a second Int32 with milliseconds
												// since midnight. A zero first word reads as null.
												res = 0 ;
												witdiLength=0;
												j=0;
												if (fi.Binary == 4)
												{
													witdiLength = 
														BitConverter.ToInt32( 
														FBuffer,
														0
													);
													witdiLength = witdiLength >> 0 ;
												}
												else
												if (fi.Binary == 8)
												{
													witdiLength =
														BitConverter.ToInt32( 
														FBuffer,
														0
													);
													j =
														BitConverter.ToInt32( 
														FBuffer,
														4
													);
												}
												if (witdiLength!=0)
												{
													switch ( fi.Binary )
													{
														case 4: 
														{
															// A 4-byte value of at most 86400000 (the number of
															// milliseconds in a day) whose month byte is not 1 to 12
															// or whose day byte is 0 is read as a time of day.
															// For example, 45296000 gives 12:34:56.000.
															if( ( witdiLength <= 86400000 ) &&
																( ( ( ( witdiLength & 0xFF0000 ) >> 16 ) < 1 ) ||
																  ( ( ( witdiLength & 0xFF0000 ) >> 16 ) > 12 ) ||
																  ( ( ( witdiLength & 0xFF000000 ) >> 24 ) < 1 ) ) ) 
															{
																hh = (ushort)Math.Truncate(witdiLength/3600000.0);	
																mm = (ushort)Math.Truncate(( witdiLength/1000.0 -(uint)hh*3600)/60);
																ss = (ushort)Math.Truncate(witdiLength/1000.0-(uint)hh*3600-(uint)mm*60);
																μs = (ushort)Math.Truncate(witdiLength-(uint)hh*3600000.0-(uint)mm*60000-(uint)ss*1000);
																res = 
																	RTL.__Global.EncodeTime(hh,mm,ss,μs);
															}
															else
															{																                      
																res = 
																	RTL.__Global.EncodeDate((ushort)(witdiLength & 0xFFFF),
																						   (ushort)((witdiLength & 0xFF0000)>>16),
																						   (ushort)((witdiLength & 0xFF000000)>>24)
																	);
															}
															break;
														}
														case 8: 
														{
															// Example: j = 3723500 gives 1 hour, 2 minutes, 3
															// seconds and 500 ms, the value WriteRecord stores
															// for 01:02:03.500.
															hh = (ushort)Math.Truncate(j/3600000.0);	
															mm = (ushort)Math.Truncate(( j/1000.0 -(uint)hh*3600)/60);
															ss = (ushort)Math.Truncate(j/1000.0-(uint)hh*3600-(uint)mm*60);
															μs = (ushort)Math.Truncate(j-(uint)hh*3600000.0-(uint)mm*60000-(uint)ss*1000);
															res = 
																new DateTime((witdiLength & 0xFFFF),
																			 (witdiLength & 0xFF0000)>>16,
																		     (int)((witdiLength & 0xFF000000)>>24),
																			 hh,mm,ss,μs);
															break;
														}
													}
												}													                                                                                                  
												else
													res = RTL.__Global.NullVar() ;
											}
										}
										catch( System.Exception )
										{
											// Any failure while decoding a date gives null.
											res = RTL.__Global.NullVar() ;
										}
										break ;                    
									default:
										ReadBytesCnt( 
											ref FBuffer,
											fi.Width ) ;
										throw new EGIS_Exception( 
											__Global._rsrc( ref __Global.GIS_RS_ERR_UNTESTED ), "", 0
										) ;
								}
							}
							// Caching happens only after a successful decode; a throw leaves the
							// slot unassigned, so the next call reads the file again.
							FValues[id] = res ; 
						}
					}
				}
				catch( System.Exception )
				{
					// Every exception inside the try, including the unknown-type error above,
					// comes out as a field-does-not-exist error that carries _field.
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FIELDNOEXIST ),_field, 0 
						 ) ;
				}
				return res;
			}    

			/// <summary>
			/// <para>
			/// Add a record to the table.
			/// </para>
			/// </summary>
			/// <param name="_shape">
			/// shape for which a record need to be added
			/// </param>
			public void AddRecord(
				DRAROVEL_Shape _shape
			)
			{			
				// Appends one record for _shape at the end of the file. The record is a
				// one-character flag string, then each layer field that is neither Deleted nor
				// Temporary, valued by the shape's NewName lookup and written at the field's
				// NewWidth, decimals and binary size. RecordsCount grows only in memory until
				// WriteHeader. The decimal separator is swapped and restored as in CopyRecords.
				string saveSeparator ;
				object val ;
				bool run = true ;
				DRAROVEL_FieldInfo fi ;
				int size ;

				if( RunSecurity.Instance.Verify( 9480 ) )
				{
					saveSeparator = RTL.__Global.DecimalSeparator ;
					try
					{
						RTL.__Global.DecimalSeparator =
							RunSecurity.Instance.GetString( 470178 ) ;		
						Seek(
							0, SeekOrigin.End
						) ;
				
						WriteStringCnt( 
							RunSecurity.Instance.GetString( 470184 ),1 
						) ;
						run = true ;
						for( int i = 0 ; i < FLayer.Fields.Count ; 
																			   i ++ )
						{
							fi = FLayer.FieldInfo( i );
							if( fi.Deleted ) continue ;
							if( fi.Temporary ) continue ;

							size = fi.NewWidth;
							val = _shape.GetFieldEx( 
								fi.NewName 
							) ;

							WriteRecord( 
								this, val                       
								, fi.FieldType, size, fi.NewDecimal, fi.Binary                    
							) ;
							run = false ;
						}
				
						// When every field was skipped, one filler character is written for the
						// placeholder column WriteStructure declares in that case, which keeps the
						// record at RecordSize bytes.
						if( run ) 
						{ 
							WriteStringCnt( 
								RunSecurity.Instance.GetString( 470190 ) , 1 
							) ;
						}
						(FHeader as T_FileHeader).RecordsCount ++ ;
					}
					finally
					{
						RTL.__Global.DecimalSeparator = saveSeparator ;  
					}
				}
			}

			/// <summary>
			/// <para>
			/// Write a record.
			/// </para>
			/// </summary>
			/// <param name="_file">
			/// file to write in
			/// </param>
			/// <param name="_value">
			/// value to write
			/// </param>
			/// <param name="_type">
			/// type of field
			/// </param>
			/// <param name="_size">
			/// size of field
			/// </param>
			/// <param name="_decimal">
			/// how many decimal places if float
			/// </param>
			/// <param name="_binary">
			/// how many bytes if binary
			/// </param>
			public void WriteRecord(
				DRAROVEL_Stream _file,
				object _value ,
				DRAROVEL_FieldType _type,
				int _size,
				int _decimal,
				int _binary
			)
			{
				// Encodes one field value into _file, choosing the form from _type and _binary:
				// text at width _size, or _binary raw bytes. AddRecord and CopyRecords call it
				// once per field. Nulls and failed conversions fall back to blank or fixed strings
				// instead of throwing.
				int dec,i,dl ;
				string str;
				StringBuilder sbuild = null;
				object obj ;
				byte[] buf = null ;
				int x=_size;
				double dval;
				short wval;
				int ival;
				uint uwval;
				long value;
				ushort y,m,d;
				ushort hh,mm,ss,μs ;
				string buf1;
				string expStr;
				object val = _value;

				if( RunSecurity.Instance.Verify( 9484 ) )
				{
					CodePage = FLayer.CodePage;
					OutCodePage = FLayer.OutCodePage;
					switch( _type )
					{
						case DRAROVEL_FieldType.gisFieldTypeString:                              
							// Null and unassigned values are written as a blank field of the full
							// width.
							if ( ( RTL.__Global.VarIsNull( val ) ) ||
								( RTL.__Global.VarIsEmpty( val ) ) 
							) 
							{
								_file.WriteVarAsString( 
									"", x
								);
							}
							else
							{
								_file.WriteVarAsString( 
									val, x
								);
							}
							break;
						case DRAROVEL_FieldType.gisFieldTypeNumber:
							if (_binary == 0 ) 
							{
								try
								{
									// Integer variants are written as plain digits, and any other
									// variant is formatted as a double with _decimal places; a
									// null gives an empty string, which the padding below turns
									// into a blank field.
									switch ( RTL.__Global.VarType( val ) )
									{
										case (int)DRAROVEL_VarType.vtByte:
											str = RTL.__Global.IntToStr(
												__Global.VarToByte(val));
											break;
										case  (int)DRAROVEL_VarType.vtInt16: 
											str = RTL.__Global.IntToStr(
												__Global.VarToInt16(val));
											break;
										case  (int)DRAROVEL_VarType.vtInt32: 
											str = RTL.__Global.IntToStr(
												__Global.VarToInt32(val));
											break;
										case (int)DRAROVEL_VarType.vtInt64: 
											value = __Global.VarToInt64(val);
											str = value.ToString( CultureInfo.InvariantCulture );
											break;
										case (int) DRAROVEL_VarType.vtSByte:
											str = RTL.__Global.IntToStr(
												__Global.VarToSByte(val));
											break;
										case (int) DRAROVEL_VarType.vtUInt16:
											str = RTL.__Global.IntToStr(
												__Global.VarToUInt16(val));
											break;
										case (int) DRAROVEL_VarType.vtUInt32:
											str = __Global.VarToUInt32(val).ToString( 
												CultureInfo.InvariantCulture );
											break;
										case (int)DRAROVEL_VarType.vtNull:
											str = "";
											break;
										default :
											str = RTL.__Global.Format( 
												RunSecurity.Instance.GetString( 470196 ),
												new object[] { _decimal, __Global.VarToDouble(val) } 
											);
											break;
									}									

									// Text longer than the width is replaced by 9s across the full
									// width, with '-' first for negatives and '.' at width -
									// decimals - 1. Example: width 5 and 1 decimal turn 123456.7
									// into 999.9 and -123456.7 into -99.9.
									if ( SystemUnit.Length( str ) > x )
									{
									
										SystemUnit.SetLength( ref str, x );
										sbuild = new StringBuilder( 
											str );
										try
										{
											for ( i = 0 ;
												i  < SystemUnit.Length( str ) ;
												i ++ 
											)
												sbuild[ i ] = '9'; 

											if ( __Global.Sign( __Global.VarToDouble(val) ) < 0 ) 
												sbuild[ 0 ] = '-' ;
											if ( _decimal > 0 ) 
											{
												dec = x - _decimal - 1 ;
												if ( dec > -1 )
													sbuild[ dec ] = '.' ;
											}
											str = sbuild.ToString();
										}
										finally
										{
											obj = sbuild ;
											__Global.FreeObject( ref obj ) ;
											sbuild = (StringBuilder)obj ;
										}

									}
								}
								catch( System.Exception )
								{
									str = RunSecurity.Instance.GetString( 470208 );
								}
								// Shorter text is right-aligned: dl padding characters go first,
								// then the digits, so the total stays at _size.
								dl = RTL.__Global.Max( 0, x - SystemUnit.Length( str ) );
								if ( dl > 0 )
								{
									buf1 = "" ;
									_file.WriteStringCnt( 
										buf1, dl 
									);
								}
								_file.WriteStringCnt( 
									str, x - dl
								);
							} 
							else
							{
								// Byte, UInt16 and SByte values go through Int32, and Int32 and
								// Int64 through Int64; the first _binary bytes are kept. Other
								// variants are written as a float when _binary is 4, or as a
								// double, and only when _decimal is above 0.
								SystemUnit.SetLength<byte>(ref buf,_binary);
								switch ( RTL.__Global.VarType( val ) )
								{
									case (int)DRAROVEL_VarType.vtByte:
									case (int)DRAROVEL_VarType.vtUInt16:
									case (int)DRAROVEL_VarType.vtSByte:
										try
										{
											ival = __Global.VarToInt32(val);
										}
										catch( System.Exception )
										{
											ival = 0;
										}
										Buffer.BlockCopy(
											BitConverter.GetBytes(ival),
											0,
											buf,
											0,
											_binary);
										break;
									case (int)DRAROVEL_VarType.vtUInt32:
										try
										{
											uwval = __Global.VarToUInt32(val);
										}
										catch( System.Exception )
										{
											uwval = 0;
										}
										Buffer.BlockCopy(
											BitConverter.GetBytes(uwval),
											0,
											buf,
											0,
											_binary);
										break;
									case (int)DRAROVEL_VarType.vtInt16:
										try
										{
											wval = __Global.VarToInt16(val);
										}
										catch( System.Exception )
										{
											wval = 0;
										}
										Buffer.BlockCopy(
											BitConverter.GetBytes(wval),
											0,
											buf,
											0,
											_binary);
										break;
									case (int)DRAROVEL_VarType.vtInt32:
									case (int)DRAROVEL_VarType.vtInt64:
										value = __Global.VarToInt64(val);
										Buffer.BlockCopy(
											BitConverter.GetBytes(value),
											0,
											buf,
											0,
											_binary);
										break;
									default:
										if ( _decimal > 0 )
										{
											try
											{
												dval = __Global.VarToDouble(val);
											}
											catch( System.Exception )
											{
												dval = 0.0;
											}
											if ( _binary == 4 )
												Buffer.BlockCopy(
													BitConverter.GetBytes((float)dval),
													0,
													buf,
													0,
													4);
											else
												Buffer.BlockCopy(
													BitConverter.GetBytes(dval),
													0,
													buf,
													0,
													_binary);
										}
										break;
								}
								_file.WriteBytes(buf);
							}
							break;
						case DRAROVEL_FieldType.gisFieldTypeFloat:
							if (_binary == 0 ) 
							{
								// A null float is written as a fixed string, and a value that
								// cannot convert is written as 0.
								if ( RTL.__Global.VarIsNull( val ) )
									str = RunSecurity.Instance.GetString( 470214 );
								else
								{
									try
									{
										dval = __Global.VarToDouble(val);
									}
									catch( System.Exception )
									{
										dval = 0;
									}
									str = RTL.__Global.Format( 
										RunSecurity.Instance.GetString( 470220 ), new object[] { dval }
									);	
									// The formatted text is rebuilt from its first 16 characters,
									// two characters starting four before its last character, and
									// a two-character exponent. When the last three characters
									// compare greater than a fixed string, a fixed exponent text
									// is used instead.
									if (String.Compare(RTL.__Global.Copy( str, __Global.StringLast( str ) - 2, 3 ),
										        	  RunSecurity.Instance.GetString( 470234 )
									     	  )>0)
										expStr = RunSecurity.Instance.GetString( 470244 ); 
									else
										expStr = RTL.__Global.Copy( str, __Global.StringLast( str ) - 1, 2 );
									str = RTL.__Global.Copy( str, __Global.StringFirst(), 16 ) + 
										RTL.__Global.Copy( str, __Global.StringLast( str ) - 4, 2 ) + expStr;
								}
								_file.WriteStringCnt( 
									str, x
								);
							} 
							else
							{
								SystemUnit.SetLength<byte>(ref buf,_binary);
								// Null and unconvertible values become 0.0, and the first _binary
								// bytes of the double are written.
								if ( RTL.__Global.VarIsNull( val ) )
									dval = 0.0;
								else
								{
									try
									{
										dval = __Global.VarToDouble(val);
									}
									catch( System.Exception )
									{
										dval = 0.0;
									}
								}
								Buffer.BlockCopy(
									BitConverter.GetBytes(dval),
									0,
									buf,
									0,
									_binary);
								_file.WriteBytes(buf);
							}
							break;
						case DRAROVEL_FieldType.gisFieldTypeDate:
							if (_binary==0)
							{
								try
								{
									// Text dates use one fixed format string; null gives a blank
									// field, and a failed conversion writes a fixed string.
									if ( RTL.__Global.VarIsNull( val ) )
										str = "";                                       
									else
										str = RTL.__Global.FormatDateTime (
											RunSecurity.Instance.GetString( 470252 ), 
											__Global.VarToDateTime(val) 
										);
								}
								catch( System.Exception )
								{
									str = RunSecurity.Instance.GetString( 470272 );
								}
								_file.WriteStringCnt( 
									str, x
								);
							}
							else
							{
								// The bytes are zeroed first, so a null date is written as all
								// zeros, which GetField reads back as null.
								SystemUnit.SetLength<byte>(ref buf,_binary);
								for (i=0; i<_binary; i++)
									buf[i]=0x00;
								if (!RTL.__Global.VarIsNull(val))
								{
									if (_binary==4)
									{
										RTL.__Global.DecodeDate(__Global.VarToDateTime(val), out y,out m,out d);
										buf[0]= (byte)(y & 0xFF);
										buf[1]= (byte)((y & 0xFF00)>>8);
										buf[2]= (byte)(m  & 0xFF);
										buf[3]= (byte) (d & 0xFF);
									}
									else
									{
										RTL.__Global.DecodeDate(__Global.VarToDateTime(val), out y,out m,out d);
										RTL.__Global.DecodeTime(__Global.VarToDateTime(val), out hh,out mm,out ss,out μs);
										buf[0]= (byte)(y & 0xFF);
										buf[1]= (byte)((y & 0xFF00)>>8);
										buf[2]= (byte)(m  & 0xFF);
										buf[3]= (byte) (d & 0xFF);
										// Milliseconds since midnight fill bytes 4 to 7. Example:
										// 00:00:01.250 gives (0 + 0 + 1) * 1000 + 250 = 1250.
										ival=((hh*3600+mm*60+ss)*1000)+μs;
										Buffer.BlockCopy(
											BitConverter.GetBytes(ival),
											0,
											buf,
											4,
											4);
									}
								}
								_file.WriteBytes(buf);
							}
							break;
						case DRAROVEL_FieldType.gisFieldTypeBoolean:                                      
							try
							{
								// True and false are written as fixed strings and null as a blank;
								// a value that cannot convert writes a third fixed string.
								if ( RTL.__Global.VarIsNull( val ) )
									str = "";
								else if ( __Global.VarToBoolean(val) )
									str = RunSecurity.Instance.GetString( 470292 );
								else
									str = RunSecurity.Instance.GetString( 470298 );
							}
							catch( System.Exception )
							{
								str = RunSecurity.Instance.GetString( 470304 );
							}
							_file.WriteStringCnt( 
								str, x
							);
							break;
						default :
							// Any other field type gets a blank field of the full width, so the
							// record keeps its size.
							str = "";
							_file.WriteStringCnt( 
								str, x
							);
							break;
					}
				}
			}       
		#endregion //public

		#region properties internal

			/// <summary>
			/// <para>
			/// Records count in the DBF file.
			/// </para>
			/// </summary>
			public int RecordsCount
			{
				get
				{
					{
					// Reports the in-memory count, which may be ahead of the file header until
					// WriteHeader runs.
					return getRecordsCount();
					}


				}// property RecordsCount 
			}

			/// <summary>
			/// <para>
			/// Skip adding an end-of-file marker when closing for write.
			/// </para>
			/// </summary>
			public bool SkipEndMarker
			{
				get
				{
					// doDestroy is the only place that reads this, so it must be set before the
					// table is destroyed.
					return skipEndMarkerFlag ;
				}
				set
				{
					skipEndMarkerFlag = value ;
				}
			}

		#endregion //properties internal

		#region private

			/// <summary>
			/// Reads one 32-byte descriptor in file order: 11 name bytes, type, displacement,
			/// width, decimals, two reserved bytes, work area, ten reserved bytes and the index
			/// byte. It returns false when fewer than 11 name bytes or 10 reserved bytes arrive,
			/// which ReadStructure treats as the end of the list.
			/// </summary>
			private bool readFieldDescriptor(
				T_FieldDescriptor a
			)
			{
				int r ;
				bool res = default(bool) ;
				if( !RunSecurity.Instance.Verify( 9488 ) )
				{
					res = false ;
					r = Read( a.Name, 11); 
					if( r != 11 ) return res ;

					ReadBuffer( 
						ref a.FieldType, 1
					) ;

					ReadBuffer( 
						ref a.Displacement, 4
					) ;

					ReadBuffer( 
						ref a.Width, 1
					) ;

					ReadBuffer( 
						ref a.Decimal, 1
					) ;
				}
					ReadBuffer(  
						ref a.Reserved1, 2
					) ;

					ReadBuffer( 
						ref a.WorkAreaID, 1
					) ;

					r = Read( a.Reserved2, 10 ) ; 
					if( r != 10 ) return res ;

					ReadBuffer( 
						ref a.IndexByte, 1
					) ;

					res = true ;
					return res ;
			}

			/// <summary>
			/// Writes the descriptor fields in the same order and widths that readFieldDescriptor
			/// reads them, which is the 32-byte step WriteStructure builds HeaderSize on.
			/// </summary>
			private void writeFieldDescriptor(
				T_FieldDescriptor a
			)
			{
				Write( a.Name, 11 ) ;
				Write( a.FieldType ) ;
				Write( a.Displacement ) ;
				Write( a.Width ) ;
				Write( a.Decimal ) ;
				Write( a.Reserved1 )  ;
				Write( a.WorkAreaID ) ;
				Write( a.Reserved2, 10 );
				Write( a.IndexByte )  ;
			}

		#endregion //private
	}
	#endregion //DRAROVEL_FileDBF
}
//==================================== end of file ============================================
