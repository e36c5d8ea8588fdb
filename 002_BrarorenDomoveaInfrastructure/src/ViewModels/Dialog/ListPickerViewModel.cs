/*
 * Dialog model for picking one payload of type T from wrapped list items. The constructor copies
 * the source into a list and preselects the wrapper whose payload is the same reference as the
 * initial item. Selecting a different wrapper notifies the view, passes its payload to the
 * callback and sets the Ok result, which closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Braroren.Domovea.Business.DialogService;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Infrastructure.ViewModels.Dialog
{
    public class ListPickerViewModel<T> : DialogBoxViewModel where T : class
    {
        private IEnumerable<ListPickerItem<T>> m_ItemsSource;

        private ListPickerItem<T> m_SelectedItem;

        private Action<T> m_SelectionCallback;

        private DelegateCommand<ListPickerItem<T>> m_SelectPickerItemCommand;

        public ListPickerViewModel(string caption, IEnumerable<ListPickerItem<T>> itemsSource, T initialSelectedItem, Action<T> selectionCallback)
            : base(caption)
        {
            // A null source leaves both ItemsSource and the selection null. When no payload
            // matches by reference, FirstOrDefault gives a null selection.
            if (itemsSource != null)
            {
                var list = itemsSource.ToList();
                m_ItemsSource = list;
                m_SelectedItem = list.FirstOrDefault(lpi => lpi.Payload == initialSelectedItem);
            }
            m_SelectionCallback = selectionCallback;
        }

        public IEnumerable<ListPickerItem<T>> ItemsSource
        {
            get { return m_ItemsSource; }
        }

        public ListPickerItem<T> SelectedItem
        {
            get { return m_SelectedItem; }
            set
            {
                // Reselecting the current wrapper returns here, so neither the callback nor the Ok
                // result runs. A null wrapper skips the callback but still sets Ok.
                if (m_SelectedItem == value) return;
                m_SelectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
                if (m_SelectionCallback != null && m_SelectedItem != null) m_SelectionCallback(value.Payload);
                DialogResult = CustomDialogResult.Ok;
            }
        }

        public DelegateCommand<ListPickerItem<T>> SelectPickerItemCommand
        {
            get
            {
                return m_SelectPickerItemCommand ?? (m_SelectPickerItemCommand = new DelegateCommand<ListPickerItem<T>>(SelectPickerItem));
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            m_SelectedItem = null;
            m_ItemsSource = null;
            m_SelectionCallback = null;
        }

        private void SelectPickerItem(ListPickerItem<T> item)
        {
            SelectedItem = item;

        }
    }
}
