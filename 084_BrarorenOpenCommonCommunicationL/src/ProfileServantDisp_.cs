// The dispatch base of ProfileServant servants in the slice2cs 3.4.2 pattern of their siblings (generated from the
// operations of the ProfileServant delegate interface).
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Base class for ProfileServant servants. Subclasses implement the five abstract operations.
    /// dispatch__ maps an incoming operation name to a static helper that unmarshals the request,
    /// calls the servant and marshals the reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public abstract class ProfileServantDisp_ : Ice.ObjectImpl, ProfileServant
    {
        /// <summary>
        /// Each operation has an abstract form taking the Current, which servants implement, and a
        /// convenience overload that supplies defaultCurrent.
        /// </summary>
        public abstract GetProfileItemsResult GetProfileItems(GetProfileItemsRequest profileItemsRequest, Ice.Current current__);

        /// <summary>
        /// Local convenience call: it goes straight to the servant's implementation with
        /// defaultCurrent instead of a real request context.
        /// </summary>
        public GetProfileItemsResult GetProfileItems(GetProfileItemsRequest profileItemsRequest)
        {
            return GetProfileItems(profileItemsRequest, defaultCurrent);
        }

        public abstract ResultContainer UpdateProfileItems(UpdateProfileItemsRequest profilesRequest, Ice.Current current__);

        public ResultContainer UpdateProfileItems(UpdateProfileItemsRequest profilesRequest)
        {
            return UpdateProfileItems(profilesRequest, defaultCurrent);
        }

        public abstract ResultContainer UpdateProfileItem(UpdateProfileItemRequest profileRequest, Ice.Current current__);

        public ResultContainer UpdateProfileItem(UpdateProfileItemRequest profileRequest)
        {
            return UpdateProfileItem(profileRequest, defaultCurrent);
        }

        public abstract SendActionResult SendAction(SendProfileActionRequest profileActionRequest, Ice.Current current__);

        public SendActionResult SendAction(SendProfileActionRequest profileActionRequest)
        {
            return SendAction(profileActionRequest, defaultCurrent);
        }

        public abstract SendActionsResult SendActions(SendProfileActionsRequest profileActionsRequest, Ice.Current current__);

        public SendActionsResult SendActions(SendProfileActionsRequest profileActionsRequest)
        {
            return SendActions(profileActionsRequest, defaultCurrent);
        }

        /// <summary>
        /// Declared new to hide the base class's ids__. It must stay ordinally sorted for the
        /// BinarySearch in ice_isA. "::Braroren…" sorts before "::Ice…" because 'B' is less than
        /// 'I'.
        /// </summary>
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileServant",
            "::Ice::Object"
        };

        /// <summary>
        /// Answers from the local id table alone. The Current argument of the other overload is not
        /// used either.
        /// </summary>
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// The shared array itself is returned, not a copy.
        /// </summary>
        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Entry 0 is the most-derived id, the ProfileServant type id.
        /// </summary>
        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Static so that dispatch__ can pass this. The request is fully read and its encapsulation
        /// closed before the servant runs, and the reply is written to the Incoming's output
        /// stream.
        /// </summary>
        public static Ice.DispatchStatus GetProfileItems___(ProfileServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            // Rejects a request whose mode does not match the operation's Normal mode before any
            // argument is read.
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream is__ = inS__.istr();
            is__.startReadEncaps();
            // The argument is a class instance. The patcher receives the expected type id, and its
            // value is filled in once readPendingObjects has run.
            IceInternal.ParamPatcher<GetProfileItemsRequest> profileItemsRequest_PP = new IceInternal.ParamPatcher<GetProfileItemsRequest>(GetProfileItemsRequest.ice_staticId());
            is__.readObject(profileItemsRequest_PP);
            is__.readPendingObjects();
            is__.endReadEncaps();
            IceInternal.BasicStream os__ = inS__.ostr();
            // The servant receives the fully unmarshalled request and the dispatch Current.
            GetProfileItemsResult ret__ = obj__.GetProfileItems(profileItemsRequest_PP.value, current__);
            // The result is a class instance. writePendingObjects emits its data after the
            // reference is written.
            os__.writeObject(ret__);
            os__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Same read, call and write sequence as GetProfileItems___, for UpdateProfileItemsRequest
        /// and a ResultContainer reply.
        /// </summary>
        public static Ice.DispatchStatus UpdateProfileItems___(ProfileServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream is__ = inS__.istr();
            is__.startReadEncaps();
            IceInternal.ParamPatcher<UpdateProfileItemsRequest> profilesRequest_PP = new IceInternal.ParamPatcher<UpdateProfileItemsRequest>(UpdateProfileItemsRequest.ice_staticId());
            is__.readObject(profilesRequest_PP);
            is__.readPendingObjects();
            is__.endReadEncaps();
            IceInternal.BasicStream os__ = inS__.ostr();
            ResultContainer ret__ = obj__.UpdateProfileItems(profilesRequest_PP.value, current__);
            os__.writeObject(ret__);
            os__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Same sequence for a single UpdateProfileItemRequest, also answering with a
        /// ResultContainer.
        /// </summary>
        public static Ice.DispatchStatus UpdateProfileItem___(ProfileServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream is__ = inS__.istr();
            is__.startReadEncaps();
            IceInternal.ParamPatcher<UpdateProfileItemRequest> profileRequest_PP = new IceInternal.ParamPatcher<UpdateProfileItemRequest>(UpdateProfileItemRequest.ice_staticId());
            is__.readObject(profileRequest_PP);
            is__.readPendingObjects();
            is__.endReadEncaps();
            IceInternal.BasicStream os__ = inS__.ostr();
            ResultContainer ret__ = obj__.UpdateProfileItem(profileRequest_PP.value, current__);
            os__.writeObject(ret__);
            os__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Same sequence for SendProfileActionRequest and a SendActionResult reply.
        /// </summary>
        public static Ice.DispatchStatus SendAction___(ProfileServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream is__ = inS__.istr();
            is__.startReadEncaps();
            IceInternal.ParamPatcher<SendProfileActionRequest> profileActionRequest_PP = new IceInternal.ParamPatcher<SendProfileActionRequest>(SendProfileActionRequest.ice_staticId());
            is__.readObject(profileActionRequest_PP);
            is__.readPendingObjects();
            is__.endReadEncaps();
            IceInternal.BasicStream os__ = inS__.ostr();
            SendActionResult ret__ = obj__.SendAction(profileActionRequest_PP.value, current__);
            os__.writeObject(ret__);
            os__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Same sequence for SendProfileActionsRequest and a SendActionsResult reply.
        /// </summary>
        public static Ice.DispatchStatus SendActions___(ProfileServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream is__ = inS__.istr();
            is__.startReadEncaps();
            IceInternal.ParamPatcher<SendProfileActionsRequest> profileActionsRequest_PP = new IceInternal.ParamPatcher<SendProfileActionsRequest>(SendProfileActionsRequest.ice_staticId());
            is__.readObject(profileActionsRequest_PP);
            is__.readPendingObjects();
            is__.endReadEncaps();
            IceInternal.BasicStream os__ = inS__.ostr();
            SendActionsResult ret__ = obj__.SendActions(profileActionsRequest_PP.value, current__);
            os__.writeObject(ret__);
            os__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Operation names in ordinal order. The BinarySearch index is the switch case number, so
        /// any new name must be inserted in sorted order and the cases renumbered. "SendAction"
        /// comes before "SendActions" as its prefix, and all the upper-case names come before the
        /// "ice_" ones.
        /// </summary>
        private static string[] all__ =
        {
            "GetProfileItems",
            "SendAction",
            "SendActions",
            "UpdateProfileItem",
            "UpdateProfileItems",
            "ice_id",
            "ice_ids",
            "ice_isA",
            "ice_ping"
        };

        /// <summary>
        /// Routes an incoming request by operation name. For example, "SendActions" is found at
        /// index 2 and goes to SendActions___, while an unknown name gives a negative index.
        /// </summary>
        public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
        {
            // Ordinal comparison matches the order of all__. A culture-aware comparer could order
            // the names differently and break the lookup.
            int pos = System.Array.BinarySearch(all__, current__.operation, IceUtilInternal.StringUtil.OrdinalStringComparer);
            if(pos < 0)
            {
                // The name is not in the table, so the operation does not exist on this servant.
                throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
            }

            switch(pos)
            {
                case 0:
                {
                    return GetProfileItems___(this, inS__, current__);
                }
                case 1:
                {
                    return SendAction___(this, inS__, current__);
                }
                case 2:
                {
                    return SendActions___(this, inS__, current__);
                }
                case 3:
                {
                    return UpdateProfileItem___(this, inS__, current__);
                }
                case 4:
                {
                    return UpdateProfileItems___(this, inS__, current__);
                }
                // Positions 5 to 8 are the standard Ice operations, served by the static helpers
                // inherited from the base class.
                case 5:
                {
                    return ice_id___(this, inS__, current__);
                }
                case 6:
                {
                    return ice_ids___(this, inS__, current__);
                }
                case 7:
                {
                    return ice_isA___(this, inS__, current__);
                }
                case 8:
                {
                    return ice_ping___(this, inS__, current__);
                }
            }

            // BinarySearch on the nine-entry table yields only 0 to 8 or a negative number, so
            // this throw is reached only if all__ and the switch fall out of step.
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
        }

        /// <summary>
        /// Writes this class's slice: its type id and an empty slice, since it has no data members,
        /// then the base class's part.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// rid__ says whether the type id is still on the stream. The base is called with true
        /// because its own type id follows this empty slice.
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
        /// Same layout as the BasicStream overload, written through the public OutputStream API.
        /// </summary>
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Mirror of the BasicStream read__, reading through the public InputStream API.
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
    }
}
