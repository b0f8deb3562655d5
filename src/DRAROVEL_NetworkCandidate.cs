namespace LorlaRel.NDK
{
  /// <summary>
  ///   State of a network node in a shortest path search (DRAROVEL_NetworkNode.CurrentState).
  /// </summary>
  public enum DRAROVEL_NetworkCandidate
  {
    /// <summary>Not (yet) a candidate: the state of every node when a search starts.</summary>
    gisNetworkCandidateNone    = 0,
    /// <summary>Same as gisNetworkCandidateNone (the state clear_node resets a node to).</summary>
    gisNetworkCandidateNot     = gisNetworkCandidateNone,
    /// <summary>Reached: a candidate waiting to be settled.</summary>
    gisNetworkCandidateNew     = 1,
    /// <summary>Settled: its cost is final.</summary>
    gisNetworkCandidateAlready = 2
  }
}
