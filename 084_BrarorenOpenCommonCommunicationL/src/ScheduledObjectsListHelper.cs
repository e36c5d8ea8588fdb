/*
 * Serializes lists of ScheduledObject instances as a count followed by one object entry per
 * element, in list order. Both the internal BasicStream and the public Ice stream types are
 * supported. A null list is written as count 0, so it is read back as an empty list.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Collections.Generic;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ScheduledObjectsListHelper
	{
		public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject> v__)
		{
			// Null and empty look the same on the wire, so a null list comes back as a list with
			// Count 0.
			if(v__ == null)
			{
				os__.writeSize(0);
			}
			else
			{
				os__.writeSize(v__.Count);
				for(int ix__ = 0; ix__ < v__.Count; ++ix__)
				{
					// Each element goes through writeObject, so it is encoded as a class instance
					// and not inline.
					os__.writeObject(v__[ix__]);
				}
			}
		}

		public static System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject> read(IceInternal.BasicStream is__)
		{
			System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject> v__;
			// Passing 4 as the minimum size per element lets the stream reject a count larger than
			// the remaining data could hold, before the list is allocated with that capacity.
			int szx__ = is__.readAndCheckSeqSize(4);
			v__ = new System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject>(szx__);
			for(int ix__ = 0; ix__ < szx__; ++ix__)
			{
				// readObject hands the decoded instance to a patcher rather than returning it. The
				// patcher knows the list, the slot ix__ and the expected ScheduledObject type id.
				IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject> patch__ = new IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject.ice_staticId(), v__, ix__);
				is__.readObject(patch__);
			}
			return v__;
		}

		public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject> v__)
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

		public static System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject> read(Ice.InputStream inS__)
		{
			System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject> v__;
			int szx__ = inS__.readAndCheckSeqSize(4);
			v__ = new System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject>(szx__);
			for(int ix__ = 0; ix__ < szx__; ++ix__)
			{
				IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject> patch__ = new IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject.ice_staticId(), v__, ix__);
				inS__.readObject(patch__);
			}
			return v__;
		}
	}
}
