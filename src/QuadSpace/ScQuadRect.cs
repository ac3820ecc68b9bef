/*
 * Defines an axis-aligned rectangle on the ground plane using fixed-point fInt values, with the
 * rectangle's X and Y mapped to world X and Z. The center, size and min/max edges are stored
 * together and kept consistent: SetPos, SetScale and the constructors recompute the edges from the
 * center through Refrush, while Set and Combine recompute the center and size from the edges. On
 * top of this sit rectangle overlap and containment tests and several segment or ray tests that
 * take Unity Vector3 endpoints and ignore their height.
 */
using UnityEngine;
using Fixedpoint;

namespace Bravetec.QuadSpace
{
    public struct ScQuadRect
    {
        /// <summary>
        /// Center coordinates; mY is the world Z coordinate, as CenterPoint shows.
        /// </summary>
        fInt mX;
        fInt mY;
        /// <summary>
        /// Edge fields are public and can be written directly, which bypasses the recomputation of
        /// the center and size.
        /// </summary>
        public fInt mMinX;
        public fInt mMinY;
        public fInt mMaxX;
        public fInt mMaxY;
        fInt mWidth;
        fInt mHeight;
        public fInt X
        {
            get
            {
                return mX;
            }
        }

        public fInt Y
        {
            get
            {
                return mY;
            }
        }

        public fInt MinX
        {
            get
            {
                return mMinX;
            }
        }

        public fInt MinY
        {
            get
            {
                return mMinY;
            }
        }

        public fInt MaxX
        {
            get
            {
                return mMaxX;
            }
        }

        public fInt MaxY
        {
            get
            {
                return mMaxY;
            }
        }

        public fInt Width
        {
            get
            {
                return mWidth; ;
            }
        }

        public fInt Height
        {
            get
            {
                return mHeight;
            }
        }

        public fVector3 MinPoint
        {
            get
            {
                return new fVector3(mMinX, 0, mMinY);
            }
        }

        public fVector3 MaxPoint
        {
            get
            {
                return new fVector3(mMaxX, 0, mMaxY);
            }
        }

        public fVector3 CenterPoint
        {
            get
            {
                return new fVector3(mX, 0, mY);
            }
        }

        /// <summary>
        /// Scratch vector reused by the segment tests; methods that write it change the struct, so
        /// calling them on a copy leaves the original untouched.
        /// </summary>
        fVector3 tmp;
        /// <summary>
        /// Center-and-size form; the edges are filled by Refrush, so they must be zeroed first to
        /// satisfy struct definite assignment.
        /// </summary>
        public ScQuadRect(float x, float y, float width, float height)
        {
            tmp = fVector3.zero;

            mX = (fInt)x;
            mY = (fInt)y;
            mWidth = (fInt)width;
            mHeight = (fInt)height;
            mMinX = 0;
            mMinY = 0;
            mMaxX = 0;
            mMaxY = 0;
            Refrush();
        }

        public ScQuadRect(fInt x, fInt y, fInt width, fInt height)
        {
            tmp = fVector3.zero;
            mX = x;
            mY = y;
            mWidth = width;
            mHeight = height;
            mMinX = 0;
            mMinY = 0;
            mMaxX = 0;
            mMaxY = 0;
            Refrush();
        }

        public void SetPos(float x, float y)
        {
            mX = (fInt)x;
            mY = (fInt)y;
            Refrush();
        }

        public void SetPos(fInt x, fInt y)
        {
            mX = x;
            mY = y;
            Refrush();
        }

        public void SetScale(float w, float h)
        {
            mWidth = (fInt)w;
            mHeight = (fInt)h;
            Refrush();
        }

        public void SetScale(fInt w, fInt h)
        {
            mWidth = w;
            mHeight = h;
            Refrush();
        }

        public override string ToString()
        {
            return "(" + mX + "," + mY + "," + mMinX + "," + mMinY + "," + mMaxX + "," + mMaxY + "," + mWidth + "," + mHeight + ")";

        }
        /// <summary>
        /// Edge form, the inverse of Refrush: with min (2,2) and max (6,8), width is 4, height is 6
        /// and the center is (4,5).
        /// </summary>
        public void Set(fInt minX, fInt minY, fInt maxX, fInt maxY)
        {
            mMinX = minX;
            mMinY = minY;
            mMaxX = maxX;
            mMaxY = maxY;
            mWidth = mMaxX - mMinX;
            mHeight = mMaxY - mMinY;
            mX = mMinX + mWidth * 0.5f;
            mY = mMinY + mHeight * 0.5f;
        }

