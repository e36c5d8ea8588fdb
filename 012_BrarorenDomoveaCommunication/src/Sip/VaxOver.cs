using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.Sip;
using Braroren.Domovea.Infrastructure.Common;

namespace Braroren.Domovea.Communication.Sip
{
  /// <summary>
  /// Owns the VaxVoip SDK object and the doorphone list. A doorphone's Line is also its index in
  /// m_Doorphones, and every lookup here relies on that.
  /// </summary>
  internal class VaxOver
  {
    internal delegate void IsRegisterChangedEvent(bool status);
    internal delegate void IsComingCallCahngedEvent(bool isComing);
    internal delegate void HasMicAndSpkChangedEvent(bool hasMicAndSpk);
    internal delegate void IsOnDialChangedEvent(bool isOnDial);
    internal delegate void OnIncomingCallRingingStop(string callId);

    internal event IsRegisterChangedEvent IsRegisterChanged;
    internal event IsComingCallCahngedEvent IsComingCallChanged;
    internal event HasMicAndSpkChangedEvent HasMicAndSpkChanged;
    internal event IsOnDialChangedEvent IsOnDialChanged;
    internal event OnIncomingCallRingingStop OnIncomingCallRingingStopEvent;

    private string LightDtmf { get; set; }
    private string DoorDtmf { get; set; }

    private List<Doorphone> m_Doorphones = new List<Doorphone>();
    private readonly VaxVoip m_VaxVoip = new VaxVoip();

    #region Initialisation

    /// <summary>
    /// Instanciate VAX and register events
    /// </summary>
    public VaxOver()
    {
      if (m_VaxVoip != null)
      {
        m_VaxVoip.SetLicenceKey("VAX_LICENCE_KEY_PLACEHOLDER");
        m_VaxVoip.IsRegisterChanged += VaxVoipIsRegisterChanged;
        m_VaxVoip.IsComingCallChanged += VaxVoipIsComingCallChanged;
        m_VaxVoip.HasMicAndSpkChanged += VaxVoipHasMicAndSpkChanged;
        m_VaxVoip.OnIncomingCallRingingStopEvent += VaxVoip_OnIncomingCallRingingStopEvent;
      }
    }

    private void VaxVoipIsRegisterChanged(bool status)
    {
      if(IsRegisterChanged!=null)
      {
        IsRegisterChanged(status);
      }
    }

    private void VaxVoipIsComingCallChanged(bool isComing)
    {
      if(IsComingCallChanged!=null)
      {
        IsComingCallChanged(isComing);
      }
    }

    private void VaxVoipHasMicAndSpkChanged(bool hasMicAndSpk)
    {
      if(HasMicAndSpkChanged!=null)
      {
        HasMicAndSpkChanged(hasMicAndSpk);
      }
    }

    private void VaxVoip_OnIncomingCallRingingStopEvent(string callId)
    {
      if (OnIncomingCallRingingStopEvent != null)
      {
        OnIncomingCallRingingStopEvent(callId);
      }
    }

    private void VaxVoipIsOnDialChanged(bool isOnDial)
    {
      if (IsOnDialChanged != null)
      {
        IsOnDialChanged(isOnDial);
      }
    }

    /// <summary>
    /// Load Doorphone list
    /// </summary>
    /// <param name="doorphones">Doorphones list</param>
    public void InitAllDoorphone(List<Doorphone> doorphones)
    {
      // Lines are numbered 0..n-1 in list order. Reordering the list later without renumbering
      // breaks the index lookups in TakeCallOn, TakeCallOff and IsOnDial.
      var line = 0;
      // Keeps the caller's list instance rather than a copy, so changes the caller makes to it
      // show up here.
      m_Doorphones = doorphones;
      foreach (var door in m_Doorphones)
      {
        door.Line = line++;
      }
    }

    /// <summary>
    /// Load DTMF for light and door.
    /// </summary>
    /// <param name="lightDtmf">Sequence to switch light</param>
    public void SaveLightDtmf(string lightDtmf)
    {
        LightDtmf = lightDtmf;
    }

    /// <summary>
    /// Load DTMF for light and door.
    /// </summary>
    /// <param name="doorDtmf">Sequence to open doors</param>
    public void SaveDoorDtmf(string doorDtmf)
    {
        DoorDtmf = doorDtmf;
    }

    /// <summary>
    /// Initialize VAX object.
    /// </summary>
    /// <param name="displayName">User dispalay name (user friendly)</param>
    /// <param name="login">login</param>
    /// <param name="password">password</param>
    /// <param name="domain">domain</param>
    /// <param name="useSoundDevice">do we need to use speakers and microphon</param>
    /// <param name="nbOfLines">number of linea available</param>
    /// <returns>True in case of successful initilaisation</returns>
    public bool InitVaxObject(string displayName, string login, string password, string domain, bool useSoundDevice, int nbOfLines)
    {
      // The domain is given for two consecutive SDK parameters.
      return m_VaxVoip != null && m_VaxVoip.VaxInitObject(displayName, login, password, domain, domain, useSoundDevice, nbOfLines);
    }

