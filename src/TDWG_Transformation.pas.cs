/*
 * Builds 4x4 double matrices that map drawing points to output coordinates using a row-vector
 * convention. A point [x y z 1] is multiplied by the matrix, so translation sits in row 3 and a
 * product A·B applies A first. PrepareMatrixInsert builds an insert matrix from scale, rotation,
 * insertion point and extrusion. TransformInsert chains that matrix with an enclosing insert and a
 * base-point shift and counts the nesting; SetTransformInsert restores a saved matrix and undoes
 * that count. PrepareMatrix builds the extrusion axes and, while the count is positive, appends
 * the insert matrix, and TransformPtg then applies the result.
 */
using System;
using System.Windows.Forms;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /**
	 * Coordination transformation object.
     */
    internal class TDWG_Transformation
    {
        /// <summary>
        /// Final point matrix read by TransformPtg. Each PrepareMatrix call rebuilds it from
        /// identity.
        /// </summary>
        double[,] transform;
        /// <summary>
        /// Accumulated insert matrix. Every update replaces the array instead of writing into it,
        /// so a reference taken by GetTransformInsert stays unchanged afterwards.
        /// </summary>
        double[,] tansform_insert;
        /// <summary>
        /// Nesting count, raised by TransformInsert and lowered by SetTransformInsert.
        /// PrepareMatrix folds in tansform_insert only while this count is above zero.
        /// </summary>
        int trans_ins_set;

        /// <summary>
        /// Returns a new 4x4 identity, which is the starting point for every matrix built here.
        /// </summary>
        double[,] MMInit()
        {
            double[,] result;
            result = new double[4, 4];
            for (int i = 0; i <= 3; i++)
            {
                for (int j = 0; j <= 3; j++)
                {
                    if (i == j)
                        result[i, j] = 1;
                    else
                        result[i, j] = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// A zero-length vector is returned unchanged to avoid division by zero, for example when
        /// the extrusion is zero.
        /// </summary>
        TDWG_3D VNormalize(TDWG_3D a)
        {
            TDWG_3D r;
            double dLength;
            dLength = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Sqr(a.x) + LorlaRel.RTL.__Global.Sqr(a.y) + LorlaRel.RTL.__Global.Sqr(a.z));
            if (dLength != 0)
            {
                r.x = a.x / dLength;
                r.y = a.y / dLength;
                r.z = a.z / dLength;
            }
            else
            {
                r.x = a.x;
                r.y = a.y;
                r.z = a.z;
            }
            return r;
        }

        /// <summary>
        /// Cross product a × b in right-handed order, for example (0,1,0) × (0,0,1) = (1,0,0).
        /// </summary>
        TDWG_3D VProduct(TDWG_3D a, TDWG_3D b)
        {
            TDWG_3D result;
            result.x = a.y * b.z - a.z * b.y;
            result.y = a.z * b.x - a.x * b.z;
            result.z = a.x * b.y - a.y * b.x;
            return result;
        }

        /// <summary>
        /// With row vectors, [x y] times this gives (x·cos + y·sin, −x·sin + y·cos).
        /// PrepareMatrixInsert therefore passes the negated angle to get a counterclockwise turn.
        /// </summary>
        double[,] MMRotation(double dCos, double dSin)
        {
            double[,] result;
            result = MMInit();
            result[0, 0] = dCos;
            result[0, 1] = -dSin;
            result[1, 0] = dSin;
            result[1, 1] = dCos;
            return result;
        }

        /// <summary>
        /// Plain 4x4 product a·b. Under the row-vector convention a point meets a's transform
        /// first, then b's.
        /// </summary>
        double[,] MProduct(double[,] a, double[,] b)
        {
            double[,] result;
            result = new double[4, 4];
            for (int i = 0; i <= 3; i++)
            {
                for (int j = 0; j <= 3; j++)
                {
                    result[i, j] = a[i, 0] * b[0, j] + a[i, 1] * b[1, j] + a[i, 2] * b[2, j] + a[i, 3] * b[3, j];
                }
            }
            return result;
        }

        double[,] MMScale(TDWG_3D trans)
        {
            double[,] result;
            result = MMInit();
            result[0, 0] = trans.x;
            result[1, 1] = trans.y;
            result[2, 2] = trans.z;
            return result;
        }

        /// <summary>
        /// Translation lives in row 3 because points are multiplied as rows with an implied 1 as
        /// the fourth entry.
        /// </summary>
        double[,] MMLocation(TDWG_3D trans)
        {
            double[,] result;
            result = MMInit();
            result[3, 0] = trans.x;
            result[3, 1] = trans.y;
            result[3, 2] = trans.z;
            return result;
        }

        /// <summary>
        /// Same as MMLocation with each offset negated, which moves the given point to the origin.
        /// </summary>
        double[,] MInverseLocation(TDWG_3D trans)
        {
            double[,] result;
            result = MMInit();
            result[3, 0] = -trans.x;
            result[3, 1] = -trans.y;
            result[3, 2] = -trans.z;
            return result;
        }

        /// <summary>
        /// Places a, b and c as rows 0 to 2, so a point p maps to p.x·a + p.y·b + p.z·c. c is used
        /// as passed, without normalizing.
        /// </summary>
        double[,] MMatrix(TDWG_3D a, TDWG_3D b, TDWG_3D c)
        {
            double[,] result;
            result = new double[4, 4];
            result = MMInit();
            result[0, 0] = a.x;
            result[1, 0] = b.x;
            result[2, 0] = c.x;
            result[0, 1] = a.y;
            result[1, 1] = b.y;
            result[2, 1] = c.y;
            result[0, 2] = a.z;
            result[1, 2] = b.z;
            result[2, 2] = c.z;
            return result;
        }

        /** ////////////////////////////////////////////////////////////////////////////// */
        /** // interface implementation */
        /** ////////////////////////////////////////////////////////////////////////////// */

        /** Default constructor. */
        public TDWG_Transformation()
        {
            transform = new double[4, 4];
            tansform_insert = new double[4, 4];
            transform = MMInit();
            tansform_insert = MMInit();
            trans_ins_set = 0;
        }

        /** Create a new transformation matrix.
         *  @param _extrusion
         *             extrusion vector.
         */
        public void PrepareMatrix(TDWG_3D _extrusion)
        {

            // transform restarts from identity, so an earlier insert fold is dropped before the
            // current one is applied.
            transform = MMInit();
            TDWG_3D x, y;
            TDWG_3D ext = _extrusion;
            // An extrusion of exactly (0,0,1) keeps the identity. The general branch would give
            // the same axes, x = (1,0,0) and y = (0,1,0).
            if ((ext.x == 0) && (ext.y == 0) && (ext.z == 1))
            {}
            else
            {
                // When both x and y of the extrusion are under 1/64, it is crossed with the Y axis
                // instead of Z to avoid a near-zero product. Example: (0,0,-1) gives x = (-1,0,0)
                // and y = (0,1,0), so (1,0,0) maps to (-1,0,0).
                if ((Math.Abs(ext.x) < 1 / 64.0) && (Math.Abs(ext.y) < 1 / 64.0))
                {
                    x = VNormalize(VProduct(__Global.DWG3D(0, 1, 0), ext));
                }
                else
                {
                    x = VNormalize(VProduct(__Global.DWG3D(0, 0, 1), ext));
                }
                y = VNormalize(VProduct(ext, x));
                transform = MMatrix(x, y, ext);
            }
            // Multiplying on the right applies the entity's own axes first and the insert matrix
            // after them.
            if (trans_ins_set > 0)
                transform = MProduct(transform, tansform_insert);
        }

        /** Create the insert transformation matrix.
         *  @param _extrusion
         *             extrusion vector.
         *  @param _scale
         *             scale factors.
         *  @param _rotation
         *             rotation angle.
         *  @param _insert
         *             insertion point.
         */
        public void PrepareMatrixInsert(TDWG_3D _extrusion, TDWG_3D _scale, double _rotation, TDWG_3D _insert)
        {
            // There is no exact (0,0,1) shortcut here, and the nesting count is not changed. The
            // result therefore has no effect on PrepareMatrix until TransformInsert runs.
            tansform_insert = MMInit();
            TDWG_3D x;
            if ((Math.Abs(_extrusion.x) < 1 / 64.0) && (Math.Abs(_extrusion.y) < 1 / 64.0))
            {
                x = VNormalize(VProduct(__Global.DWG3D(0, 1, 0), _extrusion));
            }
            else
            {
                x = VNormalize(VProduct(__Global.DWG3D(0, 0, 1), _extrusion));
            }
            TDWG_3D y = VNormalize(VProduct(_extrusion, x));
            // Factors are appended in the order points meet them: scale, rotation, move to the
            // insertion point, then the extrusion axes. Example: a rotation of π/2 sends (1,0) to
            // (0,1) before the move.
            tansform_insert = MProduct(tansform_insert, MMScale(_scale));
            tansform_insert = MProduct(tansform_insert, MMRotation(Math.Cos(-_rotation), Math.Sin(-_rotation)));
            tansform_insert = MProduct(tansform_insert, MMLocation(_insert));
            tansform_insert = MProduct(tansform_insert, MMatrix(x, y, _extrusion));
        }

        /**
         * Transforms matrix
         * @param _basePtg base point of the block.
         * @param _oldTransform previous insert transformation.
         */
        public void TransformInsert(TDWG_3D _basePtg, double[,] _oldTransform)
        {
            double[,] matrix;
            matrix = new double[5, 5];
            // The enclosing insert matrix is appended on the right so it acts after this one, and
            // the count goes up by one nesting level.
            tansform_insert = MProduct(tansform_insert, _oldTransform);
            trans_ins_set++;
            matrix = MMInit();
            matrix = MInverseLocation(_basePtg);
            // The base-point shift goes on the left so it acts first: a point equal to _basePtg
            // reaches the origin before scale and rotation.
            tansform_insert = MProduct(matrix, tansform_insert);
        }

        /** Transform point.
         *  @param _ptg
         *             Point to transform.
         *  @return transformed point.
         */
        public DRAROVEL_Point3D TransformPtg(TDWG_2D _ptg)
        {
            DRAROVEL_Point3D result;
            // The 2D overload treats z as 0 and skips row 2. The 2D and 3D overloads always set M
            // to 0.
            result.X = _ptg.x * transform[0, 0] + _ptg.y * transform[1, 0] + transform[3, 0];
            result.Y = _ptg.x * transform[0, 1] + _ptg.y * transform[1, 1] + transform[3, 1];
            result.Z = _ptg.x * transform[0, 2] + _ptg.y * transform[1, 2] + transform[3, 2];
            result.M = 0;
            return result;
        }

        /** Transform point.
         *  @param _ptg
         *             Point to transform.
         *  @return transformed point.
         */
        public DRAROVEL_Point3D TransformPtg(TDWG_3D _ptg)
        {
            DRAROVEL_Point3D result;
            result.X = _ptg.x * transform[0, 0] + _ptg.y * transform[1, 0] + _ptg.z * transform[2, 0] + transform[3, 0];
            result.Y = _ptg.x * transform[0, 1] + _ptg.y * transform[1, 1] + _ptg.z * transform[2, 1] + transform[3, 1];
            result.Z = _ptg.x * transform[0, 2] + _ptg.y * transform[1, 2] + _ptg.z * transform[2, 2] + transform[3, 2];
            result.M = 0;
            return result;
        }

        /** Transform point.
         *  @param _ptg
         *             Point to transform.
         *  @return transformed point.
         */
        public DRAROVEL_Point3D TransformPtg(TDWG_4D _ptg)
        {
            DRAROVEL_Point3D result;
            result.X = _ptg.x * transform[0, 0] + _ptg.y * transform[1, 0] + _ptg.z * transform[2, 0] + transform[3, 0];
            result.Y = _ptg.x * transform[0, 1] + _ptg.y * transform[1, 1] + _ptg.z * transform[2, 1] + transform[3, 1];
            result.Z = _ptg.x * transform[0, 2] + _ptg.y * transform[1, 2] + _ptg.z * transform[2, 2] + transform[3, 2];
            // M uses column 3. For matrices built only from this class's helpers that column stays
            // (0,0,0,1), which gives M = 1.
            result.M = _ptg.x * transform[0, 3] + _ptg.y * transform[1, 3] + _ptg.z * transform[2, 3] + transform[3, 3];
            return result;
        }

        /**
         * getTransformInsert
         * @return transform
         */
        public double[,] GetTransformInsert()
        {
            double[,] result;
            result = new double[4, 4];
            // Returns the field's own array, not a copy, and the array allocated just above is
            // discarded.
            result = tansform_insert;
            return result;
        }

        /**
         * setTransformInsert
         * @param _old
         */
        public void SetTransformInsert(double[,] _old)
        {
            // Restores a saved insert matrix by reference and lowers the nesting count. The count
            // stops at zero, so an extra call cannot make it negative.
            tansform_insert = _old;
            if (trans_ins_set > 0)
                trans_ins_set--;
        }
    }
}
