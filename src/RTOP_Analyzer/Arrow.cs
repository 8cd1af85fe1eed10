/*
 * Draws a line with an arrow head as a WPF shape. The constructor builds a geometry group made of
 * the shaft and two head strokes, and the shape renders that group. The direction chooses which
 * end carries the head.
 */
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;

namespace LinesArrows
{
    public class Arrow : Shape
    {
        private GeometryGroup arrow = new GeometryGroup();

        public Arrow(Point lineStart, Point lineEnd, ArrowDirection ltype)
        {
            createArrow(lineStart, lineEnd, ltype);
        }

        /// <summary>
        /// LEFT puts the tip at lineStart with the strokes 8 units to its right. RIGHT puts the tip
        /// at lineEnd with the strokes 8 units to its left. Both stroke ends sit 10 units above and
        /// below the tip. Example: RIGHT with lineEnd (100,50) gives strokes to (92,60) and
        /// (92,40).
        /// </summary>
        private void createArrow(Point lineStart, Point lineEnd, ArrowDirection ltype)
        {
            Point start = new Point();
            Point startArrowLine1 = new Point();
            Point startArrowLine2 = new Point();

            if (ltype == ArrowDirection.LEFT)
            {
                start.X = lineStart.X;
                start.Y = lineStart.Y;
                startArrowLine1.X = startArrowLine2.X = start.X + 8;
                Stroke = Brushes.DarkGray;
                StrokeThickness = 3;
            }
            else if (ltype == ArrowDirection.RIGHT)
            {
                start.X = lineEnd.X;
                start.Y = lineEnd.Y;
                startArrowLine1.X = startArrowLine2.X = start.X - 8;
                Stroke = Brushes.DarkGray;
                StrokeThickness = 3;
            }
            // For any other direction the tip stays at the default point (0,0) and no stroke is
            // set.
            startArrowLine1.Y = start.Y + 10;
            startArrowLine2.Y = start.Y - 10;

            arrow.Children.Add(new LineGeometry(start, startArrowLine1));
            arrow.Children.Add(new LineGeometry(start, startArrowLine2));

            arrow.Children.Add(new LineGeometry(lineStart, lineEnd));
        }

        protected override Geometry DefiningGeometry
        {
            get { return arrow; }
        }
    }
}
