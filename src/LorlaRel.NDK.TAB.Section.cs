/*
 * Per-section header entry holding vertex and hole counts, integer bounds, and data and vertex
 * offsets.
 */
namespace LorlaRel.NDK {
/// <summary>
/// Coordinate section header.
/// </summary>
internal struct T_Section {
  internal int   FVertices      ;
  internal ushort FHoles         ;
  internal T_BoundingRect FBoundingRect;
  internal int   FDataOffset    ;
  internal int   FVertexOffset  ;
}
}
