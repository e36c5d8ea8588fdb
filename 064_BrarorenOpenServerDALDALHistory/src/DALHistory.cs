/*
 * Keeps an in-memory list of object modifications so callers can ask what changed since a mark
 * obtained from GetCurrentTimeSpan. Timestamps are the elapsed time of a stopwatch started in the
 * constructor, not wall-clock dates, so marks only make sense against the same instance. Every
 * access to the list happens inside a lock on its SyncRoot. Entries older than ten minutes are
 * pruned only when a modification is added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.DAL.DALHistory
{
    public sealed class DALHistory : IDALHistory, IDALObjectModification
    {
        #region private members

        /// <summary>
        /// Retention window; with 25 minutes elapsed the limit is 15 minutes, so entries stamped
        /// before that are dropped on the next add.
        /// </summary>
        private static TimeSpan m_DateLimit = new TimeSpan(0, 10, 0);
		private List<ObjectModification> m_ObjectModificationsList;
		private Stopwatch m_TimeMarker;

        #endregion
        #region constructors

        public DALHistory()
        {
			m_ObjectModificationsList = new List<ObjectModification>();
			m_TimeMarker = new Stopwatch();
			m_TimeMarker.Start();
        }

        #endregion
        #region IDALHistory implementation
		
		public TimeSpan GetCurrentTimeSpan()
		{
			TimeSpan result;
			lock (((ICollection)m_ObjectModificationsList).SyncRoot)
			{
				result = m_TimeMarker.Elapsed;
			}
			return result;
		}
		
		public void AddObjectModification(ObjectType objectType, string id)
        {
            // Null or empty ids are ignored entirely, and no pruning happens for them.
            if (!string.IsNullOrEmpty(id))
            {
				lock (((ICollection)m_ObjectModificationsList).SyncRoot)
                {
                    CleanModificationList();
                    ObjectModification modification = null;
					// Typed entries are keyed by type plus id, so repeated changes to one object
					// update a single entry; all None entries share one slot whose id is
					// overwritten by the latest call.
					if (objectType != ObjectType.None)
					{
						modification = m_ObjectModificationsList.Find(
							delegate(ObjectModification objModification)
							{
								return objModification.ObjType == objectType && objModification.Id == id;
							}
							);
					}
					else
                    {
						modification = m_ObjectModificationsList.Find(
							delegate(ObjectModification objModification)
							{
								return objModification.ObjType == ObjectType.None;
							}
							);
                    }
                    if (modification == null)
                    {
						m_ObjectModificationsList.Add( new ObjectModification( m_TimeMarker.Elapsed, id, objectType ) );
                    }
                    else
                    {
                        // Refreshing the stamp in place makes the entry visible again to readers
                        // whose mark precedes the new time.
                        modification.Id = id;
						modification.ModiciationDate = m_TimeMarker.Elapsed;
                    }
                }
            }
        }
		
		public List<ObjectModification> GetLastObjectModifications(TimeSpan lastModificationMark)
		{
			List<ObjectModification> result;
			lock (((ICollection)m_ObjectModificationsList).SyncRoot)
			{
				// Returns a new list, but its elements are the same objects that
				// AddObjectModification later mutates.
				result = m_ObjectModificationsList.FindAll(
					delegate(ObjectModification objModification)
					{
						return objModification.ModiciationDate > lastModificationMark;
					}
					);
			}
			return result;
		}

        #endregion
        #region private methods
		
		//needs synchronisation
        private void CleanModificationList()
        {
			TimeSpan currentDate = m_TimeMarker.Elapsed;
			TimeSpan limitDate = currentDate - m_DateLimit;
			m_ObjectModificationsList.RemoveAll(
				delegate(ObjectModification objModification)
				{
					return objModification.ModiciationDate < limitDate;
				}
				);
        }

        #endregion

        #region IDALObjectModification Members

        public List<ObjectModification> GetLastObjectModificationsByIds(TimeSpan lastModificationMark, Dictionary<ObjectType, List<string>> typeIds)
        {
            List<ObjectModification> result = null;
            // A null typeIds yields null rather than an empty list.
            if (typeIds != null)
            {
                lock (((ICollection)m_ObjectModificationsList).SyncRoot)
                {
                    List<ObjectType> types = new List<ObjectType>(typeIds.Keys);
                    result = m_ObjectModificationsList.FindAll(
                        delegate(ObjectModification objModification)
                        {
                            // An entry matches only if its type is a key; None entries match on
                            // type alone, other types need their id in that key's list, and a null
                            // list excludes them.
                            return objModification.ModiciationDate > lastModificationMark && types.Contains(objModification.ObjType) && ((objModification.ObjType == ObjectType.None) || ((typeIds[objModification.ObjType]!=null) && (typeIds[objModification.ObjType].Contains(objModification.Id))));
                        }
                        );
                }
            }
            return result;
        }

        #endregion
    }
}
