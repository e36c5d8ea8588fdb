/*
 * Keeps the service's stored measures, measure histories, subscriptions, tariffs and energy
 * gatherings in step with change notifications pushed by HistoryServant, and republishes the
 * changes as Prism events through EventAggregator. OnCommunicationConnected attaches two servant
 * events: item operations are handed to ManageHistoryItemOperation, and compressed payloads go to
 * ManageHistoryItemData, which switches on the numeric type code. OnHistoryItemUpdated and
 * OnHistoryItemRemoved switch on the contract's runtime type, convert it to the business model and
 * call one handler per kind. Handlers look up the stored instance by id and change it in place,
 * and in HistoryCacheMode.PartialData the removal paths also delete matching entries through
 * m_HistoryCacheService. Some handlers take Locker around collection changes while the tariff and
 * subscription handlers shown here do not, and losing, closing or disconnecting the communication
 * detaches both events and calls ClearHistoryData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Contracts = Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Business.Caching.Enums;
using Braroren.Domovea.Business.History.Model;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Business.History.Model.WithTariff;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Helpers.Enumerations;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Switch;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Infrastructure.Events.History;
using Braroren.Domovea.Infrastructure.Events.Subscription;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Framework.IO.Compression;
using Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;
using Braroren.Open.Common.CommunicationLayer.Contracts;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using HistoryItemType = Braroren.Open.Common.Enumerations.HistoryItemType;
using Braroren.Open.Common.Scheduling;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Communication.History
{
	/// <summary>
	/// Provides the history data.
	/// </summary>
	public partial class HistoryWrapperService : CommunicationServiceBase, IHistoryWrapperService
	{
		#region Methods
		#region Private

		#region OnMeasureAdded (void OnMeasureAdded(Measure measure))
		/// <summary>
		/// Called when a measure is added.
		/// </summary>
		/// <param name="measure">The added measure instance.</param>
		void OnMeasureAdded(Measure measure)
		{
			if (measure == null)
				throw new ArgumentNullException("measure");

			// Setting the subscription collection on the measure, adding it to m_Measures and
			// publishing MeasureChangedEvent all happen before Locker is released.
			lock (Locker)
			{
				measure.SetCurrentSusbcription(m_Subscriptions);
				m_Measures.Add(measure);
				EventAggregator.GetEvent<MeasureChangedEvent>().Publish(measure);
			}
		}
		#endregion

		#region OnEnergyGatheringAdded (void OnEnergyGatheringAdded(EnergyGathering energyGathering))
		/// <summary>
		/// Called when a EnergyGathering is added.
		/// </summary>
		/// <param name="energyGathering">The added EnergyGathering instance.</param>
		void OnEnergyGatheringAdded(Contracts.EnergyGathering energyGathering)
		{
			if (energyGathering == null)
			{
				throw new ArgumentNullException("energyGathering");
			}

			lock (Locker)
			{
				// The incoming gathering is not stored itself; the whole list is reloaded from
				// HistoryServant, and only the published event carries the incoming item.
				m_EnergyGathering = this.HistoryServant.GetAllEnergyGatherings();
				EventAggregator.GetEvent<EnergyGatheringChangedEvent>().Publish(energyGathering);

			}
		}
		#endregion

		#region OnMeasureHistoryAdded (void OnMeasureHistoryAdded(MeasureHistory measureHistory))
		/// <summary>
		/// Called when a measure history is added.
		/// </summary>
		/// <param name="measureHistory">The added measure history instance.</param>
		void OnMeasureHistoryAdded(Business.History.Model.History.MeasureHistory measureHistory)
		{
			if (measureHistory == null)
				throw new ArgumentNullException("measureHistory");

			lock (Locker)
			{
				// The history is added before SetMeasureHistoriesInfos runs, so the refresh for
				// its owning measure already includes it.
				m_MeasureHistories.Add(measureHistory);

				Measure measure = GetMeasure(measureHistory.MeasureId);

				SetMeasureHistoriesInfos(measure);
			}
		}
		#endregion

		#region OnHistoryItemUpdated (void OnHistoryItemUpdated(HistoryItem item))
		/// <summary>
		/// Called when a history item is updated.
		/// </summary>
		/// <param name="item">The updated history item instance.</param>
		void OnHistoryItemUpdated(Contracts.HistoryItem item)
		{
			// Dispatches on the runtime contract type: each known kind is converted to its
			// business model and routed to its change handler, energy gatherings are passed on as
			// contracts, and any other type goes to FireNotSupportedHistoryItem instead of
			// throwing. Subscription and SubscriptionV2 end in the same handler, as do
			// DeviceProperty and DevicePropertyV2.
			item.Do(
				TypeSwitch.Case<Contracts.Tariff>(
					newTariff =>
						{
							OnTariffChanged(newTariff.Convert());
						}),
				TypeSwitch.Case<Contracts.Subscription>(
					newSubscription =>
						{
							OnSubscriptionChanged(newSubscription.Convert());
						}),
				TypeSwitch.Case<Contracts.SubscriptionV2>(
					newSubscription =>
						{
							OnSubscriptionChanged(newSubscription.Convert());
						}),
				TypeSwitch.Case<Contracts.MeasureHistory>(
					newMeasureHistory =>
						{
							OnMeasureHistoryChanged(newMeasureHistory.Convert());
						}),
				TypeSwitch.Case<Contracts.DeviceProperty>(
					newDeviceProperty =>
						{
							OnMeasureChanged(newDeviceProperty.Convert());
						}),
				TypeSwitch.Case<Contracts.DevicePropertyV2>(
					newDeviceProperty =>
						{
							OnMeasureChanged(newDeviceProperty.Convert());
						}),
				TypeSwitch.Case<Contracts.EnergyGathering>(
					newEnergyGathering =>
						{
							OnEnergyGatheringChanged(newEnergyGathering);
						}),
				TypeSwitch.Default(() => FireNotSupportedHistoryItem(item)));
		}
		#endregion

		#region OnTariffChanged (void OnTariffChanged(TariffItem tariff))
		/// <summary>
		/// Called when a tariff is changed.
		/// </summary>
		/// <param name="tariff">The changed tariff instance.</param>
		void OnTariffChanged(TariffItem tariff)
		{
			if (tariff == null)
				throw new ArgumentNullException("tariff");

			TariffItem currentTariff = GetTariff(tariff.Id);
			// Unknown ids and the shared TariffItem.EmptyTariff instance are skipped, so the empty
			// sentinel is not changed here; only Name and CurrentCost are copied, and no event is
			// published for a tariff change.
			if (currentTariff == null || ReferenceEquals(currentTariff, TariffItem.EmptyTariff)) return;
			currentTariff.Name = tariff.Name;
			currentTariff.CurrentCost = tariff.CurrentCost;
		}
		#endregion

		#region OnSubscriptionChanged (void OnSubscriptionChanged(SubscriptionItem subscription))
		/// <summary>
		/// Called when a subscription is changed.
		/// </summary>
		/// <param name="subscription">The changed subscription instance.</param>
		void OnSubscriptionChanged(SubscriptionItem subscription)
		{
			if (subscription == null)
				throw new ArgumentNullException("subscription");

			// An update for a subscription id that is not stored is ignored entirely.
			SubscriptionItem currentSubscription = GetSubscription(subscription.Id);

			if (currentSubscription != null)
			{
				// Records whether any of the four compared fields differed, so
				// SubscriptionChangedEvent is raised only on a real change; for example, if only
				// IsProduction flips, the flag becomes true and exactly one event is published.
				bool isSubscriptionChanged = false;

				if (subscription.IsDefault != currentSubscription.IsDefault)
				{
					currentSubscription.IsDefault = subscription.IsDefault;
					isSubscriptionChanged = true;
				}

				if (subscription.IsProduction != currentSubscription.IsProduction)
				{
					currentSubscription.IsProduction = subscription.IsProduction;
					isSubscriptionChanged = true;
				}
				if (subscription.DeviceTariffUrn != currentSubscription.DeviceTariffUrn)
				{
					currentSubscription.DeviceTariffUrn = subscription.DeviceTariffUrn;
					isSubscriptionChanged = true;
				}
				if (subscription.SubscriptionType != currentSubscription.SubscriptionType)
				{
					currentSubscription.SubscriptionType = subscription.SubscriptionType;
					isSubscriptionChanged = true;
				}

				if (isSubscriptionChanged)
				{
					EventAggregator.GetEvent<SubscriptionChangedEvent>().Publish(currentSubscription);
				}

				// For any stored subscription the current tariff is reset from the incoming
				// CurrentTariffId and CurrentTariffChangedEvent is published, whether or not the
				// fields above changed.
				currentSubscription.SetCurrentTariff(GetTariff(subscription.CurrentTariffId));

				EventAggregator.GetEvent<CurrentTariffChangedEvent>().Publish(currentSubscription.CurrentTariff);
			}
		}
		#endregion

		#region OnMeasureHistoryChanged (void OnMeasureHistoryChanged(MeasureHistory measureHistory))
		/// <summary>
		/// Called when a measure history is changed.
		/// </summary>
		/// <param name="measureHistory">The changed measure history instance.</param>
		void OnMeasureHistoryChanged(Business.History.Model.History.MeasureHistory measureHistory)
		{
			if (measureHistory == null)
				throw new ArgumentNullException("measureHistory");

			// Only StoredInServerRam is taken from the incoming history; the stored instance keeps
			// its other values, and the owning measure's history infos are then recomputed.
			Business.History.Model.History.MeasureHistory currentMeasureHistory = GetMeasureHistory(measureHistory.Id);

			currentMeasureHistory.StoredInServerRam = measureHistory.StoredInServerRam;

			Measure measure = GetMeasure(currentMeasureHistory.MeasureId);

			SetMeasureHistoriesInfos(measure);
		}
		#endregion

		#region OnMeasureChanged (void OnMeasureChanged(Measure measure))
		/// <summary>
		/// Called when a measure is changed.
		/// </summary>
		/// <param name="measure">The changed measure instance.</param>
		void OnMeasureChanged(Measure measure)
		{
			if (measure == null)
				throw new ArgumentNullException("measure");

			Measure currentMeasure = GetMeasure(measure.Id);
			// Collects the reasons to publish SubscriptionChangedEvent: the measure is not stored,
			// it moved to another subscription, or its deletion flag flipped.
			bool publishSubscriptionEvent = false;

			if (currentMeasure == null || measure.CurrentSubscriptionId != currentMeasure.CurrentSubscriptionId)
			{
				// For a stored measure both the subscription id and the resolved subscription
				// object are updated together, so they keep naming the same subscription.
				if (currentMeasure != null)
				{
					currentMeasure.CurrentSubscriptionId = measure.CurrentSubscriptionId;
					currentMeasure.SetCurrentSusbcription(GetSubscription(measure.CurrentSubscriptionId));
				}

				publishSubscriptionEvent = true;
			}

			if (currentMeasure != null)
			{
				if (currentMeasure.IsMeasureDeleted != measure.IsMeasureDeleted)
				{
					currentMeasure.IsMeasureDeleted = measure.IsMeasureDeleted;
					publishSubscriptionEvent = true;
				}

				currentMeasure.IsEnabled = measure.IsEnabled;
				currentMeasure.UsageId = measure.UsageId;
				currentMeasure.GatheringId = measure.GatheringId;
				// A new XmlMeasureConfiguration is built from the incoming configuration instead
				// of assigning the incoming object.
				currentMeasure.MeasureConfiguration = new XmlMeasureConfiguration(measure.MeasureConfiguration);
			}

			if (publishSubscriptionEvent)
			{
				// A stored measure whose subscription or deletion state changed goes through
				// OnMeasureRemoved, which drops its entries from m_MeasureHistories (and cached
				// period items in PartialData mode) but leaves it in m_Measures. Example: measure
				// 7 moving from subscription 1 to 2 loses its histories, SubscriptionChangedEvent
				// carries subscription 2, and MeasureChangedEvent is published twice, once inside
				// OnMeasureRemoved and once below.
				if (currentMeasure != null)
					OnMeasureRemoved(currentMeasure);
				// For a measure that is not stored this is the only event raised, carrying the
				// subscription named by the incoming measure.
				EventAggregator.GetEvent<SubscriptionChangedEvent>().Publish(GetSubscription(measure.CurrentSubscriptionId));
			}

			if (currentMeasure != null)
			{
				EventAggregator.GetEvent<MeasureChangedEvent>().Publish(currentMeasure);
			}
		}
		#endregion

		#region OnEnergyGatheringChanged (void OnEnergyGatheringChanged(EnergyGathering energyGathering))
		/// <summary>
		/// Called when a EnergyGathering is changed.
		/// </summary>
		/// <param name="energyGathering">The changed EnergyGathering instance.</param>
		void OnEnergyGatheringChanged(Contracts.EnergyGathering energyGathering)
		{
			if (energyGathering == null)
			{
				throw new ArgumentNullException("energyGathering");
			}
			
			lock (Locker)
			{
				m_EnergyGathering = this.HistoryServant.GetAllEnergyGatherings();
				EventAggregator.GetEvent<EnergyGatheringChangedEvent>().Publish(energyGathering);

			}

		}
		#endregion

		#region OnHistoryItemRemoved (void OnHistoryItemRemoved(HistoryItem item))
		/// <summary>
		/// Called when a history item is removed.
		/// </summary>
		/// <param name="item">The removed history item instance.</param>
		void OnHistoryItemRemoved(Contracts.HistoryItem item)
		{
			// Same type routing as OnHistoryItemUpdated, but to the removal handlers; unrecognised
			// types also go to FireNotSupportedHistoryItem.
			item.Do(
				TypeSwitch.Case<Contracts.Tariff>(
					newTariff => OnTariffRemoved(newTariff.Convert())),
				TypeSwitch.Case<Contracts.Subscription>(
					newSubscription =>
						{
							// The contract's Name is overwritten with a single space before
							// conversion; OnSubscriptionRemoved matches only by Id, so the name
							// takes no part in the removal shown here.
							newSubscription.Name = " ";
							OnSubscriptionRemoved(newSubscription.Convert());
						}),
				TypeSwitch.Case<Contracts.SubscriptionV2>(
					newSubscription =>
						{
							newSubscription.Name = " ";
							OnSubscriptionRemoved(newSubscription.Convert());
						}),
				TypeSwitch.Case<Contracts.DeviceProperty>(
					newDeviceProperty => OnMeasureRemoved(newDeviceProperty.Convert())),
				TypeSwitch.Case<Contracts.DevicePropertyV2>(
					newDeviceProperty => OnMeasureRemoved(newDeviceProperty.Convert())),
				TypeSwitch.Case<Contracts.MeasureHistory>(
					newMeasureHistory => OnMeasureHistoryRemoved(newMeasureHistory.Convert())),
				TypeSwitch.Case<Contracts.EnergyGathering>(
					newEnergyGathering => OnEnergyGatheringRemoved(newEnergyGathering)),
				TypeSwitch.Default(() => FireNotSupportedHistoryItem(item)));
		}
		#endregion

		#region OnSubscriptionRemoved (void OnSubscriptionRemoved(SubscriptionItem subscription))
		/// <summary>
		/// Called when a subscription is removed.
		/// </summary>
		/// <param name="subscription">The removed subscription instance.</param>
		void OnSubscriptionRemoved(SubscriptionItem subscription)
		{
			if (subscription == null)
				throw new ArgumentNullException("subscription");

			// Unknown ids are ignored; outside PartialData cache mode only the in-memory list
			// changes.
			SubscriptionItem currentSubscription = GetSubscription(subscription.Id);

			if (currentSubscription != null)
			{
				m_Subscriptions.Remove(currentSubscription);

				if (m_HistoryCacheService.CurrentMode == HistoryCacheMode.PartialData)
				{
					m_HistoryCacheService.DeleteHistorySubscriptionItem(currentSubscription.Id);
				}
			}
		}
		#endregion

		#region void OnTariffRemoved(TariffItem tariff)
		/// <summary>
		/// Called when a tariff is removed.
		/// </summary>
		/// <param name="tariff">The removed tariff instance.</param>
		void OnTariffRemoved(TariffItem tariff)
		{
			if (tariff == null)
				throw new ArgumentNullException("tariff");

			// The tariff is taken out of its owning subscription's Tariffs before
			// UpdateCurrentTariff runs, so that call sees the list without it; only afterwards is
			// it removed from m_Tariffs and, in PartialData mode, from the cache.
			TariffItem currentTariff = GetTariff(tariff.Id);

			SubscriptionItem subscription = GetSubscription(currentTariff.SubscriptionId);

			subscription.Tariffs.Remove(currentTariff);
			subscription.UpdateCurrentTariff();

			m_Tariffs.Remove(currentTariff);

			if (m_HistoryCacheService.CurrentMode == HistoryCacheMode.PartialData)
			{
				m_HistoryCacheService.DeleteHistoryTariffItem(currentTariff.Id);
			}
		}
		#endregion

		#region void OnMeasureRemoved(Measure measure)
		/// <summary>
		/// Called when a measure is removed.
		/// </summary>
		/// <param name="measure">The removed measure instance.</param>
		void OnMeasureRemoved(Measure measure)
		{
			if (measure == null)
				throw new ArgumentNullException("measure");

			// The stored measure is looked up before Locker is taken; every history whose
			// MeasureId equals the given id is then dropped, and the event carries the instance
			// passed in rather than the stored one.
			Measure currentMeasure = GetMeasure(measure.Id);

			lock (Locker)
			{
				m_MeasureHistories.RemoveAll(history => history.MeasureId == measure.Id);
				EventAggregator.GetEvent<MeasureChangedEvent>().Publish(measure);
			}

			// Cached period items are deleted only for a measure that was stored, since
			// DeleteHistoryPeriodItems receives the stored instance.
			if (currentMeasure != null && m_HistoryCacheService.CurrentMode == HistoryCacheMode.PartialData)
			{
				m_HistoryCacheService.DeleteHistoryPeriodItems(currentMeasure);
			}
		}
		#endregion

		#region OnEnergyGatheringRemoved (void OnEnergyGatheringRemoved(EnergyGathering energyGathering))
		/// <summary>
		/// Called when a EnergyGathering is removed.
		/// </summary>
		/// <param name="energyGathering">The removed EnergyGathering instance.</param>
		void OnEnergyGatheringRemoved(Contracts.EnergyGathering energyGathering)
		{
			if (energyGathering == null)
			{
				throw new ArgumentNullException("energyGathering");
			}

			lock (Locker)
			{
				m_EnergyGathering = this.HistoryServant.GetAllEnergyGatherings();
				EventAggregator.GetEvent<EnergyGatheringChangedEvent>().Publish(energyGathering);

			}
		}
		#endregion

		#region OnMeasureHistoryRemoved (void OnMeasureHistoryRemoved(MeasureHistory measureHistory))
		/// <summary>
		/// Called when a measure history is removed.
		/// </summary>
		/// <param name="measureHistory">The removed measure history instance.</param>
		void OnMeasureHistoryRemoved(Business.History.Model.History.MeasureHistory measureHistory)
		{
			if (measureHistory == null)
				throw new ArgumentNullException("measureHistory");

			// With Id -1 the history is located by its MeasureId and StartDate instead of by its
			// own id.
			if (measureHistory.Id == -1)
			{
				int measureId = measureHistory.MeasureId;
				DateTime historyDate = measureHistory.StartDate;
				Measure measure = GetMeasure(measureId);

				IEnumerable<Business.History.Model.History.MeasureHistory> histories = GetMeasureHistoryOfMeasure(measureId);

				// SingleOrDefault throws InvalidOperationException if two histories of the measure
				// share this start date.
				Business.History.Model.History.MeasureHistory removedHistory = histories.SingleOrDefault(history => history.StartDate == historyDate);

				// When no start date matches, every history of the measure is dropped, together
				// with its cached period items in PartialData mode; e.g. measure 5 with histories
				// starting D1 and D2 and a request for D3 loses both, while a request for D2
				// removes only that one.
				if (removedHistory == null)
				{
					if (m_HistoryCacheService.CurrentMode == HistoryCacheMode.PartialData)
					{
						m_HistoryCacheService.DeleteHistoryPeriodItems(measure);
					}

					lock (Locker)
					{
						m_MeasureHistories.RemoveAll(history => history.MeasureId == measureId);
					}
				}
				else
				{
					lock (Locker)
					{
						m_MeasureHistories.Remove(removedHistory);
					}
				}
			}
			else
			{
				// With a real id, a history that is not stored is ignored.
				Business.History.Model.History.MeasureHistory currentMeasure = GetMeasureHistory(measureHistory.Id);

				if (currentMeasure != null)
				{
					lock (Locker)
					{
						m_MeasureHistories.Remove(currentMeasure);
					}
				}
			}
		}
		#endregion

		#region ManageHistoryItemData (void ManageHistoryItemData(HistoryItemData itemData))
		/// <summary>
		/// Manages the history item data.
		/// </summary>
		/// <param name="itemData">The history item data.</param>
		void ManageHistoryItemData(Contracts.HistoryItemData itemData)
		{
			ThrowHelper.TryIfNullThrowArgumentNullException(itemData, "itemData");

			// The numeric Type is cast to HistoryItemType; only tariff, subscription and
			// device-property data are handled, and any other code throws NotSupportedException,
			// unlike the item handlers, which report unsupported types through
			// FireNotSupportedHistoryItem.
			switch ((HistoryItemType) itemData.Type)
			{
				case HistoryItemType.Tariff:
					OnTariffDataChanged(itemData.Id, itemData.Data);
					break;
				case HistoryItemType.Subscription:
					OnSubscriptionDataChanged(itemData.Id, itemData.Data);
					break;
				case HistoryItemType.DeviceProperty:
					OnMeasureDataChanged(itemData.Id, itemData.Data);
					break;
				default:
					throw new NotSupportedException("HistoryItemType not supported");
			}
		}
		#endregion

		#region ZipData (byte[] ZipData(string str))
		/// <summary>
		/// Compresses the data.
		/// </summary>
		/// <param name="str">The unzip string.</param>
		/// <returns>A <see cref="byte"/> value corresponding to the zip data.</returns>
		static byte[] ZipData(string str)
		{
			// An empty string is rejected with ArgumentNullException just like null.
			if (string.IsNullOrEmpty(str))
				throw new ArgumentNullException("str");

			// UTF-8 encoding matches the decoding used in UnzipData.
			byte[] data = Encoding.UTF8.GetBytes(str);

			return DataZipper.ZipData(data);
		}
		#endregion

		#region UnzipData (string UnzipData(byte[] data))
		/// <summary>
		/// Decompresses the data.
		/// </summary>
		/// <param name="data">The zip data to decompress.</param>
		/// <returns>A <see cref="string"/> value corresponding to the decompressed data.</returns>
		static string UnzipData(byte[] data)
		{
			if (data == null)
				throw new ArgumentNullException("data");

			// An empty array yields String.Empty without calling DataZipper; only null is
			// rejected.
			if (data.Length == 0)
				return String.Empty;

			byte[] rawData = DataZipper.UnzipData(data);
			return Encoding.UTF8.GetString(rawData, 0, rawData.Length);
		}
		#endregion

		#region OnTariffDataChanged (void OnTariffDataChanged(int id, byte[] data))
		/// <summary>
		/// Called when tariff data changed.
		/// </summary>
		/// <param name="id">Id of the tariff to update.</param>
		/// <param name="data">new data</param>
		void OnTariffDataChanged(int id, byte[] data)
		{
			if (data == null)
				throw new ArgumentNullException("data");

			// Null data is rejected before the lookup; unknown ids and the EmptyTariff sentinel
			// are then skipped without unzipping anything.
			TariffItem tariff = GetTariff(id);
			if (tariff == null || ReferenceEquals(tariff, TariffItem.EmptyTariff)) return;
			string datav = UnzipData(data);
			UpdateTariffFromData(tariff, datav);
		}
		#endregion

		#region OnSubscriptionDataChanged (void OnSubscriptionDataChanged(int id, byte[] data))
		/// <summary>
		/// Called when subscription data changed.
		/// </summary>
		/// <param name="id">Id of the subscription to update.</param>
		/// <param name="data">new data</param>
		void OnSubscriptionDataChanged(int id, byte[] data)
		{
			if (data == null)
				throw new ArgumentNullException("data");

			SubscriptionItem subscription = GetSubscription(id);
			// Unknown subscriptions are skipped silently, before the payload is unzipped.
			if (subscription == null) return;
			string datav = UnzipData(data);
			UpdateSubscriptionFromData(subscription, datav);
		}
		#endregion

		#region OnMeasureDataChanged (void OnMeasureDataChanged(int id, byte[] data))
		/// <summary>
		/// Called when measure data changed.
		/// </summary>
		/// <param name="id">Id of the measure to update.</param>
		/// <param name="data">new data</param>
		void OnMeasureDataChanged(int id, byte[] data)
		{
			if (data == null)
				throw new ArgumentNullException("data");

			Measure measure = GetMeasure(id);
			// Unlike tariffs and subscriptions, an unknown measure id throws ArgumentException.
			if (measure == null)
				throw new ArgumentException("unknown measure id", "id");

			// The bytes are passed on as received; UnzipData is not applied on this path.
			measure.UpdateReferenceModes(data);

			EventAggregator.GetEvent<MeasureChangedEvent>().Publish(measure);
		}
		#endregion

		#region OnHistoryItemsChanged (void OnHistoryItemsChanged(object sender, HistoryItemsEventArgs e))
		/// <summary>
		/// Called when history items changed.
		/// </summary>
		/// <param name="sender">The servant.</param>
		/// <param name="e">The <see cref="HistoryItemsEventArgs"/> instance containing the event data.</param>
		void OnHistoryItemsChanged(object sender, HistoryItemsEventArgs e)
		{
			// A null argument is ignored; otherwise each item is handed to
			// ManageHistoryItemOperation in order.
			if (e != null)
			{
				e.Data.ForEach(ManageHistoryItemOperation);
			}
		}
		#endregion

		#region OnHistoryItemsDataChanged (void OnHistoryItemsDataChanged(object sender, HistoryItemsDataEventArgs e))
		/// <summary>
		/// Called when history item data changed.
		/// </summary>
		/// <param name="sender">The servant.</param>
		/// <param name="e">The <see cref="HistoryItemsDataEventArgs"/> instance containing the event data.</param>
		void OnHistoryItemsDataChanged(object sender, HistoryItemsDataEventArgs e)
		{
			if (e != null)
			{
				// Each data item goes through ManageHistoryItemData in order, so the type-code
				// switch there decides which handler updates which stored item.
				e.Data.ForEach(ManageHistoryItemData);
			}
		}
		#endregion
		#endregion

		#region Protected

		#region OnCommunicationConnected (void OnCommunicationConnected(object sender))
		/// <summary>
		/// Called when a communication is connected.
		/// </summary>
		/// <param name="sender">The sender.</param>
		protected override void OnCommunicationConnected(object sender)
		{
			if (HistoryServant != null)
			{
				// These subscriptions pair with the detaches in the lost, closing and disconnected
				// handlers; without them a reconnect would attach each handler again and every
				// notification would be processed twice.
				HistoryServant.HistoryItemsChanged += OnHistoryItemsChanged;
				HistoryServant.HistoryItemsDataChanged += OnHistoryItemsDataChanged;
			}
		}
		#endregion

		#region OnCommunicationLost (void OnCommunicationLost(object sender))
		/// <summary>
		/// Called when a communication is lost.
		/// </summary>
		/// <param name="sender">The sender.</param>
		protected override void OnCommunicationLost(object sender)
		{
			if (HistoryServant != null)
			{
				HistoryServant.HistoryItemsChanged -= OnHistoryItemsChanged;
				HistoryServant.HistoryItemsDataChanged -= OnHistoryItemsDataChanged;
			}

			// History data is cleared even when HistoryServant is null, so stale items do not
			// survive the lost connection.
			ClearHistoryData();
		}
		#endregion

		#region OnServerClosing (void OnServerClosing(object sender))
		/// <summary>
		/// Called when the server is closing.
		/// </summary>
		/// <param name="sender">The sender.</param>
		protected override void OnServerClosing(object sender)
		{
			if (HistoryServant != null)
			{
				HistoryServant.HistoryItemsChanged -= OnHistoryItemsChanged;
				HistoryServant.HistoryItemsDataChanged -= OnHistoryItemsDataChanged;
			}

			// Detaches and clears the same way as OnCommunicationLost.
			ClearHistoryData();
		}
		#endregion

		#region OnCommunicationDisconnected (void OnCommunicationDisconnected(object sender))
		/// <summary>
		/// Called when the communication is disconnected.
		/// </summary>
		/// <param name="sender">The sender.</param>
		protected override void OnCommunicationDisconnected(object sender)
		{
			if (HistoryServant != null)
			{
				HistoryServant.HistoryItemsChanged -= OnHistoryItemsChanged;
				HistoryServant.HistoryItemsDataChanged -= OnHistoryItemsDataChanged;
			}

			// Detaches and clears the same way as OnCommunicationLost.
			ClearHistoryData();
		}
		#endregion
		#endregion
		#endregion

	}
}
