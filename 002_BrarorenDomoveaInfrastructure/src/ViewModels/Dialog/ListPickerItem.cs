/*
 * Bindable list entry wrapping a reference-type payload with a display title, an optional
 * description and a selection flag, raising a change notification for each.
 */
using System.ComponentModel;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Domovea.Infrastructure.ViewModels.Dialog
{
    public class ListPickerItem<T> : NotificationObject where T : class
    {
        private string m_Description;
        private bool m_IsSelected;
        private T m_Payload;
        private string m_Title;

        public ListPickerItem(T payload)
        {
            m_Payload = payload;
        }

        public string Title
        {
            get { return m_Title; }
            set
            {
                if (m_Title == value) return;
                m_Title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public string Description
        {
            get { return m_Description; }
            set
            {
                if (m_Description == value) return;
                m_Description = value;
                RaisePropertyChanged(() => Description);
                // HasDescription derives from Description, so it is announced too. It is false for
                // both null and empty text.
                RaisePropertyChanged(() => HasDescription);
            }
        }

        public bool HasDescription
        {
            get { return !string.IsNullOrEmpty(Description); }
        }

        public T Payload
        {
            get { return m_Payload; }
            set
            {
                // T is constrained to class, so this compares references. A different instance
                // with equal content still counts as a change.
                if (m_Payload == value) return;
                m_Payload = value;
                RaisePropertyChanged(() => Payload);
            }
        }

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                // With no equality check, every assignment raises the notification, even when the
                // value is unchanged.
                m_IsSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public override string ToString()
        {
            // Returns null while no title has been set.
            return Title;
        }
    }
}
