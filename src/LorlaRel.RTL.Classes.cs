// Runtime library of the port: the small classes and types of Delphi's Classes, SyncObjs,
// Generics.Collections and StrUtils units that the ported code uses (TPersistent, TList<T>,
// TDictionary<K,V>, TCriticalSection, TThread and the event and option types).
using System;
using System.Collections.Generic;
using System.Threading;

namespace LorlaRel.RTL
{
  #region event and option types

  /// <summary>
  ///   Notification event (Delphi TNotifyEvent): _sender is the object that changed.
  /// </summary>
  public delegate void TNotifyEvent( object _sender );

  /// <summary>
  ///   Procedure handed a string (Delphi TGetStrProc), e.g. a log line.
  /// </summary>
  public delegate void TGetStrProc( string _s );

  /// <summary>
  ///   Comparison of two list items (Delphi TListSortCompare): negative if _item1 goes before
  ///   _item2, 0 if equal, positive if after.
  /// </summary>
  public delegate int TListSortCompare( object _item1, object _item2 );

  /// <summary>
  ///   What a sorted string list does with a string it already holds (Delphi TDuplicates).
  /// </summary>
  public enum TDuplicates
  {
    /// <summary>The string is not added again.</summary>
    dupIgnore,
    /// <summary>The string is added again.</summary>
    dupAccept,
    /// <summary>Adding the string raises an exception.</summary>
    dupError
  }

  /// <summary>
  ///   Options of a buffer search (Delphi TStringSearchOptions), combined as flags.
  /// </summary>
  [Flags]
  public enum TStringSearchOptions
  {
    /// <summary>Search forward (otherwise backward).</summary>
    soDown = 1,
    /// <summary>Letter case must match.</summary>
    soMatchCase = 2,
    /// <summary>Only whole words match.</summary>
    soWholeWordsOnly = 4
  }

  /// <summary>
  ///   Priority of a TThread (Delphi TThreadPriority).
  /// </summary>
  public enum TThreadPriority
  {
    tpIdle,
    tpLowest,
    tpLower,
    tpNormal,
    tpHigher,
    tpHighest,
    tpTimeCritical
  }

  #endregion

  #region TIntegerRecord

  /// <summary>
  ///   Integer kept as the object of a string list entry (a boxed copy: after changing value,
  ///   store the record again).
  /// </summary>
  public struct TIntegerRecord
  {
    public int value;
  }

  #endregion

  #region TPersistent

  /// <summary>
  ///   Object that can copy its state from another (Delphi TPersistent). A descendant that can
  ///   take the state of some class overrides Assign; a descendant that can give its state to
  ///   some class overrides AssignTo. Neither of them set up, the copy fails with EConvertError.
  /// </summary>
  public class TPersistent
  {
    /// <summary>
    ///   Copies the state of _source into this object. The base asks _source to assign itself
    ///   to this object (AssignTo); a null _source cannot be assigned.
    /// </summary>
    /// <param name="_source">
    ///   object to copy from
    /// </param>
    public virtual void Assign( TPersistent _source )
    {
      if ( _source != null )
        _source.AssignTo( this );
      else
        assignError( null );
    }

    /// <summary>
    ///   Copies the state of this object into _dest. The base knows no class to copy to and
    ///   fails.
    /// </summary>
    /// <param name="_dest">
    ///   object to copy to
    /// </param>
    protected virtual void AssignTo( TPersistent _dest )
    {
      _dest.assignError( this );
    }

    private void assignError( TPersistent _source )
    {
      string name = _source != null ? _source.GetType().Name : "nil";
      throw new EConvertError( string.Format( "Cannot assign a {0} to a {1}", name, GetType().Name ) );
    }
  }

  #endregion

  #region TList<T>

  /// <summary>
  ///   Generic list (Delphi TList&lt;T&gt;), indexed from 0.
  /// </summary>
  public class TList<T> : List<T>
  {
    /// <summary>
    ///   Empty list.
    /// </summary>
    public TList() : base()
    {
    }
  }

  #endregion

  #region TDictionary<K,V>

  /// <summary>
  ///   Generic dictionary (Delphi TDictionary&lt;K,V&gt;). Add fails for a key it already holds;
  ///   AddOrSetValue adds or replaces.
  /// </summary>
  public class TDictionary<K, V> : Dictionary<K, V>
  {
    /// <summary>
    ///   Empty dictionary comparing keys with their default comparer.
    /// </summary>
    public TDictionary() : base()
    {
    }

    /// <summary>
    ///   Empty dictionary comparing keys with _comparer (e.g. StringComparer.OrdinalIgnoreCase).
    /// </summary>
    public TDictionary( IEqualityComparer<K> _comparer ) : base( _comparer )
    {
    }

    /// <summary>
    ///   Sets the value of _key, adding the key when it is not held yet.
    /// </summary>
    public void AddOrSetValue( K _key, V _value )
    {
      this[_key] = _value;
    }
  }

