/*
 * Turns incoming Ice requests into calls on abstract ServerServant operations that a concrete
 * servant overrides. An incoming request enters dispatch__, which binary-searches the operation
 * name in a sorted table and uses the index to pick a static routine. That routine checks the
 * operation mode, decodes the parameters from the request stream, calls the override and writes
 * the result into the reply stream. The one-argument overloads call the overrides locally with the
 * default Current. The type id members answer ice_isA and related queries from a second sorted
 * table, and the marshaling overrides write an empty slice for this type.
 */
namespace Braroren.Open.Common.CommunicationLayer
{

  namespace ContractsV2
  {

    /// <summary>
    /// Abstract, so a concrete servant must supply every operation; it implements ServerServant,
    /// the target type the static dispatch routines take.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public abstract class ServerServantDisp_ : Ice.ObjectImpl, ServerServant
    {
      #region Slice operations

      /// <summary>
      /// Clears the journal.
      /// </summary>
      /// <param name="request">The request.</param>
      /// <param name="current__">The current__.</param>
      /// <returns>The result container.</returns>
      public abstract ResultContainer ClearJournal(JournalFiltersRequest request, Ice.Current current__);
      /// <summary>
      /// Local convenience overload: it passes Ice.ObjectImpl.defaultCurrent, so the override
      /// receives no caller-specific identity or context.
      /// </summary>
      public ResultContainer ClearJournal(JournalFiltersRequest request)
      {
        return ClearJournal(request, Ice.ObjectImpl.defaultCurrent);
      }

      /// <summary>
      /// Gets the journal.
      /// </summary>
      /// <param name="request">The request.</param>
      /// <param name="current__">The current__.</param>
      public abstract GetJournalResult GetJournal(JournalFiltersRequest request, Ice.Current current__);
      public GetJournalResult GetJournal(JournalFiltersRequest request)
      {
        return GetJournal(request, Ice.ObjectImpl.defaultCurrent);
      }

      /// <summary>
      /// Gets the server info data.
      /// </summary>
      /// <param name="current__">The current__.</param>
      /// <returns>The server info data result.</returns>
      public abstract ServerInfoDataResult GetServerInfoData(Ice.Current current__);
      public ServerInfoDataResult GetServerInfoData()
      {
        return GetServerInfoData(Ice.ObjectImpl.defaultCurrent);
      }

      /// <summary>
      /// Gets the ephemeride info.
      /// </summary>
      /// <param name="current__">The current__.</param>
      /// <returns>The ephemeride info result.</returns>
      public abstract EphemerideInfoResult GetEphemerideInfo(Ice.Current current__);
      public EphemerideInfoResult GetEphemerideInfo()
      {
        return GetEphemerideInfo(Ice.ObjectImpl.defaultCurrent);
      }

      /// <summary>
      /// Gets the ephemerides.
      /// </summary>
      /// <param name="request">The request.</param>
      /// <param name="current__">The current__.</param>
      /// <returns>The ephemerides result.</returns>
      public abstract GetEphemeridesResult GetEphemerides(GetEphemeridesRequest request, Ice.Current current__);
      public GetEphemeridesResult GetEphemerides(GetEphemeridesRequest request)
      {
        return GetEphemerides(request, Ice.ObjectImpl.defaultCurrent);
      }

      /// <summary>
      /// Gets the controller status.
      /// </summary>
      /// <param name="current__">The current__.</param>
      /// <returns>The controller status result.</returns>
      public abstract ControllerStatusResult GetControllerStatus(Ice.Current current__);
      public ControllerStatusResult GetControllerStatus()
      {
        return GetControllerStatus(Ice.ObjectImpl.defaultCurrent);
      }

      /// <summary>
      /// Restarts the server.
      /// </summary>
      /// <param name="current__">The current__.</param>
      /// <returns>The result container.</returns>
      public abstract ResultContainer RestartServer(Ice.Current current__);
      public ResultContainer RestartServer()
      {
        return RestartServer(Ice.ObjectImpl.defaultCurrent);
      }

      /// <summary>
      /// Connects the media coupler.
      /// </summary>
      public abstract ResultContainer ConnectMediaCoupler(ConnectMediaCouplerRequest request, Ice.Current current__);
      /// <summary>
      /// Like the other convenience overloads, this bypasses dispatch__, so no mode check or
      /// unmarshaling happens on this path.
      /// </summary>
      public ResultContainer ConnectMediaCoupler(ConnectMediaCouplerRequest request)
      {
        return ConnectMediaCoupler(request, Ice.ObjectImpl.defaultCurrent);
      }

      #endregion

      #region Slice type-related members

      /// <summary>
      /// Kept in ordinal sorted order for the binary search in ice_isA: the ContractsV2 id sorts
      /// before "::Ice::Object" because 'B' precedes 'I'. Index 0 is this interface's own id; new
      /// hides the ObjectImpl table of the same name.
      /// </summary>
      public static new readonly string[] ids__ = 
      {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerServant",
        "::Ice::Object"
      };

      /// <summary>
      /// Example: "::Ice::Object" is found at index 1 and returns true; an id that differs only in
      /// letter case gives a negative index and false.
      /// </summary>
      public override bool ice_isA(string s)
      {
        return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
      }

      /// <summary>
      /// Same lookup for a remote query; the Current is not consulted.
      /// </summary>
      public override bool ice_isA(string s, Ice.Current current__)
      {
        return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
      }

      /// <summary>
      /// Returns the shared static array itself; callers must not modify it, since ice_isA searches
      /// this same table.
      /// </summary>
      public override string[] ice_ids()
      {
        return ids__;
      }

      public override string[] ice_ids(Ice.Current current__)
      {
        return ids__;
      }

      public override string ice_id()
      {
        return ids__[0];
      }

      public override string ice_id(Ice.Current current__)
      {
        return ids__[0];
      }

      /// <summary>
      /// Static, so the id is available without an instance; write__ uses it to tag the marshaled
      /// type.
      /// </summary>
      public static new string ice_staticId()
      {
        return ids__[0];
      }

      #endregion

      #region Operation dispatch

      /// <summary>
      /// Decodes a JournalFiltersRequest class instance, calls the override and encodes the
      /// ResultContainer reply.
      /// </summary>
      public static Ice.DispatchStatus ClearJournal___(ServerServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
      {
        // Checks the mode the caller declared against this operation's Normal mode before any
        // parameter bytes are read.
        Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
        IceInternal.BasicStream istr__ = inS__.istr();
        istr__.startReadEncaps();
        // A class-typed parameter arrives as an object reference, so it is read through a patcher
        // that receives the instance once decoded; the type id lets the patcher check the
        // instance's type.
        IceInternal.ParamPatcher<JournalFiltersRequest> request = new IceInternal.ParamPatcher<JournalFiltersRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::JournalFiltersRequest");
        istr__.readObject(request);
        // Must run before endReadEncaps and before request.value is used, because the instance may
        // only be decoded at this point.
        istr__.readPendingObjects();
        istr__.endReadEncaps();
        IceInternal.BasicStream ostr__ = inS__.ostr();
        // If the caller sent a null reference, the cast yields null and the override receives
        // null.
        ResultContainer ret__ = obj__.ClearJournal((JournalFiltersRequest)request.value, current__);
        // writeObject only records the returned instance; writePendingObjects then writes its
        // data, so the reply needs both calls.
        ostr__.writeObject(ret__);
        ostr__.writePendingObjects();
        return Ice.DispatchStatus.DispatchOK;
      }

      public static Ice.DispatchStatus GetJournal___(ServerServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
      {
        Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
        IceInternal.BasicStream istr__ = inS__.istr();
        istr__.startReadEncaps();
        IceInternal.ParamPatcher<JournalFiltersRequest> request = new IceInternal.ParamPatcher<JournalFiltersRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::JournalFiltersRequest");
        istr__.readObject(request);
        istr__.readPendingObjects();
        istr__.endReadEncaps();
        IceInternal.BasicStream ostr__ = inS__.ostr();
        GetJournalResult ret__ = obj__.GetJournal((JournalFiltersRequest)request.value, current__);
        ostr__.writeObject(ret__);
        ostr__.writePendingObjects();
        return Ice.DispatchStatus.DispatchOK;
      }

      public static Ice.DispatchStatus GetServerInfoData___(ServerServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
      {
        Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
        // No in-parameters: skipEmptyEncaps consumes the empty parameter encapsulation so the
        // stream stays in step.
        inS__.istr().skipEmptyEncaps();
        IceInternal.BasicStream ostr__ = inS__.ostr();
        ServerInfoDataResult ret__ = obj__.GetServerInfoData(current__);
        ostr__.writeObject(ret__);
        ostr__.writePendingObjects();
        return Ice.DispatchStatus.DispatchOK;
      }

      public static Ice.DispatchStatus GetEphemerideInfo___(ServerServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
      {
        Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
        inS__.istr().skipEmptyEncaps();
        IceInternal.BasicStream ostr__ = inS__.ostr();
        EphemerideInfoResult ret__ = obj__.GetEphemerideInfo(current__);
        ostr__.writeObject(ret__);
        ostr__.writePendingObjects();
        return Ice.DispatchStatus.DispatchOK;
      }

      public static Ice.DispatchStatus GetEphemerides___(ServerServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
      {
        Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
        IceInternal.BasicStream istr__ = inS__.istr();
        istr__.startReadEncaps();
        // Same patcher pattern as ClearJournal___, keyed on the GetEphemeridesRequest type id.
        IceInternal.ParamPatcher<GetEphemeridesRequest> request = new IceInternal.ParamPatcher<GetEphemeridesRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetEphemeridesRequest");
        istr__.readObject(request);
        istr__.readPendingObjects();
        istr__.endReadEncaps();
        IceInternal.BasicStream ostr__ = inS__.ostr();
        GetEphemeridesResult ret__ = obj__.GetEphemerides((GetEphemeridesRequest)request.value, current__);
        ostr__.writeObject(ret__);
        ostr__.writePendingObjects();
        return Ice.DispatchStatus.DispatchOK;
      }

      public static Ice.DispatchStatus GetControllerStatus___(ServerServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
      {
        Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
        inS__.istr().skipEmptyEncaps();
        IceInternal.BasicStream ostr__ = inS__.ostr();
        ControllerStatusResult ret__ = obj__.GetControllerStatus(current__);
        ostr__.writeObject(ret__);
        ostr__.writePendingObjects();
        return Ice.DispatchStatus.DispatchOK;
      }

      public static Ice.DispatchStatus RestartServer___(ServerServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
      {
        Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
        // RestartServer takes no parameters, so only the empty encapsulation is skipped before the
        // override runs.
        inS__.istr().skipEmptyEncaps();
        IceInternal.BasicStream ostr__ = inS__.ostr();
        ResultContainer ret__ = obj__.RestartServer(current__);
        ostr__.writeObject(ret__);
        ostr__.writePendingObjects();
        return Ice.DispatchStatus.DispatchOK;
      }

      public static Ice.DispatchStatus ConnectMediaCoupler___(ServerServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
      {
        Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
        IceInternal.BasicStream istr__ = inS__.istr();
        istr__.startReadEncaps();
        // This request is decoded in place by its own read__ rather than through readObject, so
        // there is no patcher or readPendingObjects step, and the override always receives a
        // non-null object.
        ConnectMediaCouplerRequest request;
        request = new ConnectMediaCouplerRequest();
        request.read__(istr__);
        istr__.endReadEncaps();
        IceInternal.BasicStream ostr__ = inS__.ostr();
        ResultContainer ret__ = obj__.ConnectMediaCoupler(request, current__);
        ostr__.writeObject(ret__);
        ostr__.writePendingObjects();
        return Ice.DispatchStatus.DispatchOK;
      }

      #endregion
      /// <summary>
      /// Ordinal sorted order is required: dispatch__ uses the search index as the switch case, so
      /// inserting a name means renumbering every case after it. Example: "GetEphemerideInfo"
      /// precedes "GetEphemerides" because 'I' sorts before 's', and the lowercase ice_ names
      /// follow all uppercase ones.
      /// </summary>
      private static string[] all__ =
      {
        "ClearJournal",
        "ConnectMediaCoupler",
        "GetControllerStatus",
        "GetEphemerideInfo",
        "GetEphemerides",
        "GetJournal",
        "GetServerInfoData",
        "RestartServer",
        "ice_id",
        "ice_ids",
        "ice_isA",
        "ice_ping"
      };

      public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
      {
        // Example: "GetJournal" yields position 5, which the switch maps to GetJournal___;
        // "getJournal" differs in case and yields a negative position.
        int pos = global::System.Array.BinarySearch(all__, current__.operation, IceUtilInternal.StringUtil.OrdinalStringComparer);
        if(pos < 0)
        {
          // Unknown names are reported to the caller as a missing operation on this identity and
          // facet.
          throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
        }

        switch(pos)
        {
          case 0:
            {
              return ClearJournal___(this, inS__, current__);
            }
          case 1:
            {
              return ConnectMediaCoupler___(this, inS__, current__);
            }
          case 2:
            {
              return GetControllerStatus___(this, inS__, current__);
            }
          case 3:
            {
              return GetEphemerideInfo___(this, inS__, current__);
            }
          case 4:
            {
              return GetEphemerides___(this, inS__, current__);
            }
          case 5:
            {
              return GetJournal___(this, inS__, current__);
            }
          case 6:
            {
              return GetServerInfoData___(this, inS__, current__);
            }
          case 7:
            {
              return RestartServer___(this, inS__, current__);
            }
          case 8:
            {
              // Positions 8 to 11 are the built-in Ice operations, served by ObjectImpl's shared
              // routines.
              return Ice.ObjectImpl.ice_id___(this, inS__, current__);
            }
          case 9:
            {
              return Ice.ObjectImpl.ice_ids___(this, inS__, current__);
            }
          case 10:
            {
              return Ice.ObjectImpl.ice_isA___(this, inS__, current__);
            }
          case 11:
            {
              return Ice.ObjectImpl.ice_ping___(this, inS__, current__);
            }
        }

        // Reached only if all__ and the switch cases disagree; debug builds stop at the assert,
        // and other builds report the operation as missing.
        System.Diagnostics.Debug.Assert(false);
        throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
      }

      #region Marshaling support

      /// <summary>
      /// This type declares no data members, so its part of the encoding is the type id and an
      /// empty slice, followed by the base class's part.
      /// </summary>
      public override void write__(IceInternal.BasicStream os__)
      {
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        os__.endWriteSlice();
        base.write__(os__);
      }

      /// <summary>
      /// rid__ true means this type id is still in the stream and must be consumed first; true is
      /// passed on because the base's own type id comes next.
      /// </summary>
      public override void read__(IceInternal.BasicStream is__, bool rid__)
      {
        if(rid__)
        {
          is__.readTypeId();
        }
        is__.startReadSlice();
        is__.endReadSlice();
        base.read__(is__, true);
      }

      /// <summary>
      /// Dynamic streaming API counterpart of the BasicStream write__ above, producing the same
      /// type id, empty slice and base part.
      /// </summary>
      public override void write__(Ice.OutputStream outS__)
      {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        outS__.endSlice();
        base.write__(outS__);
      }

      /// <summary>
      /// Mirrors the BasicStream read__, including the rid__ handling and the true passed to the
      /// base.
      /// </summary>
      public override void read__(Ice.InputStream inS__, bool rid__)
      {
        if(rid__)
        {
          inS__.readTypeId();
        }
        inS__.startSlice();
        inS__.endSlice();
        base.read__(inS__, true);
      }

      #endregion
    }
  }
}
