/*
 * Runs the profile servant's five operations in-process through Ice's collocated path instead of
 * marshaling them. Each method builds an Ice.Current for its operation and wraps the servant call
 * in a RunDelegate closure that writes into a captured local result. It then hands both to an
 * IceInternal.Direct, which dispatches through the target servant. The closure casts the target to
 * ProfileServant and calls the matching method with the caller's request reference. Ice system
 * exceptions pass through unchanged, other exceptions go to LocalExceptionWrapper.throwWrapper,
 * and the Direct is destroyed on every path once it has been created.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProfileServantDelD_ : Ice.ObjectDelD_, ProfileServantDel_
    {
        /// <summary>
        /// Collocated GetProfileItems: the caller's request object reaches the servant directly,
        /// and context__ is carried in the Current built below.
        /// </summary>
        public GetProfileItemsResult GetProfileItems(GetProfileItemsRequest profileItemsRequest, Dictionary<string, string> context__)
        {
            // initCurrent__ fills this Current with the operation name, Normal mode and the
            // caller's context; the servant receives it as its current argument, and the
            // cast-failure path reads id, facet and operation from it.
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "GetProfileItems", Ice.OperationMode.Normal, context__);
            GetProfileItemsResult result__ = null;
            // The closure runs only when Direct dispatches to the servant found for this identity;
            // result__ is captured, so it stays null unless this body completes.
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                ProfileServant servant__ = null;
                try
                {
                    // The target registered under this identity may be another Ice object type; a
                    // failed cast is reported as OperationNotExistException built from current__,
                    // rather than as InvalidCastException.
                    servant__ = (ProfileServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                result__ = servant__.GetProfileItems(profileItemsRequest, current__);
                // DispatchOK marks a normal finish; exceptions thrown by the servant are not
                // caught here and propagate out of the closure.
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct direct__ = null;
            try
            {
                // Direct is created inside the outer try, so a failure while creating it is also
                // sorted by the catches below; destroy is reached only once it exists.
                direct__ = new IceInternal.Direct(current__, run__);
                try
                {
                    // collocDispatch__ runs the dispatch on the servant Direct selected, which is
                    // where run__ above gets executed.
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    // destroy sits in finally, so the Direct is released whether the servant
                    // returned or threw.
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                // Ice system exceptions are rethrown unchanged, keeping their type and original
                // stack.
                throw;
            }
            catch(System.Exception ex)
            {
                // Any other exception, such as a servant exception or a non-system Ice exception,
                // is handed to throwWrapper instead of being rethrown as is.
                IceInternal.LocalExceptionWrapper.throwWrapper(ex);
            }
            // Reached after a normal dispatch; result__ then holds what the servant returned,
            // which may itself be null.
            return result__;
        }

        /// <summary>
        /// SendAction follows the same collocated steps as GetProfileItems, differing only in
        /// operation name, request type and result type.
        /// </summary>
        public SendActionResult SendAction(SendProfileActionRequest profileActionRequest, Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "SendAction", Ice.OperationMode.Normal, context__);
            SendActionResult result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                ProfileServant servant__ = null;
                try
                {
                    servant__ = (ProfileServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                result__ = servant__.SendAction(profileActionRequest, current__);
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new IceInternal.Direct(current__, run__);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex);
            }
            return result__;
        }

        /// <summary>
        /// SendActions repeats the pattern; the string passed to initCurrent__ is the operation
        /// name the servant sees in current__ and the one reported in OperationNotExistException.
        /// </summary>
        public SendActionsResult SendActions(SendProfileActionsRequest profileActionsRequest, Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "SendActions", Ice.OperationMode.Normal, context__);
            SendActionsResult result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                ProfileServant servant__ = null;
                try
                {
                    servant__ = (ProfileServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                result__ = servant__.SendActions(profileActionsRequest, current__);
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new IceInternal.Direct(current__, run__);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex);
            }
            return result__;
        }

        /// <summary>
        /// UpdateProfileItem returns the servant's ResultContainer, passing its request object
        /// straight to the matching servant method.
        /// </summary>
        public ResultContainer UpdateProfileItem(UpdateProfileItemRequest profileRequest, Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "UpdateProfileItem", Ice.OperationMode.Normal, context__);
            ResultContainer result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                ProfileServant servant__ = null;
                try
                {
                    servant__ = (ProfileServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                result__ = servant__.UpdateProfileItem(profileRequest, current__);
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new IceInternal.Direct(current__, run__);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex);
            }
            return result__;
        }

        /// <summary>
        /// Batch variant of the update; only the operation name, request type and servant method
        /// differ from UpdateProfileItem.
        /// </summary>
        public ResultContainer UpdateProfileItems(UpdateProfileItemsRequest profilesRequest, Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "UpdateProfileItems", Ice.OperationMode.Normal, context__);
            ResultContainer result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                ProfileServant servant__ = null;
                try
                {
                    servant__ = (ProfileServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                result__ = servant__.UpdateProfileItems(profilesRequest, current__);
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new IceInternal.Direct(current__, run__);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex);
            }
            // Returns the servant's ResultContainer once the Direct has been destroyed.
            return result__;
        }
    }

}
