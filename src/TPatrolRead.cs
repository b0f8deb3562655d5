using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Background reader of the files that file streams open for reading ("patrol read"): it
  ///   reads each queued file once from start to end, at low priority, so that the system has
  ///   its data in the file cache before the layer asks for it. A file taken off the queue
  ///   (Delete) is no longer read, and reading it stops if it has begun.
  /// </summary>
  internal class TPatrolRead : LorlaRel.RTL.TThread
  {
    private const int BUFFER_SIZE = 64 * 1024;

    private readonly object          FLock    = new object();
    private readonly LinkedList<string> FQueue = new LinkedList<string>();
    private string                   FCurrent ;
    private volatile bool            FAbortCurrent ;

    /// <summary>
    ///   Creates the reader; a reader created suspended starts with the first Add.
    /// </summary>
    /// <param name="_createSuspended">if true the thread waits for the first file</param>
    public TPatrolRead( bool _createSuspended ) : base( _createSuspended )
    {
    }

    /// <summary>
    ///   Queues file _path to be read (a file already queued is not queued again).
    /// </summary>
    public void Add( string _path )
    {
      if ( string.IsNullOrEmpty( _path ) ) return;
      lock ( FLock )
      {
        if ( !FQueue.Contains( _path ) && ( _path != FCurrent ) )
          FQueue.AddLast( _path );
        Monitor.Pulse( FLock );
      }
      Start();
    }

    /// <summary>
    ///   Takes file _path off the queue; if it is being read, reading stops.
    /// </summary>
    public void Delete( string _path )
    {
      lock ( FLock )
      {
        FQueue.Remove( _path );
        if ( _path == FCurrent )
          FAbortCurrent = true;
      }
    }

    /// <inheritdoc/>
    protected override void Execute()
    {
      byte[] buf = new byte[BUFFER_SIZE];
      while ( !Terminated )
      {
        string path;
        lock ( FLock )
        {
          while ( FQueue.Count == 0 )
          {
            Monitor.Wait( FLock, 1000 );
            if ( Terminated ) return;
          }
          path = FQueue.First.Value;
          FQueue.RemoveFirst();
          FCurrent = path;
          FAbortCurrent = false;
        }
        try
        {
          using ( FileStream fs = new FileStream( path, FileMode.Open, FileAccess.Read,
                                                  FileShare.ReadWrite | FileShare.Delete ) )
          {
            // The data read are dropped: reading them is what brings the file into the cache.
            int n = 1;
            while ( !Terminated && !FAbortCurrent && ( n > 0 ) )
              n = fs.Read( buf, 0, buf.Length );
          }
        }
        catch ( IOException )
        {
          // A file that cannot be read now is simply not read ahead.
        }
        catch ( UnauthorizedAccessException )
        {
        }
        finally
        {
          lock ( FLock )
            FCurrent = null;
        }
      }
    }
  }
}
