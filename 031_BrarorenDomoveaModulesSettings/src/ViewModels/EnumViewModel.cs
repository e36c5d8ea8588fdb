using Braroren.Domovea.Infrastructure.ViewModels;

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    using System;

    /// <summary>
    /// to edit an enum type in a list
    /// the type has to be initialized to a default value at startup
    /// conditions: modal view ,viewmodel, shmluholder, datacontext
    /// add TypeConverter="{x:Type cv:EnumHumanizeConverter}" to binding of tem
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class EnumViewModel<T> : BrarorenViewModelBase 
    {
        #region Fields

        /// <summary>
        /// Written directly by Init so that setting the starting value does not close the dialog.
        /// </summary>
        private T m_EnumToSet;

        #endregion 

        #region Properties

        public T EnumToSet
        {
            get { return m_EnumToSet; }
            set
            {
                m_EnumToSet = value;
                this.RaisePropertyChanged("EnumToSet");
                // Any assignment closes the dialog, so the setter is only meant for the user's
                // pick; use Init for the starting value.
                this.Close();
            }
        }

        public T[] EnumList { get; set; }

        #endregion 

        #region Constructor

        public EnumViewModel()
        {
            // Enum.GetValues throws ArgumentException when T is not an enum type.
            this.EnumList = (T[])Enum.GetValues(typeof(T));
        }

        #endregion 

        #region Methods

        public void Init(T t)
        {
            m_EnumToSet = t;
            this.RaisePropertyChanged("EnumToSet");
        }

        /// <summary>
        /// Close the dialog
        /// </summary>
        private void Close()
        {
            this.DialogBoxService.CloseDialogByModuleViewModelId(this.UniqueId);
        }
        #endregion
    }
}
