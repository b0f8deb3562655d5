namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    ///   Event raised by a stream for every block read or written (see DRAROVEL_Stream.OnRead and
    ///   OnWrite). A handler may inspect or change the bytes in _e.Buffer.
    /// </summary>
    /// <param name="_sender">stream which raised the event</param>
    /// <param name="_e">position, buffer and byte count of the operation</param>
    public delegate void DRAROVEL_ReadWriteEvent(
        object _sender,
        DRAROVEL_ReadWriteEventArgs _e
    ) ;

    /// <summary>
    ///   Progress event of long operations. A handler sets _e.Abort to stop the operation.
    /// </summary>
    /// <param name="_sender">object which raised the event</param>
    /// <param name="_e">progress position, end position and abort flag</param>
    public delegate void DRAROVEL_BusyEvent(
        object _sender,
        DRAROVEL_BusyEventArgs _e
    ) ;

    /// <summary>
    ///   Help request of a control or dialog.
    /// </summary>
    /// <param name="_sender">control which requests help</param>
    /// <param name="_e">name or id of the help topic</param>
    public delegate void DRAROVEL_HelpEvent(
        object _sender,
        DRAROVEL_HelpEventArgs _e
    ) ;

    /// <summary>
    ///   Callback which localizes one resource string (see __Global.GisLocalizedStrings). It is
    ///   called once for every GIS_RS_ string with the string field and its identifier; it may
    ///   overwrite the field with a translation or leave it as it is.
    /// </summary>
    /// <param name="_value">resource string to be translated</param>
    /// <param name="_id">identifier of the resource string</param>
    public delegate void DRAROVEL_GetLocalizedString(
        ref string _value,
        string _id
    ) ;

    /// <summary>
    ///   Procedure called by DRAROVEL_HashStringList.ForEach for every key.
    /// </summary>
    /// <param name="_item">key</param>
    /// <param name="_data">data associated with the key</param>
    /// <param name="_param">parameter given to ForEach</param>
    /// <returns>
    ///   False to stop the iteration.
    /// </returns>
    public delegate bool DRAROVEL_HashStrProc(
        string _item,
        string _data,
        object _param
    ) ;

    /// <summary>
    ///   Procedure called by DRAROVEL_HashList.ForEach for every key.
    /// </summary>
    /// <param name="_item">key</param>
    /// <param name="_data">data associated with the key</param>
    /// <param name="_param">parameter given to ForEach</param>
    /// <returns>
    ///   False to stop the iteration.
    /// </returns>
    public delegate bool DRAROVEL_HashProc(
        object _item,
        object _data,
        object _param
    ) ;
}
