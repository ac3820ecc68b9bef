/*
 * Provides geometry tests on the x/z ground plane (range circles, fans, rectangles,
 * point-to-segment distance, signed distance to a line) and easing curves that blend from start to
 * end by a progress value. The range and fan tests first reject with a cheap axis-aligned box,
 * then compare squared distances to avoid square roots. IsTargetInFan passes its offset to
 * IsPointInCircularSector2, and both rectangle tests build side-of-line signs with Multiply. The
 * Vector3 easing overloads call the float versions once per component.
 */
using UnityEngine;

namespace Bravetec
{
    public class MathUtil
    {
        /// <summary>
        /// Rejects with an axis-aligned box of half-size _range before the squared test. _rangeSqr
        /// is used as given, so pass _range * _range for a circle. For example (0,0) and (3,4) with
        /// 5 and 25 give deltas -3 and -4, which pass the box, and 9 + 16 = 25 is not above 25, so
        /// it returns true. Edges count as inside.
        /// </summary>
        public static bool FastCheckInRange(float x1, float z1, float x2, float z2, float _range, float _rangeSqr)
        {
            float deltax = x1 - x2;
            float deltaz = z1 - z2;

            if (deltax <= _range && deltax >= -_range && deltaz <= _range && deltaz >= -_range)
            {
                if (deltax * deltax + deltaz * deltaz <= _rangeSqr)
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// 范围检查
        /// </summary>
        public static bool FastCheckInRange2(float x1, float z1, float x2, float z2, float _range)
        {
            // Same test, but _range is squared here. A negative _range never passes the box,
            // because deltax would have to be at most _range and at least -_range at once.
            float deltax = x1 - x2;
            float deltaz = z1 - z2;

            if (deltax <= _range && deltax >= -_range && deltaz <= _range && deltaz >= -_range)
            {
                if (deltax * deltax + deltaz * deltaz <= _range * _range)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool FastCheckInRange(float x1, float z1, float x2, float z2, float _range, float _rangeSqr, out float _disSqr)
        {
            // This overload has no box check and ignores _range. _disSqr is written even when the
            // result is false; for example points 3 and 4 apart with _rangeSqr 20 give _disSqr 25
            // and false.
            _disSqr = (x1 - x2) * (x1 - x2) + (z1 - z2) * (z1 - z2);
            if (_disSqr <= _rangeSqr)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 范围检查
        /// </summary>
        public static bool FastCheckInRange2(float x1, float z1, float x2, float z2, float _range, out float _disSqr)
        {
            _disSqr = (x1 - x2) * (x1 - x2) + (z1 - z2) * (z1 - z2);
            if (_disSqr <= _range * _range)
            {
                return true;
            }

            return false;
        }

        public static float GetDistanceSqr(float x1, float z1, float x2, float z2)
        {
            return ((x1 - x2) * (x1 - x2) + (z1 - z2) * (z1 - z2));
        }

        public static bool IsPointInCircularSector2(float dx, float dy, float ux, float uy, float squaredR, float cosTheta)
        {
            // (dx, dy) is the offset to the point and (ux, uy) the facing direction, which must be
            // unit length. The point is inside when d / sqrt(squaredDist) exceeds cosTheta, and
            // the branches compare squares so no square root is needed.
            float squaredDist = dx * dx + dy * dy;
            if (squaredDist > squaredR)
                return false;

            // When the signs of d and cosTheta differ, the final else decides alone. A point in
            // front (d >= 0) lies inside any sector more than a right angle wide on each side
            // (cosTheta < 0), and a point behind never lies in a narrower one.
            float d = dx * ux + dy * uy;
            // Take cosTheta 0.5 and direction (1, 0). Point (1, 1) gives d = 1 and squaredDist =
            // 2, and 1 > 2 * 0.25, so it is inside; point (0, 1) gives 0 > 0.5, which fails. The
            // zero offset also fails here whenever cosTheta is not negative.
            if (d >= 0.0f && cosTheta >= 0.0f)
                return d * d > squaredDist * cosTheta * cosTheta;
            else if (d < 0.0f && cosTheta < 0.0f)
                return d * d < squaredDist * cosTheta * cosTheta;
            else
                return d >= 0.0f;
        }

        public static bool IsTargetInFan(Vector3 _selfPosition, Vector3 _targetPosition, Vector3 _selfForwardDir, float _radius, float _radiusSqr, float _angleCos)
        {
            float deltax;
            float deltaz;
            deltax = _targetPosition.x - _selfPosition.x;
            deltaz = _targetPosition.z - _selfPosition.z;

            // _radius drives the box prefilter, while _radiusSqr and _angleCos drive the exact
            // test. _angleCos is the cosine of half the fan's opening; for example a 90-degree fan
            // needs cos 45°, about 0.707.
            if (deltax <= _radius && deltax >= -_radius && deltaz <= _radius && deltaz >= -_radius)
            {
                float dirX = 1;
                float dirY = 0;

                // Only x and z of the forward are used, and they must form a unit vector. The
                // forward should therefore be horizontal and unit length for the angle to match
                // _angleCos.
                Vector2 v2Fordir = new Vector2(_selfForwardDir.x, _selfForwardDir.z);
                dirX = v2Fordir.x;
                dirY = v2Fordir.y;

                if (IsPointInCircularSector2(deltax, deltaz, dirX, dirY, _radiusSqr, _angleCos))
                {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// 目标是否在扇形内
        /// </summary>
        /// <param name="_selfPosition"></param>
        /// <param name="_targetPosition"></param>
        /// <param name="_forwardDir"></param>
        /// <param name="_radius"></param>
        /// <param name="_angle"></param>
        /// <returns></returns>
        public static bool IsTargetInFan2(Vector3 _selfPosition, Vector3 _targetPosition, Vector3 _forwardDir, float _radius, float _angle)
        {
            Vector3 distance = _targetPosition - _selfPosition;
            // The radius test uses only x and z, but Vector3.Angle compares the full 3D vectors,
            // so a height difference changes the angle. _angle is the full opening in degrees:
            // with 90, a target 30 degrees off forward passes because 30 <= 45.
            if (distance.x * distance.x + distance.z * distance.z > _radius * _radius)
            {
                return false;
            }

            float angleXY = Vector3.Angle(_forwardDir, distance);

            if (Mathf.Abs(angleXY) <= _angle / 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否在矩形里
        /// </summary>
        /// <param name="_selfPosition"></param>
        /// <param name="_targetPosition"></param>
        /// <param name="_selfForwardDir"></param>
        /// <param name="_rectLength"></param>
        /// <param name="_rectWidth"></param>
        /// <returns></returns>
        public static bool IsTargetInRect(Vector3 _selfPosition, Vector3 _targetPosition, Vector3 _selfForwardDir, float _rectLength, float _rectWidth)
        {
            Vector3 v3Forward = _selfForwardDir;
            // The rectangle starts at the owner, runs _rectLength along forward, and is _rectWidth
            // wide, centred. With forward (0,0,1), length 10 and width 4, the side vector is
            // (-2,0,0), so the corners span x from -2 to 2 and z from 0 to 10.
            Vector3 v3Direction = (Vector3.Cross(v3Forward, Vector3.up)) * 0.5f * _rectWidth;

            _selfPosition.y = 0;
            Vector3 v3ApexTopLeft = _selfPosition + v3Forward * _rectLength - v3Direction;
            Vector3 v3ApexTopRight = _selfPosition + v3Forward * _rectLength + v3Direction;

            Vector3 v3ApexLowerLeft = _selfPosition - v3Direction;
            Vector3 v3ApexLowerRight = _selfPosition + v3Direction;


            _targetPosition.y = 0;
            // Each pair multiplies the side values for two opposite edges, and a product at or
            // below zero puts the target between those edges. Target (1,0,5) in that example gives
            // -20 * 20 and -30 * 10, so it is inside. Points on an edge give zero and count as
            // inside.
            if (Multiply(_targetPosition, v3ApexTopRight, v3ApexTopLeft) * Multiply(_targetPosition, v3ApexLowerRight, v3ApexLowerLeft) <= 0
                &&
                Multiply(_targetPosition, v3ApexLowerRight, v3ApexTopRight) * Multiply(_targetPosition, v3ApexLowerLeft, v3ApexTopLeft) <= 0)
                return true;

            return false;
        }

        ///根据矢量叉乘坐标判断点是否在矩形内
        private static float Multiply(Vector3 p1, Vector3 p2, Vector3 p0)
        {
            // Returns the 2D cross product of (p1 - p0) and (p2 - p0) using x and z. Its sign
            // tells which side of the line from p0 to p2 the point p1 lies on, and zero means p1
            // is on that line.
            return ((p1.x - p0.x) * (p2.z - p0.z) - (p2.x - p0.x) * (p1.z - p0.z));
        }


        public static bool IsTargetInRect2(
            Vector3 _targetPosition,
            Vector3 _srcPosition,
            Vector3 _desPosition,
            Vector3 _selfForwardDir,
            float _rectWidth
    )
        {
            _srcPosition.y = 0;
            _desPosition.y = 0;
            Vector3 v3Forward = _selfForwardDir;
            // The rectangle runs from _srcPosition to _desPosition, but its width is offset along
            // a side vector taken from _selfForwardDir. It is a true rectangle only when that
            // forward is parallel to the line from src to des.
            Vector3 v3Direction = (Vector3.Cross(v3Forward, Vector3.up)) * 0.5f * _rectWidth;

            Vector3 v3ApexTopLeft = _srcPosition + v3Direction;
            Vector3 v3ApexTopRight = _srcPosition - v3Direction;

            Vector3 v3ApexLowerLeft = _desPosition - v3Direction;
            Vector3 v3ApexLowerRight = _desPosition + v3Direction;


            _targetPosition.y = 0;
            if (Multiply(_targetPosition, v3ApexTopLeft, v3ApexTopRight) * Multiply(_targetPosition, v3ApexLowerRight, v3ApexLowerLeft) <= 0
                &&
                Multiply(_targetPosition, v3ApexLowerRight, v3ApexTopLeft) * Multiply(_targetPosition, v3ApexLowerLeft, v3ApexTopRight) <= 0)
                return true;

            return false;
        }

        /// <summary>
        /// 点到线段距离的平方
        /// </summary>
        /// <param name="x">点的坐标</param>
        /// <param name="y">点的坐标</param>
        /// <param name="x1">线段起点</param>
        /// <param name="y1">线段起点</param>
        /// <param name="x2">线段终点</param>
        /// <param name="y2">线段终点</param>
        /// <returns></returns>
        public static float PointToSegDist_Sqr(float x, float y, float x1, float y1, float x2, float y2)
        {
            // cross holds the dot product of the segment and the point's offset from its start. At
            // or below 0 the start is nearest, and at or above the squared length the end is. A
            // zero-length segment gives cross 0 and returns at the first test, so d2 is never 0
            // when divided.
            float cross = (x2 - x1) * (x - x1) + (y2 - y1) * (y - y1);
            if (cross <= 0) return (x - x1) * (x - x1) + (y - y1) * (y - y1);

            float d2 = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);
            if (cross >= d2) return (x - x2) * (x - x2) + (y - y2) * (y - y2);

            // r is the fraction along the segment. Point (1,1) against (0,0)-(2,0) gives cross 2,
            // d2 4, r 0.5, foot (1,0) and result 1.
            float r = cross / d2;
            float px = x1 + (x2 - x1) * r;
            float py = y1 + (y2 - y1) * r;
            return (x - px) * (x - px) + (py - y) * (py - y);
        }

        /// <summary>
        /// 获得符号距离 判断一个点到 AB 线段所在直线的距离。 会得到一个正负符号
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        public static float SignedDistancePointToLine(Vector3 a, Vector3 b, Vector3 c)
        {
            float ab_x = b.x - a.x;
            float ab_z = b.z - a.z;

            // With a = (0,0,0), b = (0,0,1) and c = (1,0,0), distance is -1 and the result is -1.
            // Points on the +x side of a line running along +z therefore come out negative.
            float distance = ab_x * (c.z - a.z) - (c.x - a.x) * ab_z; // ( c - a ) x ( b - a ) 的叉积 通过右手法则判断是正还是负。
            float ab_sqrt = ab_x * ab_x + ab_z * ab_z;
            if (ab_sqrt > 0)
            {
                return distance / Mathf.Sqrt(ab_sqrt);
            }
            else
            {
                // ab_sqrt is 0 only when ab_x and ab_z are both 0, which also makes distance 0.
                // This branch therefore returns minus the full 3D length from a to c, y included.
                float ac_sqrt = (a - c).magnitude;
                return distance > 0 ? ac_sqrt : -ac_sqrt;
            }
        }



        /// <summary>
        /// easeInOutLiner 线性插值
        /// 
        /// 线性插值，一般使用lerp代替，前提是value(0-1)
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="value"></param>
        public static float easeInLiner(float start, float end, float value)
        {
            // end becomes the span, so the result is start + span * value with no clamping.
            // easeInLiner(10, 20, 0.25) gives 12.5, and values outside 0 to 1 extrapolate.
            // easeOutLiner uses the identical formula.
            end -= start;
            return end * value + start;
        }

        /// <summary>
        /// easeOutLiner 线性插值
        /// 
        /// 线性插值，一般使用lerp代替，前提是value(0-1)
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="value"></param>
        public static float easeOutLiner(float start, float end, float value)
        {
            end -= start;
            return end * value + start;
        }

        /// <summary>
        /// easeInQuad 二次缓动进入
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="value"></param>
        public static float easeInQuad(float start, float end, float value)
        {
            end -= start;
            return end * value * value + start;
        }

        /// <summary>
        /// easeOutQuad 二次缓动退出
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="value"></param>
        public static float easeOutQuad(float start, float end, float value)
        {
            end -= start;
            // For start 2 and end 10, value 0.5 gives -8 * 0.5 * -1.5 + 2 = 8, and value 1 reaches
            // end.
            return -end * value * (value - 2) + start;
        }

        /// <summary>
        /// easeInOutQuad 二次缓动进入退出
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="value"></param>
        public static float easeInOutQuad(float start, float end, float value)
        {
            // value is rescaled to 0..2 so each half runs its own quadratic. For 0 to 10 at 0.75,
            // the scaled 1.5 drops to 0.5 and gives -5 * (0.5 * -1.5 - 1) = 8.75. Value 0.5 lands
            // exactly on the midpoint 5.
            value /= .5f;
            end -= start;
            if (value < 1) return end / 2 * value * value + start;
            value--;
            return -end / 2 * ((value) * (value - 2) - 1) + start;
        }

        /// <summary>
        /// easeInCubic 三次缓动进入
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="value"></param>
        public static float easeInCubic(float start, float end, float value)
        {
            end -= start;
            return end * value * value * value + start;
        }

        /// <summary>
        /// easeOutCubic 三次缓动退出
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="value"></param>
        public static float easeOutCubic(float start, float end, float value)
        {
            // Shifting value into -1..0 mirrors the cubic; for 0 to 10 at 0.5 it gives 10 *
            // (-0.125 + 1) = 8.75.
            value--;
            end -= start;
            return end * (value * value * value + 1) + start;
        }

        /// <summary>
        /// easeInOutCubic 三次缓动进入退出
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="value"></param>
        public static float easeInOutCubic(float start, float end, float value)
        {
            // Uses the same halving as easeInOutQuad; for 0 to 10 at 0.75, the scaled 1.5 becomes
            // -0.5 and gives 5 * (-0.125 + 2) = 9.375.
            value /= .5f;
            end -= start;
            if (value < 1) return end / 2f * value * value * value + start;
            value -= 2;
            return end / 2F * (value * value * value + 2) + start;
        }

        public static Vector3 easeInLiner(Vector3 start, Vector3 end, float value)
        {
            // The Vector3 overloads apply the float curve to x, y and z with the same value, so
            // all three components follow the same timing.
            float x = easeInLiner(start.x, end.x, value);
            float y = easeInLiner(start.y, end.y, value);
            float z = easeInLiner(start.z, end.z, value);
            return new Vector3(x, y, z);
        }

        public static Vector3 easeOutLiner(Vector3 start, Vector3 end, float value)
        {
            float x = easeOutLiner(start.x, end.x, value);
            float y = easeOutLiner(start.y, end.y, value);
            float z = easeOutLiner(start.z, end.z, value);
            return new Vector3(x, y, z);
        }

        public static Vector3 easeInQuad(Vector3 start, Vector3 end, float value)
        {
            float x = easeInQuad(start.x, end.x, value);
            float y = easeInQuad(start.y, end.y, value);
            float z = easeInQuad(start.z, end.z, value);
            return new Vector3(x, y, z);
        }

        public static Vector3 easeOutQuad(Vector3 start, Vector3 end, float value)
        {
            float x = easeOutQuad(start.x, end.x, value);
            float y = easeOutQuad(start.y, end.y, value);
            float z = easeOutQuad(start.z, end.z, value);
            return new Vector3(x, y, z);
        }

        public static Vector3 easeInOutQuad(Vector3 start, Vector3 end, float value)
        {
            float x = easeInOutQuad(start.x, end.x, value);
            float y = easeInOutQuad(start.y, end.y, value);
            float z = easeInOutQuad(start.z, end.z, value);
            return new Vector3(x, y, z);
        }

        public static Vector3 easeInCubic(Vector3 start, Vector3 end, float value)
        {
            float x = easeInCubic(start.x, end.x, value);
            float y = easeInCubic(start.y, end.y, value);
            float z = easeInCubic(start.z, end.z, value);
            return new Vector3(x, y, z);
        }

        public static Vector3 easeOutCubic(Vector3 start, Vector3 end, float value)
        {
            float x = easeOutCubic(start.x, end.x, value);
            float y = easeOutCubic(start.y, end.y, value);
            float z = easeOutCubic(start.z, end.z, value);
            return new Vector3(x, y, z);
        }

        public static Vector3 easeInOutCubic(Vector3 start, Vector3 end, float value)
        {
            float x = easeInOutCubic(start.x, end.x, value);
            float y = easeInOutCubic(start.y, end.y, value);
            float z = easeInOutCubic(start.z, end.z, value);
            return new Vector3(x, y, z);
        }
    }
}
