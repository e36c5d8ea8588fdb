/*
 * Declares a change-tracking contract: modifications are recorded by ObjectType and string ID and
 * read back against a TimeSpan mark, optionally limited to given IDs for each type.
 */
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.DAL.DALInterfaces
{
    public interface IDALObjectModification
    {
        TimeSpan GetCurrentTimeSpan();

        List<ObjectModification> GetLastObjectModifications(TimeSpan lastModificationMark);

        List<ObjectModification> GetLastObjectModificationsByIds(TimeSpan lastModificationMark, Dictionary<ObjectType, List<string>> typeIds);

        void AddObjectModification(ObjectType objectType, string id);
    }
}
