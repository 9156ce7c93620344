// Stand-in for UnityEngine.Rect: an axis-aligned rectangle given by its min corner, width and height.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Rect : IEquatable<Rect>
    {
        private float _x;
        private float _y;
        private float _width;
        private float _height;

        public Rect(float x, float y, float width, float height)
        {
            _x = x;
            _y = y;
            _width = width;
            _height = height;
        }

        public float x { get { return _x; } set { _x = value; } }
        public float y { get { return _y; } set { _y = value; } }
        public float width { get { return _width; } set { _width = value; } }
        public float height { get { return _height; } set { _height = value; } }

        public Vector2 center
        {
            get { return new Vector2(_x + _width / 2f, _y + _height / 2f); }
            set { _x = value.x - _width / 2f; _y = value.y - _height / 2f; }
        }

        // Setting one edge keeps the opposite edge in place.
        public float xMin
        {
            get { return Math.Min(_x, _x + _width); }
            set { float oldxmax = xMax; _x = value; _width = oldxmax - _x; }
        }

        public float yMin
        {
            get { return Math.Min(_y, _y + _height); }
            set { float oldymax = yMax; _y = value; _height = oldymax - _y; }
        }

        public float xMax
        {
            get { return Math.Max(_x, _x + _width); }
            set { _width = value - _x; }
        }

        public float yMax
        {
            get { return Math.Max(_y, _y + _height); }
            set { _height = value - _y; }
        }

        /// <summary>Min edges inclusive, max edges exclusive.</summary>
        public bool Contains(Vector2 point)
        {
            return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
        }

        public bool Contains(Vector3 point)
        {
            return Contains(new Vector2(point.x, point.y));
        }

        /// <summary>True when the interiors intersect (touching edges do not count).</summary>
        public bool Overlaps(Rect other)
        {
            return other.xMax > xMin && other.xMin < xMax && other.yMax > yMin && other.yMin < yMax;
        }

        public static bool operator ==(Rect a, Rect b)
        {
            return a._x == b._x && a._y == b._y && a._width == b._width && a._height == b._height;
        }

        public static bool operator !=(Rect a, Rect b) { return !(a == b); }

        public bool Equals(Rect other) { return this == other; }
        public override bool Equals(object other) { return other is Rect && Equals((Rect)other); }
        public override int GetHashCode() { return _x.GetHashCode() ^ (_width.GetHashCode() << 2) ^ (_y.GetHashCode() >> 2) ^ (_height.GetHashCode() >> 1); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", _x, _y, _width, _height);
        }
    }
}