    /// <summary>
    /// Release VAX object
    /// </summary>
    public void UnisializeVaxObject()
    {
      if(m_VaxVoip != null)
      {
        m_VaxVoip.UnInitialize();
      }
    }

    /// <summary>
    /// Register User on proxy
    /// </summary>
    /// <param name="delay">Delay in second for server biding</param>
    /// <returns>Bool true if the registration is a succes</returns>
    public bool RegisterToProxy(int delay)
    {
      return m_VaxVoip != null && m_VaxVoip.RegisterToProxy(delay);
    }

    /// <summary>
    /// Enable KeepAlive
    /// </summary>
    /// <param name="delay">Delay in second for KeepAlive biding</param>
    /// <returns>Bool true if enable KeepAlive is a succes</returns>
    public bool EnableKeepAlive(int delay)
    {
      return m_VaxVoip != null && m_VaxVoip.EnableKeepAlive(delay);
    }

    #endregion

    #region Doorphones actions

    /// <summary>
    /// get line associated to doorphone
    /// </summary>
    /// <param name="id">doorphone number</param>
    /// <returns>line associated</returns>
    private int GetDoorphoneLine(string id)
    {
      // Returns -1 when no doorphone has this id. With duplicate ids, the first match wins.
      return m_Doorphones.Exists(x => x.Id == id)? m_Doorphones.Find(x => x.Id == id).Line : -1;
    }


    public void TakeCallOn(string id)
    {
      if(m_VaxVoip != null)
      {
        // An empty caller id means no call is waiting, so the doorphone is dialled on its own
        // line. Otherwise the waiting call is accepted on that line.
        if (String.IsNullOrEmpty(m_VaxVoip.Caller.CallerID))
        {
          var doorphoneLine = GetDoorphoneLine(id);
          if (doorphoneLine != -1)
          {
            // IsOnDial takes the SDK result, so a failed dial leaves the doorphone marked as not
            // on dial.
            m_Doorphones[doorphoneLine].IsOnDial = m_VaxVoip.DialCall(doorphoneLine, id);
          }
        }
        else
        {
          var doorphoneLine = GetDoorphoneLine(id);
          if (doorphoneLine != -1)
          {
            m_Doorphones[doorphoneLine].IsOnDial = m_VaxVoip.AcceptInComingCall(doorphoneLine);
          }
        }
      }
    }

    public void TakeCallOff(string id)
    {
      var doorphoneLine = GetDoorphoneLine(id);
      if (doorphoneLine != -1 && m_VaxVoip != null)
      {
        m_VaxVoip.TakeOffCurrentCall(doorphoneLine);
        m_Doorphones[doorphoneLine].IsOnDial = false;
      }
    }
    
    /// <summary>
    /// A call is rejected by answering it first if it is not already on dial, then hanging it up
    /// straight away.
    /// </summary>
    public void RejectInComingCall(string id)
    {
      if (!IsOnDial(id))
      {
        TakeCallOn(id);
      }
      TakeCallOff(id);
    }

    /// <summary>
    /// The id is not used; the SDK ignores its current incoming call whatever the doorphone.
    /// </summary>
    public void IgnoreInComingCall(string id)
    {
      if (m_VaxVoip != null)
      {
        m_VaxVoip.IgnoreInComingCall();
      }
    }

    #endregion

    #region Interractions

    /// <summary>
    /// sent start order for hall light
    /// </summary>
    /// <param name="id">doorphone on call</param>
    public void PowerOnLights(string id)
    {
        if (m_VaxVoip != null)
        {
          m_VaxVoip.SendDtmf(GetDoorphoneLine(id), LightDtmf);
        }
    }

    /// <summary>
    /// sent start order for door opening on hall
    /// </summary>
    /// <param name="id">doorphone on call</param>
    public void OpenHallDoor(string id)
    {
        if (m_VaxVoip != null)
        {
          m_VaxVoip.SendDtmf(GetDoorphoneLine(id), DoorDtmf);
        }
    }

    internal bool IsOnDial(string doorphone)
    {
      var line = GetDoorphoneLine(doorphone);
      // An unknown id (line -1) is reported as not on dial.
      return line >= 0 && m_Doorphones[line].IsOnDial;
    }

    internal bool HasOneOnDial()
    {
      return m_Doorphones.Any(d => d.IsOnDial);
    }

    /// <summary>
    /// Only the id changes; the doorphone keeps its line. An unknown number changes nothing.
    /// </summary>
    internal void UpdateDoorphone(string doorphoneNumber, string newDoorphoneNumber)
    {
      var d = m_Doorphones.FirstOrDefault(x => x.Id == doorphoneNumber);
      if (d != null)
      {
        d.Id = newDoorphoneNumber;
      }
    }

    #endregion
  }
}
