using System;
using System.Collections.Generic;

namespace Utils
{
    /// <summary>
    /// Piecewise cubic Bezier curve through a list of points, each with handles relative to the
    /// point.
    /// </summary>
    public class Bezier
    {
        // attributes
        //*******************************************************************

        // stores a list of all of the BPoints
        private List<BPoint> mListPoints = new List<BPoint> ();

        // methods..
        //*******************************************************************

        // Getters / Setters
        //*******************************************************************

        public List<BPoint> Points
        {
            get
            {
                // The live list is returned, so callers add and remove points through it.
                return (mListPoints);
            }
        }

        // Evaluation
        //*******************************************************************

        /// <summary>
        /// Evaluates the curve to find the point at position "i"
        /// </summary>
        /// <param name="_i">
        /// 
        /// Position along bezier to evaluate
        /// Ex. 
        /// 0 = 1st point, 
        /// 1 = 2nd point, 
        /// 2 = 3rd point, 
        /// 1.5 = point half way between the 2nd & 3rd points, 
        /// 2.75 = point 3/4 of the way between the 3rd & 4th points
        /// </param>
        /// <returns>The Point (x,y) along the curve</returns>
        public Point Evaluate(double _i)
        {
            //if we have more than one point, we can draw a curve
            if(mListPoints.Count > 1) {

                //checks to see if passed in value goes out of bounds
                if(_i >= mListPoints.Count) {
                    // An index past the end is clamped to the last point, so 7.2 on four points
                    // becomes 3.
                    _i = mListPoints.Count - 1;
                }
                if(_i < 0) {
                    _i = 0;
                }

                // Rounding to three decimals lets an index like 2.9999 reach 3.0 and return the
                // end point exactly.
                _i = System.Math.Round(_i, 3);

                //if the index is the last point, return the last point
                if(((int)_i + 1) >= mListPoints.Count) {
                    // Only the last point has no next segment, so it is returned as it is.
                    return(mListPoints[mListPoints.Count - 1]);
                }

                //getting points on curve
                double remainder = _i - (int)_i;
                BPoint start = mListPoints[(int)_i];
                BPoint end = mListPoints[((int)_i + 1)];
                Point A = start;
                // Handles are offsets, so absolute control points are the point plus its handle.
                Point B = start + start.HandleAfter;
                Point F = end + end.HandleBefore;
                Point G = end;

                // De Casteljau construction: three lerps, then two, then one, give the cubic at
                // remainder.
                Point C = Point.Lerp(A, B, remainder);
                Point D = Point.Lerp(B, F, remainder);
                Point E = Point.Lerp(F, G, remainder);

                Point H = Point.Lerp(C, D, remainder);
                Point I = Point.Lerp(D, E, remainder);

                Point J = Point.Lerp(H, I, remainder);

                return (J);
                //getting points on curve

            //else if we have one point, return that point
            } else if(mListPoints.Count > 0) {
                return (mListPoints[0]);
            }

            //or return a blank point
            return (new Point());
        }

        /// <summary>
        /// Overload! Evaluates the Bezier like normal, but receives the "i" value as a float.
        /// </summary>
        public Point Evaluate(float _i) { return (Evaluate((double)_i)); }

        // Subclasses
        //*******************************************************************

        /// <summary>
        /// Point class. 
        /// 
        /// Simply a class for storing 2D
        /// points used in calculations.
        /// </summary>
        public class Point
        {
            // attributes
            //*******************************************************************
            protected double mfX;
            protected double mfY;

            // constructors..
            //*******************************************************************

            /// <summary>
            /// default constructor
            /// - set stored point to (0,0)
            /// </summary>
            public Point()
            {
                mfX = 0;
                mfY = 0;
            }

            /// <summary>
            /// constructor
            /// 
            /// - _x = x-value to store
            /// - _y = y-value to store
            /// </summary>
            public Point(double _x, double _y)
            {
                mfX = _x;
                mfY = _y;
            }

            // methods...
            //*******************************************************************

            // Getters | Setters
            //*******************************************************************

            /// <summary>
            /// The X coordinate of this point
            /// </summary>
            public double X
            {
                get { return mfX; }
            }

            /// <summary>
            /// the Y coordinate of this point
            /// </summary>
            public double Y
            {
                get { return mfY; }
            }

            /// <summary>
            /// Simply returns a new point between _a and _b at the distance _i between the two
            /// </summary>
            public static Point Lerp(Point _a, Point _b, double _i)
            {
                // With _i = 0.25, the points (0,0) and (4,8) give (1,2); _i outside 0 to 1
                // extrapolates.
                return(new Point(((_b.mfX - _a.mfX) * _i) + _a.mfX, ((_b.mfY - _a.mfY) * _i) + _a.mfY));
            }

            // Conversions
            //*******************************************************************

            /// <summary>
            /// Converts this Point class to a Unity Vector2.
            /// </summary>
            public static explicit operator UnityEngine.Vector2(Point _pt)
            {
                // Narrowing to float can lose precision on large or very fine coordinates.
                return (new UnityEngine.Vector2((float)_pt.mfX, (float)_pt.mfY));
            }

            /// <summary>
            /// Converts a Unity Vector2 into a Point class.
            /// </summary>
            public static explicit operator Point(UnityEngine.Vector2 _vec)
            {
                return (new Point(_vec.x, _vec.y));
            }

            /// <summary>
            /// Adds 2 Points together
            /// </summary>
            public static Point operator+ (Point _a, Point _b)
            {
                return new Point(_a.mfX + _b.mfX, _a.mfY + _b.mfY);
            }

            public static Point operator- (Point _a, Point _b) { return new Point(_a.mfX - _b.mfX, _a.mfY - _b.mfY); }
        }

        /// <summary>
        /// Just a simple Point
        /// </summary>
        public class BHandle : Point
        {
            public BHandle() : base() { }

            public BHandle(double _x, double _y) : base(_x, _y) { }
        }

        /// <summary>
        /// Curve point with a handle before and a handle after it.
        /// </summary>
        public class BPoint : Point
        {
            // attributes
            //*******************************************************************
            private BHandle mHandleBefore;
            private BHandle mHandleAfter;

            // constructors..
            //*******************************************************************

            /// <summary>
            /// default constructor
            /// </summary>
            public BPoint()
            {
                // Default handles point one unit left and one unit right, so curves leave each
                // point horizontally.
                mHandleBefore = new BHandle(-1, 0);
                mHandleAfter = new BHandle(1, 0);
            }

            public BPoint(double _x, double _y) : base(_x, _y)
            {
                mHandleBefore = new BHandle(-1, 0);
                mHandleAfter = new BHandle(1, 0);
            }

            /// <summary>
            /// constructor
            /// </summary>
            public BPoint(double _x, double _y, BHandle _before, BHandle _after) : base(_x, _y)
            {
                // Handles are stored by reference, so one handle shared by two points appears in
                // both.
                mHandleBefore = _before;
                mHandleAfter = _after;
            }

            public BHandle HandleBefore
            {
                get {
                    return mHandleBefore;
            }
            }

            public BHandle HandleAfter
            {
                get
                {
                    return mHandleAfter;
                }
            }
        }

    }
}
