using System.Xml;

namespace Braroren.Open.Server.Sequence.SequenceInterface
{
	/// <summary>
	/// SEMessage
	/// Interface allowing the Sequence Engine to communicate with the Server
	/// </summary>
	public interface ISEMessage
	{
		/// <summary>
		/// Identifies the sequence run this message belongs to.
		/// </summary>
		string SequenceId { get; }
		XmlElement ToXml();
		/// <summary>
		/// Redeclared so implementers must give a readable text form.
		/// </summary>
		string ToString();
	}
}
