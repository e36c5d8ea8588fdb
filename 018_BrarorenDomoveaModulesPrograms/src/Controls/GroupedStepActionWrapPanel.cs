/*
 * Lays out step actions grouped by a string key in a vertical WrapPanel, with a header control
 * placed before each group's items. Setting ItemsSource rebuilds a private list of controls: one
 * GroupHeaderControl per group, followed by one ContentControl per step. It also flags the change.
 * The next measure pass empties the panel's real children and refills them from that list in a
 * deferred Background-priority dispatcher call. The template and style properties are applied when
 * the list is built, and their change callbacks update the controls already in the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions;

namespace Braroren.Domovea.Modules.Programs.Controls
{
    public class GroupedStepActionWrapPanel : WrapPanel
    {
        /// <summary>
        /// ItemsSource is a materialized list of groups. AffectsMeasure makes each new value
        /// trigger the measure pass that swaps the rebuilt controls in.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof (List<IGrouping<string, StepActionViewModelBase>>),
                                        typeof (GroupedStepActionWrapPanel),
                                        new FrameworkPropertyMetadata(null,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure,
                                                                      OnItemsSourceChanged));

        public static readonly DependencyProperty ItemTemplateProperty =
            DependencyProperty.Register("ItemTemplate", typeof (DataTemplate), typeof (GroupedStepActionWrapPanel),
                                        new FrameworkPropertyMetadata(null,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure,
                                                                      OnItemTemplateChanged));

        public static readonly DependencyProperty HeaderTemplateProperty =
            DependencyProperty.Register("HeaderTemplate", typeof (DataTemplate), typeof (GroupedStepActionWrapPanel),
                                        new FrameworkPropertyMetadata(null,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure,
                                                                      OnHeaderTemplateChanged));

        /// <summary>
        /// Unlike the other three properties, a HeaderStyle change does not invalidate measure; its
        /// callback restyles the existing headers in place.
        /// </summary>
        public static readonly DependencyProperty HeaderStyleProperty =
            DependencyProperty.Register("HeaderStyle", typeof (Style), typeof (GroupedStepActionWrapPanel),
                                        new FrameworkPropertyMetadata(null, OnHeaderStyleChanged));

        /// <summary>
        /// Controls built from ItemsSource, waiting to be shown. MeasureOverride copies them into
        /// the panel's InternalChildren, so after the deferred copy runs, both lists hold the same
        /// controls.
        /// </summary>
        private readonly List<UIElement> m_InternalChildrens;
        /// <summary>
        /// Set by UpdateChildren and cleared by the next MeasureOverride, so the children are
        /// swapped once per ItemsSource change.
        /// </summary>
        private bool m_IsGroupChanged;

        public GroupedStepActionWrapPanel()
        {
            // Vertical orientation stacks headers and items top to bottom and starts a new column
            // when the height runs out.
            Orientation = Orientation.Vertical;

            m_InternalChildrens = new List<UIElement>();
        }

        public List<IGrouping<string, StepActionViewModelBase>> ItemsSource
        {
            get { return GetValue(ItemsSourceProperty) as List<IGrouping<string, StepActionViewModelBase>>; }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate) GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate) GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }

        public Style HeaderStyle
        {
            get { return (Style) GetValue(HeaderStyleProperty); }
            set { SetValue(HeaderStyleProperty, value); }
        }

        private List<UIElement> InternalChildrens
        {
            get { return m_InternalChildrens; }
        }

        /// <summary>
        /// Rebuilds the pending list: groups A (2 steps) and B (1 step) give header A, two item
        /// controls, header B, one item control. A null ItemsSource leaves the list empty, but the
        /// flag is still set, so the next measure pass empties the panel.
        /// </summary>
        private void UpdateChildren()
        {
            m_InternalChildrens.Clear();

            m_IsGroupChanged = true;

            if (ItemsSource == null)
            {
                return;
            }

            ItemsSource.ForEach(stepGroup =>
            {
                // Headers are created with the current HeaderStyle; later changes are applied by
                // OnHeaderStyleChanged.
                var headerControl = new GroupHeaderControl
                                        {
                                            Content = stepGroup.Key,
                                            ContentTemplate = HeaderTemplate,
                                            Style = HeaderStyle,
                                        };

                InternalChildrens.Add(headerControl);

                foreach (StepActionViewModelBase step in stepGroup)
                {
                    var contentPresenter = new ContentControl
                                               {
                                                   Content = step,
                                                   ContentTemplate = ItemTemplate
                                               };
                    
                    InternalChildrens.Add(contentPresenter);
                }
            });
        }

        /// <summary>
        /// Clears the visible children at once and defers the refill to Background priority, so the
        /// new controls are added outside the current layout pass. Adding them invalidates measure
        /// again, and the already cleared flag stops that second pass from repeating the swap. The
        /// base WrapPanel then measures whatever children are present.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (m_IsGroupChanged)
            {
                InternalChildren.Clear();

                Dispatcher.BeginInvoke(() =>
                                                        {
                                                            InternalChildren.Clear();
                                                            InternalChildrens.ForEach(ui => InternalChildren.Add(ui));
                                                        },
                                       DispatcherPriority.Background);

                m_IsGroupChanged = false;
            }

            return base.MeasureOverride(availableSize);
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as GroupedStepActionWrapPanel;

            if (panel != null)
            {
                // Forwards to the virtual overload, so a subclass can react to a new item list.
                panel.OnItemsSourceChanged(e.OldValue, panel.ItemsSource);
            }
        }

        protected virtual void OnItemsSourceChanged(object oldItemsSource, object newItemsSource)
        {
            UpdateChildren();
        }

        private static void OnItemTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as GroupedStepActionWrapPanel;

            if (panel != null)
            {
                // Applies the new template to the ContentControl instances in the pending list,
                // and a null value clears their templates. ToList is needed because ForEach is a
                // List<T> method.
                panel.InternalChildrens.OfType<ContentControl>().ToList()
                     .ForEach(h => h.ContentTemplate = e.NewValue as DataTemplate);
            }
        }

        private static void OnHeaderStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as GroupedStepActionWrapPanel;

            if (panel != null)
            {
                // Restyles each existing header; a null value clears the style set on them.
                panel.InternalChildrens.OfType<GroupHeaderControl>().ToList()
                     .ForEach(h => h.Style = e.NewValue as Style);
            }
        }

        private static void OnHeaderTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as GroupedStepActionWrapPanel;

            if (panel != null)
            {
                // Swaps the data template on each existing header; the header content stays the
                // group key.
                panel.InternalChildrens.OfType<GroupHeaderControl>().ToList()
                     .ForEach(h => h.ContentTemplate = e.NewValue as DataTemplate);
            }
        }
    }
}
