/*
 * Lets a WPF Grid act as a Prism region by copying additions to and removals from the region's
 * Views collection into the Grid's Children. No row or column is set here, so each view sits in
 * the Grid's default cell unless the view sets that itself.
 */
using System;
using System.Collections.Specialized;
using Microsoft.Practices.Prism.Regions;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Infrastructure.Adapters
{
    public class GridRegionAdapter : RegionAdapterBase<Grid>
    {
        public GridRegionAdapter(IRegionBehaviorFactory behaviorFactory) : base(behaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, Grid regionTarget)
        {
            if (region == null) throw new ArgumentNullException("region");
            if (regionTarget == null) throw new ArgumentNullException("regionTarget");

            // Only Add and Remove are mirrored. Replace, Move and Reset leave the Grid's children
            // unchanged.
            region.Views.CollectionChanged += delegate(object s, NotifyCollectionChangedEventArgs e)
                                                  {
                                                      if (e.Action == NotifyCollectionChangedAction.Add)
                                                      {
                                                          // The foreach casts each new item to
                                                          // FrameworkElement, so every added view must be one.
                                                          foreach (FrameworkElement element in e.NewItems)
                                                              regionTarget.Children.Add(element);
                                                      }

                                                      if (e.Action == NotifyCollectionChangedAction.Remove)
                                                      {
                                                          for (var i = 0; i < e.OldItems.Count; i++)
                                                          {
                                                              // On removal, items that are not FrameworkElements,
                                                              // or are not in the Grid, are skipped instead of
                                                              // failing.
                                                              var fe = e.OldItems[i] as FrameworkElement;
                                                              if (fe != null)
                                                              {
                                                                  if (regionTarget.Children.Contains(fe))
                                                                      regionTarget.Children.Remove(fe);
                                                              }
                                                          }
                                                      }

                                                  };
        }

        protected override IRegion CreateRegion()
        {
            // A plain Region is used, and the adapter shows every view in Views whatever its
            // activation state.
            return new Region();
        }
    }
}
