using System;
using System.IO;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Domovea.Business.Sip
{
    /// <summary>
    /// DTO NotifyPropertyChange did to reset correct rintone into combobox
    /// </summary>
    public class RingTone : NotificationObject
    {
        #region Items

        private readonly Func<String> m_FuncRingToneTitle;
        private string m_RingToneTitle = String.Empty;
        private string m_RingTonePath = String.Empty;
        private Uri m_RingToneUri;
        #endregion Items

        #region Constructors

        /// <summary>
        /// Constructor for resource directory
        /// </summary>
        public RingTone(Func<String> funcRingToneTitle, Uri uri)
        {
            m_FuncRingToneTitle = funcRingToneTitle;
            m_RingToneUri = uri;
        }

        /// <summary>
        /// Constructor for file directory
        /// </summary>
        public RingTone(String fullPath)
        {
            this.SetTitle(fullPath);
            this.RingTonePath = fullPath;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets whether a RingToneUri is set
        /// </summary>
        /// <value>RingToneUri</value>
        public bool IsRingToneUri
        {
            get
            {
                return m_RingToneUri != null;
            }
        }

        /// <summary>
        /// Gets m_RingToneTitle : RingToneTitle
        /// </summary>
        /// <value>RingToneTitle</value>
        public String RingToneTitle
        {
            get
            {
                if (m_FuncRingToneTitle != null)
                {
                    // The callback is evaluated on every read, so the title can follow a change of
                    // UI language.
                    return m_FuncRingToneTitle.Invoke();
                }
                return m_RingToneTitle;
            }            
        }

        /// <summary>
        /// Gets or sets m_RingTonePath : RingTonePath
        /// </summary>
        /// <value>RingTonePath</value>
        public String RingTonePath
        {
            get
            {
                return m_RingTonePath;
            }
            set
            {
                m_RingTonePath = value;
                RaisePropertyChanged(() => this.RingTonePath);
            }
        }

        /// <summary>
        /// Gets or sets m_RingToneUri : RingToneUri
        /// </summary>
        /// <value>RingToneUri</value>
        public Uri RingToneUri
        {
            get
            {
                return m_RingToneUri;
            }
            set
            {
                m_RingToneUri = value;
                RaisePropertyChanged(() => this.RingToneUri);
            }
        }

        #endregion Properties


        #region Methods

        /// <summary>
        /// Define necesarry resoures methodes for garbage collector
        /// </summary>
        public void Dispose()
        {
            // There is no finalizer or unmanaged resource here, so only finalization is
            // suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Recheck equals method for property 'RingToneUri' too
        /// </summary>
        public override bool Equals(object obj)
        {
            bool isEquals = false;
            var ringTone = obj as RingTone;
            if (ringTone != null)
            {
                // A Uri tone never equals a path tone. Path tones compare by path, Uri tones
                // compare by OriginalString.
                isEquals = (!ringTone.IsRingToneUri && !this.IsRingToneUri && ringTone.RingTonePath == this.RingTonePath)
                    || (ringTone.IsRingToneUri && this.IsRingToneUri && ringTone.RingToneUri != null && RingToneUri != null && ringTone.RingToneUri.OriginalString == RingToneUri.OriginalString);
            }
            return isEquals;
        }

        public override int GetHashCode()
        {
            // The hash follows Equals: Uri tones hash by OriginalString, path tones by path.
            if (this.IsRingToneUri)
            {
                return RingToneUri.OriginalString.GetHashCode();
            }
            return RingTonePath != null ? RingTonePath.GetHashCode() : 0;
        }

        public void SetTitle(String fullPath)
        {
            var toneName = Path.GetFileNameWithoutExtension(fullPath);
            // Example: "C:\tones\door_bell.wav" gives the title "door bell".
            var toneTitle = toneName != null ? toneName.Replace('_', ' '): String.Empty;

            // Update title only if differred
            if (m_RingToneTitle != toneTitle)
            {
                m_RingToneTitle = toneTitle;
                this.RaisePropertyChanged(()=>this.RingToneTitle);
            }
        }

        #endregion Methods
    }
}
