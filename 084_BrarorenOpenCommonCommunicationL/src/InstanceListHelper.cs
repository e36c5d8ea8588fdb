/*
 * Moves lists of Instance objects through Ice streams. Each list is sent as its count followed by
 * one object entry per element, in list order. Both the internal BasicStream and the public stream
 * types are supported. Writing a null list emits count 0, so the reader cannot tell null from
 * empty and always returns an empty list.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Collections.Generic;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class InstanceListHelper
	{
		public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance> v__)
		{
			// Writing null as count 0 means a round trip turns null into a list with Count 0.
			if(v__ == null)
			{
				os__.writeSize(0);
			}
			else
			{
				os__.writeSize(v__.Count);
				for(int ix__ = 0; ix__ < v__.Count; ++ix__)
				{
					// writeObject encodes each element as a class instance, not by value, so
					// shared instances and nulls follow the stream's object rules.
					os__.writeObject(v__[ix__]);
				}
			}
		}

		public static System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance> read(IceInternal.BasicStream is__)
		{
			System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance> v__;
			// The 4 is the smallest number of bytes one element can occupy. The stream checks
			// count times 4 against the data left, so an inflated count is rejected before the
			// list capacity is set from it.
			int szx__ = is__.readAndCheckSeqSize(4);
			v__ = new System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance>(szx__);
			for(int ix__ = 0; ix__ < szx__; ++ix__)
			{
				// The element is not returned by readObject. Instead the patcher records the
				// target list, the index and the Instance type id, and places the instance when
				// the stream delivers it.
				IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance> patch__ = new IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance.ice_staticId(), v__, ix__);
				is__.readObject(patch__);
			}
			return v__;
		}

		public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance> v__)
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

		public static System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance> read(Ice.InputStream inS__)
		{
			System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance> v__;
			int szx__ = inS__.readAndCheckSeqSize(4);
			v__ = new System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance>(szx__);
			for(int ix__ = 0; ix__ < szx__; ++ix__)
			{
				IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance> patch__ = new IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance.ice_staticId(), v__, ix__);
				inS__.readObject(patch__);
			}
			return v__;
		}
	}
}