  #endregion

  #region TCriticalSection

  /// <summary>
  ///   Critical section (Delphi TCriticalSection): one thread at a time holds it; the thread
  ///   that holds it may enter again (each Enter is matched by a Leave).
  /// </summary>
  public class TCriticalSection
  {
    private readonly object FLock = new object();

    /// <summary>
    ///   Waits until the section is free and takes it.
    /// </summary>
    public void Enter()
    {
      Monitor.Enter( FLock );
    }

    /// <summary>
    ///   Gives the section back.
    /// </summary>
    public void Leave()
    {
      Monitor.Exit( FLock );
    }
  }

  #endregion

  #region TThread

  /// <summary>
  ///   Thread object (Delphi TThread). A descendant puts its work in Execute, which runs on its
  ///   own (background) thread once the object is resumed; Execute should return when
  ///   Terminated becomes true. With FreeOnTerminate the object frees itself when Execute ends.
  /// </summary>
  public abstract class TThread : IDisposable
  {
    private readonly Thread FThread;
    private bool FStarted;
    private volatile bool FTerminated;
    private volatile bool FFinished;
    private bool FFreeOnTerminate;
    private TThreadPriority FPriority;
    private Exception FFatalException;

    /// <summary>
    ///   Creates the thread; it starts at once unless _createSuspended is true, in which case
    ///   Resume (or Start) starts it. A descendant that fills its own fields in its constructor
    ///   must create the thread suspended, because Execute may begin before that constructor
    ///   ends.
    /// </summary>
    /// <param name="_createSuspended">
    ///   if true the thread waits for Resume
    /// </param>
    protected TThread( bool _createSuspended )
    {
      FPriority = TThreadPriority.tpNormal;
      FThread = new Thread( run );
      FThread.IsBackground = true;
      if ( !_createSuspended )
        Start();
    }

    private void run()
    {
      try
      {
        Execute();
      }
      catch ( Exception e )
      {
        // As in Delphi, an exception of Execute ends the thread and is kept in FatalException.
        FFatalException = e;
      }
      finally
      {
        FFinished = true;
        if ( FFreeOnTerminate )
          Dispose();
      }
    }

    /// <summary>
    ///   Work of the thread.
    /// </summary>
    protected abstract void Execute();

    /// <summary>
    ///   Starts a thread created suspended; does nothing if it runs already.
    /// </summary>
    public void Start()
    {
      lock ( FThread )
      {
        if ( FStarted ) return;
        FStarted = true;
      }
      FThread.Start();
    }

    /// <summary>
    ///   Starts a thread created suspended (Delphi Resume).
    /// </summary>
    public void Resume()
    {
      Start();
    }

    /// <summary>
    ///   Asks the thread to stop: sets Terminated, which Execute should check.
    /// </summary>
    public void Terminate()
    {
      FTerminated = true;
    }

    /// <summary>
    ///   Waits until Execute has ended.
    /// </summary>
    public void WaitFor()
    {
      if ( FStarted && Thread.CurrentThread != FThread )
        FThread.Join();
    }

    /// <summary>
    ///   True once Terminate was called.
    /// </summary>
    public bool Terminated
    {
      get { return FTerminated; }
    }

    /// <summary>
    ///   Exception that ended Execute, or null.
    /// </summary>
    public Exception FatalException
    {
      get { return FFatalException; }
    }

    /// <summary>
    ///   If true the object frees itself when Execute ends.
    /// </summary>
    public bool FreeOnTerminate
    {
      get { return FFreeOnTerminate; }
      set { FFreeOnTerminate = value; }
    }

    /// <summary>
    ///   Scheduling priority of the thread.
    /// </summary>
    public TThreadPriority Priority
    {
      get { return FPriority; }
      set
      {
        FPriority = value;
        ThreadPriority p;
        switch ( value )
        {
          case TThreadPriority.tpIdle:
          case TThreadPriority.tpLowest: p = ThreadPriority.Lowest; break;
          case TThreadPriority.tpLower: p = ThreadPriority.BelowNormal; break;
          case TThreadPriority.tpHigher: p = ThreadPriority.AboveNormal; break;
          case TThreadPriority.tpHighest:
          case TThreadPriority.tpTimeCritical: p = ThreadPriority.Highest; break;
          default: p = ThreadPriority.Normal; break;
        }
        try
        {
          FThread.Priority = p;
        }
        catch ( ThreadStateException )
        {
          // The thread has ended; its priority no longer matters.
        }
      }
    }

    /// <summary>
    ///   Frees the object: a running thread is asked to stop and waited for first (unless the
    ///   call comes from the thread itself).
    /// </summary>
    public void Dispose()
    {
      if ( FStarted && !FFinished && Thread.CurrentThread != FThread )
      {
        Terminate();
        WaitFor();
      }
    }
  }

  #endregion
}
