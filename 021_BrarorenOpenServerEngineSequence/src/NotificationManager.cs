namespace Braroren.Open.Server.Engine.SequenceEngine
{
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;

  using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;
  using Braroren.Framework.Messaging;

  /// <summary>
  /// Keeps the extended notification subscriptions of each sequence so they can be cancelled when
  /// that sequence ends. Every access to the buffer locks its SyncRoot, so callers on several
  /// threads see a consistent dictionary.
  /// </summary>
  public class NotificationManager
  {
    /// <summary>
    /// Stock the dictionary of extended notification keyed by the notification message
    /// and holding a string containing the sequence Id in order to
    /// remove these messages from buffer when sequence is done.
    /// </summary>
    private Dictionary<ExtendedNotificationMessage, string> m_ExtendedNotificationBuffer;

    /// <summary>
    /// Constructor.
    /// </summary>
    public NotificationManager()
    {
      m_ExtendedNotificationBuffer = new Dictionary<ExtendedNotificationMessage, string>();
    }
    
    /// <summary>
    /// Register an extended notification.
    /// </summary>
    public void AddNotification(
      ExtendedNotificationMessage extendedNotificationMessage, string sequenceId)
    {
      if (extendedNotificationMessage != null)
      {
        lock (((ICollection)m_ExtendedNotificationBuffer).SyncRoot)
        {
          // Dictionary.Add throws ArgumentException when the same message instance is registered
          // twice, and a null message is dropped before this point.
          m_ExtendedNotificationBuffer.Add(
            extendedNotificationMessage,
            sequenceId);
        }
      }
    }
    
    /// <summary>
    /// Remove an extended notification from buffer.
    /// </summary>
    public void RemoveNotification(IGatewayMessage notificationMessage)
    {
      lock (((ICollection)m_ExtendedNotificationBuffer).SyncRoot)
      {
        //Remove the extended notification Done message from the buffer.
        var keySet = m_ExtendedNotificationBuffer.Keys;
        // Only the first key whose Id matches the CorrelationId is removed. If nothing matches,
        // the buffer is left unchanged.
        var result = keySet.Where(notif => notif.Id == notificationMessage.CorrelationId).FirstOrDefault();
        if (result != null)
        {
          m_ExtendedNotificationBuffer.Remove(result);
        }
      }
    }
    
    /// <summary>
    /// Clean the manager of notification.
    /// </summary>
    public void Clean()
    {
      lock (((ICollection)m_ExtendedNotificationBuffer).SyncRoot)
      {
        m_ExtendedNotificationBuffer.Clear();
      }
    }
    
    /// <summary>
    /// Get all the registered notification.
    /// </summary>
    /// <returns></returns>
    public List<ExtendedNotificationMessage> GetRegisteredNotifications()
    {
      // returns a new list holding the notification.
      List<ExtendedNotificationMessage> returned;
      // Enter in the monitored section.
      lock (((ICollection)m_ExtendedNotificationBuffer).SyncRoot)
      {
        // The keys are copied while the lock is held, so callers can walk the list without racing
        // later Add or Remove calls.
        returned = new List<ExtendedNotificationMessage>(
          m_ExtendedNotificationBuffer.Keys);
      }

      return returned;
    }
    
    /// <summary>
    /// Create a ExtendedNotificationDoneMessage to stop any subscription for the
    /// specified sequence Id.
    /// </summary>
    public ExtendedNotificationDoneMessage GetSequenceNotificationCancelMessage(
      string sequenceId)
    {
      // Deactivate all extended subscription for this sequence.
      ExtendedNotificationDoneMessage returnedMessage = null;
      if (!string.IsNullOrEmpty(sequenceId))
      {
        // for each extended notification, test if the sequence is the one we want to clean.
        lock (((ICollection)m_ExtendedNotificationBuffer).SyncRoot)
        {
          var keySet = m_ExtendedNotificationBuffer.Keys;
          // Only the first subscription found for this sequence is removed and cancelled. A
          // sequence with several subscriptions needs repeated calls until this returns null.
          var result = keySet.Where(notif => 
                                      m_ExtendedNotificationBuffer[notif] == sequenceId).FirstOrDefault();
          if (result != null)
          {
            // The done message carries the subscription Id, which RemoveNotification later matches
            // against CorrelationId.
            returnedMessage = new ExtendedNotificationDoneMessage(result.Id);
            m_ExtendedNotificationBuffer.Remove(result);
          }
        }
      }
      // This is null when the sequence Id is null or empty, or when no subscription belongs to it.
      return returnedMessage;
    }
  }
}
