/*
 * Encodes and decodes a list of GetScheduledObject instances as a count followed by one object
 * entry per element, in list order. One write/read pair serves the internal BasicStream and the
 * other the public Ice.OutputStream and InputStream. A null list is written as count 0, so it
 * comes back as an empty list rather than null.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Collections.Generic;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class GetScheduledObjectsListHelper
	{
		public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject> v__)
		{
			// Null is not preserved: a null list produces count 0, and the reader builds an empty
			// list from it.
			if(v__ == null)
			{
				os__.writeSize(0);
			}
			else
			{
				os__.writeSize(v__.Count);
				for(int ix__ = 0; ix__ < v__.Count; ++ix__)
				{
					// Each element goes through writeObject as a class instance, so null elements
					// and repeated instances are handled by the stream's object encoding rather
					// than here.
					os__.writeObject(v__[ix__]);
				}
			}
		}

		public static System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject> read(IceInternal.BasicStream is__)
		{
			System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject> v__;
			// The 4 is the minimum encoded size of one element. The stream checks count times 4
			// against the bytes left, so a corrupt count fails here before a list with that
			// capacity is allocated.
			int szx__ = is__.readAndCheckSeqSize(4);
			v__ = new System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject>(szx__);
			for(int ix__ = 0; ix__ < szx__; ++ix__)
			{
				// readObject reports the decoded instance through a callback rather than a return
				// value. The patcher therefore carries the list, slot ix__ and the expected type
				// id so it can place the element once it is available.
				IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject> patch__ = new IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject.ice_staticId(), v__, ix__);
				is__.readObject(patch__);
			}
			return v__;
		}

		public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject> v__)
		{
			if(v__ == null)
			{
				outS__.writeSize(0);
			}
			else
			{
				outS__.writeSize(v__.Count);
				for(int ix__ = 0; ix__ < v__.Count; ++ix__)
				{
					outS__.writeObject(v__[ix__]);
				}
			}
		}

		public static System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject> read(Ice.InputStream inS__)
		{
			System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject> v__;
			int szx__ = inS__.readAndCheckSeqSize(4);
			v__ = new System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject>(szx__);
			for(int ix__ = 0; ix__ < szx__; ++ix__)
			{
				IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject> patch__ = new IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetScheduledObject.ice_staticId(), v__, ix__);
				inS__.readObject(patch__);
			}
			return v__;
		}
	}
}
