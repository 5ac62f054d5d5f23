// Replaces the $P point-cloud gesture recognizer (PDollarGestureRecognizer), written from the
// published method: resampling, scaling and translating a point cloud, then greedy cloud matching.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PDollarGestureRecognizer
{
    public class Point
    {
        public float X, Y;
        public int StrokeID;
        public Point(float x, float y, int strokeId) { X = x; Y = y; StrokeID = strokeId; }
    }

    public class Gesture
    {
        const int SamplingResolution = 32;
        public string Name;
        public Point[] Points;

        public Gesture(Point[] points, string gestureName = "")
        {
            Name = gestureName;
            Points = Translate(Scale(Resample(points)));
        }

        static float Distance(Point a, Point b) => (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));

        static Point[] Resample(Point[] points)
        {
            float interval = 0;
            for (int i = 1; i < points.Length; i++)
                if (points[i].StrokeID == points[i - 1].StrokeID) interval += Distance(points[i - 1], points[i]);
            interval /= SamplingResolution - 1;
            List<Point> result = new List<Point> { points[0] };
            float carried = 0;
            for (int i = 1; i < points.Length; i++)
            {
                if (points[i].StrokeID != points[i - 1].StrokeID) continue;
                Point from = points[i - 1], to = points[i];
                float d = Distance(from, to);
                while (carried + d >= interval && result.Count < SamplingResolution)
                {
                    float t = (interval - carried) / d;
                    from = new Point(from.X + t * (to.X - from.X), from.Y + t * (to.Y - from.Y), to.StrokeID);
                    result.Add(from);
                    d = Distance(from, to);
                    carried = 0;
                }
                carried += d;
            }
            while (result.Count < SamplingResolution) result.Add(points[points.Length - 1]);
            return result.ToArray();
        }

        static Point[] Scale(Point[] points)
        {
            float minX = points.Min(p => p.X), minY = points.Min(p => p.Y);
            float size = Math.Max(points.Max(p => p.X) - minX, points.Max(p => p.Y) - minY);
            return points.Select(p => new Point((p.X - minX) / size, (p.Y - minY) / size, p.StrokeID)).ToArray();
        }

        static Point[] Translate(Point[] points)
        {
            float cx = points.Average(p => p.X), cy = points.Average(p => p.Y);
            return points.Select(p => new Point(p.X - cx, p.Y - cy, p.StrokeID)).ToArray();
        }

        internal static float CloudDistance(Point[] a, Point[] b, int start)
        {
            int n = a.Length;
            bool[] matched = new bool[n];
            float sum = 0;
            for (int k = 0; k < n; k++)
            {
                int i = (start + k) % n, nearest = -1;
                float min = float.MaxValue;
                for (int j = 0; j < n; j++)
                {
                    float d = Distance(a[i], b[j]);
                    if (!matched[j] && d < min) { min = d; nearest = j; }
                }
                matched[nearest] = true;
                sum += (1 - (float)k / n) * min;
            }
            return sum;
        }
    }

    public static class PointCloudRecognizer
    {
        /// <summary>The name of the nearest gesture in the set, and a score from 0 to 1 (1 is the same cloud).</summary>
        public static (string Name, float Score) Classify(Gesture candidate, IEnumerable<Gesture> trainingSet)
        {
            int n = candidate.Points.Length, step = (int)Math.Sqrt(n);
            string name = "";
            float best = float.MaxValue;
            foreach (Gesture g in trainingSet)
                for (int start = 0; start < n; start += step)
                {
                    float d = Math.Min(Gesture.CloudDistance(candidate.Points, g.Points, start), Gesture.CloudDistance(g.Points, candidate.Points, start));
                    if (d < best) { best = d; name = g.Name; }
                }
            return (name, 1 / (1 + best));
        }
    }

    public static class GestureIO
    {
        public static Gesture ReadGestureFromXML(string xml)
        {
            XElement gesture = XElement.Parse(xml);
            List<Point> points = new List<Point>();
            int strokeId = 0;
            foreach (XElement stroke in gesture.Elements("Stroke"))
            {
                foreach (XElement p in stroke.Elements("Point"))
                    points.Add(new Point((float)p.Attribute("X"), (float)p.Attribute("Y"), strokeId));
                strokeId++;
            }
            return new Gesture(points.ToArray(), (string)gesture.Attribute("Name"));
        }
    }
}
