/*
 * Shows program steps in a horizontally scrolling ItemsControl that the user drags with the mouse
 * and that snaps by one step column when a drag ends. A ScrollViewer found in the template is
 * moved directly during a drag. At other times it is moved through the CurrentHorizontalOffset
 * property, whose change callback forwards each animated value to it. After each scroll outside an
 * animation, the first element reported by GetItemsInView is published as FirstVisibleStep. Any
 * change of that property while no drag, animation or page snap is running animates the view so
 * the step's left edge lines up with the viewport. The flags m_IsMouseDragScrollInProgress,
 * m_DeactivateReposition and IsAnimationInProgress keep these paths from re-triggering each other.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Helpers.VisualTree;
using Braroren.Domovea.Helpers.ItemsControls;

namespace Braroren.Domovea.Modules.Programs.Controls
{
    public class ProgramTimelineControl : ItemsControl
    {
        /// <summary>
        /// Data item of the step kept at the left edge. The control publishes changes here, and any
        /// change also acts as a request to scroll to that item.
        /// </summary>
        public static readonly DependencyProperty FirstVisibleStepProperty =
            DependencyProperty.Register("FirstVisibleStep", typeof (object),
                                        typeof (ProgramTimelineControl),
                                        new PropertyMetadata(null, OnFirstVisibleStepChanged));

        /// <summary>
        /// Animation target for horizontal scrolling. Its value matters only through the change
        /// callback that pushes it into the ScrollViewer, whose own offset is read-only and cannot
        /// be animated.
        /// </summary>
        public static DependencyProperty CurrentHorizontalOffsetProperty =
            DependencyProperty.Register("CurrentHorizontalOffsetOffset", typeof (double),
                                        typeof (ProgramTimelineControl),
                                        new PropertyMetadata(0d, OnHorizontalScrollViewerOffsetChanged));

        /// <summary>
        /// Width of one step column; one page snap moves the view by exactly this amount, 350 by
        /// default.
        /// </summary>
        public static DependencyProperty StepColumnWidthProperty =
            DependencyProperty.Register("StepColumnWidth", typeof (double),
                                        typeof (ProgramTimelineControl),
                                        new PropertyMetadata(350d, OnStepColumnWidthChanged));

        /// <summary>
        /// Taken from the template in OnApplyTemplate; the scrolling, drag and animation members
        /// all read it.
        /// </summary>
        private ScrollViewer m_OwnerScrollViewer;
        /// <summary>
        /// Pointer X, in control coordinates, when the left button went down.
        /// </summary>
        private double m_StartHorizontalDragPoint;
        /// <summary>
        /// Scroll offset at mouse down. Drag moves are applied relative to it, and the snap
        /// direction is read against it.
        /// </summary>
        private double m_HorizontalScrollStartOffset;
        /// <summary>
        /// End point of the current or last animation. A page snap steps from this value rather
        /// than from the live offset, so repeated snaps accumulate.
        /// </summary>
        private double m_HorizontalScrollTargetOffset;
        /// <summary>
        /// Single animation reused for every scroll; its Completed handler ends the animation
        /// state.
        /// </summary>
        private readonly DoubleAnimation m_ScrollAnimation;
        /// <summary>
        /// True from the move that crosses the drag threshold until the drag ends, either by
        /// release or by leaving the control.
        /// </summary>
        private bool m_IsMouseDragScrollInProgress;
        /// <summary>
        /// Set when the pointer left the control during a drag, so later moves of the same press do
        /// not start a new drag; cleared on the next left press.
        /// </summary>
        private bool m_IsDragFinished;
        /// <summary>
        /// True from a page snap's start until its animation completes; it stops FirstVisibleStep
        /// changes from starting a reposition in between.
        /// </summary>
        private bool m_DeactivateReposition;
        private bool m_IsAnimationInProgress;

        public ProgramTimelineControl()
        {
            // Initial values only; each scroll sets From, To and the easing again before starting.
            m_ScrollAnimation = new DoubleAnimation
                                    {
                                        From = 0,
                                        To = 0,
                                        Duration = new Duration(TimeSpan.FromMilliseconds(1000)),
                                        EasingFunction =
                                            new PowerEase
                                                {
                                                    EasingMode = EasingMode.EaseInOut,
                                                    Power = 4
                                                }
                                    };

            m_ScrollAnimation.Completed += OnCurrentAnimationCompleted;
        }

        public object FirstVisibleStep
        {
            get { return GetValue(FirstVisibleStepProperty); }
            set { SetValue(FirstVisibleStepProperty, value); }
        }

        public double CurrentHorizontalOffset
        {
            get { return (double) GetValue(CurrentHorizontalOffsetProperty); }
            set { SetValue(CurrentHorizontalOffsetProperty, value); }
        }

        public double StepColumnWidth
        {
            get { return (double) GetValue(StepColumnWidthProperty); }
            set { SetValue(StepColumnWidthProperty, value); }
        }

        /// <summary>
        /// Also toggles hit testing, so the control ignores mouse input while an animation runs and
        /// receives it again once the flag is cleared.
        /// </summary>
        public bool IsAnimationInProgress
        {
            get { return m_IsAnimationInProgress; }
            private set
            {
                m_IsAnimationInProgress = value;

                IsHitTestVisible = !value;
            }
        }

        /// <summary>
        /// Fait scroller les steps jusqu'à la position recherchée
        /// </summary>
        public void ScrollToPosition(double newHorizontalScrollOffset)
        {
            // Animates from the live offset to the target over one second with ease-in-out, which
            // needs the template to be applied. Starting it replaces any animation already running
            // on the property.
            IsAnimationInProgress = true;

            m_HorizontalScrollTargetOffset = newHorizontalScrollOffset;

            m_ScrollAnimation.From = m_OwnerScrollViewer.HorizontalOffset;
            m_ScrollAnimation.To = newHorizontalScrollOffset;
            m_ScrollAnimation.EasingFunction = new PowerEase
                                                   {
                                                       EasingMode = EasingMode.EaseInOut,
                                                       Power = 4
                                                   };
            m_ScrollAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(1000));

            BeginAnimation(CurrentHorizontalOffsetProperty, m_ScrollAnimation);
        }

        /// <summary>
        /// Lance la page animation avec le sens voulu
        /// </summary>
        private void DoPageAnimation(bool isForwardAnimation)
        {
            // Set first, so that the FirstVisibleStep value published when this snap completes
            // does not start a reposition; OnCurrentAnimationCompleted clears it.
            m_DeactivateReposition = true;

            // When a snap is already running, the new animation starts from that snap's target
            // rather than the mid-flight offset, so a second snap continues from where the first
            // would have ended.
            double animationStart = IsAnimationInProgress
                                        ? m_HorizontalScrollTargetOffset
                                        : m_OwnerScrollViewer.HorizontalOffset;

            double scrollValue = (1 * StepColumnWidth);

            if (isForwardAnimation)
            {
                // Example: a last target of 700 with column width 350 gives 1050 going forward or
                // 350 going backward.
                m_HorizontalScrollTargetOffset = m_HorizontalScrollTargetOffset + scrollValue;
            }
            else
            {
                m_HorizontalScrollTargetOffset = m_HorizontalScrollTargetOffset - scrollValue;
            }

            m_ScrollAnimation.From = animationStart;
            m_ScrollAnimation.To = m_HorizontalScrollTargetOffset;
            // Ease-out here, unlike the ease-in-out of ScrollToPosition; the duration stays the
            // one second already set on the shared animation.
            m_ScrollAnimation.EasingFunction = new PowerEase
                                                   {
                                                       EasingMode = EasingMode.EaseOut,
                                                       Power = 4
                                                   };

            IsAnimationInProgress = true;

            BeginAnimation(CurrentHorizontalOffsetProperty, m_ScrollAnimation);
        }

        /// <summary>
        /// Détermine le sens du mouvement souhaité puis lance l'animation
        /// </summary>
        private void DoPageAnimation()
        {
            // Direction comes from how far the drag moved the offset, truncated to whole units: a
            // start of 700 and a current offset of 820 give -120.
            var scrollOffsetX = (int) (m_HorizontalScrollStartOffset - m_OwnerScrollViewer.HorizontalOffset);

            // Less than one unit of movement truncates to 0, and then only a running animation is
            // stopped.
            if (scrollOffsetX == 0)
            {
                StopScrollAnimation();

                return;
            }

            // A negative difference means the offset grew, that is, the content was dragged
            // towards the left, so the snap goes forward.
            bool isScrollToRight = scrollOffsetX < 0;

            DoPageAnimation(isScrollToRight);
        }

        private void StopScrollAnimation()
        {
            // Removes the running animation from CurrentHorizontalOffset and clears the flag; does
            // nothing when the flag is not set.
            if (!IsAnimationInProgress)
            {
                return;
            }

            BeginAnimation(CurrentHorizontalOffsetProperty, null);

            IsAnimationInProgress = false;
        }

        private double GetOffsetX(Point mouseDragCurrentPoint)
        {
            // Always equals start X minus current X: dragging 50 units right, from 400 to 450,
            // gives -50, so the offset shrinks and the content follows the pointer.
            return mouseDragCurrentPoint.X > m_StartHorizontalDragPoint
                       ? -(mouseDragCurrentPoint.X - m_StartHorizontalDragPoint)
                       : m_StartHorizontalDragPoint - mouseDragCurrentPoint.X;
        }

        private bool IsMouseActualOver(Point mousePosition)
        {
            // True only while the pointer is more than one unit inside every edge, so reaching the
            // border counts as leaving.
            return mousePosition.X > 1 && mousePosition.X < ActualWidth - 1 && mousePosition.Y > 1 &&
                   mousePosition.Y < ActualHeight - 1;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must contain a ScrollViewer, because the scroll and mouse members use
            // this field directly.
            m_OwnerScrollViewer = this.TryFindChild<ScrollViewer>();
            m_OwnerScrollViewer.ScrollChanged += OnOwnerScrollViewerScrollChanged;
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);

            // A new item set restarts at the beginning: the view scrolls to 0, and the drag and
            // target offsets are reset so the next snap steps from 0. Changes that arrive before
            // the template is applied are not handled here.
            if (m_OwnerScrollViewer != null)
            {
                m_OwnerScrollViewer.ScrollToHorizontalOffset(0);
                m_StartHorizontalDragPoint = 0;
                m_HorizontalScrollStartOffset = 0;
                m_HorizontalScrollTargetOffset = 0;
            }
        }

        private static void OnStepColumnWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var programTimelineControl = d as ProgramTimelineControl;

            if (programTimelineControl != null)
            {
                // Re-measures so the item layout picks up the new column width.
                programTimelineControl.InvalidateMeasure();
            }
        }

        private void OnOwnerScrollViewerScrollChanged(object sender, ScrollChangedEventArgs args)
        {
            // On n'effectue pas de changement de valeur pendant l'animation
            if (!IsAnimationInProgress)
            {
                // Skipped while an animation runs, so intermediate offsets are not published. The
                // lookup is deferred through the dispatcher, and publishing the first in-view item
                // can in turn start the reposition in OnFirstVisibleStepChanged.
                this.Dispatcher.BeginInvoke(new System.Action(() =>
                                                                  {
                                                                      FrameworkElement stepViewToKeepVisible =
                                                                          this.
                                                                              GetItemsInView().
                                                                              FirstOrDefault();

                                                                      if (stepViewToKeepVisible != null)
                                                                      {
                                                                          SetValue(FirstVisibleStepProperty,
                                                                                   stepViewToKeepVisible.DataContext);
                                                                      }
                                                                  }));
            }
        }

        private static void OnFirstVisibleStepChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pipControl = d as ProgramTimelineControl;
            if (pipControl == null)
            {
                return;
            }

            // No reposition while the user drags or an animation runs, so a value published
            // mid-gesture does not fight the pointer.
            if (pipControl.m_IsMouseDragScrollInProgress || pipControl.IsAnimationInProgress)
            {
                return;
            }

            // Also no reposition between a page snap's start and its completion handler.
            if (pipControl.m_DeactivateReposition)
            {
                return;
            }

            if (e.NewValue != null)
            {
                // Items not in the control (index -1) and items without a generated container are
                // ignored.
                int visibleStepIndex = pipControl.Items.IndexOf(e.NewValue);

                if (visibleStepIndex != -1)
                {
                    // On obtient d'abord la view
                    var visibleStepPresenter = pipControl.ItemContainerGenerator.ContainerFromIndex(visibleStepIndex)
                                                   as
                                                   ContentPresenter;

                    if (visibleStepPresenter != null)
                    {
                        // Position of the container's top-left corner in ScrollViewer coordinates;
                        // its X is negative when the step is partly scrolled out to the left.
                        Point pipViewToSelectPosition = visibleStepPresenter.TransformToAncestor(
                                                                                                  pipControl.
                                                                                                      m_OwnerScrollViewer).
                            Transform(new Point(0, 0));

                        // On drop le scroll sur la position de la view
                        double visibleScrollviewHorizontalValue = pipControl.m_OwnerScrollViewer.HorizontalOffset +
                                                                  pipViewToSelectPosition.X;

                        // The target offset is the current offset plus that X: an offset of 700
                        // with the step at X -30 gives 670. The call is skipped only when both the
                        // target and the current offset are 0, so an aligned step at a non-zero
                        // offset still starts an animation to its current offset.
                        if (visibleScrollviewHorizontalValue != 0
                            || pipControl.m_OwnerScrollViewer.
                                   HorizontalOffset != 0)
                        {
                            pipControl.ScrollToPosition(visibleScrollviewHorizontalValue);
                        }
                    }
                }
            }
        }

        private static void OnHorizontalScrollViewerOffsetChanged(DependencyObject d,
                                                                  DependencyPropertyChangedEventArgs e)
        {
            var pipControl = d as ProgramTimelineControl;

            // Each animated value lands here and moves the view.
            if (pipControl != null)
            {
                // On attribut la valeur à notre scrollvewer
                pipControl.m_OwnerScrollViewer.ScrollToHorizontalOffset((double) e.NewValue);
            }
        }

        private void OnCurrentAnimationCompleted(object sender, EventArgs args)
        {
            // Clears the flag first so hit testing returns, then publishes the first in-view item.
            // m_DeactivateReposition is cleared only afterwards, so after a page snap this
            // publication does not start a reposition, whereas after ScrollToPosition a different
            // item would.
            IsAnimationInProgress = false;

            // On annonce la mise à jour de l'animation
            FrameworkElement frameworkElement = this.GetItemsInView().FirstOrDefault();

            if (frameworkElement != null)
            {
                SetValue(FirstVisibleStepProperty, frameworkElement.DataContext);
            }

            m_DeactivateReposition = false;
        }

        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            // Only a press that became a drag inside the control has captured the mouse, and
            // releasing it snaps one page in the drag direction. A short click, or a drag already
            // ended by leaving the control, does nothing here.
            if (IsMouseCaptured)
            {
                this.ReleaseMouseCapture();

                DoPageAnimation();

                m_IsMouseDragScrollInProgress = false;
            }

            base.OnPreviewMouseUp(e);
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            // Any left press halts a running snap and records the pointer X and scroll offset that
            // the drag and snap logic measure from.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                StopScrollAnimation();

                // Début du mouvement souhaité
                m_StartHorizontalDragPoint = e.GetPosition(this).X;
                m_IsDragFinished = false;

                // On sauve le point d'origine
                m_HorizontalScrollStartOffset = m_OwnerScrollViewer.HorizontalOffset;
            }

            base.OnPreviewMouseDown(e);
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Position courante de la souris
                Point dragCurrentPoint = e.GetPosition(this);

                // The drag decision is retried on each move until it succeeds. It needs more than
                // 10 units of horizontal travel from the press point and a pointer target that is
                // not one of the listed control types.
                if (!m_IsMouseDragScrollInProgress && !m_IsDragFinished)
                {
                    // On vérifie que la souris ne soit pas sur un thumb ou sur un bouton
                    var targetElement = e.MouseDevice.Target as FrameworkElement;

                    // Starts false, so a null target or one that is not a FrameworkElement never
                    // starts a drag. The check compares exact runtime type names, so a subclass
                    // with another name is not excluded.
                    bool hasNoActionTarget = false;

                    if (targetElement != null)
                    {
                        string targetTypeName = targetElement.GetType().Name;

                        hasNoActionTarget = targetTypeName != "Thumb" && targetTypeName != "Button" &&
                                            targetTypeName != "TouchButton" &&
                                            targetTypeName != "Slider" && targetTypeName != "RepeatButton" &&
                                            targetTypeName != "IconButton";
                    }
                    
                    // On vérifie si le mouvement souhaité doit déclencher l'action scrolling
                    m_IsMouseDragScrollInProgress = Math.Abs(m_StartHorizontalDragPoint - dragCurrentPoint.X) > 10 &&
                                                    hasNoActionTarget;
                }

                if (m_IsMouseDragScrollInProgress)
                {
                    // Inside the control, the offset tracks the pointer: a start offset of 700, a
                    // press at X 400 and a pointer now at 300 give 700 + 100 = 800.
                    if (IsMouseActualOver(dragCurrentPoint))
                    {
                        // On verrouille le pointeur
                        if (!IsMouseCaptured)
                        {
                            // Capture makes the moves and the release reach this control, and
                            // OnPreviewMouseUp recognises a drag by it.
                            CaptureMouse();
                        }

                        // On arrête l'animation
                        StopScrollAnimation();

                        // On modifie la valeur du scrollViewer
                        m_OwnerScrollViewer.ScrollToHorizontalOffset(m_HorizontalScrollStartOffset +
                                                                     GetOffsetX(dragCurrentPoint));
                    }
                    else
                    {
                        // On libère le pointeur
                        if (IsMouseCaptured)
                        {
                            ReleaseMouseCapture();
                        }

                        // Leaving the control during a drag ends it with a page snap; later
                        // moves of the same press do nothing.
                        DoPageAnimation();
                        m_IsMouseDragScrollInProgress = false;
                        m_IsDragFinished = true;
                    }
                }
            }

            base.OnPreviewMouseMove(e);
        }
    }
}
