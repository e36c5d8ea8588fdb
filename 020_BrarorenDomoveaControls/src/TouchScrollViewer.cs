using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Braroren.Domovea.Controls
{
  /// <summary>
  /// ScrollViewer that follows a drag along TouchDirection and, on release, animates a page forward
  /// or back in the drag direction.
  /// </summary>
  public class TouchScrollViewer : ScrollViewer
    {
        #region DP Declarations
        // Using a DependencyProperty as the backing store for TouchDirection.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TouchDirectionProperty =
            DependencyProperty.Register("TouchDirection", typeof(Orientation), typeof(TouchScrollViewer), new UIPropertyMetadata(Orientation.Horizontal));



        // Using a DependencyProperty as the backing store for HorizontalScrollViewerOffset.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty HorizontalScrollViewerOffsetProperty =
            DependencyProperty.Register("HorizontalScrollViewerOffset", typeof(double), typeof(TouchScrollViewer), new UIPropertyMetadata(OnHorizontalScrollViewerOffsetChanged));

        // Using a DependencyProperty as the backing store for VerticalScrollViewerOffset.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty VerticalScrollViewerOffsetProperty =
            DependencyProperty.Register("VerticalScrollViewerOffset", typeof(double), typeof(TouchScrollViewer), new UIPropertyMetadata(OnVerticalScrollViewerOffsetChanged));
        
        #endregion

        public TouchScrollViewer()
            : base()
        {
        }

        #region Public Properties

        public Orientation TouchDirection
        {
            get { return (Orientation)GetValue(TouchDirectionProperty); }
            set { SetValue(TouchDirectionProperty, value); }
        }

        #endregion

        #region Local Declarations
        private Point m_startDragPoint;
        private Point m_scrollStartOffset;
        private Point m_scrollTargetOffset;
        private DoubleAnimation m_scrollAnimation;
        private bool m_isAnimationIsProgress = false;
        private bool m_isScrollInProgress = false;
        private bool m_isDragFinished = false;
        #endregion

        /// <summary>
        /// Executes paging animation. If it forwards along scrollable cotent, then 
        /// it is forwardAnimaion. If it backwards - respectively.
        /// </summary>
        /// <param name="isForwardAnimation">True if it animates forwards. False for backwards</param>
        private void DoPageAnimation(bool isForwardAnimation)
        {
            double scrollStart = 0;
            double scrollEnd = 0;
            if (TouchDirection == Orientation.Horizontal)
            {
                // If a page animation is still running, the next page is counted from its target,
                // so quick repeated swipes add up pages.
                scrollStart = m_isAnimationIsProgress ? m_scrollTargetOffset.X : this.HorizontalOffset;
                scrollEnd = isForwardAnimation ? m_scrollTargetOffset.X + this.ActualWidth : m_scrollTargetOffset.X - this.ActualWidth;
                m_scrollTargetOffset.X = scrollEnd;
            }
            else
            {
                scrollStart = m_isAnimationIsProgress ? m_scrollTargetOffset.Y : this.VerticalOffset;
                // Vertical pages are four fifths of the view height, leaving part of the previous
                // page in view; horizontal pages are a full width.
                scrollEnd = isForwardAnimation ? m_scrollTargetOffset.Y + this.ActualHeight * 4 / 5 : m_scrollTargetOffset.Y - this.ActualHeight * 4 / 5;
                m_scrollTargetOffset.Y = scrollEnd;
            }

            if (m_isAnimationIsProgress == true)
            {
                // The running animation is retargeted from the current offset instead of rebuilt.
                m_scrollAnimation.From = TouchDirection == Orientation.Horizontal ? this.HorizontalOffset : this.VerticalOffset;
                m_scrollAnimation.To = scrollEnd;
            }
            else
            {
                // Duration grows with distance: a 300-pixel page takes 600 ms, capped at 2000 ms.
                this.BuildScrollAnimation(scrollStart, scrollEnd, (int)(scrollStart - scrollEnd));
            }
            this.StartScrollAnimation();
        }

        /// <summary>
        /// Executes scrolling animation.
        /// </summary>
        private void DoPageAnimation()
        {
            var dragValue = this.ComputeCurrentDragAmount();

            if (dragValue != 0)
            {
                // Content dragged toward lower offsets gives a negative value and pages forward; a
                // drag that ends where it started just stops any animation.
                this.DoPageAnimation(dragValue < 0);
            }
            else
            {
                this.StopScrollAnimation();
            }
        }

        /// <summary>
        /// Computes current drag amount according to current scroll offset
        /// </summary>
        private double ComputeCurrentDragAmount()
        {
            double dragValue;

            if (TouchDirection == Orientation.Horizontal)
            {
                dragValue = m_scrollStartOffset.X - HorizontalOffset;
            }
            else
            {
                dragValue = m_scrollStartOffset.Y - VerticalOffset;
            }
            return dragValue;
        }

        /// <summary>
        /// Builds the scroll animation from scrollStart to scrollEnd, its duration depending on distance
        /// </summary>
        private void BuildScrollAnimation(double scrollStart, double scrollEnd, int distance)
        {
            if (m_scrollAnimation == null)
            {
                m_scrollAnimation = new DoubleAnimation { EasingFunction = new PowerEase { EasingMode = EasingMode.EaseOut, Power = 4 } };
                m_scrollAnimation.Completed += OnCurrentAnimationCompleted;
            }
            m_scrollAnimation.From = scrollStart;
            m_scrollAnimation.To = scrollEnd;
            // Math.Abs makes the sign of the distance irrelevant to the duration.
            m_scrollAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(Math.Min(Math.Abs((2 * (double)distance) / 1), 2000)));
        }

        /// <summary>
        /// Start scrolling animation
        /// </summary>
        private void StartScrollAnimation()
        {
            m_isAnimationIsProgress = true;
            if (TouchDirection == Orientation.Horizontal)
            {
                this.BeginAnimation(TouchScrollViewer.HorizontalScrollViewerOffsetProperty, m_scrollAnimation);
            }
            else
            {
                this.BeginAnimation(TouchScrollViewer.VerticalScrollViewerOffsetProperty, m_scrollAnimation);
            }
        }

        /// <summary>
        /// Stop scrolling animation
        /// </summary>
        private void StopScrollAnimation()
        {
            if (m_isAnimationIsProgress == true)
            {
                // Clearing both animations releases the animated values so later direct scrolling
                // is not overridden.
                this.BeginAnimation(TouchScrollViewer.HorizontalScrollViewerOffsetProperty, null);
                this.BeginAnimation(TouchScrollViewer.VerticalScrollViewerOffsetProperty, null);
            }

            m_isAnimationIsProgress = false;
        }

        /// <summary>
        /// Get new vertical offset. If user had dragged mouse on some offset before left TouchScrollViewer, 
        /// then new offset will based on actual offset value.
        /// </summary>
        /// <param name="mouseDragCurrentPoint">Current mouse position.</param>
        /// <returns>New vertical offset.</returns>
        private double GetOffsetY(Point mouseDragCurrentPoint)
        {
            if (this.TouchDirection == Orientation.Vertical)
            {
                if (mouseDragCurrentPoint.Y > m_startDragPoint.Y)
                    return -(mouseDragCurrentPoint.Y - m_startDragPoint.Y);
                // Equivalent to start minus current in both branches: dragging right or down
                // yields a negative offset change.
                return (m_startDragPoint.Y - mouseDragCurrentPoint.Y);
            }
            return 0;
        }

        /// <summary>
        /// Get new horizontal offset. If user had dragged mouse on some offset before left TouchScrollViewer, 
        /// then new offset will based on actual offset value.
        /// </summary>
        /// <param name="mouseDragCurrentPoint">Current mouse position.</param>
        /// <returns>New horizontal offset.</returns>
        private double GetOffsetX(Point mouseDragCurrentPoint)
        {
            if (TouchDirection == Orientation.Horizontal)
            {
                if (mouseDragCurrentPoint.X > m_startDragPoint.X)
                    return -(mouseDragCurrentPoint.X - m_startDragPoint.X);
                return (m_startDragPoint.X - mouseDragCurrentPoint.X);
            }
            return 0;
        }

        /// <summary>
        /// Move scrollViewer horizontal and vertical offsets at moveDelta value
        /// </summary>
        /// <param name="moveDelta">Horizontal and vertical offset values</param>
        private void MoveScrollViewer(Point moveDelta)
        {
            if (m_isAnimationIsProgress == true)
            {
                // A manual drag must stop the page animation, otherwise the animated value keeps
                // overwriting the offset.
                this.StopScrollAnimation();
            }
            this.ScrollToHorizontalOffset(m_scrollStartOffset.X + moveDelta.X);
            this.ScrollToVerticalOffset(m_scrollStartOffset.Y + moveDelta.Y);
        }



        /// <summary>
        /// Determines if mouse current position is within scrollViewer visible window
        /// </summary>
        /// <param name="position">desired position relative to scrollViewer</param>
        /// <returns>Is current position is over scrollViewer visible window</returns>
        private bool IsMouseActualOver(Point position)
        {
            // A one-pixel margin counts the very edge as outside, so a drag reaching the border
            // ends the gesture with a page animation.
            return position.X > 1 && position.X < this.ActualWidth - 1 && position.Y > 1 && position.Y < this.ActualHeight - 1;
        }



        #region Dependency Properties

        /// <summary>
        /// Change scrollViewer actual horizontal offset
        /// </summary>
        private static void OnHorizontalScrollViewerOffsetChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var scrollViewer = sender as TouchScrollViewer;
            if (scrollViewer != null)
            {
                scrollViewer.ScrollToHorizontalOffset((double)e.NewValue);
            }
        }

        /// <summary>
        /// Change scrollViewer actual vertical offset
        /// </summary>
        private static void OnVerticalScrollViewerOffsetChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var scrollViewer = sender as TouchScrollViewer;
            if (scrollViewer != null)
            {
                scrollViewer.ScrollToVerticalOffset((double)e.NewValue);
            }
        }

        #endregion

        /// <summary>
        /// Reset 'm_isAnimationIsProgress' flag out if animaion completetd.
        /// </summary>
        /// <param name="sender">Animation</param>
        /// <param name="e">This 'Complete' event arguments</param>
        private void OnCurrentAnimationCompleted(object sender, EventArgs e)
        {
            m_isAnimationIsProgress = false;
        }

        #region Base Overrides

        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            if (this.IsMouseCaptured)
            {
                ReleaseMouseCapture();

            }
            if (m_isScrollInProgress == true)
            {
                DoPageAnimation();
            }

            m_isScrollInProgress = false;
            base.OnPreviewMouseUp(e);
        }


        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                m_startDragPoint = e.GetPosition(this);
                m_isDragFinished = false;
                // Offsets at press time are the base for both the live drag and the drag amount
                // measured on release.
                m_scrollStartOffset.X = HorizontalOffset;
                m_scrollStartOffset.Y = VerticalOffset;

                // Only reset the target when idle; pressing during an animation keeps the pending
                // target for page accumulation.
                if (m_isAnimationIsProgress == false)
                {
                    m_scrollTargetOffset.X = HorizontalOffset;
                    m_scrollTargetOffset.Y = VerticalOffset;
                }
            }
            base.OnPreviewMouseDown(e);
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            var mouseDragCurrentPoint = e.GetPosition(this);

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (m_isScrollInProgress == false && m_isDragFinished == false)
                {
                    if (TouchDirection == Orientation.Horizontal)
                    {
                        // A 5-pixel threshold along the scroll axis keeps taps and small jitters
                        // from starting a scroll.
                        m_isScrollInProgress = Math.Abs(m_startDragPoint.X - mouseDragCurrentPoint.X) > 5;
                    }
                    else
                    {
                        m_isScrollInProgress = Math.Abs(m_startDragPoint.Y - mouseDragCurrentPoint.Y) > 5;
                    }
                }

                if (m_isScrollInProgress == true)
                {
                    if (IsMouseActualOver(mouseDragCurrentPoint))
                    {
                        if (IsMouseCaptured == false)
                        {
                            CaptureMouse();
                        }

                        this.MoveScrollViewer(new Point(this.GetOffsetX(mouseDragCurrentPoint), this.GetOffsetY(mouseDragCurrentPoint)));
                    }
                    else
                    {
                        // Leaving the visible area while dragging finishes the gesture as if
                        // released, then releases capture.
                        DoPageAnimation();
                        m_isScrollInProgress = false;
                        m_isDragFinished = true;
                        if (IsMouseCaptured == true)
                        {
                            ReleaseMouseCapture();
                        }
                    }
                }
            }
            base.OnPreviewMouseMove(e);
        }

        #endregion
    }
}