        /// <summary>
        /// Derives the edges from the center and half the size; with X 10 and width 4, MinX is 8
        /// and MaxX is 12.
        /// </summary>
        private void Refrush()
        {
            mMinX = mX - mWidth * 0.5f;
            mMinY = mY - mHeight * 0.5f;
            mMaxX = mX + mWidth * 0.5f;
            mMaxY = mY + mHeight * 0.5f;
        }

        /// <summary>
        /// Grows this rectangle to the union of both rectangles' edges, then rebuilds the center
        /// and size from the new edges.
        /// </summary>
        public void Combine(ref ScQuadRect other)
        {
            mMinX = fInt.Min(mMinX, other.MinX);
            mMinY = fInt.Min(mMinY, other.MinY);
            mMaxX = fInt.Max(mMaxX, other.MaxX);
            mMaxY = fInt.Max(mMaxY, other.MaxY);
            mX = (mMaxX + MinX) * 0.5f;
            mY = (mMaxY + mMinY) * 0.5f;
            mWidth = mMaxX - mMinX;
            mHeight = mMaxY - mMinY;
        }

        /// <summary>
        /// Strict comparisons, so rectangles that only share an edge do not count as intersecting.
        /// </summary>
        public bool Intersects(ref ScQuadRect other)
        {
            return (mMinX < other.mMaxX &&
                mMinY < other.mMaxY &&
                mMaxX > other.mMinX &&
                mMaxY > other.mMinY);
        }

        /// <summary>
        /// Inclusive comparisons, so a rectangle that shares edges with this one, or is identical
        /// to it, still counts as contained.
        /// </summary>
        public bool Contains(ref ScQuadRect other)
        {
            return other.mMinX >= mMinX &&
                   other.mMinY >= mMinY &&
                   other.mMaxX <= mMaxX &&
                   other.mMaxY <= mMaxY;
        }

        /// <summary>
        /// Strict bounds, so a point lying on an edge is not inside.
        /// </summary>
        public bool Contains(fInt x, fInt y)
        {
            return x > mMinX && y > mMinY && x < mMaxX && y < mMaxY;
        }

