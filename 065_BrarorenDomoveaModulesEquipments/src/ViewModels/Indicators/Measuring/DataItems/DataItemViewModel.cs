/*
 * Holds one chart point as an X/Y pair, with change notification from Prism's NotificationObject.
 * YValue also feeds ProjectedYValue, which subclasses can reshape by overriding
 * GetProjectedYValue. OnYValueChanged lets subclasses react after each assignment. XValueString is
 * set separately from XValue, and nothing here keeps the two in step.
 */
using System;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems
{
    public class DataItemViewModel<TX, TY> : NotificationObject
    {
        #region Fields
        private TX m_XValue;
        private TY m_YValue;
        private string m_XValueString;
        #endregion

        #region Constructor
        public DataItemViewModel()
        {
        }
        #endregion

        #region Properties
        public TY YValue
        {
            get
            {
                return m_YValue;
            }

            set
            {
                // The previous value is captured before it is overwritten so that OnYValueChanged
                // receives both. Every assignment raises notifications and calls the hook, even
                // when the value is unchanged.
                TY oldValue = m_YValue;
                m_YValue = value;
                RaisePropertyChanged(() => YValue);
                // ProjectedYValue is derived from YValue, so bindings to it are notified as well.
                RaisePropertyChanged(() => ProjectedYValue);
                OnYValueChanged(oldValue, value);
            }
        }

        public TY ProjectedYValue
        {
            get
            {
                return GetProjectedYValue();
            }
        }

        public TX XValue
        {
            get
            {
                return m_XValue;
            }

            set
            {
                m_XValue = value;
                RaisePropertyChanged(() => XValue);
            }
        }

        public string XValueString
        {
            get
            {
                return m_XValueString;
            }

            set
            {
                m_XValueString = value;
                RaisePropertyChanged(() => XValueString);

            }
        }

        #endregion

        #region Methods
        protected virtual void OnYValueChanged(TY oldValue, TY newValue)
        {
        }

        /// <summary>
        /// By default the projection returns YValue as it is.
        /// </summary>
        protected virtual TY GetProjectedYValue()
        {
            return YValue;
        }

        public override string ToString()
        {
            return String.Format("XValue={0} - YValue={1} - PYValue={2}", XValue, YValue, ProjectedYValue);
        }
        #endregion
    }
}
