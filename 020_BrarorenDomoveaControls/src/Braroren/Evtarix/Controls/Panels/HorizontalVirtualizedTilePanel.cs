/*
 * Lays out an ItemsControl's items as horizontal pages, each one viewport wide, and scrolls
 * between them by shifting a render transform rather than moving children. Every layout number
 * (columns and rows per page, centering gaps, page count, extent) is recomputed by
 * RefreshAllComputedFields from the viewport size, item size, page separation and viewing mode,
 * and measure, arrange, visible-range and offset code all read it. MeasureOverride asks
 * GetVisibleRange which item indexes to realize, creates or reuses their containers through the
 * item container generator, drops the rest, then updates the scroll info, and ArrangeOverride
 * places each realized child by its item index. Offset setters clamp the value, move the transform
 * and invalidate measure so realization follows the new page. Nothing is computed until the panel
 * has loaded and found its owner ItemsControl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Braroren.Evtarix.Controls.ListBoxes;

namespace Braroren.Evtarix.Controls.Panels
{
    /// <summary>
    /// Serves as its own IScrollInfo, so a ScrollViewer owner reads extent, viewport and offsets
    /// from the fields below and drives scrolling through the Line, Page and Set methods.
    /// </summary>
    public class HorizontalVirtualizedTilePanel : VirtualizingPanel, IScrollInfo
    {
        /// <summary>
        /// Installs the translate transform that all scrolling acts on and defers the first layout
        /// computation to the Loaded event.
        /// </summary>
        public HorizontalVirtualizedTilePanel()
        {
            m_ScrollTransform = new System.Windows.Media.TranslateTransform();
            RenderTransform = m_ScrollTransform;

            Loaded += OnLoaded;
        }

        /// <summary>
        /// Read by GetVisibleRange outside List mode or when a page holds one item: while true, the
        /// page after the current one is realized too, unless the offset sits exactly on a page
        /// start.
        /// </summary>
        public bool IsScrolling { get; set; }

        /// <summary>
        /// Gets the height of an item.
        /// </summary>
        /// <value>The height of the item.</value>
        public double ItemHeight
        {
            // Used as the tile height except in Floor mode, where GetItemHeight substitutes the
            // full page container height.
            get { return (double)GetValue(ItemHeightProperty); }
            set { SetValue(ItemHeightProperty, value); }
        }

        /// <summary>
        /// Gets the width of an item.
        /// </summary>
        /// <value>The width of the item.</value>
        public double ItemWidth
        {
            get { return (double)GetValue(ItemWidthProperty); }
            set { SetValue(ItemWidthProperty, value); }
        }

        /// <summary>
        /// List tiles the page with columns and rows; any other mode keeps one row per page, and
        /// Floor also makes each item fill the whole page container.
        /// </summary>
        public ViewingMode ViewingMode
        {
            get { return (ViewingMode)GetValue(ViewingModeProperty); }
            set { SetValue(ViewingModeProperty, value); }
        }

        /// <summary>
        /// Margin kept on both sides of each page: it is taken twice from the viewport width to get
        /// the page container width, and added once before the first column of each page.
        /// </summary>
        public double PageSeparationDistance
        {
            get { return (double)GetValue(PageSeparationDistanceProperty); }
            set { SetValue(PageSeparationDistanceProperty, value); }
        }

        /// <summary>
        /// Defaults to 0; like the item size properties, any change recomputes the layout fields
        /// and invalidates measure through OnItemSizeChanged.
        /// </summary>
        public static readonly DependencyProperty PageSeparationDistanceProperty =
            DependencyProperty.RegisterAttached("PageSeparationDistance", typeof(double), typeof(HorizontalVirtualizedTilePanel), new PropertyMetadata(0.0, OnItemSizeChanged));
        /// <summary>
        /// Both item size properties default to 100 device-independent units.
        /// </summary>
        public static readonly DependencyProperty ItemWidthProperty =
            DependencyProperty.RegisterAttached("ItemWidth", typeof(double), typeof(HorizontalVirtualizedTilePanel), new PropertyMetadata(100.0, OnItemSizeChanged));

        public static readonly DependencyProperty ItemHeightProperty =
            DependencyProperty.RegisterAttached("ItemHeight", typeof(double), typeof(HorizontalVirtualizedTilePanel), new PropertyMetadata(100.0, OnItemSizeChanged));

        /// <summary>
        /// Tiles one page holds; both factors come from RefreshAllComputedFields and are 0 before
        /// the panel has loaded. Example: 4 columns by 2 rows gives 8.
        /// </summary>
        public int ItemsByPage
        {
            get
            {
                return m_ChildrenPerCol * m_ChildColumsByPage;
            }
        }

        /// <summary>
        /// Ceiling of the item count over ItemsByPage as of the last refresh, e.g. 17 items at 8
        /// per page gives 3.
        /// </summary>
        public int PageCount
        {
            get
            {
                return m_PageCount;
            }
        }

        /// <summary>
        /// Recomputes every derived layout field in dependency order: the page container size
        /// first, since GetItemWidth and GetItemHeight return it in Floor mode, then columns and
        /// rows, then the sizes, gaps and page count built on them, and last the extent. The
        /// container width is the viewport width less the separation on both sides, taken as an
        /// absolute value, so a separation wider than half the viewport still gives a non-negative
        /// width.
        /// </summary>
        public void RefreshAllComputedFields()
        {
            if (!IsLoaded)
                return;    //das Update erst wenn die Items auch wirklich gerendert werden können, sonst gibt es Fehlermeldngen und Abstürtze

            // Determine the visible page container size
            m_PageContainerWidth = Math.Abs(m_ViewportSize.Width - (2 * PageSeparationDistance));
            m_PageContainerHeight = m_ViewportSize.Height;

            // Find the number of children that fit into one row
            m_ChildrenPerCol = CalculateChildrenPerColumn();
            m_ChildColumsByPage = CalculateColumnsByPage();

            // Calculate the actual width/height that will be required for all items in a "page"
            m_RequiredChildWidth = GetItemWidth() * m_ChildColumsByPage;
            m_RequiredChildHeight = GetItemHeight() * m_ChildrenPerCol;

            // Size every realized child is measured with in MeasureOverride.
            m_ChildSize = new Size(GetItemWidth(), GetItemHeight());

            // Spreads the unused page width evenly into cols + 1 gaps, one before each column and
            // one after the last. Example: container 500, item width 100 and 4 columns leave 100,
            // giving gaps of 20; the gap is negative when the tiles are wider than the container.
            m_HorizontalCenteringSpaceAdjustment = (m_PageContainerWidth - m_RequiredChildWidth) / (m_ChildColumsByPage + 1);
            // Same split vertically: height 300 with item height 100 fits floor(300 / 105) = 2
            // rows, leaving 100 for 3 gaps of about 33.3.
            m_VerticalCenteringSpaceAdjustment = (m_PageContainerHeight - m_RequiredChildHeight) / (m_ChildrenPerCol + 1);

            // Find the owner ItemsControl if we haven't already
            if (m_OwnerItemsControl == null)
                m_OwnerItemsControl = ItemsControl.GetItemsOwner(this);

            // Needs the owner for its item count and ItemsByPage from the column and row counts
            // set above.
            m_PageCount = (int)Math.Ceiling(m_OwnerItemsControl.Items.Count / (double)ItemsByPage);

            // Each page adds exactly one viewport width of scroll extent, so PageLeft and
            // PageRight move one page; a negative result is raised to 0.
            m_HorizontalExtentAddition = m_PageCount * m_ViewportSize.Width;
            if (m_HorizontalExtentAddition < 0) m_HorizontalExtentAddition = 0;
        }

        /// <summary>
        /// Scrolls to the start of the page holding the index before the base implementation runs.
        /// </summary>
        protected override void BringIndexIntoView(int index)
        {
            SetHorizontalOffset(GetHorizontalOffsetForFirstVisibleIndex(index));

            base.BringIndexIntoView(index);
        }

        /// <summary>
        /// In Floor mode each item takes the whole page container height, otherwise the ItemHeight
        /// property.
        /// </summary>
        private double GetItemHeight()
        {
            if (ViewingMode == Evtarix.Controls.ListBoxes.ViewingMode.Floor)
                return m_PageContainerHeight;
            else
                return ItemHeight;
        }

        /// <summary>
        /// Width counterpart of GetItemHeight; since a Floor item is as wide as the container,
        /// CalculateColumnsByPage then yields one column.
        /// </summary>
        private double GetItemWidth()
        {
            if (ViewingMode == Evtarix.Controls.ListBoxes.ViewingMode.Floor)
                return m_PageContainerWidth;
            else
                return ItemWidth;
        }

        /// <summary>
        /// Returns the offset where the page holding the index starts, so it must run after the
        /// panel has loaded, when the divisors are no longer 0. The two integer divisions equal
        /// index / ItemsByPage, and in the multi-column branch the tile widths plus gaps add back
        /// up to the container width, so both branches give (container width + 2 * separation) *
        /// page. Example: viewport 540, separation 20, 8 per page: index 9 is on page 1 at offset
        /// 540.
        /// </summary>
        public double GetHorizontalOffsetForFirstVisibleIndex(int index)
        {
            int row = index / m_ChildrenPerCol;
            int pageNumber = row / m_ChildColumsByPage;
            double idealOffset;

            if (m_ChildColumsByPage > 1)
                idealOffset = (((m_ChildColumsByPage * GetItemWidth()) + (2 * PageSeparationDistance) + (m_HorizontalCenteringSpaceAdjustment * (m_ChildColumsByPage + 1))) * pageNumber);
            else
                idealOffset = ((m_PageContainerWidth + (2 * PageSeparationDistance)) * pageNumber);

            return idealOffset;
        }

        /// <summary>
        /// Recomputes the layout fields before the base clears the children.
        /// </summary>
        protected override void OnClearChildren()
        {
            RefreshAllComputedFields();
            base.OnClearChildren();
        }

        /// <summary>
        /// Realizes only the items GetVisibleRange returns, measures each at the fixed child size
        /// and removes every other container. The size it reports is the available size with
        /// infinite sides replaced by 0, and that same size becomes the viewport.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            Size panelsize = new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width,
                double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
            if (this.IsLoaded)
            {
                RefreshAllComputedFields();
                int firstVisibleItemIndex;
                int lastVisibleItemIndex;

                // Get the range of children that are visible
                GetVisibleRange(out firstVisibleItemIndex, out lastVisibleItemIndex);

                IItemContainerGenerator generator = ItemContainerGenerator;
                GeneratorPosition startPos = generator.GeneratorPositionFromIndex(firstVisibleItemIndex);

                // A zero offset means the first visible item already has a container at child
                // Index; a non-zero offset places it after that realized child, so new containers
                // go one slot further on.
                int childIndex = (startPos.Offset == 0) ? startPos.Index : startPos.Index + 1;
                // In List mode, inserting, preparing and measuring each child are run through the
                // dispatcher at Send priority, which executes them at once, so the children join
                // the panel during this measure pass.
                if (ViewingMode == ViewingMode.List)
                {
                    _itemsToDisplay.Clear();
                    // With allowStartAtRealizedItem true, GenerateNext also returns containers
                    // that already exist, with newlyRealized false; those are only measured again.
                    using (generator.StartAt(startPos, GeneratorDirection.Forward, true))
                    {
                        for (int i = firstVisibleItemIndex; i <= lastVisibleItemIndex; ++i, ++childIndex)
                        {
                            bool newlyRealized;

                            // Get or create the child
                            int index = childIndex;
                            var child = generator.GenerateNext(out newlyRealized) as UIElement;
                            // The delegate reads the per-iteration copy index rather than
                            // childIndex, which the loop header keeps advancing.
                            Dispatcher.Invoke(new Action(() =>
                            {
                                if (child != null)
                                {
                                    if (newlyRealized)
                                    {
                                        // Figure out if we need to insert the child at the end or somewhere in the middle
                                        if (index >= Children.Count)
                                        {
                                            AddInternalChild(child);
                                        }
                                        else
                                        {
                                            InsertInternalChild(index, child);
                                        }
                                        generator.PrepareItemContainer(child);
                                    }

                                    child.Measure(m_ChildSize);
                                }
                            }), System.Windows.Threading.DispatcherPriority.Send);
                        }
                    }
                }
                else
                {
                    // Same generation loop as List mode, run directly on this pass without the
                    // dispatcher.
                    using (generator.StartAt(startPos, GeneratorDirection.Forward, true))
                    {
                        for (int i = firstVisibleItemIndex; i <= lastVisibleItemIndex; ++i, ++childIndex)
                        {
                            bool newlyRealized;
                            // Get or create the child
                            var child = generator.GenerateNext(out newlyRealized) as UIElement;

                            if (child != null)
                            {
                                // Only fresh containers are inserted and prepared; inserting at
                                // childIndex keeps Children in the same order as the items.
                                if (newlyRealized)
                                {
                                    // Figure out if we need to insert the child at the end or somewhere in the middle
                                    if (childIndex >= this.Children.Count)
                                    {
                                        AddInternalChild(child);
                                    }
                                    else
                                    {
                                        InsertInternalChild(childIndex, child);
                                    }
                                    generator.PrepareItemContainer(child);
                                }

                                child.Measure(m_ChildSize);
                            }
                        }
                    }
                }
                // Runs after generation so containers outside the new range, such as those of a
                // page scrolled away, are handed back to the generator.
                CleanUpItems(firstVisibleItemIndex, lastVisibleItemIndex);
            }
            // Runs even before loading, so the viewport size is already stored when
            // RefreshAllComputedFields can first do its work.
            UpdateScrollInfo(panelsize);
            return panelsize;
        }

        /// <summary>
        /// Maps each child back to its item index through the generator, because child n is not
        /// item n once items before it are not realized, and lets ArrangeChild place it; the final
        /// size is returned unchanged.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            IItemContainerGenerator generator = ItemContainerGenerator;

            // Position the visible children
            for (int n = Children.Count - 1; n >= 0; --n)
            {
                UIElement child = Children[n];
                int itemIndex = generator.IndexFromGeneratorPosition(new GeneratorPosition(n, 0));

                ArrangeChild(itemIndex, child);
            }
            return finalSize;
        }

        /// <summary>
        /// Cleans up stale items that are outside of the desired index range.
        /// </summary>
        /// <param name="minDesiredGenerated">The first desired index.</param>
        /// <param name="maxDesiredGenerated">The last desired index.</param>
        private void CleanUpItems(int minDesiredGenerated, int maxDesiredGenerated)
        {
            var children = InternalChildren;
            IItemContainerGenerator generator = ItemContainerGenerator;

            // Walks backwards so removing child i leaves the positions of the children still to be
            // visited unchanged.
            for (int i = children.Count - 1; i >= 0; --i)
            {
                GeneratorPosition childGeneratorPos = new GeneratorPosition(i, 0);
                int itemIndex = generator.IndexFromGeneratorPosition(childGeneratorPos);

                if (itemIndex < minDesiredGenerated || itemIndex > maxDesiredGenerated)
                {
                    // Removes the container from the generator and then the child from the panel,
                    // keeping both in step.
                    generator.Remove(childGeneratorPos, 1);
                    RemoveInternalChildRange(i, 1);
                }
            }
        }

        /// <summary>
        /// Keeps realized children in step with the item collection, then for every action
        /// recomputes the layout and schedules a new measure.
        /// </summary>
        protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args)
        {
            base.OnItemsChanged(sender, args);

            switch (args.Action)
            {
                // For removals, replacements and moves the affected containers are dropped at the
                // reported child position; the next measure regenerates whatever is visible.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    RemoveInternalChildRange(args.Position.Index, args.ItemUICount);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    _itemsToDisplay.Clear();
                    break;
                // An addition passes the current viewport, so UpdateScrollInfo changes no offset
                // and only recomputes the extent.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    UpdateScrollInfo(m_ViewportSize);
                    break;
            }

            RefreshAllComputedFields();
            InvalidateMeasure();
        }

        /// <summary>
        /// Returns the inclusive range of item indexes to realize for the current horizontal
        /// offset, widened while a page boundary is crossed and clamped to the items that exist.
        /// </summary>
        private void GetVisibleRange(out int firstVisibleItemIndex, out int lastVisibleItemIndex)
        {
            if (!this.IsLoaded)
            {
                firstVisibleItemIndex = 0;
                lastVisibleItemIndex = 0;
                return;
            }

            int pageNumber;
            // Page under the left edge, counted in panel widths, e.g. offset 700 with width 540
            // gives page 1.
            pageNumber = (int)Math.Floor(m_ScrollOffset.X / ActualWidth);

            // Multi-item List pages compare the offset with the page start counted in container
            // widths. Example with 8 per page on page 1: past the start gives 7 to 21, one item
            // before the page through the next page; exactly on it gives 8 to 15; before it gives
            // 8 to 22.
            if (ViewingMode == Evtarix.Controls.ListBoxes.ViewingMode.List && ItemsByPage > 1)
            {
                if (m_ScrollOffset.X < (pageNumber * m_PageContainerWidth))
                {
                    firstVisibleItemIndex = (ItemsByPage * pageNumber);
                    lastVisibleItemIndex = firstVisibleItemIndex + ((ItemsByPage - 1) * 2);
                }
                else if (m_ScrollOffset.X > (pageNumber * m_PageContainerWidth))
                {
                    // On page 0 the range starts at item 0 instead of -1.
                    if (pageNumber > 0)
                    {
                        firstVisibleItemIndex = (ItemsByPage * pageNumber) - 1;
                        lastVisibleItemIndex = firstVisibleItemIndex + ((ItemsByPage - 1) * 2);
                    }
                    else
                    {
                        firstVisibleItemIndex = 0;
                        lastVisibleItemIndex = firstVisibleItemIndex + ((ItemsByPage - 1) * 2);
                    }
                }
                else
                {
                    firstVisibleItemIndex = (ItemsByPage * pageNumber);
                    lastVisibleItemIndex = firstVisibleItemIndex + ((ItemsByPage - 1));
                }
            }
            else
            {
                // Here the page number serves directly as the item index: one item when idle, and
                // while IsScrolling also the next one unless the offset is exactly on the page
                // start.
                if (IsScrolling == false)
                {
                    firstVisibleItemIndex = pageNumber;
                    lastVisibleItemIndex = pageNumber;
                }
                else
                {
                    if (m_ScrollOffset.X < (pageNumber * m_PageContainerWidth))
                    {
                        firstVisibleItemIndex = (pageNumber);
                        lastVisibleItemIndex = firstVisibleItemIndex + 1;
                    }
                    else if (m_ScrollOffset.X > (pageNumber * m_PageContainerWidth))
                    {
                        if (pageNumber > 0)
                        {
                            firstVisibleItemIndex = (pageNumber);
                            lastVisibleItemIndex = firstVisibleItemIndex + 1;
                        }
                        else
                        {
                            firstVisibleItemIndex = 0;
                            lastVisibleItemIndex = firstVisibleItemIndex + 1;
                        }
                    }
                    else
                    {
                        firstVisibleItemIndex = (pageNumber);
                        lastVisibleItemIndex = pageNumber;
                    }
                }
            }

            // Make sure we have a valid lastVisibleItemIndex
            var itemCount = m_OwnerItemsControl.HasItems ? m_OwnerItemsControl.Items.Count : 0;

            // Clamps to the items present. Example: with 5 items a range of 7 to 21 becomes 4 to
            // 4; with no items the last index falls to -1 and both are set to 0.
            if (lastVisibleItemIndex >= itemCount)
                lastVisibleItemIndex = itemCount - 1;

            if ((firstVisibleItemIndex < 0) || (lastVisibleItemIndex < 0))
                firstVisibleItemIndex = lastVisibleItemIndex = 0;

            if (firstVisibleItemIndex > lastVisibleItemIndex)
                firstVisibleItemIndex = lastVisibleItemIndex;
        }

        /// <summary>
        /// Places one child: one viewport width per page, then its column and row inside the page
        /// with the centering gaps. Example: 4 columns, 2 rows, viewport 540, separation 20, item
        /// 100, gaps 20 and 33.3: item 13 is page 1, row 1, column 1, so x = 20 + 540 + 40 + 100 =
        /// 700 and y = 66.7 + 100 = 166.7.
        /// </summary>
        private void ArrangeChild(int itemIndex, UIElement child)
        {
            double x = 0;
            double y = 0;

            int row;
            int col;

            // With one tile per page the column is the item index and the row 0; the single-column
            // x step below then adds only one gap.
            if (m_ChildColumsByPage == 1 && m_ChildrenPerCol == 1)
            {
                // horizontal
                col = itemIndex;
                row = 0;
            }
            else
            {
                // Items fill a page row by row: consecutive indexes walk across columns, and rows
                // wrap every ItemsByPage items.
                row = (itemIndex / m_ChildColumsByPage) % m_ChildrenPerCol;
                col = (itemIndex % m_ChildColumsByPage);
            }
            int pageNumber = itemIndex / (m_ChildrenPerCol * m_ChildColumsByPage);

            x += PageSeparationDistance;

            if (pageNumber > 0)
            {
                x += m_ViewportSize.Width * pageNumber;
            }

            if (m_ChildColumsByPage > 1)
                x += (m_HorizontalCenteringSpaceAdjustment * (col + 1)) + (col * GetItemWidth());
            else
                x += m_HorizontalCenteringSpaceAdjustment;

            y += (m_VerticalCenteringSpaceAdjustment * (row + 1)) + (row * GetItemHeight());
            var width = GetItemWidth();
            var height = GetItemHeight();

            child.Arrange(new Rect(
                x,
                y,
                width,
                height));
        }

        /// <summary>
        /// Columns that fit on a page, each needing its width plus 7 units, at least one; an
        /// infinite viewport width puts every item on one page. Example: container 500, width 100
        /// gives floor(500 / 107) = 4.
        /// </summary>
        public int CalculateColumnsByPage()
        {
            int count = Equals(m_ViewportSize.Width, double.PositiveInfinity) ? m_OwnerItemsControl.Items.Count : Math.Max(1, (int)Math.Floor(m_PageContainerWidth / (GetItemWidth() + (MinimumHorizontalSeparation))));
            if (count > 1 && m_PageContainerWidth < (GetItemWidth() + (MinimumHorizontalSeparation)) * count)
                count--;
            return count;
        }

        /// <summary>
        /// Counts rows in any viewing mode, each needing its height plus 5 units of the page
        /// container height; at least one, or every item for an infinite height.
        /// </summary>
        public int CalculateRowsByPage()
        {
            int count = Equals(m_ViewportSize.Height, double.PositiveInfinity) ? m_OwnerItemsControl.Items.Count : Math.Max(1, (int)Math.Floor(m_PageContainerHeight / (GetItemHeight() + (MinimumVerticalSeparation))));
            return count;
        }

        /// <summary>
        /// Returns 1 outside List mode and when the viewport height is infinite; otherwise the
        /// number of tiles of width plus 7 units that fit across the page container, at least one.
        /// </summary>
        public int CalculateChildrenPerRow()
        {
            if (ViewingMode != Evtarix.Controls.ListBoxes.ViewingMode.List)
                return 1;

            int count = Equals(m_ViewportSize.Height, double.PositiveInfinity) ? 1 : Math.Max(1, (int)(m_PageContainerWidth / (GetItemWidth() + (MinimumHorizontalSeparation))));
            if (count > 1 && m_PageContainerWidth < (GetItemWidth() + (MinimumHorizontalSeparation)) * count)
                count--;
            return count;
        }

        /// <summary>
        /// Rows per page: 1 outside List mode, every item for an infinite viewport height, else
        /// floor(height / (item height + 5)) with a minimum of one.
        /// </summary>
        public int CalculateChildrenPerColumn()
        {
            if (ViewingMode != Evtarix.Controls.ListBoxes.ViewingMode.List)
                return 1;

            int count = Equals(m_ViewportSize.Height, double.PositiveInfinity) ? m_OwnerItemsControl.Items.Count : Math.Max(1, (int)Math.Floor(m_ViewportSize.Height / (GetItemHeight() + (MinimumVerticalSeparation))));
            return count;
        }

        #region IScrollInfo members

        /// <summary>
        /// A changed size returns both offsets to 0 when a ScrollViewer owns the panel; the extent
        /// is refreshed either way.
        /// </summary>
        public void UpdateScrollInfo(Size availableSize)
        {
            if (availableSize != m_ViewportSize)
            {
                m_ViewportSize = availableSize;

                if (ScrollOwner != null)
                {
                    SetVerticalOffset(0);
                    SetHorizontalOffset(0);
                }
            }

            UpdateExtent();
        }

        /// <summary>
        /// Recomputes all fields and sets the extent to PageCount viewport widths; returns true and
        /// tells the ScrollViewer only when the extent changed.
        /// </summary>
        public bool UpdateExtent()
        {
            RefreshAllComputedFields();

            // An extent height of 0 makes SetVerticalOffset hold every vertical offset at 0.
            Size extent = new Size(m_HorizontalExtentAddition, 0);

            if (extent != m_ExtentSize)
            {
                m_ExtentSize = extent;

                if (ScrollOwner != null)
                    ScrollOwner.InvalidateScrollInfo();

                return true;
            }

            return false;
        }

        public ScrollViewer ScrollOwner { get; set; }

        public bool CanHorizontallyScroll { get; set; }

        public bool CanVerticallyScroll { get; set; }

        public double HorizontalOffset
        {
            get { return m_ScrollOffset.X; }
        }

        public double VerticalOffset
        {
            get { return m_ScrollOffset.Y; }
        }

        public double ExtentHeight
        {
            get { return m_ExtentSize.Height; }
        }

        public double ExtentWidth
        {
            get { return m_ExtentSize.Width; }
        }

        public double ViewportHeight
        {
            get { return m_ViewportSize.Height; }
        }

        public double ViewportWidth
        {
            get { return m_ViewportSize.Width; }
        }

        /// <summary>
        /// Vertical moves all go through SetVerticalOffset, which keeps the offset at 0 while the
        /// extent height is 0.
        /// </summary>
        public void LineUp()
        {
            SetVerticalOffset(VerticalOffset - 10);
        }

        /// <summary>
        /// Arrow steps move 10 units; SetHorizontalOffset keeps the result inside the extent.
        /// </summary>
        public void LineLeft()
        {
            SetHorizontalOffset(HorizontalOffset - 10);
        }

        public void LineRight()
        {
            SetHorizontalOffset(HorizontalOffset + 10);
        }

        public void LineDown()
        {
            SetVerticalOffset(VerticalOffset + 10);
        }

        public void PageUp()
        {
            SetVerticalOffset(VerticalOffset - m_ViewportSize.Height);
        }

        public void PageDown()
        {
            SetVerticalOffset(VerticalOffset + m_ViewportSize.Height);
        }

        /// <summary>
        /// One viewport width is exactly one page of extent, so this moves a whole page.
        /// </summary>
        public void PageLeft()
        {
            SetHorizontalOffset(HorizontalOffset - m_ViewportSize.Width);
        }

        public void PageRight()
        {
            SetHorizontalOffset(HorizontalOffset + m_ViewportSize.Width);
        }

        /// <summary>
        /// Wheel steps move vertically by the item height, which the zero extent height clamps back
        /// to 0.
        /// </summary>
        public void MouseWheelUp()
        {
            SetVerticalOffset(VerticalOffset - GetItemHeight());
        }

        public void MouseWheelDown()
        {
            SetVerticalOffset(VerticalOffset + GetItemHeight());
        }

        public void MouseWheelLeft()
        {
            throw new InvalidOperationException();
        }

        public void MouseWheelRight()
        {
            throw new InvalidOperationException();
        }


        public Rect MakeVisible(System.Windows.Media.Visual visual, Rect rectangle)
        {
            return new Rect();
        }

        /// <summary>
        /// Clamps the offset into 0 to extent width minus viewport width, forcing 0 when the
        /// viewport covers the whole extent, then notifies the owner, shifts the transform left and
        /// invalidates measure so GetVisibleRange realizes the items at the new position. Example:
        /// 3 pages at width 540 give extent 1620, so 1500 becomes 1080.
        /// </summary>
        public void SetHorizontalOffset(double offset)
        {
            if (offset < 0d || m_ViewportSize.Width >= m_ExtentSize.Width)
            {
                offset = 0d;
            }
            else if ((offset + m_ViewportSize.Width) >= m_ExtentSize.Width)
            {
                offset = m_ExtentSize.Width - m_ViewportSize.Width;
            }

            m_ScrollOffset.X = offset;

            if (ScrollOwner != null)
                ScrollOwner.InvalidateScrollInfo();

            m_ScrollTransform.X = -offset;

            // Force us to realign our children
            InvalidateMeasure();
        }

        /// <summary>
        /// Vertical counterpart of SetHorizontalOffset; with an extent height of 0 and a viewport
        /// height that cannot be negative, the first test always holds and the offset ends at 0.
        /// </summary>
        public void SetVerticalOffset(double offset)
        {
            if (offset < 0d || m_ViewportSize.Height >= m_ExtentSize.Height)
            {
                offset = 0d;
            }
            else if ((offset + m_ViewportSize.Height) >= m_ExtentSize.Height)
            {
                offset = m_ExtentSize.Height - m_ViewportSize.Height;
            }

            m_ScrollOffset.Y = offset;

            if (ScrollOwner != null)
                ScrollOwner.InvalidateScrollInfo();

            m_ScrollTransform.Y = -offset;

            // Force us to realign our children
            InvalidateMeasure();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// A new render size changes what RefreshAllComputedFields derives, so the fields are
        /// recomputed and measure is invalidated.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            RefreshAllComputedFields();
            InvalidateMeasure();
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Runs once: it resolves the owner, unsubscribes itself, fills the fields
        /// RefreshAllComputedFields skipped before loading and requests the first measure that
        /// realizes items.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Find the owner ItemsControl if we haven't already
            if (m_OwnerItemsControl == null)
                m_OwnerItemsControl = ItemsControl.GetItemsOwner(this);

            Loaded -= OnLoaded;
            RefreshAllComputedFields();
            InvalidateMeasure();
        }

        #endregion

        #region Change Events

        /// <summary>
        /// Re-derives columns, rows and item sizes for the new mode and schedules a new measure.
        /// </summary>
        private static void OnViewingModeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as HorizontalVirtualizedTilePanel;
            if (panel != null)
            {
                panel.RefreshAllComputedFields();
                panel.InvalidateMeasure();
            }
        }

        /// <summary>
        /// Shared by ItemWidth, ItemHeight and PageSeparationDistance.
        /// </summary>
        private static void OnItemSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as HorizontalVirtualizedTilePanel;
            if (panel != null)
            {
                panel.RefreshAllComputedFields();
                panel.InvalidateMeasure();
            }
        }

        #endregion

        #region ViewingMode

        /// <summary>
        /// Defaults to List; any change recomputes the layout through OnViewingModeChangedCallback.
        /// </summary>
        public static readonly DependencyProperty ViewingModeProperty =
            DependencyProperty.Register("ViewingMode", typeof(ViewingMode), typeof(HorizontalVirtualizedTilePanel),
                                        new UIPropertyMetadata(ViewingMode.List,
                                            OnViewingModeChangedCallback));

        #endregion

        #region Fields

        private System.Collections.Generic.List<GeneratedItem> _itemsToDisplay = new System.Collections.Generic.List<GeneratedItem>();
        /// <summary>
        /// Minimum gaps counted per tile when deciding how many columns and rows fit; the gaps
        /// actually drawn come from the centering adjustments.
        /// </summary>
        private const double MinimumHorizontalSeparation = 7.0;
        private const double MinimumVerticalSeparation = 5.0;

        /// <summary>
        /// Its X is the negative horizontal offset; it moves the whole panel instead of
        /// re-arranging the children.
        /// </summary>
        private readonly System.Windows.Media.TranslateTransform m_ScrollTransform;
        private System.Windows.Point m_ScrollOffset;
        /// <summary>
        /// Width is PageCount viewport widths and height stays 0; set only by UpdateExtent.
        /// </summary>
        private Size m_ExtentSize = new Size(0, 0);
        /// <summary>
        /// Set only by UpdateScrollInfo, from the measure size with infinite sides replaced by 0.
        /// </summary>
        private Size m_ViewportSize = new Size(0, 0);
        private Size m_ChildSize = new Size(0, 0);
        /// <summary>
        /// Resolved lazily on Loaded or on the first refresh; supplies the item count.
        /// </summary>
        private ItemsControl m_OwnerItemsControl;

        private double m_PageContainerWidth;
        private double m_PageContainerHeight;
        private double m_RequiredChildWidth;
        private double m_RequiredChildHeight;

        /// <summary>
        /// Columns and rows per page; both 0 until the first refresh after loading.
        /// </summary>
        private int m_ChildColumsByPage;
        private int m_ChildrenPerCol;
        private int m_PageCount;
        private double m_HorizontalExtentAddition;
        private double m_VerticalCenteringSpaceAdjustment;
        private double m_HorizontalCenteringSpaceAdjustment;

        #endregion
    }
}
