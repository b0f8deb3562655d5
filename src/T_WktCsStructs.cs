/*
 * Plain value structs mirror the pieces of a WKT coordinate system definition, each pairing its
 * WKT text with an EPSG code. T_Geogcs nests a datum, prime meridian, spheroid and units by value,
 * and T_Projcs nests a projection and units the same way, so assigning either copies the whole
 * nested tree.
 */
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;

using LorlaRel.NDK;

#pragma warning disable 618, 1591

namespace LorlaRel.NDK
{
  /// <summary>
  /// The seven doubles match the seven values a WKT TOWGS84 clause carries; a default-initialized
  /// instance has all of them zero and Any false.
  /// </summary>
  internal struct T_ToWgs84
  {
    internal bool   Any;
    internal double A;
    internal double B;
    internal double C;
    internal double D;
    internal double E;
    internal double F;
    internal double G;
  }

  /// <summary>
  /// A datum holds its T_ToWgs84 by value, so the seven slots exist even when none were set.
  /// </summary>
  internal struct T_Datum
  {
    internal string      WKT;
    internal int         EPSG;
    internal T_ToWgs84   TOWGS84;
  }

  internal struct T_Primem
  {
    internal string      WKT;
    internal int         EPSG;
    internal double      Longitude;
  }

  internal struct T_Spheroid
  {
    internal string      WKT;
    internal int         EPSG;
    internal double      SemiMajor;
    internal double      InverseFlattering;
  }

  internal struct T_Units
  {
    internal string      WKT;
    internal int         EPSG;
    internal double      Factor;
  }

  internal struct T_Geogcs
  {
    internal string      WKT;
    internal int         EPSG;
    internal T_Datum     Datum;
    internal T_Primem    Primem;
    internal T_Spheroid  Spheroid;
    internal T_Units     Units;
  }

  internal struct T_Projection
  {
    internal string      WKT;
    internal int         EPSG;
  }

  internal struct T_Projcs
  {
    internal string      WKT;
    internal int         EPSG;
    internal T_Projection      Projection;
    /// <summary>
    /// DRAROVEL_CSProjParameters is the one member that may be a reference type, so copies of this
    /// struct could share it.
    /// </summary>
    internal DRAROVEL_CSProjParameters Parameters;
    internal T_Units           Units;
  }
}
