using System;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface
{
    /// <summary>
    /// The interface for a Bookmark
    /// 
    /// A bookmark is created everytime that a variable is requested from an internal or external system or if the Sequence requests a variable with the type RequestOperator.
    /// 
    /// Bookmarks are persisted so they will exist until they are deleted.
    /// </summary>
    public interface IBookmark
    {
        /// <summary>
        /// The unique GUID of this bookmark.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// The sequence ID the bookmark belongs to.
        /// </summary>
        string SequenceId { get; }

        /// <summary>
        /// The action the workflow has to take after the bookmark has been called.
        /// </summary>
        Action<object> ContinueAt { get; }
        
        /// <summary>
        /// Additional information from the caller.
        /// In case of a IRequestOperator variable, the SourceSequenceID and the TargetVariable-ID is stored in this property as a comma separated string.
        /// </summary>
        object Payload { get; set; }

        /// <summary>
        /// The response given by the remote target. The type of the object stored in this property depends on the request type. 
        /// E.g. If a check sum should be calculated the response is in this case of the type string as this is the return type of the checksum calculation operator.
        /// </summary>
        object Response { get; set; }
    }
}
