/*
 * Renders a right-anchored line chart of a collection of doubles as a WPF element, with the newest
 * value at the right edge and older values stepping left until the plot area runs out. OnRender
 * splits the element into an optional legend strip on the left and a graph area. It paints the
 * background, grid and border, then plots either straight segments with value labels or sampled
 * Bezier curves. It then draws a rotated caption and scale marks using the maximum that the plot
 * step returned. Every visual setting is a dependency property registered with AffectsRender, and
 * assigning DataPoints hooks CollectionChanged, so both setting changes and collection edits
 * trigger a full redraw.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Media;

namespace RTOP_Analyzer
{
    /// <summary>
    /// All drawing happens in OnRender, and the element's size comes from the ActualWidth and
    /// ActualHeight that layout assigns.
    /// </summary>
    public class NetworkGraph : FrameworkElement
    {
        /// <summary>
        /// Default ItemWidth: the horizontal pixel distance between consecutive data points.
        /// </summary>
        public const int STEP_SIZE = 6;
        /// <summary>
        /// Default GridCellWidth, 6 * 6 + 4 = 40 pixels between vertical grid lines.
        /// </summary>
        public const int GRID_WIDTH = STEP_SIZE * 6 + 4;
        public const int ZERO_LEVEL = 4;
        public const int LINE_THICKNESS = 1;
        /// <summary>
        /// Default number of horizontal grid bands; the legend marks use the same count so their
        /// labels sit on the grid lines.
        /// </summary>
        public const int GRID_VERTICAL_STEPS = 4;
        /// <summary>
        /// Zero means no border by default, because DrawBackground draws the border only when
        /// BorderThickness is above 0.
        /// </summary>
        public const int BORDER_THICKNESS = 0;

        /// <summary>
        /// Base legend strip width, which OnRender widens when the top scale label is long.
        /// </summary>
        public const int LEGEND_WIDTH = 50;
        public const double LEGEND_FONT_SIZE = 12.0;
        /// <summary>
        /// Besides being the default mark font size, this 10.0 value serves as the decimal base and
        /// the threshold in GetLastMax, PrepareMark and ConvertMarkToString.
        /// </summary>
        public const double LEGEND_MARK_FONT_SIZE = 10.0;
        /// <summary>
        /// Pixel offset of the value labels in PlotGraph; its sign flips on each drawn point, so
        /// labels alternate between -20 and +20 around their dots.
        /// </summary>
        public const int POINTS_COUNT = 20;

        /// <summary>
        /// Dependency property identifiers, assigned once in the static constructor below.
        /// </summary>
        public static DependencyProperty BackgroundColorProperty;
        public static DependencyProperty LineColorProperty;
        public static DependencyProperty LineThicknessProperty;
        public static DependencyProperty GridColorProperty;
        public static DependencyProperty ShowGridProperty;
        public static DependencyProperty GridCellWidthProperty;
        public static DependencyProperty VerticalGridStepsProperty;
        public static DependencyProperty ItemWidthProperty;
        public static DependencyProperty BorderColorProperty;
        public static DependencyProperty BorderThicknessProperty;
        public static DependencyProperty ShowLegendProperty;
        public static DependencyProperty LegendWidthProperty;
        public static DependencyProperty LegendCaptionProperty;
        public static DependencyProperty LegendFontSizeProperty;
        public static DependencyProperty LegendForegroundProperty;
        public static DependencyProperty LegendTypeFaceNameProperty;
        public static DependencyProperty LegendMarkDividerProperty;
        public static DependencyProperty LegendMarkFontSizeProperty;
        public static DependencyProperty UseBezierProperty;
        public static DependencyProperty FillInBezierProperty;

        /// <summary>
        /// Each default passed to FrameworkPropertyMetadata must match the registered property type
        /// (int constants for int properties, 1.0 rather than 1 for double), otherwise registration
        /// throws when the type is first initialized.
        /// </summary>
        static NetworkGraph()
        {
            FrameworkPropertyMetadata fmeta
                = new FrameworkPropertyMetadata(Brushes.Transparent);
            fmeta.AffectsRender = true;
            BackgroundColorProperty = DependencyProperty.Register(
                nameof(BackgroundColor),
                typeof(Brush), typeof(NetworkGraph), fmeta);

            fmeta = new FrameworkPropertyMetadata(Colors.Blue);
            fmeta.AffectsRender = true;
            LineColorProperty = DependencyProperty.Register(
                nameof(LineColor),
                typeof(Color), typeof(NetworkGraph), fmeta);
            fmeta = new FrameworkPropertyMetadata(LINE_THICKNESS);
            fmeta.AffectsRender = true;
            LineThicknessProperty = DependencyProperty.Register(
                nameof(LineThickness),
                typeof(int), typeof(NetworkGraph), fmeta);

            fmeta = new FrameworkPropertyMetadata(Brushes.LightGray);
            fmeta.AffectsRender = true;
            GridColorProperty = DependencyProperty.Register(
                nameof(GridColor),
                typeof(Brush), typeof(NetworkGraph), fmeta);
            fmeta = new FrameworkPropertyMetadata(true);
            fmeta.AffectsRender = true;
            ShowGridProperty = DependencyProperty.Register(
                nameof(ShowGrid),
                typeof(bool), typeof(NetworkGraph), fmeta);
            fmeta = new FrameworkPropertyMetadata(GRID_WIDTH);
            fmeta.AffectsRender = true;
            GridCellWidthProperty = DependencyProperty.Register(
                nameof(GridCellWidth),
                typeof(int), typeof(NetworkGraph), fmeta);
            fmeta = new FrameworkPropertyMetadata(GRID_VERTICAL_STEPS);
            fmeta.AffectsRender = true;
            VerticalGridStepsProperty = DependencyProperty.Register(
                nameof(VerticalGridSteps),
                typeof(int), typeof(NetworkGraph), fmeta);

            fmeta = new FrameworkPropertyMetadata(STEP_SIZE);
            fmeta.AffectsRender = true;
            ItemWidthProperty = DependencyProperty.Register(
                nameof(ItemWidth),
                typeof(int), typeof(NetworkGraph), fmeta);


            fmeta = new FrameworkPropertyMetadata(Brushes.Black);
            fmeta.AffectsRender = true;
            BorderColorProperty = DependencyProperty.Register(
                nameof(BorderColor),
                typeof(Brush), typeof(NetworkGraph), fmeta);
            fmeta = new FrameworkPropertyMetadata(BORDER_THICKNESS);
            fmeta.AffectsRender = true;
            BorderThicknessProperty = DependencyProperty.Register(
                nameof(BorderThickness),
                typeof(int), typeof(NetworkGraph), fmeta);

            fmeta = new FrameworkPropertyMetadata(false);
            fmeta.AffectsRender = true;
            ShowLegendProperty = DependencyProperty.Register(
                nameof(ShowLegend),
                typeof(bool), typeof(NetworkGraph), fmeta);
            fmeta = new FrameworkPropertyMetadata(LEGEND_WIDTH);
            fmeta.AffectsRender = true;
            LegendWidthProperty = DependencyProperty.Register(
                nameof(LegendWidth),
                typeof(int), typeof(NetworkGraph), fmeta);
            fmeta = new FrameworkPropertyMetadata(string.Empty);
            fmeta.AffectsRender = true;
            LegendCaptionProperty = DependencyProperty.Register(
                nameof(LegendCaption),
                typeof(string), typeof(NetworkGraph), fmeta);
            fmeta = new FrameworkPropertyMetadata(LEGEND_FONT_SIZE);
            fmeta.AffectsRender = true;
            LegendFontSizeProperty = DependencyProperty.Register(
                nameof(LegendFontSize),
                typeof(double), typeof(NetworkGraph), fmeta);
            fmeta = new FrameworkPropertyMetadata(Brushes.Black);
            fmeta.AffectsRender = true;
            LegendForegroundProperty = DependencyProperty.Register(
                nameof(LegendForeground),
                typeof(Brush), typeof(NetworkGraph), fmeta);
            fmeta = new FrameworkPropertyMetadata("Verdana");
            fmeta.AffectsRender = true;
            LegendTypeFaceNameProperty = DependencyProperty.Register(
                nameof(LegendTypeFaceName),
                typeof(string), typeof(NetworkGraph), fmeta);

            fmeta = new FrameworkPropertyMetadata(1.0);
            fmeta.AffectsRender = true;
            LegendMarkDividerProperty = DependencyProperty.Register(
                nameof(LegendMarkDivider),
                typeof(double), typeof(NetworkGraph), fmeta);
            fmeta = new FrameworkPropertyMetadata(LEGEND_MARK_FONT_SIZE);
            fmeta.AffectsRender = true;
            LegendMarkFontSizeProperty = DependencyProperty.Register(
                nameof(LegendMarkFontSize),
                typeof(double), typeof(NetworkGraph), fmeta);

            fmeta = new FrameworkPropertyMetadata(false);
            fmeta.AffectsRender = true;
            UseBezierProperty = DependencyProperty.Register(
                nameof(UseBezier),
                typeof(bool), typeof(NetworkGraph), fmeta);
            fmeta = new FrameworkPropertyMetadata(false);
            fmeta.AffectsRender = true;
            FillInBezierProperty = DependencyProperty.Register(
                nameof(FillInBezier),
                typeof(bool), typeof(NetworkGraph), fmeta);

        }

        /// <summary>
        /// Backing field for DataPoints; it is a plain field rather than a dependency property, so
        /// redraws on change come from the DataPoints setter and ProcessCollectionChanged.
        /// </summary>
        ObservableCollection<double> _dataPoints;

        public NetworkGraph()
            : base()
        {
        }

        #region overrides and base func
        /// <summary>
        /// Layout order matters: the legend width is settled first so that graphRect is known
        /// before plotting, and the legend is drawn last because it needs the maximum returned by
        /// the plot.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            Rect mainRect = new Rect(0, 0, base.ActualWidth, base.ActualHeight);
            Rect graphRect = mainRect;
            Rect legendRect = mainRect;

            double lastMax;

            if (ShowLegend)
            {
                int width = LegendWidth;
                if (_dataPoints != null && _dataPoints.Count != 0)
                {
                    // The visible point count is estimated from the full element width before the
                    // legend is cut out. For example, width 400 and ItemWidth 6 give
                    // Convert.ToInt32(66.67) = 67, plus 1, so 68 points.
                    lastMax  = GetLastMax(_dataPoints, Convert.ToInt32(mainRect.Width / ItemWidth) + 1);
                    // Each character of the top scale label beyond 6 widens the legend by 10 px.
                    // For example, a max of 1234567 becomes 1235000 in PrepareMark, which is 7
                    // characters, so the width grows from 50 to 60.
                    int additionalLength = ConvertMarkToString(PrepareMark(lastMax)).Length - 6;
                    if (additionalLength > 0)
                    {
                        width += 10 * additionalLength;
                    }
                }
                graphRect.X += width;
                graphRect.Width -= width;
                legendRect.Width = width;
            }
            // Only the graph area gets background, grid and border; the legend strip is left
            // unpainted.
            DrawBackground(drawingContext, graphRect);

            // Both plot methods return 0 when there is no data, which makes DrawLegendMarks draw
            // nothing.
            if(UseBezier)
                lastMax = PlotGraphBezier(drawingContext, graphRect, _dataPoints, LineColor);
            else
                lastMax = PlotGraph(drawingContext, graphRect, _dataPoints, LineColor);
            if (ShowLegend)
            {
                DrawLegend(drawingContext, legendRect, lastMax);
            }
        }

        #endregion

        #region graph drawing func.

        /// <summary>
        /// Fills the rect, then draws the grid inside a pushed guideline set, then draws the border
        /// over the grid.
        /// </summary>
        private void DrawBackground(DrawingContext drawingContext, Rect rect)
        {
            //generic fills
            drawingContext.DrawRectangle(BackgroundColor,
                                         null, rect);

            float gridCellWidth = GridCellWidth;
            // A grid cell of 4 px or less is skipped entirely rather than drawn as dense dotted
            // lines.
            if (ShowGrid && gridCellWidth > 4)
            {
                Pen gridPen = new Pen(GridColor, 1.0);
                gridPen.DashStyle = DashStyles.Dot;
                // The guideline set pushed here is popped in the finally block; the push and pop
                // must stay paired, or later drawing would inherit these guidelines.
                CreateAndPushGuideLines(drawingContext, gridPen, rect);
                try
                {

                    // Vertical lines are laid out from the right edge leftwards, so the grid stays
                    // aligned with the newest data point rather than with the left edge.
                    double innerWidth = rect.X + rect.Width - gridCellWidth;
                    while (innerWidth > rect.X)
                    {
                        drawingContext.DrawLine(gridPen,
                            new Point(Convert.ToInt32(innerWidth), Convert.ToInt32(rect.Y)),
                            new Point(Convert.ToInt32(innerWidth), Convert.ToInt32(rect.Y + rect.Height)));
                        innerWidth -= gridCellWidth;
                    }

                    // Horizontal lines start 4 px above the bottom, matching the 4 px baseline
                    // offset used when plotting values. For example, height 100 with 4 steps gives
                    // lines at Y 96, 71, 46 and 21; the variable innerWidth is reused here as a Y
                    // position.
                    double innerHeight = rect.Height / VerticalGridSteps;
                    if (innerHeight > 4.0)
                    {
                        innerWidth = rect.Y + rect.Height - 4.0;
                        while (innerWidth > rect.Y)
                        {
                            drawingContext.DrawLine(gridPen,
                                new Point(Convert.ToInt32(rect.X), Convert.ToInt32(innerWidth)),
                                new Point(Convert.ToInt32(rect.X + rect.Width), Convert.ToInt32(innerWidth)));
                            innerWidth -= innerHeight;
                        }
                    }
                }
                finally
                {
                    drawingContext.Pop();
                }
            }

            // The border is drawn last so that it covers the grid lines at the edges.
            if (BorderThickness > 0)
            {
                Pen borderPen = new Pen(BorderColor, BorderThickness);
                drawingContext.DrawRectangle(null, borderPen, rect);
            }
        }

        /// <summary>
        /// Adds snapping guidelines at the rect's edges, offset by half the pen thickness (0.5 for
        /// a 1 px pen) so that lines land on whole pixels. The caller owns the matching Pop.
        /// </summary>
        private void CreateAndPushGuideLines(DrawingContext drawingContext, Pen pen, Rect rect)
        {
            double offset = pen.Thickness / 2.0;
            GuidelineSet guidelines = new GuidelineSet();
            guidelines.GuidelinesX.Add(rect.Left + offset);
            guidelines.GuidelinesX.Add(rect.Right + offset);
            guidelines.GuidelinesY.Add(rect.Top + offset);
            guidelines.GuidelinesY.Add(rect.Bottom + offset);
            drawingContext.PushGuidelineSet(guidelines);
        }

        /// <param name="drawingContext"></param>
        /// <param name="rect">drawing bounds</param>
        /// <param name="items">items to draw</param>
        /// <param name="color">Color of the plotted line</param>
        private double PlotGraph(DrawingContext drawingContext, Rect rect, ObservableCollection<double> items, Color color
            )
        {
            // An empty or null collection draws nothing and returns 0, which suppresses the legend
            // marks.
            if (items == null || items.Count == 0 || drawingContext == null)
                return 0;

            float itemWidth = ItemWidth;

            // The scale uses only the newest points that fit horizontally, so older, larger values
            // scrolled off the left do not flatten the visible curve.
            double max = GetLastMax(items, Convert.ToInt32(rect.Width / itemWidth) + 1);
            Pen guidePen = new Pen(new SolidColorBrush(color), LineThickness);

            CreateAndPushGuideLines(drawingContext, guidePen, rect);
            try
            {
                #region Выводим просто линии без
                // Gives pixels per data unit. Step is 0 only when max is 0, which can happen when
                // LegendMarkDivider is 0 and no visible value is positive; every point then sits
                // on the baseline.
                double step = max != 0 ? rect.Height / max : 0;

                int currentIndex = items.Count - 1;

                // The newest point sits one itemWidth in from the right edge.
                double previousX = rect.X + rect.Width - itemWidth;
                // Y is measured up from the bottom with a 4 px baseline margin. For example, with
                // Y 0, height 100, max 50 and value 25, step is 2 and Y = 100 - 50 - 4 = 46.
                double previousY = rect.Y + rect.Height - ((float)items[currentIndex]) * step - 4.0;
                // Because startX and previousY begin at the newest point, the first pass draws a
                // zero-length segment, but its label and dot still appear.
                double startX = previousX;
                //Символы для точек
                int pointStep = -1;
                int pointHeight = POINTS_COUNT;

                // Plotting stops at the oldest item or once X reaches the left edge of the graph
                // area, whichever comes first.
                while (currentIndex >= 0 && previousX > rect.X)
                {
                    double currentY = rect.Y + rect.Height - ((float)items[currentIndex]) * step - 4.0;
                    double currentX = previousX;

                    // A segment, label and dot are drawn only when the previous point's Y and X
                    // are both above -1.
                    if (previousY > -1 && startX > -1)
                    {
                        Point start = new Point(Convert.ToInt32(startX), Convert.ToInt32(previousY));
                        Point end = new Point(Convert.ToInt32(currentX), Convert.ToInt32(currentY));
                        // Alternates the label offset: 20 * -1 = -20 for the first point, then
                        // +20, then -20, so neighbouring labels do not overlap.
                        pointHeight *= pointStep;


                        Point title = new Point(end.X, end.Y + pointHeight);
                        // The label shows the raw value formatted with the current culture, not
                        // the PrepareMark-rounded form used by the legend.
                        DrawPoints(drawingContext, rect, items[currentIndex].ToString(), title);


                        drawingContext.DrawLine(guidePen,
                            start, end);
                        // The dot is drawn after the label and the segment, so it sits on top of
                        // both.
                        drawingContext.DrawEllipse(Brushes.DarkMagenta, guidePen, end, 5.0, 5.0);
                    }
                    previousY = currentY;
                    startX = currentX;

                    //next step
                    currentIndex--;
                    previousX -= itemWidth;

                }
                #endregion
            }
            finally
            {

                drawingContext.Pop();
            }
            return max;
        }

        /// <summary>
        /// Draws the caption with its top-left corner at p, using the legend caption font size
        /// rather than the mark font size.
        /// </summary>
        private void DrawPoints(DrawingContext drawingContext, Rect rect, string caption, Point p)
        {
            if (drawingContext == null)
                return;

             FormattedText text = new FormattedText(caption, System.Globalization.CultureInfo.CurrentCulture,
                                                        FlowDirection.LeftToRight, new Typeface(LegendTypeFaceName),
                                                        LegendFontSize, LegendForeground);
            
            drawingContext.DrawText(text, p);
        }
        /// <summary>
        /// Double-precision point used for Bezier control points. GetPoint rounds with
        /// Convert.ToInt32, which rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public struct PointD
        {
            public double X;
            public double Y;
            public PointD(double x, double y) { X = x; Y = y; }
            public Point GetPoint()
            {
                return new Point(Convert.ToInt32(X), Convert.ToInt32(Y));
            }
        }
        /// <param name="drawingContext"></param>
        /// <param name="rect">drawing bounds</param>
        /// <param name="items">items to draw</param>
        /// <param name="color">Color of the plotted curve</param>
        private double PlotGraphBezier(DrawingContext drawingContext, Rect rect, ObservableCollection<double> items, Color color
            )
        {
            // Draws each pair of neighbouring values as a cubic curve rasterized into 1 px steps.
            // The newest value pairs only with the bottom-right corner, and that pass is not
            // drawn.
            if (items == null || items.Count == 0 || drawingContext == null)
                return 0;
            float itemWidth = ItemWidth;
            double max = GetLastMax(items, Convert.ToInt32(rect.Width / itemWidth) + 1);

            // The curve is drawn at alpha 200 and the fill at alpha 100, so the fill stays lighter
            // than the line. The pen width here is fixed at 1.0 and does not use LineThickness.
            Color lineColor = System.Windows.Media.Color.FromArgb(200, color.R, color.G, color.B);
            Pen guidePen = new Pen(new SolidColorBrush(lineColor), 1.0);
            Color overheadColor = System.Windows.Media.Color.FromArgb(100, color.R, color.G, color.B);
            Pen overheadPen = new Pen(new SolidColorBrush(overheadColor), 1.0);

            CreateAndPushGuideLines(drawingContext, guidePen, rect);
            try
            {
                #region Рисуем картинку
                double step = max != 0 ? rect.Height / (float)max : 0;
               
                
                // Unlike PlotGraph, the newest point sits on the right edge itself, and the first
                // previous point is the bottom-right corner.
                double previousX = rect.X + rect.Width;
                int currentIndex = items.Count - 1;
              
                double previousY = rect.Y + rect.Height;
                double finishX = previousX;
                bool mustBreak = false;
                 bool fillIn = FillInBezier;

                // There is no X bound here; the loop ends when a curve crosses the left edge
                // (mustBreak) or when the items run out.
                while (!mustBreak && currentIndex >= 0)
                {
                    double currentY = rect.Y + rect.Height - ((float)items[currentIndex]) * step - 4.0;
                    double currentX = previousX;

                    // When ItemWidth is above 4, the inner control points sit a third of the way
                    // in at each end's own height, which gives flat tangents and an S-shaped step.
                    // For example, with w = 6, currentX = 294 and finishX = 300, B = (296,
                    // currentY) and C = (298, previousY).
                    List<Point> points = GetBezierPoints(new PointD(currentX, currentY),
                                               itemWidth > 4.0 ? new PointD(currentX + itemWidth / 3, currentY) : new PointD(finishX, currentY),
                                                itemWidth > 4.0 ? new PointD(finishX - itemWidth / 3, previousY) : new PointD(currentX, previousY),
                                               new PointD(finishX, previousY)
                                        );
                    // Removes the earlier point of each pair that shares a rounded X, so
                    // neighbouring points always differ in X.
                    for (int i = 0; i < points.Count - 1;)
                    {
                        if (points[i].X == points[i + 1].X)
                        {
                            points.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }
                    // Fills horizontal gaps wider than 1 px. The list grows during this loop, but
                    // the inserted points are already within 1 px, so the later calls do nothing.
                    for (int j = 1; j < points.Count; j++)
                    {
                        CheckAndInsertMissingPoint(points, j - 1, j);
                    }
                    // Skips the first pass, whose curve runs from the newest value down to the
                    // bottom-right corner.
                    if (currentIndex != items.Count - 1)
                    {
                        // Walks from the right end of the curve toward its left end. Index 0
                        // itself is never filled or tested, only used as the end of the last
                        // segment.
                        for (int i = points.Count - 1; i > 0; i--)
                        {
                            Point current = points[i];
                            if (current.X < rect.X)
                            {
                                // The first point left of the graph area ends both loops, so no
                                // older data is processed.
                                mustBreak = true;
                                break;
                            }
                            if (fillIn)
                            {
                                // The fill is built from 1 px-spaced vertical strokes down to the
                                // baseline; this only covers the area solidly because the
                                // gap-filling step leaves no wider horizontal gaps.
                                drawingContext.DrawLine(overheadPen, new Point(current.X, current.Y),
                                                            new Point(current.X, rect.Y + rect.Height - 4.0));
                            }
                            Point previous = points[i - 1];
                            if (previous.X >= rect.X)
                            {
                                drawingContext.DrawLine(guidePen, current, previous);
                            }
                        }
                    }
                    previousY = currentY;
                    finishX = currentX;

                    //next step
                    currentIndex--;
                    previousX -= itemWidth;

                }
                #endregion
            }
            finally
            {

                drawingContext.Pop();
            }
            return max;
        }

        /// <summary>
        /// Samples the cubic Bezier at t = 0, 0.05, 0.10 and so on while t ≤ 1, rounding each
        /// sample to whole pixels. The first sample is always A.
        /// </summary>
        public List<Point> GetBezierPoints(PointD A, PointD B, PointD C, PointD D)
        {
            List<Point> points = new List<Point>();
            for (double t = 0.0; t <= 1.0; t += 0.05)
            {
                //B(t) = C0Pi0(t)Pi0 + a C1Pi^1(t)Pi^1 + ... + an CnPi^n(t)Pi^n, 0 <= t <= 1 
                double t2 = Math.Pow(t, 2.0);
                double t3 = Math.Pow(t, 3.0);
                double r2 = Math.Pow(1.0 - t, 2.0);
                double r3 = Math.Pow(1.0 - t, 3.0);
                // These are the Bernstein weights: (1-t)³ for A, 3t(1-t)² for B, 3t²(1-t) for C
                // and t³ for D.
                double x = r3 * A.X + 3.0 * t * r2 * B.X + 3.0 * t2 * (1.0 - t) * C.X + t3 * D.X;
                double y = r3 * A.Y + 3.0 * t * r2 * B.Y + 3.0 * t2 * (1.0 - t) * C.Y + t3 * D.Y;
                points.Add(new Point(Convert.ToInt32(x), Convert.ToInt32(y)));
            }
            // D is appended explicitly, so the curve always ends exactly on D even if the
            // accumulated t overshoots 1.0 before the last step.
            points.Add(D.GetPoint());
            return points;
        }

        /// <summary>
        /// Both parts are drawn into the left strip, which covers the element's full height.
        /// </summary>
        private void DrawLegend(DrawingContext drawingContext, Rect rect, double max)
        {
            DrawLegendCaption(drawingContext, rect, LegendCaption);
            DrawLegendMarks(drawingContext, rect, max);
        }

        /// <summary>
        /// Draws the caption rotated to read bottom-to-top, centered vertically, and only when its
        /// length fits the strip height; a longer caption is not drawn at all.
        /// </summary>
        private void DrawLegendCaption(DrawingContext drawingContext, Rect rect, string caption)
        {
            if (drawingContext == null)
                return;



            FormattedText text = new FormattedText(caption, System.Globalization.CultureInfo.CurrentCulture,
                                                        FlowDirection.LeftToRight, new Typeface(LegendTypeFaceName),
                                                        LegendFontSize, LegendForeground);
            if (text.Width <= rect.Height)
            {
                double newX = rect.X;
                // Coordinates are given in the rotated frame: the rotated x is the negated screen
                // Y, and the rotated y is the screen X. For example, with height 200, Y 0 and a
                // text width of 80, newY is -140, so the text starts near screen Y 142 and reads
                // upward to about 62, shifted 2 px by the (1,1) center.
                double newY = -(rect.Y + rect.Height - (rect.Height - text.Width) / 2);
                RotateTransform rtTransform;
                rtTransform = new RotateTransform(-90);
                rtTransform.CenterX = 1;
                rtTransform.CenterY = 1;
                drawingContext.PushTransform(rtTransform);
                try
                {
                    drawingContext.DrawText(text, new Point(Convert.ToInt32(newY),
                        Convert.ToInt32(newX)));
                }
                finally
                {
                    // Pops the rotation pushed above; leaving it pushed would rotate everything
                    // drawn afterwards.
                    drawingContext.Pop();
                }
            }
        }

        /// <summary>
        /// Labels the horizontal grid lines. The legend strip shares its Y and height with the
        /// graph area, so each label uses the same Y that DrawBackground used for that line.
        /// </summary>
        private void DrawLegendMarks(DrawingContext drawingContext, Rect rect, double max)
        {
            if (drawingContext == null || max == 0)
                return;

            double step = max != 0 ? rect.Height / max : 0;
            double innerHeight = rect.Height / VerticalGridSteps;
            
            double index = 0;
            if (innerHeight > 4.0)
            {
                double innerWidth = rect.Y + rect.Height - 4.0;
                while (innerWidth > rect.Y)
                {
                    FormattedText text = new FormattedText(ConvertMarkToString(PrepareMark(index)),
                        System.Globalization.CultureInfo.CurrentCulture,
                        FlowDirection.LeftToRight, new Typeface(LegendTypeFaceName),
                        LegendMarkFontSize, LegendForeground);
                    double markX = rect.X + rect.Width - text.Width - 2;
                    // Right-aligns each label 2 px from the strip edge and raises it by two thirds
                    // of its height, so the text straddles its grid line.
                    double markY = innerWidth - (text.Height / 3)*2;
                    drawingContext.DrawText(text,
                                            new Point(Convert.ToInt32(markX),
                                                Convert.ToInt32(markY)));
                    innerWidth -= innerHeight;
                    // Each label's value rises by max / VerticalGridSteps. For example, with
                    // height 100, 4 steps and max 50, the raw values are 0, 12.5, 25 and 37.5;
                    // PrepareMark then turns 12.5 into 20.
                    index += (innerHeight / step);
                }
            }
        }

        #endregion


        #region Helper methods
        /// <summary>
        /// Any add, remove, replace or reset in the observed collection triggers a full re-render.
        /// </summary>
        void ProcessCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.InvalidateVisual();
        }

        /// <summary>
        /// Takes the largest positive value among the newest checkCount items and pads it by 10%,
        /// so 50 becomes about 55. If nothing is positive, or checkCount is 0 or less, it falls
        /// back to LegendMarkDivider * 10.
        /// </summary>
        private double GetLastMax(ObservableCollection<double> items, int checkCount)
        {
            double retVal = 0;
            for (int i = items.Count - 1, j = 0; i >= 0 && j < checkCount; j++, i--)
            {
                if (items[i] > retVal)
                {
                    retVal = items[i];
                }
            }
            if (retVal == 0)
            {
                return LegendMarkDivider * LEGEND_MARK_FONT_SIZE;
            }
            if (retVal > 0)
            {
                // The 10% factor is a float literal, so the padding is very slightly above a
                // tenth, for example 50 becomes about 55.0000000745.
                retVal += (retVal * 0.10f);
            }
            return retVal;
        }

        /// <summary>
        /// Converts a raw value to display scale by dividing by LegendMarkDivider. Values at or
        /// above 10 are rounded up to a coarse number, and smaller ones are rounded to 1 to 3
        /// decimals. A value of 0 or below yields 0, and a divider of 0 returns the value
        /// unchanged.
        /// </summary>
        private double PrepareMark(double mark)
        {
            double retVal = 0;
            if (mark > 0.0)
            {
                retVal = mark;
                if (LegendMarkDivider != 0)
                {
                    retVal = retVal / LegendMarkDivider;
                    if (retVal >= LEGEND_MARK_FONT_SIZE)
                    {
                        retVal = Math.Round(retVal, 0);
                        int count = 0;
                        // Counts divisions by 10 until the value is 1 or less, which roughly gives
                        // the digit count: 1234567 gives 7, 12 gives 2 and 100 gives 2.
                        for (double cv = retVal; cv > 1.0; cv /= LEGEND_MARK_FONT_SIZE)
                        {
                            count++;
                        }
                        if (count > 1)
                        {
                            // Rounds up to the next multiple of 10^(count/2, truncated). For
                            // example, 1234567 uses 10³, so 1234.567 becomes 1235 × 1000 =
                            // 1235000, and 12 uses 10¹, so 12 becomes 20; 10 has a count of 1 and
                            // stays 10.
                            int div = Convert.ToInt32(Math.Truncate(count / 2.0));
                            double fi = Math.Pow(LEGEND_MARK_FONT_SIZE, div);
                            retVal /= fi;
                            retVal = (Math.Truncate(retVal) + 1.0) * fi;
                        }
                    }
                    else
                    {
                        // Keeps more decimals as the value shrinks: 3.24 becomes 3.2, 0.456
                        // becomes 0.46 and 0.0456 becomes 0.046.
                        int rndCount = 1;
                        if (retVal < 0.9) rndCount += 1;
                        if (retVal < 0.09) rndCount += 1;
                        retVal = Math.Round(retVal, rndCount);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Formats a scale label. Values of 0 or at least 10 use Convert.ToString, values below 1
        /// (negatives included) get two decimals, and values from 1 up to 10 get one. All paths use
        /// the current culture's decimal separator.
        /// </summary>
        private string ConvertMarkToString(double mark)
        {
            string retVal = string.Empty;
            if (mark == 0.0 || mark >= LEGEND_MARK_FONT_SIZE)
            {
                retVal = Convert.ToString(mark);
            }
            else
                if (mark < 1.0)
                {
                    retVal = string.Format("{0:0.00}", mark);
                }
                else
                {
                    retVal = string.Format("{0:0.0}", mark);

                }
            return retVal;
        }

        /// <summary>
        /// Recursively bisects the horizontal gap between two neighbouring points, inserting
        /// rounded midpoints until adjacent X values differ by at most 1. For example, X 10 and 14
        /// gain 12, then 11 and 13.
        /// </summary>
        private void CheckAndInsertMissingPoint(List<Point> points, int start, int stop)
        {
            if (start == stop)
                return;
            Point startPoint = points[start];
            Point stopPoint = points[stop];
            if (Math.Abs(startPoint.X - stopPoint.X) > 1)
            {
                // Min plus half the absolute difference is the midpoint in each axis, whichever
                // point is left or higher. For X 10 and 13, 11.5 rounds to even, giving 12.
                double newX = Math.Min(startPoint.X, stopPoint.X) +
                    Math.Abs(points[start].X - points[stop].X) / 2;
                double newY = Math.Min(startPoint.Y, stopPoint.Y) +
                    Math.Abs(points[start].Y - points[stop].Y) / 2;
                points.Insert(start + 1, new Point(Convert.ToInt32(newX), Convert.ToInt32(newY)));
                // The insertion shifted the stop point one place right, so its index is advanced
                // before the right half recurses.
                stop++;
                CheckAndInsertMissingPoint(points, start, start + 1);
                CheckAndInsertMissingPoint(points, start + 1, stop);
            }
            return;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Passed as the fill brush for the graph area.
        /// </summary>
        public Brush BackgroundColor
        {
            get { return (Brush)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }

        public Color LineColor
        {
            get { return (Color)GetValue(LineColorProperty); }
            set { SetValue(LineColorProperty, value); }
        }

        /// <summary>
        /// Used only by the straight-line plot; the Bezier plot always uses a 1 px pen.
        /// </summary>
        public int LineThickness
        {
            get { return (int)GetValue(LineThicknessProperty); }
            set { SetValue(LineThicknessProperty, value); }
        }

        public Brush GridColor
        {
            get { return (Brush)GetValue(GridColorProperty); }
            set { SetValue(GridColorProperty, value); }
        }

        public bool ShowGrid
        {
            get { return (bool)GetValue(ShowGridProperty); }
            set { SetValue(ShowGridProperty, value); }
        }

        /// <summary>
        /// Sets the pixels per data point and also divides the plot width to get the visible point
        /// count. It decides the Bezier control-point layout, with values above 4 using flat
        /// tangents.
        /// </summary>
        public int ItemWidth
        {
            get { return (int)GetValue(ItemWidthProperty); }
            set { SetValue(ItemWidthProperty, value); }
        }

        /// <summary>
        /// Grid lines are drawn only when this is above 4.
        /// </summary>
        public int GridCellWidth
        {
            get { return (int)GetValue(GridCellWidthProperty); }
            set { SetValue(GridCellWidthProperty, value); }
        }

        /// <summary>
        /// Shared by the grid and the legend marks, so changing it moves both together.
        /// </summary>
        public int VerticalGridSteps
        {
            get { return (int)GetValue(VerticalGridStepsProperty); }
            set { SetValue(VerticalGridStepsProperty, value); }
        }

        public Brush BorderColor
        {
            get { return (Brush)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public int BorderThickness
        {
            get { return (int)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        public bool ShowLegend
        {
            get { return (bool)GetValue(ShowLegendProperty); }
            set { SetValue(ShowLegendProperty, value); }
        }

        public int LegendWidth
        {
            get { return (int)GetValue(LegendWidthProperty); }
            set { SetValue(LegendWidthProperty, value); }
        }

        public string LegendCaption
        {
            get { return (string)GetValue(LegendCaptionProperty); }
            set { SetValue(LegendCaptionProperty, value); }
        }

        public double LegendFontSize
        {
            get { return (double)GetValue(LegendFontSizeProperty); }
            set { SetValue(LegendFontSizeProperty, value); }
        }

        public Brush LegendForeground
        {
            get { return (Brush)GetValue(LegendForegroundProperty); }
            set { SetValue(LegendForegroundProperty, value); }
        }

        public string LegendTypeFaceName
        {
            get { return (string)GetValue(LegendTypeFaceNameProperty); }
            set { SetValue(LegendTypeFaceNameProperty, value); }
        }

        /// <summary>
        /// Raw values are divided by this before they appear as scale labels, and times 10 it gives
        /// the fallback maximum when no visible value is positive.
        /// </summary>
        public double LegendMarkDivider
        {
            get { return (double)GetValue(LegendMarkDividerProperty); }
            set { SetValue(LegendMarkDividerProperty, value); }
        }

        /// <summary>
        /// Font size of the scale labels only; the constant LEGEND_MARK_FONT_SIZE is used
        /// separately as a numeric base and is not affected by this property.
        /// </summary>
        public double LegendMarkFontSize
        {
            get { return (double)GetValue(LegendMarkFontSizeProperty); }
            set { SetValue(LegendMarkFontSizeProperty, value); }
        }

        public bool UseBezier
        {
            get { return (bool)GetValue(UseBezierProperty); }
            set { SetValue(UseBezierProperty, value); }
        }
        
        /// <summary>
        /// Takes effect only when UseBezier is true.
        /// </summary>
        public bool FillInBezier
        {
            get { return (bool)GetValue(FillInBezierProperty); }
            set { SetValue(FillInBezierProperty, value); }
        }

        

        /// <summary>
        /// The getter returns the same instance, and edits made to it redraw the control through
        /// the CollectionChanged hook.
        /// </summary>
        public ObservableCollection<double> DataPoints
        {
            get
            {
                return _dataPoints;
            }
            set
            {
                // Unhooks the old collection first, so it stops triggering redraws of this
                // control. Assigning the same instance again unhooks and then rehooks it, leaving
                // a single handler, because delegates compare by target and method.
                if (_dataPoints != null)
                {
                    _dataPoints.CollectionChanged -=
                    new NotifyCollectionChangedEventHandler(ProcessCollectionChanged);
                }
                _dataPoints = value;
                if (_dataPoints != null)
                {
                    _dataPoints.CollectionChanged +=
                    new NotifyCollectionChangedEventHandler(ProcessCollectionChanged);
                }
                // Redraws even when the new value is null, which clears the plot and the legend
                // marks.
                InvalidateVisual();
            }

        }
        #endregion
    }
}
