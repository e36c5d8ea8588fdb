/*
 * Provides a base view model with a selection flag, and a generic wrapper that pairs any payload
 * item with that flag. Both properties raise a change notice only when their value actually
 * changes.
 */
using System;
using System.Linq.Expressions;

namespace Braroren.Domovea.Infrastructure.ViewModels.Selection
{
    public class SelectionViewModelBase : BrarorenViewModelBase
    {
        private bool m_IsSelected;

        public bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }
            set
            {
                if (m_IsSelected == value) return;
                m_IsSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        /// <summary>
        /// With isSilentChange true the field is cleared and the notice is raised even if it was
        /// already false; with false the setter is used, which raises only when it was true.
        /// </summary>
        public void ResetSelectionState( bool isSilentChange = true)
        {
            if (isSilentChange)
            {
                m_IsSelected = false;
                RaisePropertyChanged(() => IsSelected);
            }
            else
            {
                IsSelected = false;
            }
        }


    }

    public class GenericSelectionViewModel<T>:SelectionViewModelBase where T :  new() 
    {
        private T m_PayloadItem;

        public GenericSelectionViewModel(T payloadItem)
        {
            m_PayloadItem = payloadItem;
        }

        public T PayloadItem
        {
            get { return m_PayloadItem; }
            set
            {

                // object.Equals accepts null on either side and otherwise uses the payload type's
                // own Equals.
                if (object.Equals(m_PayloadItem, value)) return;
                m_PayloadItem = value;
                RaisePropertyChanged(() => PayloadItem);
            }
        }
    }

   
    }
