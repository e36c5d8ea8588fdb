/*
 * Gives equipment-list items a shared name, description, icon and details command, with the icon
 * filled in lazily. Derived classes supply ShowDetails, ComputeIconUrl and BuildIcon. Initialize
 * runs ComputeIconUrl. Each read of Icon calls BuildIcon first, so a derived class can call
 * ComputeIconAsync from there and the icon loads on first display. ComputeIconAsync takes the
 * ComputedIconUrl field if one is set, else asks the cached resource service for the icon by id,
 * else uses an empty placeholder image. IsBusy and the null check on the stored icon make sure at
 * most one load starts and that a loaded icon is kept.
 */
#region using directives

using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Equipments.Models;

using Microsoft.Practices.Prism.Commands;

using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;

#endregion

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Common
{
    /// <summary>
    /// Basis class for a resource ViewModel
    /// </summary>
    public abstract class ResourceItemViewModelBase : BrarorenViewModelBase
    {
        #region Fields

        private readonly ContainerType m_ContainerType;
        private string m_Name;
        private string m_Description;
        protected Uri ComputedIconUrl;
        /// <summary>
        /// Starts as true and turns false only after an icon is built from ComputedIconUrl or a
        /// service request ends without a fault, so a placeholder image still counts as failed.
        /// </summary>
        private bool m_IsIconGenerationFailed = true;
        private ImageSource m_ResourceIcon;
        
        private bool m_IsInitialized;
        
        private HouseConfigurationObjectBase m_ItemInfos;

        /// <summary>
        /// One serializer shared by every instance of every derived class, created on first use of
        /// Serializer.
        /// </summary>
        private static GenericSerializer m_GenericSerializer;

        private DelegateCommand m_ShowDetailsCommand;

        private readonly ICachedResourceService m_CachedResourceService;

        private readonly ISizeService m_SizeService;

        /// <summary>
        /// Maps item ids to image folders by prefix: each pattern is anchored at the start and
        /// checks L, a digit, then B, C or A, an upper-case letter and a numeric block. Only the B
        /// patterns differ in that block, three digits plus underscore and digit against four
        /// digits, so no id can match both.
        /// </summary>
        protected static readonly Dictionary<Regex, string> PrefixMappings = new Dictionary<Regex, string>
            {
                {new Regex("^L{1}[0-9]{1}_{1}B{1}_{1}[A-Z]{1}_{1}[0-9]{3}_{1}[0-9]{1}"), "/Images/DevicesDefaultIcons/"},
                {new Regex("^L{1}[0-9]{1}_{1}B{1}_{1}[A-Z]{1}_{1}[0-9]{4}"), "/Images/Devices/"},
				{new Regex("^L{1}[0-9]{1}_{1}C{1}_{1}[A-Z]{1}_{1}[0-9]{4}"), "/Images/Sequences/"},
				{new Regex("^L{1}[0-9]{1}_{1}A{1}_{1}[A-Z]{1}_{1}[0-9]{4}"), "/Images/Groups/"}
            };

        #endregion

        /// <summary>
        /// Rejects null infos, sizeService and cachedResourceService with ArgumentNullException
        /// before storing anything.
        /// </summary>
        protected ResourceItemViewModelBase(ISizeService sizeService, ICachedResourceService cachedResourceService, ContainerType containerType, HouseConfigurationObjectBase infos)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(infos, "infos");
            ThrowHelper.TryIfNullThrowArgumentNullException(sizeService, "sizeService");
            ThrowHelper.TryIfNullThrowArgumentNullException(cachedResourceService, "cachedResourceService");

            this.m_SizeService = sizeService;
            this.m_CachedResourceService = cachedResourceService;
            this.m_ItemInfos = infos;
            this.m_ContainerType = containerType;
        }

        #region Command

        public DelegateCommand ShowDetailsCommand
        {
            // The command is built on first read and the same instance is returned after that.
            get { return this.m_ShowDetailsCommand ?? (this.m_ShowDetailsCommand = new DelegateCommand(this.ShowDetails)); }
        }

        #endregion

        protected static GenericSerializer Serializer
        {
            get { return m_GenericSerializer ?? (m_GenericSerializer = new GenericSerializer()); }
        }

        public bool IsInitialized
        {
            get { return m_IsInitialized; }
            set
            {
                if (this.m_IsInitialized == value)
                {
                    return;
                }

                this.m_IsInitialized = value;
                this.RaisePropertyChanged(() => this.IsInitialized);
            }
        }

        public bool IsIconGenerationFailed
        {
            get { return this.m_IsIconGenerationFailed; }
            set
            {
                if (this.m_IsIconGenerationFailed == value)
                {
                    return;
                }
                this.m_IsIconGenerationFailed = value;
                this.RaisePropertyChanged(() => this.IsIconGenerationFailed);
            }
        }

        public string Id { get; protected set; }

        public string Description
        {
            get { return m_Description; }
            set
            {
                if (m_Description == value)
                {
                    return;
                }

                m_Description = value;
                this.RaisePropertyChanged(() => this.Description);
            }
        }

        public HouseConfigurationObjectBase Infos
        {
            get { return m_ItemInfos; }
        }

        public ContainerType ContainerType
        {
            get { return m_ContainerType; }
        }

        public ImageSource Icon
        {
            get
            {
                // Calls BuildIcon on every read, before the stored image is returned, so a
                // binding's first read can start loading the icon.
                BuildIcon();
                return this.m_ResourceIcon;
            }
            protected set
            {
                if (Equals(this.m_ResourceIcon, value))
                {
                    return;
                }

                this.m_ResourceIcon = value;
                this.RaisePropertyChanged(() => this.Icon);
            }
        }

        public string Name
        {
            get { return m_Name; }
            protected set
            {
                if (m_Name == value)
                {
                    return;
                }

                m_Name = value;
                this.RaisePropertyChanged(() => this.Name);
            }
        }

        protected ICachedResourceService ResourceService
        {
            get { return m_CachedResourceService; }
        }

        public ISizeService SizeService
        {
            get { return this.m_SizeService; }
        }

        protected abstract void ShowDetails();

        /// <summary>
        /// Derived classes that override this should call the base so the icon URL is still
        /// computed.
        /// </summary>
        public virtual void Initialize()
        {
            ComputeIconUrl();
        }

        protected abstract void ComputeIconUrl();

        /// <summary>
        /// Reads the ComputedIconUrl field, not its iconUrl argument, so a URL only takes effect if
        /// it was set beforehand, for example by ComputeIconUrl during Initialize.
        /// </summary>
        protected void ComputeIconAsync(Uri iconUrl, string iconId)
        {
            // Does nothing once an icon exists or while a request is in flight, so repeated Icon
            // reads don't start duplicate requests.
            if (this.m_ResourceIcon == null && !IsBusy)
            {
                if (ComputedIconUrl != null)
                {
                    // DelayCreation keeps the bitmap from decoding until it is first used.
                    Icon = new BitmapImage(ComputedIconUrl) { CreateOptions = BitmapCreateOptions.DelayCreation };
                    this.IsIconGenerationFailed = false;
                }
                else if (!string.IsNullOrEmpty(iconId))
                {
                    // Set before the request so any Icon read during the wait skips starting
                    // another one. The callback clears it.
                    this.IsBusy = true;
                    ResourceService.GetIconImageResourceAsync(iconId, response =>
                    {
                        if (!response.IsFaulted && response.Result != null)
                        {
                            // A frozen image can be used from threads other than the one that
                            // created it.
                            if (response.Result.CanFreeze)
                            {
                                response.Result.Freeze();
                            }
                            Icon = response.Result;
                        }

                        // A null result, faulted or not, still gets an empty placeholder so the
                        // icon slot is filled and no new request starts.
                        if (response.Result == null)
                        {
                            Icon = new BitmapImage { CreateOptions = BitmapCreateOptions.DelayCreation };
                        }
                        // Marks the icon failed only when the request faulted. A null result that
                        // did not fault leaves the placeholder counted as a success.
                        this.IsIconGenerationFailed = response.IsFaulted;
                        this.IsBusy = false;
                    }, true);
                }
                else
                {
                    // Reached when there is neither a URL nor an icon id. The flag stays as it
                    // was, true unless an earlier load succeeded.
                    Icon = new BitmapImage { CreateOptions = BitmapCreateOptions.DelayCreation };
                }
            }
        }

        protected abstract void BuildIcon();

        public virtual void UpdateCulture(CultureInfo culture) { }

        public virtual void UpdateTime(DateTime newDateTime) { }

        /// <summary>
        /// Drops the references to the item data and the icon. After this Infos returns null, and
        /// reading Icon again calls BuildIcon with an empty icon slot.
        /// </summary>
        public override void Cleanup()
        {
            this.m_ItemInfos = null;
            this.m_ResourceIcon = null;
            base.Cleanup();
        }
    }
}