        //只关心线段start后面的部分，start前面的不考虑作为相交的判断标准
        public bool IntersectBack(Vector3 _start, Vector3 _end)
        {
            // Heights are zeroed so every test runs in the XZ plane.
            fVector3 start = _start, end = _end;
            start.y = 0;
            end.y = 0;
            fVector3 dir = end - start;
            dir.y = 0;
            tmp.x = mX;
            tmp.y = 0;
            tmp.z = mY;
            // Rejects the case where the rectangle's center lies ahead of the end point along the
            // direction, meaning a negative dot product of dir with (center - end) is needed to
            // continue.
            if (fVector3.Dot(dir, tmp - (fVector3)_end) > 0)
            {
                return false;
            }

            fInt t;
            // Tests only the entry face on each axis, which is the min edge when moving in the
            // positive direction and the max edge otherwise; t is measured along dir from start,
            // and there is no upper limit on it, so the line extends past the end point.
            if (dir.x != 0f)
            {
                if (dir.x > 0)
                    t = (mMinX - start.x) / dir.x;
                else
                    t = (mMaxX - start.x) / dir.x;

                if (t > 0f)
                {
                    tmp = start + t * dir;
                    // The crossing point must lie strictly inside the other axis's range; a hit
                    // exactly on a corner is not counted.
                    if (mMinY < tmp.z && tmp.z < mMaxY)
                    {
                        return true;
                    }
                }
            }
            if (dir.z != 0f)
            {
                if (dir.z > 0)
                    t = (mMinY - start.z) / dir.z;
                else
                    t = (mMaxY - start.z) / dir.z;

                if (t > 0f)
                {
                    tmp = start + t * dir;
                    if (mMinX < tmp.x && tmp.x < mMaxX)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IntersectsEx(Vector3 _start, Vector3 _end)
        {
            // Tolerance applied only to the final face-bounds check.
            float EPS = 1E-5f;

            fVector3 start = (fVector3)_start;
            start.y = 0;
            fVector3 end = (fVector3)_end;
            end.y = 0;
            fVector3 minP = MinPoint;
            fVector3 maxP = MaxPoint;
            // Holds the candidate entry parameter per axis; -1 marks axes where start already lies
            // within the slab or where dir is zero on that axis.
            fVector3 llf = -fVector3.one;
            fVector3 dir = end - start;

            fInt lineLength = dir.magnitude;

            // Stays true only if start lies within the slab on all three axes, including the
            // edges. Because y is zeroed on start and on both corners, the Y axis never clears it.
            bool middle = true;

            for (int i = 0; i < 3; ++i)
            {
                if (start[i] < minP[i])
                {
                    middle = false;
                    if (dir[i] != 0)
                        llf[i] = (minP[i] - start[i]) / dir[i];
                }
                else if (start[i] > maxP[i])
                {
                    middle = false;
                    if (dir[i] != 0)
                        llf[i] = (maxP[i] - start[i]) / dir[i];
                }
            }

            // A start inside the rectangle counts as a hit regardless of the end point.
            if (middle)
            {
                return true;
            }

            // 以起始点的坐标位置来判断X,Y,Z哪个面有可能相交
            int whichPlane = 0;
            // The largest entry parameter picks the last slab the segment enters, which is the
            // face it would hit.
            if (llf[1] > llf[whichPlane]) whichPlane = 1;
            if (llf[2] > llf[whichPlane]) whichPlane = 2;
            // llf is a parameter along dir, so an entry behind the start (below 0) or past the
            // end (above 1) lies outside the segment.
            if (llf[whichPlane] < 0 || llf[whichPlane] > 1)
            {
                return false;
            }
            for (int i = 0; i < 3; ++i)
            {
                if (i != whichPlane)
                {
                    // For a start at (0,0,0), a dir of (10,0,10), and a rectangle spanning 2 to 4
                    // on X and 3 to 5 on Z, llf is 0.2 on X and 0.3 on Z. Z wins, and X at 0.3 is
                    // 3, which lies inside 2 to 4, so the method reports a hit.
                    llf[i] = start[i] + llf[whichPlane] * dir[i];
                    if (llf[i] < minP[i] - EPS || llf[i] > maxP[i] + EPS)
                        return false; // on intersection but not on face
                }
            }

            return true;
        }

        public bool Intersects(Vector3 _start, Vector3 _end)
        {
            // Unlike the other segment tests, the heights are not zeroed here, so a hit point's y
            // follows the segment's slope.
            fVector3 start = _start, end = _end;
            fVector3 dir = end - start;
            fInt t;
            if (dir.x != 0f)
            {
                if (dir.x > 0)
                    t = (mMinX - start.x) / dir.x;
                else
                    t = (mMaxX - start.x) / dir.x;

                // Limits t to (0, 1] so only the segment itself counts. When start lies inside the
                // rectangle, both entry parameters are zero or negative and the method returns
                // false.
                if (t > 0f && t <= 1f)
                {
                    tmp = start + t * dir;
                    if (mMinY < tmp.z && tmp.z < mMaxY)
                    {
                        return true;
                    }
                }
            }
            if (dir.z != 0f)
            {
                if (dir.z > 0)
                    t = (mMinY - start.z) / dir.z;
                else
                    t = (mMaxY - start.z) / dir.z;

                if (t > 0f && t <= 1f)
                {
                    tmp = start + t * dir;
                    if (mMinX < tmp.x && tmp.x < mMaxX)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same entry-face test as IntersectBack with no upper bound on t, but it reports the
        /// crossing point.
        /// </summary>
        public bool Intersects(Vector3 _start, Vector3 _end, out fVector3 hit_point)
        {
            fVector3 start = _start, end = _end;
            // The default hit point keeps the start's height so callers get a usable y even on a
            // miss.
            hit_point = (fVector3)Vector3.zero;
            hit_point.y = _start.y;
            fVector3 dir = end - start;
            dir.y = 0f;

            fInt t;
            if (dir.x != 0f)
            {
                if (dir.x > 0)
                    t = (mMinX - start.x) / dir.x;
                else
                    t = (mMaxX - start.x) / dir.x;

                if (t > 0f)
                {
                    // On a miss after a candidate was computed, hit_point keeps that candidate
                    // rather than the default.
                    hit_point = start + t * dir;
                    if (mMinY < hit_point.z && hit_point.z < mMaxY)
                    {
                        return true;
                    }
                }
            }

            // Reached only when the X-face candidate is missing or misses; for a start at (0,0,0),
            // a dir of (1,0,4) and a rectangle spanning 2 to 4 on X and 3 to 5 on Z, the X face
            // gives z of 8, which is outside, while the Z face gives t of 0.75 and a hit at
            // (0.75,0,3), which is rejected since 0.75 lies outside 2 to 4 on X.
            if (dir.z != 0f)
            {
                if (dir.z > 0)
                    t = (mMinY - start.z) / dir.z;
                else
                    t = (mMaxY - start.z) / dir.z;

                if (t > 0f)
                {
                    hit_point = start + t * dir;
                    if (mMinX < hit_point.x && hit_point.x < mMaxX)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
