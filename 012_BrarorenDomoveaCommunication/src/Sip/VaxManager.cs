/*
 * Wraps a single VaxOver created with the manager. At construction it gives VaxOver the doorphone
 * list and the light and door DTMF sequences. It then re-raises VaxOver's registration,
 * incoming-call, microphone/speaker and ringing-stop events to its own subscribers.
 * RegisterSipUser must succeed before calls work: it initializes VAX with one line per doorphone,
 * registers to the proxy and enables keep-alive. Call and interaction methods pass a doorphone id
 * on to VaxOver, which maps it to a line index.
 */
using System;
using System.Collections.Generic;
using Braroren.Domovea.Business.Sip;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Interfaces;
using CommonServiceLocator;

namespace Braroren.Domovea.Communication.Sip
{
  public sealed class VaxManager
  {
    internal delegate void IsRegisterChangedEvent(bool status);
    internal delegate void IsComingCallCahngedEvent(bool isComing);
    internal delegate void HasMicAndSpkChangedEvent(bool hasMicAndSpk);
    internal delegate void IncomingCallRingingStopedEvent(string callId);

    internal event IsRegisterChangedEvent IsRegisterChanged;
    internal event IsComingCallCahngedEvent IsComingCallChanged;
    internal event HasMicAndSpkChangedEvent HasMicAndSpkChanged;
    internal event IncomingCallRingingStopedEvent IncomingCallRingingStoped;
    
    private ILoggerService m_LoggerService;
    
    private ILoggerService LoggerService
    {
      get
      {
        // The logger is resolved from the service locator on first use and then cached.
        return m_LoggerService ?? (m_LoggerService = ServiceLocator.Current.GetInstance<ILoggerService>());
      }
    }

    internal VaxOver Over
    {
      get { return m_Vax; }
    }
    private readonly VaxOver m_Vax = new VaxOver();
    private readonly List<Doorphone> m_Doorphones = new List<Doorphone>();
    private bool m_HasToConnect = true;

    internal VaxManager(List<Doorphone> doorphones, string lightDtmf, string doorDtmf)
    {
      // The same list instance is kept here and in VaxOver, so Line values and IsOnDial flags set
      // there are seen through this reference.
      m_Doorphones = doorphones;
      if(m_Vax != null)
      {
        m_Vax.InitAllDoorphone(m_Doorphones);
        m_Vax.SaveLightDtmf(lightDtmf);
        m_Vax.SaveDoorDtmf(doorDtmf);
        m_Vax.IsRegisterChanged += VaxIsRegisterChanged;
        m_Vax.IsComingCallChanged += VaxIsComingCallChanged;
        m_Vax.HasMicAndSpkChanged += VaxHasMicAndSpkChanged;
        m_Vax.OnIncomingCallRingingStopEvent += OnIncomingCallRingingStopEvent;
      }
    }

    private void VaxIsComingCallChanged(bool isComing)
    {
      if(IsComingCallChanged != null)
      {
        IsComingCallChanged(isComing);
      }
    }

    private void VaxIsRegisterChanged(bool status)
    {
      if(IsRegisterChanged != null)
      {
        IsRegisterChanged(status);
      }
    }

    private void VaxHasMicAndSpkChanged(bool hasMicAndSpk)
    {
      if (HasMicAndSpkChanged != null)
      {
        HasMicAndSpkChanged(hasMicAndSpk);
      }
    }

    private void OnIncomingCallRingingStopEvent(string callId)
    {
      if (IncomingCallRingingStoped != null)
      {
        IncomingCallRingingStoped(callId);
      }
    }

    #region Connection sip user

    internal bool RegisterSipUser(SipUser sipUser)
    {
      if(sipUser == null)
      {
        return false;
      }
      var bVaxInitialize = false;
      if(m_Vax != null)
      {
        // The line count equals the doorphone count, and VaxOver passes the domain twice to
        // VaxInitObject.
        bVaxInitialize = m_Vax.InitVaxObject(sipUser.DisplayName, sipUser.Login, sipUser.Password, sipUser.Domain, true, m_Doorphones.Count);
      }
      if(!bVaxInitialize)
      {
        LoggerService.Error("Imposible to create VaxInitObject");
        return false;
      }
      // The value 1800 is passed through as the registration delay in seconds.
      if(!m_Vax.RegisterToProxy(1800))
      {
        LoggerService.Error("Imposible to register on server");
        return false;
      }
      // The flag is cleared before keep-alive is enabled, so it stays false even when
      // EnableKeepAlive returns false.
      m_HasToConnect = false;
      //Mantis#12019 Note: 0009566 - the keepalive needs to be activated right after the register.
      return m_Vax.EnableKeepAlive(1);
    }

    internal bool UnRegisterCurrentUser()
    {
      if(m_Vax != null)
      {
        m_Vax.UnisializeVaxObject();
        m_HasToConnect = true;
      }
      // m_Vax is created when the manager is built, so after unregistering this returns true.
      return m_HasToConnect;
    }

    #endregion

    #region Call management on doorphones

    internal void TakeCallOn(string doorphone)
    {
      if(m_Vax != null)
      {
        m_Vax.TakeCallOn(doorphone);
      }
    }

    /// <summary>
    /// Hang-up goes through RejectComingCall instead. VaxOver answers the call first if the
    /// doorphone is not on dial, then takes it off.
    /// </summary>
    private void TakeCallOff(string doorphone)
    {
      if(m_Vax != null)
      {
        m_Vax.TakeCallOff(doorphone);
      }
    }

    internal void RejectComingCall(string doorphone)
    {
      if(m_Vax != null)
      {
        m_Vax.RejectInComingCall(doorphone);
      }
    }

    /// <summary>
    /// VaxOver ignores the current incoming call without using the doorphone id.
    /// </summary>
    internal void IgnoreCall(string doorphone)
    {
      if(m_Vax != null)
      {
        m_Vax.IgnoreInComingCall(doorphone);
      }
    }

    #endregion

    #region Interractions

    /// <summary>
    /// Sends the stored light DTMF on the doorphone's line. An unknown id gives line -1.
    /// </summary>
    internal void PowerOnHallLights(string doorphone)
    {
      if(m_Vax != null)
      {
        m_Vax.PowerOnLights(doorphone);
      }
    }

    internal void OpenHallDoor(string doorphone)
    {
      if(m_Vax != null)
      {
        m_Vax.OpenHallDoor(doorphone);
      }
    }

    #endregion

    internal bool IsOnDial(string doorphone)
    {
      return m_Vax != null && m_Vax.IsOnDial(doorphone);
    }

    /// <summary>
    /// True when any doorphone in the list has its IsOnDial flag set.
    /// </summary>
    internal bool HasOneOnDial()
    {
      return m_Vax != null && m_Vax.HasOneOnDial();
    }

    /// <summary>
    /// Renames only the first doorphone whose id matches. Nothing changes when no doorphone
    /// matches.
    /// </summary>
    internal void UpdateDoorphone(string doorphoneNumber, string newDoorphoneNumber)
    {
      if (m_Vax != null)
      {
        m_Vax.UpdateDoorphone(doorphoneNumber, newDoorphoneNumber);
      }
    }
  }
}
