/*
 * Base for setting templates: an ID plus a list of settings of type T, exposed to XML by the
 * derived classes. InitializeTemplatesID uses reflection to find a writable TemplateID property on
 * T. It sets that property to this template's ID on every item in the list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    public abstract class CameraSettingTemplate<T>
    {
        #region Members
        protected string m_ID;
        protected List<T> m_SettingList;
        #endregion

        #region Constructors
        public CameraSettingTemplate()
        {
        }
        public CameraSettingTemplate(string id, List<T> settingList)
        {
            this.m_ID = id;
            this.m_SettingList = settingList;
        }
        #endregion

        #region Methods
        public void InitializeTemplatesID()
        {
            // Does nothing when the list is null or the ID is null or empty; if T has no writable
            // TemplateID property, the loop runs but changes nothing.
            for (int i = 0; this.m_SettingList != null && !String.IsNullOrEmpty(this.m_ID) && i < this.m_SettingList.Count; i++)
            {
                PropertyInfo templateIdProperty = typeof(T).GetProperty("TemplateID");
                if (templateIdProperty != null && templateIdProperty.CanWrite)
                {
                    templateIdProperty.SetValue(this.m_SettingList[i], this.m_ID, null);
                }
            }
        }
        #endregion
    }
}
