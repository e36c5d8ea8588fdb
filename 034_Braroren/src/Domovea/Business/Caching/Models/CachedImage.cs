/*
 * Holds one cached image and its caching id for data binding. Each setter stores a new value only
 * when it differs from the current one, then raises a change notification through the Prism
 * NotificationObject base so bound views refresh.
 */
using Microsoft.Practices.Prism.ViewModel;
using System.Linq.Expressions;
using System.Windows.Media;

namespace Braroren.Domovea.Business.Caching.Models
{
  public class CachedImage: NotificationObject
  {
    #region Private field
    private string m_Id;
    private ImageSource m_ImageSource;
    #endregion

    #region Properties

    ///<summary>
    ///The caching id
    ///</summary>
    public string Id
    {
      get
      {
        return m_Id;
      }
      set
      {
        if (m_Id == value)
        {
          return;
        }
        m_Id = value;
        RaisePropertyChanged(() => Id);
      }
    }


    ///<summary>
    ///Image wrapped in a source
    ///</summary>
    public ImageSource Image
    {
      get
      {
        return m_ImageSource;
      }
      set
      {
        // The static Equals also handles null on either side, so clearing an image that is already
        // null raises no event.
        if (Equals(m_ImageSource, value))
        {
          return;
        }
        m_ImageSource = value;
        RaisePropertyChanged(() => Image);
      }
    }

    #endregion
  }
}
