namespace Braroren.Domovea.Infrastructure.UserControls
{
    /// <summary>
    /// Control for handling Offset
    /// </summary>
    public partial class OffsetControl
    {
        /// <summary>
        /// InitializeComponent must run first; named XAML elements are null until then.
        /// </summary>
        public OffsetControl()
        {
            InitializeComponent();
        }
    }
}
