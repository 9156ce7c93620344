// Stand-in for UnityEngine.Rect: an axis-aligned rectangle given by its min corner, width and height.
using System;

namespace UnityEngine
{
    public struct Rect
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

        public float x { get { return _x; } }
        public float y { get { return _y; } }
        public float width { get { return _width; } }
        public float height { get { return _height; } set { _height = value; } }

        public Vector2 center
        {
            get { return new Vector2(_x + _width / 2f, _y + _height / 2f); }
        }

        /// <summary>
        /// These four order the edges; Unity's give x, y and x + width, y + height as stored, even
        /// when negative.
        /// </summary>
        public float xMin
        {
            get { return Math.Min(_x, _x + _width); }
        }

        public float yMin
        {
            get { return Math.Min(_y, _y + _height); }
        }

        public float xMax
        {
            get { return Math.Max(_x, _x + _width); }
        }

        public float yMax
        {
            get { return Math.Max(_y, _y + _height); }
        }

        /// <summary>Min edges inclusive, max edges exclusive.</summary>
        public bool Contains(Vector2 point)
        {
            return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
        }

        /// <summary>True when the interiors intersect (touching edges do not count).</summary>
        public bool Overlaps(Rect other)
        {
            return other.xMax > xMin && other.xMin < xMax && other.yMax > yMin && other.yMin < yMax;
        }
    }
}
