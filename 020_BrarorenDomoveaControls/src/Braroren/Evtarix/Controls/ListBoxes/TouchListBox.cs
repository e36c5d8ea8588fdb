/*
 * Pages the items of a ListBox by drag, mouse wheel, arrow keys and the two page commands,
 * scrolling the template ScrollViewer with a single reusable animation. OnApplyTemplate replaces
 * the items panel with a HorizontalVirtualizedTilePanel and grabs the ScrollViewer. Scrolling is
 * driven through two double dependency properties whose change callbacks push each animated value
 * into the ScrollViewer. A press records the start point and offsets, a move past
 * ScreenSensitivity sets IsScrolling and drags the view, and release or reaching the border
 * animates one page in the drag direction. When the animation completes, the page index is
 * recomputed from the stored target offset; the in-progress, mouse-down and IsScrolling flags gate
 * every page move.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Braroren.Evtarix.Controls.Panels;
using Braroren.Domovea.Helpers.VisualTree;
using Microsoft.Practices.Prism.Commands;
using Orientation = System.Windows.Controls.Orientation;

namespace Braroren.Evtarix.Controls.ListBoxes
{
   /// <summary>
   /// Touch-friendly ListBox with page paging by touch action.
   /// </summary>
   public class TouchListBox : ListBox
   {
      #region Fields

      /// <summary>
      /// Pointer position, relative to this control, where the current left press began;
      /// GetOffsetX/GetOffsetY measure drag distance from it, and the move handler compares it with
      /// ScreenSensitivity to decide whether a drag has started.
      /// </summary>
      private Point m_StartDragPoint;
      /// <summary>
      /// ScrollViewer offsets captured at press time or before a page command; drag deltas are
      /// added to it, and ComputeCurrentDragAmount compares the live offset against it to pick the
      /// paging direction.
      /// </summary>
      private Point m_ScrollStartOffset;
      /// <summary>
      /// Offset the page animation heads toward, accumulated across consecutive page requests;
      /// ComputeCurrentPageIndex derives the page from its X part once an animation ends.
      /// </summary>
      private Point m_ScrollTargetOffset;

      /// <summary>
      /// One DoubleAnimation reused for every page scroll; created lazily in BuildScrollAnimation,
      /// which attaches its Completed handler a single time.
      /// </summary>
      private DoubleAnimation m_ScrollAnimation;
      /// <summary>
      /// True from StartScrollAnimation until the animation completes or StopScrollAnimation runs;
      /// while set, new page requests retarget the running animation, wheel and arrow input are
      /// ignored, and page-index moves are skipped.
      /// </summary>
      private bool m_IsAnimationIsProgress;
      /// <summary>
      /// Backing field for IsScrolling, which also mirrors the value into the items panel.
      /// </summary>
      private bool m_IsScrollInProgress;

      /// <summary>
      /// ScrollViewer found in OnApplyTemplate; most scrolling code dereferences it without a null
      /// check, so those paths need the template to be applied first.
      /// </summary>
      private ScrollViewer m_TemplateScrollViewer;
      /// <summary>
      /// Tile panel hosting the items, looked up lazily in the visual tree because it only exists
      /// once the generated ItemsPanel has been realized.
      /// </summary>
      private HorizontalVirtualizedTilePanel m_ItemsPanel;

      /// <summary>
      /// Set on a fresh left press and cleared on release or when a drag reaches the border; while
      /// set, page moves and page-index recomputation are skipped.
      /// </summary>
      private bool m_IsMouseDown;

      #endregion

      #region Dependency properties

      /// <summary>
      /// A change resets the scroll info and forwards the new mode to the panel, once the panel is
      /// known.
      /// </summary>
      public static readonly DependencyProperty ViewingModeProperty =
         DependencyProperty.Register("ViewingMode", typeof(ViewingMode), typeof(TouchListBox),
                                     new UIPropertyMetadata(ViewingMode.List, OnViewingModeChangedCallback));

      /// <summary>
      /// A change moves the view to the new page through MoveViewToPageIndex in non-forced mode.
      /// </summary>
      public static readonly DependencyProperty CurrentPageIndexProperty =
         DependencyProperty.Register("CurrentPageIndex", typeof(int), typeof(TouchListBox),
                                     new UIPropertyMetadata(0, OnCurrentPageIndexChangedCallback));

      /// <summary>
      /// Written from the panel's ItemsByPage on load and in ResetScrollInfo when in List mode.
      /// </summary>
      public static readonly DependencyProperty ItemCountByPageProperty =
         DependencyProperty.Register("ItemCountByPage", typeof(int), typeof(TouchListBox), new FrameworkPropertyMetadata(0));

      /// <summary>
      /// Chooses the axis used by drags, page animations, the page commands and scrollbar
      /// visibility.
      /// </summary>
      public static readonly DependencyProperty TouchDirectionProperty =
         DependencyProperty.Register("TouchDirection", typeof(Orientation), typeof(TouchListBox),
                                     new UIPropertyMetadata(Orientation.Horizontal));

      /// <summary>
      /// Animation target for horizontal scrolling: each value it takes is pushed into the
      /// ScrollViewer by its callback, since the ScrollViewer's own offset properties are
      /// read-only.
      /// </summary>
      public static readonly DependencyProperty HorizontalScrollViewerOffsetProperty =
         DependencyProperty.Register("HorizontalScrollViewerOffset", typeof(double), typeof(TouchListBox),
                                     new UIPropertyMetadata(UpdateHorizontalScrollViewerOffsetProperty));

      /// <summary>
      /// Vertical counterpart, animated by StartScrollAnimation when TouchDirection is vertical.
      /// </summary>
      public static readonly DependencyProperty VerticalScrollViewerOffsetProperty =
         DependencyProperty.Register("VerticalScrollViewerOffset", typeof(double), typeof(TouchListBox),
                                     new UIPropertyMetadata(UpdateVerticalScrollViewerOffset));

      /// <summary>
      /// Gap kept at each side of a page; forwarded to the panel and counted twice in the vertical
      /// page step. Default 40.
      /// </summary>
      public static readonly DependencyProperty PageSeparationDistanceProperty =
         DependencyProperty.Register("PageSeparationDistance", typeof(double), typeof(TouchListBox),
                                     new PropertyMetadata(40.0, OnPageSeparationDistanceChanged));

      /// <summary>
      /// Registered as attached but read through the ItemWidth CLR property; changes reach the
      /// panel and recompute the scroll info. Default 100.
      /// </summary>
      public static readonly DependencyProperty ItemWidthProperty =
         DependencyProperty.RegisterAttached("ItemWidth", typeof(double), typeof(TouchListBox), new PropertyMetadata(100.0, OnItemWidthChanged));

      /// <summary>
      /// Same as ItemWidth for height; it also divides ActualHeight to count whole items per page
      /// in vertical paging. Default 100.
      /// </summary>
      public static readonly DependencyProperty ItemHeightProperty =
         DependencyProperty.RegisterAttached("ItemHeight", typeof(double), typeof(TouchListBox), new PropertyMetadata(100.0, OnItemHeightChanged));

      /// <summary>
      /// Attached flag read on the element under the pointer: when true a drag may start even over
      /// the control types that are otherwise excluded in OnPreviewMouseMove.
      /// </summary>
      public static readonly DependencyProperty IsTouchManipulationEnabledProperty =
          DependencyProperty.RegisterAttached("IsTouchManipulationEnabled", typeof(bool), typeof(FrameworkElement), new FrameworkPropertyMetadata(false));

      /// <summary>
      /// Attached flag read on the element under the pointer: when true, drag scrolling never
      /// starts from that element.
      /// </summary>
      public static readonly DependencyProperty IgnoreTouchManipulationProperty =
          DependencyProperty.RegisterAttached("IgnoreTouchManipulation", typeof(bool), typeof(FrameworkElement), new FrameworkPropertyMetadata(false));

      /// <summary>
      /// Minimum pointer travel along the touch axis before a press becomes a drag. Default 5.
      /// </summary>
      public static readonly DependencyProperty ScreenSensitivityProperty =
          DependencyProperty.RegisterAttached("ScreenSensitivity", typeof(double), typeof(FrameworkElement), new FrameworkPropertyMetadata(5.0));

      #endregion

      /// <summary>
      /// Constructor.
      /// </summary>
      public TouchListBox()
      {
         // To know when control is loaded (and then to compute item count by page.
         Loaded += OnLoaded;
         // Detaching in OnUnloaded and OnLoaded means the handlers run at most until the panel is
         // first found or the control is unloaded.
         Unloaded += OnUnloaded;
      }

      #region Properties

      /// <summary>
      /// Get/set scrolling operation in progress.
      /// </summary>
      public bool IsScrolling
      {
         get { return m_IsScrollInProgress; }
         set
         {
            // Equal values return early, so the panel is only notified of real changes.
            if (m_IsScrollInProgress == value)
            {
               return;
            }
            m_IsScrollInProgress = value;
            if (m_ItemsPanel != null)
            {
               // The panel receives the flag only when it has already been found; until then the
               // value lives only here.
               m_ItemsPanel.IsScrolling = value;
            }
         }
      }

      /// <summary>
      /// Get/set the layout scrolling direction.
      /// </summary>
      public Orientation TouchDirection
      {
         get { return (Orientation)GetValue(TouchDirectionProperty); }
         set { SetValue(TouchDirectionProperty, value); }
      }

      /// <summary>
      /// Get current page index.
      /// </summary>
      public int CurrentPageIndex
      {
         get { return (int)GetValue(CurrentPageIndexProperty); }
         set { SetValue(CurrentPageIndexProperty, value); }
      }

      /// <summary>
      /// Get/set the viewing mode.
      /// </summary>
      public ViewingMode ViewingMode
      {
         get { return (ViewingMode)GetValue(ViewingModeProperty); }
         set { SetValue(ViewingModeProperty, value); }
      }

      /// <summary>
      /// Compared in OnPreviewMouseMove against the absolute pointer travel on the TouchDirection
      /// axis.
      /// </summary>
      public double ScreenSensitivity
      {
         get { return (double)GetValue(ScreenSensitivityProperty); }
         set { SetValue(ScreenSensitivityProperty, value); }
      }

      /// <summary>
      /// Get/set the item count by page.
      /// </summary>
      public int ItemCountByPage
      {
         get { return (int)GetValue(ItemCountByPageProperty); }
         set { SetValue(ItemCountByPageProperty, value); }
      }

      /// <summary>
      /// Get vertical distance that bounds each page.
      /// </summary>
      public double PageSeparationDistance
      {
         get { return (double)GetValue(PageSeparationDistanceProperty); }
         set { SetValue(PageSeparationDistanceProperty, value); }
      }

      /// <summary>
      /// Get/set the static size of each item.
      /// </summary>
      public double ItemHeight
      {
         get { return (double)GetValue(ItemHeightProperty); }
         set { SetValue(ItemHeightProperty, value); }
      }

      /// <summary>
      /// Get/set the static size of each item.
      /// </summary>
      public double ItemWidth
      {
         get { return (double)GetValue(ItemWidthProperty); }
         set { SetValue(ItemWidthProperty, value); }
      }

      /// <summary>
      /// Created lazily on first access; its CanExecute re-evaluates on every ScrollChanged of the
      /// ScrollViewer.
      /// </summary>
      public DelegateCommand PreviousPageCommand
      {
         get
         {
            return m_PreviousPageCommand ??
                   (m_PreviousPageCommand =
                    new DelegateCommand(ShowPreviousPage, CanShowPreviousPage));
         }
      }

      /// <summary>
      /// Lazily created like PreviousPageCommand, with CanShowNextPage as its CanExecute.
      /// </summary>
      public DelegateCommand NextPageCommand
      {
         get { return m_NextPageCommand ?? (m_NextPageCommand = new DelegateCommand(ShowNextPage, CanShowNextPage)); }
      }

      #endregion

      #region Methods

      /// <summary>
      /// Rebuilds the shared scroll state and panel fields through ResetScrollInfo first, then
      /// hands CurrentPageIndex to both offset setters of the panel.
      /// </summary>
      public void RefreshPage()
      {
         ResetScrollInfo();
         if (m_ItemsPanel != null)
         {
            m_ItemsPanel.SetHorizontalOffset(CurrentPageIndex);
            m_ItemsPanel.SetVerticalOffset(CurrentPageIndex);
         }
      }

      private DelegateCommand m_PreviousPageCommand;
      private DelegateCommand m_NextPageCommand;

      private void ShowPreviousPage()
      {
         // Snapshot of the current offsets taken before animating; DoPageAnimation itself starts
         // from m_ScrollTargetOffset, not from this snapshot.
         m_ScrollStartOffset.X = m_TemplateScrollViewer.ContentHorizontalOffset;
         m_ScrollStartOffset.Y = m_TemplateScrollViewer.ContentVerticalOffset;

         DoPageAnimation(false);
      }

      private bool CanShowPreviousPage()
      {
         // Before the template is applied there is nothing to scroll, so the command is disabled.
         if (m_TemplateScrollViewer == null)
         {
            return false;
         }

         if (TouchDirection == Orientation.Horizontal)
         {
            // True while the offset on the touch axis is above zero, i.e. there is content before
            // the current view.
            return m_TemplateScrollViewer.ContentHorizontalOffset > 0;
         }
         return m_TemplateScrollViewer.ContentVerticalOffset > 0;
      }

      private void ShowNextPage()
      {
         m_ScrollStartOffset.X = m_TemplateScrollViewer.ContentHorizontalOffset;
         m_ScrollStartOffset.Y = m_TemplateScrollViewer.ContentVerticalOffset;

         DoPageAnimation(true);
      }

      private bool CanShowNextPage()
      {
         if (m_TemplateScrollViewer == null)
         {
            return false;
         }

         if (TouchDirection == Orientation.Horizontal)
         {
            // True while the offset is below the scrollable extent of the touch axis.
            return m_TemplateScrollViewer.ContentHorizontalOffset < m_TemplateScrollViewer.ScrollableWidth;
         }
         return m_TemplateScrollViewer.ContentVerticalOffset < m_TemplateScrollViewer.ScrollableHeight;
      }

      /// <summary>
      /// Computes an end offset one page beyond the stored target, forward or backward, then either
      /// starts a fresh animation or retargets the running one, so quick repeated requests chain
      /// page by page. Example: ActualWidth 800, stored target X 1600, forward gives 2400, which
      /// becomes the new target.
      /// </summary>
      private void DoPageAnimation(bool isForwardAnimation)
      {
         double scrollStart;
         double scrollEnd;

         if (TouchDirection == Orientation.Horizontal)
         {
            // With an animation already running, the start is its pending target instead of the
            // live offset, so a second request extends the first instead of restarting from the
            // current position.
            scrollStart = m_IsAnimationIsProgress ? m_ScrollTargetOffset.X : m_TemplateScrollViewer.HorizontalOffset;
            if (isForwardAnimation)
            {
               scrollEnd = m_ScrollTargetOffset.X + ActualWidth;
            }
            else
            {
               scrollEnd = m_ScrollTargetOffset.X - ActualWidth;
            }
            // The stored horizontal target is clamped at zero, e.g. going back from 400 with width
            // 800 stores 0.
            m_ScrollTargetOffset.X = scrollEnd > 0 ? scrollEnd : 0;
         }
         else
         {
            // Whole items fitting in the visible height, truncated: ActualHeight 520 with
            // ItemHeight 100 gives 5.
            int nbItemVisibleByPage = (int)(ActualHeight / ItemHeight);
            scrollStart = m_IsAnimationIsProgress ? m_ScrollTargetOffset.Y : m_TemplateScrollViewer.VerticalOffset;
            if (isForwardAnimation)
            {
               /* Ecart entre deux pages (des 2 côtés) de la liste (ceci afin d'éviter que le prochain item ou le précédent apparaissent). */
               double paddingDistanceBetweenTwoPages = (nbItemVisibleByPage * ItemHeight) + (2 * PageSeparationDistance) - ActualHeight;
               // Example: ActualHeight 520, ItemHeight 100, separation 40 gives padding 500 + 80 -
               // 520 = 60, so the step is 580, which equals the visible items plus both
               // separations.
               scrollEnd = m_ScrollTargetOffset.Y + ActualHeight + paddingDistanceBetweenTwoPages;
            }
            else
            {
               double paddingDistanceBetweenTwoPages = (nbItemVisibleByPage * ItemHeight) + (2 * PageSeparationDistance) - ActualHeight;
               // Backward uses the same step, subtracted from the stored vertical target.
               scrollEnd = m_ScrollTargetOffset.Y - ActualHeight - paddingDistanceBetweenTwoPages;
            }
            m_ScrollTargetOffset.Y = scrollEnd;
         }

         if (m_IsAnimationIsProgress)
         {
            // Si il y d'une animation en court, une autre a été ajoutée, il suffit de changer les bornes de l'animation en cours.
            m_ScrollAnimation.From = TouchDirection == Orientation.Horizontal
                                        ? m_TemplateScrollViewer.HorizontalOffset
                                        : m_TemplateScrollViewer.VerticalOffset;
            // From is reset to the live offset so the retargeted animation continues from where
            // the view currently is.
            m_ScrollAnimation.To = scrollEnd;
         }
         else
         {
            // par défaut on déplace d'une page.
            BuildScrollAnimation(scrollStart, scrollEnd);
         }

         // BeginAnimation with the updated timeline replaces any clock already on the property, so
         // changed From/To take effect immediately.
         StartScrollAnimation();

      }

      /// <summary>
      /// Used when a drag ends: pages in the direction of the drag, or does nothing when the offset
      /// has not moved. Example: start X 1600, live 1450 gives +150, so the call is backward
      /// (previous page).
      /// </summary>
      private void DoPageAnimation()
      {
         double dragAmount = ComputeCurrentDragAmount();
         if (!Equals(dragAmount, 0.0))
         {
            DoPageAnimation(dragAmount < 0);
         }
      }

      /// <summary>
      /// Compute delta between start drag position and actually mouse position.
      /// </summary>
      /// <returns>drag amount.</returns>
      private double ComputeCurrentDragAmount()
      {
         if (TouchDirection == Orientation.Horizontal)
         {
            // Positive when the view moved back from the start offset, negative when it moved
            // forward.
            return (m_ScrollStartOffset.X - m_TemplateScrollViewer.HorizontalOffset);
         }
         return (m_ScrollStartOffset.Y - m_TemplateScrollViewer.VerticalOffset);
      }

      private void BuildScrollAnimation(double scrollStart, double scrollEnd)
      {
         // Qu'une seule animation est chargée à la fois. Ceci afin d'optimiser la ressource sur les devices tactiles.
         if (m_ScrollAnimation == null)
         {
            m_ScrollAnimation = new DoubleAnimation();
            // Ajoute un événement afin de notifier à la fin de l'animation le scroll si il est terminé.
            m_ScrollAnimation.Completed += OnCurrentAnimationCompleted;
         }

         m_ScrollAnimation.From = scrollStart;
         m_ScrollAnimation.To = scrollEnd;
         // Duration is reassigned on every build, so each new page scroll lasts 400 ms.
         m_ScrollAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(400));
      }

      private void StartScrollAnimation()
      {
         // mémorise que l'animation est en court.
         m_IsAnimationIsProgress = true;
         // Et indique également que le scroll est en cours 
         IsScrolling = true;

         // démarre l'animation de la propriété du scroll viewer (par défaut tout le framework panel.)
         BeginAnimation(TouchDirection == Orientation.Horizontal ? HorizontalScrollViewerOffsetProperty : VerticalScrollViewerOffsetProperty, m_ScrollAnimation);
      }

      /// <summary>
      /// Passing null detaches the animation from the horizontal offset property so it stops
      /// overriding drag scrolling, then clears the in-progress flag.
      /// </summary>
      private void StopScrollAnimation()
      {
         BeginAnimation(HorizontalScrollViewerOffsetProperty, null);
         m_IsAnimationIsProgress = false;
      }

      /// <summary>
      /// Written by callers on any element; OnPreviewMouseMove reads it back from the element under
      /// the pointer.
      /// </summary>
      public static void SetIsTouchManipulationEnabled(UIElement element, bool value)
      {
          element.SetValue(IsTouchManipulationEnabledProperty, value);
      }

      /// <summary>
      /// Get 'IsTouchManipulationEnabled' property depending of type element, 
      /// </summary>
      /// <param name="element">Only framework element are supported.</param>
      /// <returns>Return if element supports touch manipulation.</returns>
      public static bool GetIsTouchManipulationEnabled(UIElement element)
      {
          return (bool)element.GetValue(IsTouchManipulationEnabledProperty);
      }

      /// <summary>
      /// Counterpart setter for the ignore flag, read in the same place.
      /// </summary>
      public static void SetIgnoreTouchManipulation(UIElement element, bool value)
      {
          element.SetValue(IgnoreTouchManipulationProperty, value);
      }

      /// <summary>
      /// Get Ignore touch property depending on type.
      /// </summary>
      /// <param name="element">Only framework element.</param>
      /// <returns></returns>
      public static bool GetIgnoreTouchManipulation(UIElement element)
      {
          return (bool)element.GetValue(IgnoreTouchManipulationProperty);
      }

      /// <summary>
      /// Reset some private variables and metadata computation shared between this control and its items panel.
      /// </summary>
      private void ResetScrollInfo(bool scrollToOrigins =false)
      {
         // Stored offsets are cleared only once the ScrollViewer exists; with scrollToOrigins the
         // view itself is also moved to 0,0.
         if (m_TemplateScrollViewer != null)
         {
            m_ScrollTargetOffset.X = 0;
            m_ScrollTargetOffset.Y = 0;
            m_ScrollStartOffset.X = 0;
            m_ScrollStartOffset.Y = 0;

            if(scrollToOrigins)
            {
               m_TemplateScrollViewer.ScrollToHorizontalOffset(0);
               m_TemplateScrollViewer.ScrollToVerticalOffset(0);
            }
         }

         if (m_ItemsPanel != null)
         {
            // Refreshing the panel's computed fields before the extent update lets the extent
            // reflect current item sizes.
            m_ItemsPanel.RefreshAllComputedFields();  // pour les container non virtualisé .

            // update le scrollviewer si besoin
            if (m_ItemsPanel.UpdateExtent())
            {
               if (m_ItemsPanel.ScrollOwner != null)
               {
                  // Le panel contiens les items cautérisés et il est mis à jour trop tôt pour que le ScrollInfo se rafraichisse tout seul.
                  m_ItemsPanel.ScrollOwner.InvalidateScrollInfo();
               }
            }

            // When returning to origin, restoring the current page below would move the view away
            // again, so it stops here.
            if(scrollToOrigins)
            {
               return;
            }

            // List mode publishes the panel's items-per-page and makes sure the current page still
            // exists.
            if (ViewingMode == ViewingMode.List)
            {
               ItemCountByPage = m_ItemsPanel.ItemsByPage;
               // Only one page is stepped back, e.g. PageCount 2 with index 3 gives 2; setting
               // CurrentPageIndex goes through its change callback, which moves the view.
               if (CurrentPageIndex > m_ItemsPanel.PageCount - 1)
               {
                  // force a minima sur la page précédente si celle-ci n'est pas la première.
                  CurrentPageIndex = CurrentPageIndex <= 1 ? 0 : CurrentPageIndex - 1;
               }
               else
               {
                  // Forced so the view moves even when SelectedIndex already equals the page.
                  MoveViewToPageIndex(CurrentPageIndex, true);
               }
            }
            else
            {
                MoveViewToPageIndex(CurrentPageIndex, true);
            }
         }
      }

      /// <summary>
      /// Both branches reduce to start minus current, so dragging down by 30 returns -30 and the
      /// content scrolls back; returns 0 when the touch axis is horizontal.
      /// </summary>
      private double GetOffsetY(Point mouseDragCurrentPoint)
      {
         if (TouchDirection == Orientation.Vertical)
         {
            return (mouseDragCurrentPoint.Y > m_StartDragPoint.Y)
                       ? -(mouseDragCurrentPoint.Y - m_StartDragPoint.Y)
                       : (m_StartDragPoint.Y - mouseDragCurrentPoint.Y);
         }
         return 0;
      }

      /// <summary>
      /// Horizontal version of GetOffsetY: dragging left by 50 returns +50, moving the view
      /// forward.
      /// </summary>
      private double GetOffsetX(Point mouseDragCurrentPoint)
      {
         if (TouchDirection == Orientation.Horizontal)
         {
            return (mouseDragCurrentPoint.X > m_StartDragPoint.X)
                       ? -(mouseDragCurrentPoint.X - m_StartDragPoint.X)
                       : (m_StartDragPoint.X - mouseDragCurrentPoint.X);
         }
         return 0;
      }

      /// <summary>
      /// Applies the drag delta to the press-time horizontal offset, after stopping any running
      /// animation so it does not override the pointer. Example: start 800, delta +50 gives 850.
      /// </summary>
      private void MoveScrollViewer(Point moveDelta)
      {
         if (m_IsAnimationIsProgress)
         {
            StopScrollAnimation();
         }

         m_TemplateScrollViewer.ScrollToHorizontalOffset(m_ScrollStartOffset.X + moveDelta.X);
      }

      /// <summary>
      /// Update scroll viewer horizontal offset.
      /// Note: To use BeginAnimation style this method is required.
      /// </summary>
      /// <param name="sender">current datacontext.</param>
      /// <param name="e">offset.</param>
      private static void UpdateHorizontalScrollViewerOffsetProperty(DependencyObject sender, DependencyPropertyChangedEventArgs e)
      {
         // The callback fires for every animated value; the cast check ignores any other sender.
         var control = sender as TouchListBox;
         if (control != null)
         {
            control.m_TemplateScrollViewer.ScrollToHorizontalOffset((double)e.NewValue);
         }
      }

      /// <summary>
      /// Update scroll viewer vertical offset.
      /// Note: To use BeginAnimation style this method is required.
      /// </summary>
      /// <param name="sender">current datacontext.</param>
      /// <param name="e">offset.</param>
      private static void UpdateVerticalScrollViewerOffset(DependencyObject sender, DependencyPropertyChangedEventArgs e)
      {
         var control = sender as TouchListBox;
         if (control != null)
         {
            control.m_TemplateScrollViewer.ScrollToVerticalOffset((double)e.NewValue);
         }
      }
      #endregion


      #region MediaViewerControl sealed events

      private void MoveViewToPageIndex(int newPageIndex, bool forceMode)
      {
          // Non-forced requests are dropped when SelectedIndex already equals the requested page.
          if (!forceMode && SelectedIndex == newPageIndex)
          {
              return;
          }

         // No jump while unloaded, pressed, animating or scrolling, so an ongoing gesture or
         // animation is not interrupted.
         if (IsLoaded && !m_IsMouseDown && !m_IsAnimationIsProgress && !IsScrolling)
         {
            if (m_ItemsPanel == null)
            {
               m_ItemsPanel = this.TryFindChild<HorizontalVirtualizedTilePanel>();
            }

            if (m_ItemsPanel != null)
            {
               int pageCount = m_ItemsPanel.PageCount;

               // A valid page index: the view jumps to the page's first item, e.g. ItemsByPage 6
               // and page 2 give item 12.
               if (pageCount > newPageIndex)
               {
                   if (newPageIndex == 0 && pageCount == 0)
                   {
                       ResetScrollInfo();
                       return;
                   }

                  // Indexes below -1 are raised to -1.
                  if (newPageIndex < -1)
                  {
                      newPageIndex = -1;
                  }
                  SelectedIndex = newPageIndex;
                  int itemsByPage = m_ItemsPanel.ItemsByPage;
                  int firstVisibleIndex = itemsByPage * newPageIndex;

                  m_ScrollTargetOffset.X = m_ItemsPanel.GetHorizontalOffsetForFirstVisibleIndex(firstVisibleIndex);
                  // The start offset matches the target so a following drag or page step starts
                  // from the new page.
                  m_ScrollStartOffset.X = m_ScrollTargetOffset.X;
                  m_TemplateScrollViewer.ScrollToHorizontalOffset(m_ScrollTargetOffset.X);
               }
               else
               {
                  // Otherwise the value is treated as an item index and converted to its page,
                  // e.g. ItemsByPage 6 and index 14 give page 2; with ItemsByPage 0 the page is 0.
                  int pageIndex = 0;
                  if (m_ItemsPanel.ItemsByPage != 0)
                  {
                      pageIndex = newPageIndex / m_ItemsPanel.ItemsByPage;
                  }

                  // A page beyond PageCount resets both SelectedIndex and CurrentPageIndex to 0
                  // without scrolling.
                  if (pageIndex > m_ItemsPanel.PageCount)
                  {
                      SelectedIndex = 0;
                     CurrentPageIndex = 0;
                     return;
                  }

                  SelectedIndex = pageIndex;

                  // The view scrolls to the offset of that item itself, not to the first item of
                  // its page.
                  m_ScrollTargetOffset.X = m_ItemsPanel.GetHorizontalOffsetForFirstVisibleIndex(newPageIndex);
                  m_ScrollStartOffset.X = m_ScrollTargetOffset.X;
                  m_TemplateScrollViewer.ScrollToHorizontalOffset(m_ScrollTargetOffset.X);
               }

            }
         }
      }

      private void ComputeCurrentPageIndex()
      {
         // Skipped while animating, pressed or scrolling, so only the settled position sets the
         // page.
         if (!m_IsAnimationIsProgress && !m_IsMouseDown && !IsScrolling)
         {
            if (m_ItemsPanel == null)
            {
               m_ItemsPanel = this.TryFindChild<HorizontalVirtualizedTilePanel>();
            }

            if (m_ItemsPanel != null)
            {
               // Page number from the stored target: 2400 / 800 floored gives 3; setting
               // CurrentPageIndex then runs its change callback.
               var selectedPageIndex = (int)Math.Floor(m_ScrollTargetOffset.X / ActualWidth);
               SelectedIndex = selectedPageIndex;
               CurrentPageIndex = selectedPageIndex;
            }
         }
      }



      private bool IsMouseActualOver(Point position)
      {
         // True only when the point lies more than one unit inside every edge; with width 800, X
         // 0.5 or 799.5 count as outside and end a drag.
         int minPrecision = 1;
         return position.X > minPrecision && position.X < ActualWidth - minPrecision &&
                position.Y > minPrecision && position.Y < ActualHeight - minPrecision;
      }

      #endregion

      #region Device events

      protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
      {
         base.OnMouseWheel(e);

         // Wheel and key input are ignored while a page animation runs; repeat requests come only
         // from the page commands.
         if (m_IsAnimationIsProgress)
            return;

         // A negative delta (wheel toward the user) goes to the next page, a positive one to the
         // previous page.
         if (e.Delta < 0)
         {
            if (CanShowNextPage())
            {
               ShowNextPage();
            }
         }
         else
         {
            if (CanShowPreviousPage())
            {
               ShowPreviousPage();
            }
         }
      }

      protected override void OnPreviewKeyDown(KeyEventArgs e)
      {
         base.OnPreviewKeyDown(e);

         if (m_IsAnimationIsProgress)
            return;

         // Only the Right and Left arrows page; every other key returns after the base handling.
         switch (e.Key)
         {
            default:
               return;
            case Key.Right:
               if (CanShowNextPage())
               {
                  ShowNextPage();
               }
               break;
            case Key.Left:
               if (CanShowPreviousPage())
               {
                  ShowPreviousPage();
               }
               break;
         }
      }

     #endregion

      #region Events

      private void OnUnloaded(object sender, RoutedEventArgs e)
      {
         // Removes both handlers so no further load handling happens for this instance.
         Loaded -= OnLoaded;
         Unloaded -= OnUnloaded;
      }

      /// <summary>
      /// Will be triggered when the control is actually loaded.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void OnLoaded(object sender, RoutedEventArgs e)
      {
         // to capture SPACE, ARROW and PAGE_[UP-DOWN] keyboard event used then by WPF internal logic in the control.
         Focus();

         // The panel may not exist yet; returning early keeps the handlers attached so a later
         // load can retry.
         if (m_ItemsPanel == null)
         {
            m_ItemsPanel = this.TryFindChild<HorizontalVirtualizedTilePanel>();
         }

         if (m_ItemsPanel == null)
         {
            return;
         }

         // From here on the handlers are removed, so the setup below runs only once.
         Loaded -= OnLoaded;
         Unloaded -= OnUnloaded;

         m_ItemsPanel.RefreshAllComputedFields();
         ItemCountByPage = m_ItemsPanel.ItemsByPage;

         // Page 0 is the starting position, so only later pages need an explicit move.
         if (CurrentPageIndex > 0)
         {
            MoveViewToPageIndex(CurrentPageIndex, false);
         }
      }

      private static void OnCurrentPageIndexChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         if (e.NewValue == e.OldValue)
         {
            return;
         }

         var control = d as TouchListBox;
         if (control != null)
         {
            // Non-forced, so nothing moves if SelectedIndex already matches the new page.
            control.MoveViewToPageIndex((int)e.NewValue, false);
         }
      }

      #endregion

      #region Pattern custom overridables

      public override void OnApplyTemplate()
      {
         // The factory captures the current ItemWidth, ItemHeight, separation and mode; later
         // changes reach the panel through the property callbacks via m_ItemsPanel.
         var itemPanelTemplate = new ItemsPanelTemplate();
         var spFactory = new FrameworkElementFactory(typeof(HorizontalVirtualizedTilePanel));
         spFactory.SetValue(HorizontalVirtualizedTilePanel.ItemWidthProperty, ItemWidth);
         spFactory.SetValue(HorizontalVirtualizedTilePanel.ItemHeightProperty, ItemHeight);
         spFactory.SetValue(HorizontalVirtualizedTilePanel.PageSeparationDistanceProperty, PageSeparationDistance);
         spFactory.SetValue(HorizontalVirtualizedTilePanel.ViewingModeProperty, ViewingMode);

         itemPanelTemplate.VisualTree = spFactory;
         ItemsPanel = itemPanelTemplate;

         m_TemplateScrollViewer = VisualTreeHelperExtensions.TryFindChild<ScrollViewer>(this);

         if (m_TemplateScrollViewer != null)
         {
            m_TemplateScrollViewer.PanningDeceleration = 0.0;

            // A scrollbar is shown only on the touch axis; the other axis is disabled.
            if (TouchDirection == Orientation.Horizontal)
            {
               m_TemplateScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
               m_TemplateScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
            }
            else if (TouchDirection == Orientation.Vertical)
            {
               m_TemplateScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
               m_TemplateScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            }
            else
            {
               m_TemplateScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
               m_TemplateScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            }
            // Keeps the page commands' enabled state in step with every scroll change.
            m_TemplateScrollViewer.ScrollChanged += OnScrollViewerScrollChanged;
         }
         else
         {
            // The control cannot page without a ScrollViewer, so template application fails
            // outright.
            throw new InvalidOperationException("ScrollViewer not found in template");
         }

         base.OnApplyTemplate();
      }

      #endregion

      #region Attached properties callbacks

      /// <summary>
      /// Forwarded to the panel when it exists; unlike item width and height, no scroll info reset
      /// follows.
      /// </summary>
      private static void OnPageSeparationDistanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var control = d as TouchListBox;
         if (control != null && control.m_ItemsPanel != null)
         {
            control.m_ItemsPanel.PageSeparationDistance = (double)e.NewValue;
         }
      }

      private static void OnItemHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var control = d as TouchListBox;
         if (control != null && control.m_ItemsPanel != null)
         {
            // The panel gets the new height before ResetScrollInfo recomputes extent and page.
            control.m_ItemsPanel.ItemHeight = (double)e.NewValue;
            control.ResetScrollInfo();
         }
      }

      private static void OnItemWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var control = d as TouchListBox;
         if (control != null && control.m_ItemsPanel != null)
         {
            // Same as the height callback for width.
            control.m_ItemsPanel.ItemWidth = (double)e.NewValue;
            control.ResetScrollInfo();
         }
      }

      /// <summary>
      /// Dynamically update internal panel when ViewingMode property will updated in xaml.
      /// </summary>
      /// <remarks>
      /// Note: This method is mandatory
      /// </remarks>
      /// <param name="d">Current control.</param>
      /// <param name="e">Change data</param>
      private static void OnViewingModeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var control = d as TouchListBox;
         if (control != null && control.m_ItemsPanel != null)
         {
            // ResetScrollInfo reads ViewingMode from this control, which already holds the new
            // value.
            control.ResetScrollInfo();
            control.m_ItemsPanel.ViewingMode = control.ViewingMode;
         }
      }

      #endregion


      #region Protected and Internal methods

      protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
      {
         base.OnItemsSourceChanged(oldValue, newValue);

         // A new source while loaded returns the view to the origin and skips page restoration.
         if (IsLoaded)
         {
            ResetScrollInfo(true);
         }
      }

      protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
      {
         base.OnItemsChanged(e);

         // Any item change while loaded returns the view to the origin as well.
         if (IsLoaded)
         {
            ResetScrollInfo(true);
         }
      }

      protected override void OnItemTemplateChanged(DataTemplate oldItemTemplate, DataTemplate newItemTemplate)
      {
         base.OnItemTemplateChanged(oldItemTemplate, newItemTemplate);

         // A template change recomputes layout but keeps the current page.
         if (IsLoaded)
         {
            ResetScrollInfo();
         }
      }

      protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
      {
         base.OnRenderSizeChanged(sizeInfo);

         // A size change keeps the current page, re-aligned to the new dimensions.
         if (IsLoaded)
         {
            ResetScrollInfo();
         }
      }

      #endregion

      #region Private methods

      /// <summary>
      /// Control the completed animation event is used to intentionally move to the expected page.
      /// </summary>
      /// <param name="sender">sender.</param>
      /// <param name="e">event args.</param>
      private void OnCurrentAnimationCompleted(object sender, EventArgs e)
      {
         // The flag is cleared before the deferred ComputeCurrentPageIndex, whose guard needs it
         // false; IsScrolling stays set while the mouse is still captured, because a drag is still
         // underway.
         m_IsAnimationIsProgress = false;
         if (!IsMouseCaptured)
         {
            IsScrolling = false;
         }
         // stop scroll animation and update the SelectedIndex.
         Dispatcher.BeginInvoke(new Action(ComputeCurrentPageIndex));
      }

      private void OnScrollViewerScrollChanged(object sender, ScrollChangedEventArgs e)
      {
         // Commands re-query CanShowPreviousPage and CanShowNextPage against the new offsets.
         PreviousPageCommand.RaiseCanExecuteChanged();
         NextPageCommand.RaiseCanExecuteChanged();
      }

      #endregion

      #region Device overridables

      protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
      {
         // Only a captured drag triggers a page animation on release; a plain click releases
         // without paging.
         if (IsMouseCaptured)
         {
            ReleaseMouseCapture();
            DoPageAnimation();
         }

         // retire le flag
         IsScrolling = false;
         // est démarrée et que le scroll n'est pas terminé.
         m_IsMouseDown = false;

         base.OnPreviewMouseUp(e);
      }

      /// <summary>
      /// Note: this method is executed all time the content of the list is clicked.
      /// </summary>
      /// <param name="e"></param>
      protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
      {
         // Start data is recorded only on a fresh left press, not during an ongoing captured drag.
         if (!IsMouseCaptured && e.LeftButton == MouseButtonState.Pressed)
         {
            m_StartDragPoint = e.GetPosition(this);
            m_ScrollStartOffset.X = m_TemplateScrollViewer.HorizontalOffset;
            m_ScrollStartOffset.Y = m_TemplateScrollViewer.VerticalOffset;
            m_IsMouseDown = true;
         }

         base.OnPreviewMouseDown(e);
      }

      protected override void OnPreviewMouseMove(MouseEventArgs e)
      {
         Point newScrollViewerPosition = e.GetPosition(this);

         // m_IsMouseDown is cleared when a drag ends at the border, so later moves of the same
         // press neither scroll nor page again.
         if (e.LeftButton == MouseButtonState.Pressed && m_IsMouseDown)
         {
             // The element under the pointer decides: IgnoreTouchManipulation blocks dragging,
             // IsTouchManipulationEnabled allows it, and otherwise the listed type names, matched
             // exactly, are excluded so those controls keep their own pointer handling.
             var ctrl = e.MouseDevice.Target as FrameworkElement;
             if(ctrl != null)
             {
                 bool ignoreTouch = (bool)ctrl.GetValue(IgnoreTouchManipulationProperty);
                 if (!ignoreTouch)
                 {
                     bool isTouchManipulationEnable = (bool)ctrl.GetValue(IsTouchManipulationEnabledProperty);
                     string targetTypeName = ctrl.GetType().Name;
                     if (isTouchManipulationEnable ||
                         (targetTypeName != "Thumb" && targetTypeName != "Button" && targetTypeName != "TouchButton" &&
                          targetTypeName != "Slider" && targetTypeName != "RepeatButton" && targetTypeName != "IconButton"))
                     {
                         if (!IsScrolling)
                         {
                             if (TouchDirection == Orientation.Horizontal)
                             {
                                 // Dragging starts once travel exceeds ScreenSensitivity; with 5,
                                 // a 6-unit move starts scrolling and a 4-unit move does not.
                                 IsScrolling = Math.Abs(m_StartDragPoint.X - newScrollViewerPosition.X) > ScreenSensitivity;
                             }
                             else
                             {
                                 IsScrolling = Math.Abs(m_StartDragPoint.Y - newScrollViewerPosition.Y) > ScreenSensitivity;
                             }
                         }

                         if (IsScrolling)
                         {
                             // Inside the border the pointer is captured and the view follows it.
                             if (IsMouseActualOver(newScrollViewerPosition))
                             {
                                 if (!IsMouseCaptured)
                                 {
                                     CaptureMouse();
                                 }
                                 if (m_IsMouseDown)
                                 {
                                     MoveScrollViewer(new Point(GetOffsetX(newScrollViewerPosition), GetOffsetY(newScrollViewerPosition)));
                                 }
                             }
                             else
                             {
                                 // Reaching the border ends the drag: the capture is released and
                                 // one page is animated in the drag direction.
                                 if (IsMouseCaptured)
                                 {
                                     ReleaseMouseCapture();
                                 }
                                 DoPageAnimation();
                                 m_IsMouseDown = false;
                             }
                         }
                     }
                 }
             }
         }

         base.OnPreviewMouseMove(e);
      }

      #endregion
   }
}
