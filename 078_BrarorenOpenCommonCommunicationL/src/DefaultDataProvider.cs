using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Default display settings given to profiles built from business objects that do not store them.
    /// </summary>
    public static class DefaultDataProvider
    {
        /// <summary>Default visibility of the screen footer.</summary>
        public const VisibilityEnum DefaultScreenFooterVisibility = VisibilityEnum.Open;

        /// <summary>Default size of the displayed items.</summary>
        public const ItemSize DefaultDisplayItemsSize = ItemSize.Medium;

        /// <summary>Default view of the groups.</summary>
        public const GroupView DefaultGroupView = GroupView.Icons;

        /// <summary>Default view of the sequences.</summary>
        public const SequenceView DefaultSequenceView = SequenceView.Icons;

        /// <summary>Default view of the cameras.</summary>
        public const CameraView DefaultCameraView = CameraView.FullScreen;
    }
}
