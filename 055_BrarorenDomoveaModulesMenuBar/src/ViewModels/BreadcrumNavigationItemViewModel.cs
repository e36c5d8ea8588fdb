/*
 * Holds one breadcrumb entry: a title and command from the base class, plus layout state set by
 * BreadcrumbNavigationViewModel. The first and last flags and the width cap are filled in after
 * the items are built. The template selector and the view read them.
 */
using System.Windows.Input;
using Braroren.Domovea.Infrastructure.ViewModels;

namespace Braroren.Domovea.Modules.MenuBar.ViewModels
{
	public class BreadcrumNavigationItemViewModel : CommandViewModel
	{
		private bool m_IsLastItem;

		private bool m_IsFirstItem;

		private double m_MaxItemWidth;

		/// <summary>
		/// Each setter raises PropertyChanged only when the value really changes, so assigning the
		/// same value again does not refresh bindings.
		/// </summary>
		public bool IsFirstItem
		{
			get
			{
				return m_IsFirstItem;
			}
			set
			{
				if (m_IsFirstItem != value)
				{
					m_IsFirstItem = value;
					base.RaisePropertyChanged(() => IsFirstItem);
				}
			}
		}

		public bool IsLastItem
		{
			get
			{
				return m_IsLastItem;
			}
			set
			{
				if (m_IsLastItem != value)
				{
					m_IsLastItem = value;
					base.RaisePropertyChanged(() => IsLastItem);
				}
			}
		}

		/// <summary>
		/// Always false, so any binding to it sees a breadcrumb entry that does not allow
		/// navigation.
		/// </summary>
		public bool IsNavigationAllowed
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// This is a cap set by the parent view model, equal to the available width divided by the
		/// item count.
		/// </summary>
		public double MaxItemWidth
		{
			get
			{
				return m_MaxItemWidth;
			}
			set
			{
				if (m_MaxItemWidth != value)
				{
					m_MaxItemWidth = value;
					base.RaisePropertyChanged(() => MaxItemWidth);
				}
			}
		}

		public BreadcrumNavigationItemViewModel(string title, ICommand command) : base(title, command)
		{
		}
	}
}
