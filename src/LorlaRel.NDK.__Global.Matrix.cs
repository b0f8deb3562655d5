/*
 * Builds and combines 4x4 homogeneous transformation matrices, with two small 3D vector helpers.
 * Each matrix builder starts from the identity produced by mtrx_fill and overwrites a few cells.
 * Translation sits in row 3, so points are row vectors multiplied on the left. In mtrx_multiply(a,
 * b), the transform a therefore takes effect before b.
 */
#pragma warning disable 1591

namespace LorlaRel.NDK
{
    public static partial class __Global
    {
        internal static double[,] mtrx_fill()
        {
            int i, j;
            double[,] mtrx;

            mtrx = new double[4, 4];
            for (i = 0; i < 4; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    if (i == j)
                        mtrx[i, j] = 1.0;
                    else
                        mtrx[i, j] = 0.0;
                }
            }

            return mtrx;
        }


        /// <summary>
        /// Divides each component by the Euclidean length; for example, (3, 0, 4) has length 5 and
        /// becomes (0.6, 0, 0.8). A zero vector gives NaN components.
        /// </summary>
        internal static DRAROVEL_Point3D mtrx_normalize(DRAROVEL_Point3D _pt)
        {
            double length = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Sqr(_pt.X) +
                            LorlaRel.RTL.__Global.Sqr(_pt.Y) + LorlaRel.RTL.__Global.Sqr(_pt.Z));
            DRAROVEL_Point3D result = new DRAROVEL_Point3D();

            result.X = _pt.X / length;
            result.Y = _pt.Y / length;
            result.Z = _pt.Z / length;

            return result;
        }


        /// <summary>
        /// Right-handed cross product: (1, 0, 0) x (0, 1, 0) yields (0, 0, 1).
        /// </summary>
        internal static DRAROVEL_Point3D mtrx_cross(DRAROVEL_Point3D _pt1, DRAROVEL_Point3D _pt2)
        {
            DRAROVEL_Point3D pt = new DRAROVEL_Point3D();

            pt.X = (_pt1.Y * _pt2.Z) - (_pt1.Z * _pt2.Y);
            pt.Y = (_pt1.Z * _pt2.X) - (_pt1.X * _pt2.Z);
            pt.Z = (_pt1.X * _pt2.Y) - (_pt1.Y * _pt2.X);
            return pt;
        }


        /// <summary>
        /// Expects the cosine and sine of the same angle and fills only the upper-left 2x2 block.
        /// The result rotates within the XY plane and leaves Z and translation untouched.
        /// </summary>
        internal static double[,] mtrx_rotate(double _dcos, double _dsin)
        {
            double[,] res = new double[4, 4];

            res = __Global.mtrx_fill();

            res[0, 0] = _dcos;
            res[0, 1] = -_dsin;
            res[1, 0] = _dsin;
            res[1, 1] = _dcos;

            return res;
        }


        /// <summary>
        /// Row-by-column product returned in a new array, so neither input is modified. Swapping
        /// the arguments generally gives a different matrix.
        /// </summary>
        internal static double[,] mtrx_multiply(double[,] _mtrx1, double[,] _mtrx2)
        {
            int i, j;
            double[,] mtrx;
            mtrx = new double[4, 4];
            for (i = 0; i < 4; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    mtrx[i, j] = _mtrx1[i, 0] * _mtrx2[0, j] +
                         _mtrx1[i, 1] * _mtrx2[1, j] +
                         _mtrx1[i, 2] * _mtrx2[2, j] +
                         _mtrx1[i, 3] * _mtrx2[3, j];
                }
            }
            return mtrx;
        }


        /// <summary>
        /// Puts the per-axis factors on the diagonal; a zero factor collapses that axis.
        /// </summary>
        internal static double[,] mtrx_scale(DRAROVEL_Point3D _scale)
        {
            double[,] res;
            res = new double[4, 4];
            res = __Global.mtrx_fill();

            res[0, 0] = _scale.X;
            res[1, 1] = _scale.Y;
            res[2, 2] = _scale.Z;

            return res;
        }


        internal static double[,] mtrx_translate(DRAROVEL_Point3D _translate)
        {
            double[,] res;
            res = new double[4, 4];
            res = __Global.mtrx_fill();

            res[3, 0] = _translate.X;
            res[3, 1] = _translate.Y;
            res[3, 2] = _translate.Z;

            return res;
        }


        /// <summary>
        /// Uses the negated offsets, so multiplying by mtrx_translate of the same point gives the
        /// identity.
        /// </summary>
        internal static double[,] mtrx_inv_translate(DRAROVEL_Point3D _translate)
        {
            double[,] res = new double[4, 4];
            res = __Global.mtrx_fill();

            res[3, 0] = -_translate.X;
            res[3, 1] = -_translate.Y;
            res[3, 2] = -_translate.Z;

            return res;
        }


        /// <summary>
        /// The three axis vectors become rows 0 to 2, so a row vector times this matrix sums them
        /// weighted by its X, Y and Z. Row 3 stays the identity row, so no translation is added.
        /// </summary>
        internal static double[,] mtrx_transform(DRAROVEL_Point3D _vx, DRAROVEL_Point3D _vy, DRAROVEL_Point3D _vz)
        {
            double[,] res = new double[4, 4];
            res = __Global.mtrx_fill();

            res[0, 0] = _vx.X; res[1, 0] = _vy.X; res[2, 0] = _vz.X;
            res[0, 1] = _vx.Y; res[1, 1] = _vy.Y; res[2, 1] = _vz.Y;
            res[0, 2] = _vx.Z; res[1, 2] = _vy.Z; res[2, 2] = _vz.Z;

            return res;
        }
    }

} // end of namespace
