/*
 * Runs ServerServant operations directly on a servant in the same communicator, without marshaling
 * any parameters. Each method fills an Ice.Current with the operation name, Normal mode and the
 * caller's context. It then builds a delegate that casts the target to ServerServant and calls the
 * matching servant method, and hands that delegate to an IceInternal.Direct context whose servant
 * runs it through collocDispatch__. The servant's result leaves the delegate through a captured
 * local, the context is destroyed whether the call succeeds or fails, and exceptions are split
 * between a plain rethrow and LocalExceptionWrapper.throwWrapper.
 */
namespace Braroren.Open.Common.CommunicationLayer
{
  namespace ContractsV2
  {
    /// <summary>
    /// Sealed and stateless: every call builds its own Current, delegate and Direct context, so
    /// calls share nothing through this object.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerServantDelD_ : Ice.ObjectDelD_, ServerServantDel_
    {
      /// <summary>
      /// The servant receives the caller's request object itself, not a decoded copy, so changes
      /// the servant makes to it are visible to the caller after the call.
      /// </summary>
      public ResultContainer
      ClearJournal(JournalFiltersRequest request, System.Collections.Generic.Dictionary<string, string> context__)
      {
        Ice.Current current__ = new Ice.Current();
        // The operation name set here is the one OperationNotExistException reports if the cast
        // inside the delegate fails.
        initCurrent__(ref current__, "ClearJournal", Ice.OperationMode.Normal, context__);
        // Stays null until the delegate assigns it; the delegate must write through this captured
        // local because RunDelegate returns only a dispatch status.
        ResultContainer result__ = null;
        IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
        {
          ServerServant servant__ = null;
          try
          {
            servant__ = (ServerServant)obj__;
          }
          catch(System.InvalidCastException)
          {
            // A target that does not implement ServerServant is reported as a missing operation,
            // using the identity, facet and operation from current__, rather than as a cast
            // failure.
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
          }
          result__ = servant__.ClearJournal(request, current__);
          // DispatchOK only reports that the call finished normally; the servant's return value
          // travels separately through result__.
          return Ice.DispatchStatus.DispatchOK;
        }
        ;
        IceInternal.Direct ctx__ = null;
        try
        {
          // The context is built inside the outer try, so a failure while building it also passes
          // through the exception filters below.
          ctx__ = new IceInternal.Direct(current__, run__);
          try
          {
            // This call is what runs run__ against the servant the context resolved; it is
            // synchronous, so result__ is set once it returns.
            ctx__.servant().collocDispatch__(ctx__);
          }
          finally
          {
            // The inner try starts only after the context exists, so destroy is never called on a
            // null ctx__, and it runs whether the servant returned or threw.
            ctx__.destroy();
          }
        }
        catch(Ice.SystemException)
        {
          // Ice system exceptions are rethrown unchanged, keeping their original stack trace.
          throw;
        }
        catch(System.Exception ex__)
        {
          // Every other exception, including user exceptions the servant throws, is handed to
          // throwWrapper instead of being rethrown directly.
          IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
        // After a normal dispatch this is exactly what the servant returned, which may itself be
        // null.
        return result__;
      }

      /// <summary>
      /// Same sequence as ClearJournal; the ConnectMediaCouplerRequest is passed to the servant by
      /// reference, as in ClearJournal.
      /// </summary>
      public ResultContainer
      ConnectMediaCoupler(ConnectMediaCouplerRequest request, System.Collections.Generic.Dictionary<string, string> context__)
      {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "ConnectMediaCoupler", Ice.OperationMode.Normal, context__);
        ResultContainer result__ = null;
        IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
        {
          ServerServant servant__ = null;
          try
          {
            servant__ = (ServerServant)obj__;
          }
          catch(System.InvalidCastException)
          {
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
          }
          result__ = servant__.ConnectMediaCoupler(request, current__);
          return Ice.DispatchStatus.DispatchOK;
        }
        ;
        IceInternal.Direct ctx__ = null;
        try
        {
          ctx__ = new IceInternal.Direct(current__, run__);
          try
          {
            ctx__.servant().collocDispatch__(ctx__);
          }
          finally
          {
            ctx__.destroy();
          }
        }
        catch(Ice.SystemException)
        {
          throw;
        }
        catch(System.Exception ex__)
        {
          IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
        return result__;
      }

      /// <summary>
      /// Takes no request object; the only caller data the servant sees is the context carried in
      /// current__.
      /// </summary>
      public ControllerStatusResult
      GetControllerStatus(System.Collections.Generic.Dictionary<string, string> context__)
      {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "GetControllerStatus", Ice.OperationMode.Normal, context__);
        ControllerStatusResult result__ = null;
        IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
        {
          ServerServant servant__ = null;
          try
          {
            servant__ = (ServerServant)obj__;
          }
          catch(System.InvalidCastException)
          {
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
          }
          // The ControllerStatusResult comes back through the captured result__, not through the
          // dispatch status.
          result__ = servant__.GetControllerStatus(current__);
          return Ice.DispatchStatus.DispatchOK;
        }
        ;
        IceInternal.Direct ctx__ = null;
        try
        {
          ctx__ = new IceInternal.Direct(current__, run__);
          try
          {
            ctx__.servant().collocDispatch__(ctx__);
          }
          finally
          {
            ctx__.destroy();
          }
        }
        catch(Ice.SystemException)
        {
          throw;
        }
        catch(System.Exception ex__)
        {
          IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
        return result__;
      }

      /// <summary>
      /// Parameterless like GetControllerStatus; only the operation name and result type differ.
      /// </summary>
      public EphemerideInfoResult
      GetEphemerideInfo(System.Collections.Generic.Dictionary<string, string> context__)
      {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "GetEphemerideInfo", Ice.OperationMode.Normal, context__);
        EphemerideInfoResult result__ = null;
        IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
        {
          ServerServant servant__ = null;
          try
          {
            servant__ = (ServerServant)obj__;
          }
          catch(System.InvalidCastException)
          {
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
          }
          result__ = servant__.GetEphemerideInfo(current__);
          return Ice.DispatchStatus.DispatchOK;
        }
        ;
        IceInternal.Direct ctx__ = null;
        try
        {
          ctx__ = new IceInternal.Direct(current__, run__);
          try
          {
            ctx__.servant().collocDispatch__(ctx__);
          }
          finally
          {
            ctx__.destroy();
          }
        }
        catch(Ice.SystemException)
        {
          throw;
        }
        catch(System.Exception ex__)
        {
          IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
        return result__;
      }

      /// <summary>
      /// Passes the GetEphemeridesRequest through unchanged and returns the servant's
      /// GetEphemeridesResult.
      /// </summary>
      public GetEphemeridesResult
      GetEphemerides(GetEphemeridesRequest request, System.Collections.Generic.Dictionary<string, string> context__)
      {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "GetEphemerides", Ice.OperationMode.Normal, context__);
        GetEphemeridesResult result__ = null;
        IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
        {
          ServerServant servant__ = null;
          try
          {
            servant__ = (ServerServant)obj__;
          }
          catch(System.InvalidCastException)
          {
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
          }
          result__ = servant__.GetEphemerides(request, current__);
          return Ice.DispatchStatus.DispatchOK;
        }
        ;
        IceInternal.Direct ctx__ = null;
        try
        {
          ctx__ = new IceInternal.Direct(current__, run__);
          try
          {
            ctx__.servant().collocDispatch__(ctx__);
          }
          finally
          {
            ctx__.destroy();
          }
        }
        catch(Ice.SystemException)
        {
          throw;
        }
        catch(System.Exception ex__)
        {
          IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
        return result__;
      }

      /// <summary>
      /// Uses the same JournalFiltersRequest type as ClearJournal, but the Current names
      /// GetJournal, so a missing operation is reported under that name.
      /// </summary>
      public GetJournalResult
      GetJournal(JournalFiltersRequest request, System.Collections.Generic.Dictionary<string, string> context__)
      {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "GetJournal", Ice.OperationMode.Normal, context__);
        GetJournalResult result__ = null;
        IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
        {
          ServerServant servant__ = null;
          try
          {
            servant__ = (ServerServant)obj__;
          }
          catch(System.InvalidCastException)
          {
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
          }
          result__ = servant__.GetJournal(request, current__);
          return Ice.DispatchStatus.DispatchOK;
        }
        ;
        IceInternal.Direct ctx__ = null;
        try
        {
          ctx__ = new IceInternal.Direct(current__, run__);
          try
          {
            ctx__.servant().collocDispatch__(ctx__);
          }
          finally
          {
            ctx__.destroy();
          }
        }
        catch(Ice.SystemException)
        {
          throw;
        }
        catch(System.Exception ex__)
        {
          IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
        return result__;
      }

      /// <summary>
      /// Parameterless; the servant's ServerInfoDataResult is returned to the caller as it is.
      /// </summary>
      public ServerInfoDataResult
      GetServerInfoData(System.Collections.Generic.Dictionary<string, string> context__)
      {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "GetServerInfoData", Ice.OperationMode.Normal, context__);
        ServerInfoDataResult result__ = null;
        IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
        {
          ServerServant servant__ = null;
          try
          {
            servant__ = (ServerServant)obj__;
          }
          catch(System.InvalidCastException)
          {
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
          }
          result__ = servant__.GetServerInfoData(current__);
          return Ice.DispatchStatus.DispatchOK;
        }
        ;
        IceInternal.Direct ctx__ = null;
        try
        {
          ctx__ = new IceInternal.Direct(current__, run__);
          try
          {
            ctx__.servant().collocDispatch__(ctx__);
          }
          finally
          {
            ctx__.destroy();
          }
        }
        catch(Ice.SystemException)
        {
          throw;
        }
        catch(System.Exception ex__)
        {
          IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
        return result__;
      }

      /// <summary>
      /// Synchronous: this method does not return until the servant's RestartServer has returned or
      /// thrown.
      /// </summary>
      public ResultContainer
      RestartServer(System.Collections.Generic.Dictionary<string, string> context__)
      {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "RestartServer", Ice.OperationMode.Normal, context__);
        ResultContainer result__ = null;
        IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
        {
          ServerServant servant__ = null;
          try
          {
            servant__ = (ServerServant)obj__;
          }
          catch(System.InvalidCastException)
          {
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
          }
          // Any exception from the servant here leaves through the same filters as in the other
          // operations, after the context has been destroyed.
          result__ = servant__.RestartServer(current__);
          return Ice.DispatchStatus.DispatchOK;
        }
        ;
        IceInternal.Direct ctx__ = null;
        try
        {
          ctx__ = new IceInternal.Direct(current__, run__);
          try
          {
            ctx__.servant().collocDispatch__(ctx__);
          }
          finally
          {
            ctx__.destroy();
          }
        }
        catch(Ice.SystemException)
        {
          throw;
        }
        catch(System.Exception ex__)
        {
          IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
        return result__;
      }
    }
  }
}
