/*
 * Builds rows of visible children in ArrangeRows, which both measuring and layout call. OnMeasure
 * reports the widest row and the total height of the rows plus padding. LayoutChildren rebuilds
 * the rows for its own width and places each child at its measured size, shifted for centre or end
 * alignment.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Layouts
{
    /// <summary>
    /// Lays its children out left to right in rows, starting a new row when the next child does
    /// not fit in the width left. Each row is aligned on its own by HorizontalAlignment.
    /// </summary>
    public class FlowLayout : Layout<View>
    {
        public static readonly BindableProperty HorizontalSpacingProperty = BindableProperty.Create(nameof(HorizontalSpacing), typeof(double), typeof(FlowLayout), 0.0,
            propertyChanged: (bindable, oldValue, newValue) => ((FlowLayout)bindable).InvalidateLayout());

        public static readonly BindableProperty VerticalSpacingProperty = BindableProperty.Create(nameof(VerticalSpacing), typeof(double), typeof(FlowLayout), 0.0,
            propertyChanged: (bindable, oldValue, newValue) => ((FlowLayout)bindable).InvalidateLayout());

        public static readonly BindableProperty HorizontalAlignmentProperty = BindableProperty.Create(nameof(HorizontalAlignment), typeof(TextAlignment), typeof(FlowLayout), TextAlignment.Start,
            propertyChanged: (bindable, oldValue, newValue) => ((FlowLayout)bindable).InvalidateLayout());

        public double HorizontalSpacing
        {
            get => (double)GetValue(HorizontalSpacingProperty);
            set => SetValue(HorizontalSpacingProperty, value);
        }

        public double VerticalSpacing
        {
            get => (double)GetValue(VerticalSpacingProperty);
            set => SetValue(VerticalSpacingProperty, value);
        }

        public TextAlignment HorizontalAlignment
        {
            get => (TextAlignment)GetValue(HorizontalAlignmentProperty);
            set => SetValue(HorizontalAlignmentProperty, value);
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // Padding is taken off before the rows are built and added back afterwards. The height
            // constraint is not used, because children are measured with unlimited height.
            var rows = ArrangeRows(widthConstraint - Padding.HorizontalThickness);

            double width = 0;
            double height = 0;
            foreach (var row in rows)
            {
                width = Math.Max(width, row.Width);
                height += row.Height;
            }
            // Spacing goes only between rows: two rows of heights 20 and 30 with spacing 5 give
            // 55. With no rows the spacing adds 0, so an empty layout asks only for its padding.
            height += Math.Max(0, rows.Count - 1) * VerticalSpacing;

            var size = new Size(width + Padding.HorizontalThickness, height + Padding.VerticalThickness);
            return new SizeRequest(size, size);
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            double rowY = y;
            // Here width is already inside the padding, which matches the padded width OnMeasure
            // used.
            foreach (var row in ArrangeRows(width))
            {
                double rowX = x;
                if (HorizontalAlignment == TextAlignment.Center)
                {
                    // With a width of 300 and a row 200 wide, the offset is 50 when centred and
                    // 100 at the end. A row wider than the layout gives a negative offset.
                    rowX += (width - row.Width) / 2;
                }
                else if (HorizontalAlignment == TextAlignment.End)
                {
                    rowX += width - row.Width;
                }

                for (int i = 0; i < row.Views.Count; i++)
                {
                    Size size = row.Sizes[i];
                    // The measured size includes margins; LayoutChildIntoBoundingRegion takes them
                    // off again and places the child from the top of the row.
                    LayoutChildIntoBoundingRegion(row.Views[i], new Rectangle(rowX, rowY, size.Width, size.Height));
                    rowX += size.Width + HorizontalSpacing;
                }

                // Spacing is added after every row, including the last, where it goes unused.
                rowY += row.Height + VerticalSpacing;
            }
        }

        /// <summary>
        /// Splits the visible children into rows no wider than maxWidth; a child wider than
        /// maxWidth gets a row of its own.
        /// </summary>
        private List<Row> ArrangeRows(double maxWidth)
        {
            var rows = new List<Row>();
            Row row = null;

            foreach (View child in Children)
            {
                if (!child.IsVisible)
                {
                    continue;
                }

                // Measuring against maxWidth lets a child size itself to the row width, and
                // counting margins keeps them inside the gaps.
                Size size = child.Measure(maxWidth, double.PositiveInfinity, MeasureFlags.IncludeMargins).Request;

                // A row starts for the first child, or when the next child does not fit. With
                // maxWidth 100, spacing 10 and a row 60 wide, a child of 40 needs 110 and moves
                // down, while a child of 30 fills the row exactly.
                if (row == null || row.Width + HorizontalSpacing + size.Width > maxWidth)
                {
                    row = new Row();
                    rows.Add(row);
                }
                else
                {
                    // Spacing goes between children in a row, never before the first.
                    row.Width += HorizontalSpacing;
                }

                row.Views.Add(child);
                row.Sizes.Add(size);
                row.Width += size.Width;
                row.Height = Math.Max(row.Height, size.Height);
            }

            return rows;
        }

        private class Row
        {
            /// <summary>
            /// Views and Sizes run in parallel: index i in each list describes the same child.
            /// </summary>
            public readonly List<View> Views = new List<View>();
            public readonly List<Size> Sizes = new List<Size>();
            public double Width;
            public double Height;
        }
    }
}
