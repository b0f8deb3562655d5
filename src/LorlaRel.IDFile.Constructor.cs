using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    internal partial class T_IDFile
    {
        private static string openName( string _name, T_TABAccess _eAccessMode )
        {
            // A new file is written under its temporary name: the export moves it over _name
            // when every file of the table is done.
            if ( _eAccessMode == T_TABAccess.taRead )
                return _name;
            return __Global.GetTemporaryName( _name );
        }

        /// <summary>
        ///   Open the object index file: for writing a new file is created, entries are then
        ///   set by SetObjPtr and written in blocks of 512 bytes (4 bytes an object).
        /// </summary>
        /// <param name="_name">
        ///   path of the .ID file
        /// </param>
        /// <param name="_eAccessMode">
        ///   access mode
        /// </param>
        public T_IDFile( string _name, T_TABAccess _eAccessMode )
            : base( openName( _name, _eAccessMode ),
                    _eAccessMode == T_TABAccess.taRead ? DRAROVEL_StreamMode.gisStreamRead
                                                       : DRAROVEL_StreamMode.gisStreamCreate )
        {
            pszFname    = _name;
            fp          = this;
            eAccessMode = _eAccessMode;
            nBlockSize  = 512;
            nMaxId      = 0;

            // Only the used part of the last block is written, so the file holds exactly one
            // entry an object id.
            poIDBlock   = new T_BlockRaw( _eAccessMode, false );
            if ( _eAccessMode == T_TABAccess.taRead )
                poIDBlock.ReadFromFile( fp, 0, nBlockSize );
            else
                poIDBlock.InitNewBlock( fp, nBlockSize, 0 );
        }
    }
}
