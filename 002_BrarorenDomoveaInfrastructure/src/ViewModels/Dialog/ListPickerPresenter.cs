/*
 * Dialog model for picking one item of type T from an untyped sequence shown with a supplied
 * template. Choosing an item, through the command or a two-way binding, stores it, invokes the
 * selection callback and sets the Ok result, which closes the dialog through the base class.
 */
using System;
using System.Collections;
using System.Linq.Expressions;
using System.Windows;
using Braroren.Domovea.Business.DialogService;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Infrastructure.ViewModels.Dialog
{
    public class ListPickerPresenter<T> : DialogBoxViewModel where T : class
    {
        private DataTemplate m_ItemTemplate;
        private IEnumerable m_ItemsSource;
        private DelegateCommand<T> m_SelectPickerItemCommand;
        private T m_SelectedItem;
        private Action<T> m_SelectionCallback;

        public ListPickerPresenter(string caption, IEnumerable itemsSource, T initialSelectedItem, DataTemplate itemTemplate, Action<T> selectionCallback)
            : base(caption)
        {
            m_ItemsSource = itemsSource;
            m_ItemTemplate = itemTemplate;
            m_SelectionCallback = selectionCallback;

            // Assigned to the field, not the property, so the initial selection neither calls the
            // callback nor closes the dialog.
            m_SelectedItem = initialSelectedItem;
        }

        public IEnumerable ItemsSource { get { return m_ItemsSource; } }

        //Two way bindings
        public T SelectedItem
        {
            get { return m_SelectedItem; }
            // There is no equality check, so rebinding the same item still invokes the callback,
            // but the dialog closes only once because the base setter ignores an unchanged Ok
            // result.
            set
            {
                m_SelectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
                if (m_SelectionCallback != null) m_SelectionCallback(value);
                DialogResult = CustomDialogResult.Ok;
            }
        }
        public DataTemplate ItemTemplate
        {
            get { return m_ItemTemplate; }
            set
            {
                if (m_ItemTemplate == value) return;
                m_ItemTemplate = value;
                RaisePropertyChanged(() => ItemTemplate);
            }
        }

        public DelegateCommand<T> SelectPickerItemCommand
        {
            get
            {
                return m_SelectPickerItemCommand ?? (m_SelectPickerItemCommand = new DelegateCommand<T>(SelectPickerItem));
            }
        }

        /// <summary>
        /// Drops the references to the items, the selection and the callback; the item template is
        /// kept.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            m_SelectedItem = null;
            m_ItemsSource = null;
            m_SelectionCallback = null;
        }

        private void SelectPickerItem(T item)
        {
            SelectedItem = item;
        }
    }
}
