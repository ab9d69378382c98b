/*
 * Keeps pending part deliveries in PlayerPrefs as JSON that maps each part key to a list of float
 * seconds counted from Misc.DefaultDate(). Every public call reloads that dictionary from
 * PlayerPrefs. Each save goes through RemoveOldDates, which credits a part through
 * GlobalData.AddPart for every delivery whose time has passed. Update therefore hands over arrived
 * parts just by reloading and saving.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Utils;

namespace Gameplay
{
	public static class DeliveryData
	{
		static private List<DateTime> GetPartDeliveries(string part)
		{
			var summaries = GetPartsWithDeliveries();
			// The empty list is added only to a freshly loaded copy and is never saved.
			if (!summaries.ContainsKey(part))
				summaries[part] = new List<DateTime>();
			return summaries[part];
		}
		
		public static Dictionary<string, List<DateTime>> GetPartsWithDeliveries()
		{
			if (!PlayerPrefs.HasKey("deliveries"))
				return EmptyDictionary();
			var dictRaw = JSONHelper.Deserialize<Dictionary<string, List<float>>>(PlayerPrefs.GetString("deliveries"));
			var deliveryDict = new Dictionary<string, List<DateTime>>();
			foreach (string key in dictRaw.Keys) {
				deliveryDict[key] = new List<DateTime>();
				for (int i = 0; i < dictRaw[key].Count; i++) {
					float secs = dictRaw[key][i];
					// Stored floats are seconds after Misc.DefaultDate(); SaveDictionary turns
					// dates back into floats with ToFloat.
					var date = Misc.DefaultDate().AddSeconds(secs);
					deliveryDict[key].Add(date);
				}
			}
			return deliveryDict;
		}

		public static void Update()
		{
			SaveDictionary(GetPartsWithDeliveries());
		}
		
		static void SaveDictionary(Dictionary<string, List<DateTime>> dict)
		{
			// Elapsed deliveries are credited and dropped before the data is written.
			dict = RemoveOldDates(dict);
			var serializableDict = new Dictionary<string, List<float>>();
			foreach (string key in dict.Keys) {
				serializableDict[key] = new List<float>();
				for (int i = 0; i < dict[key].Count; i++) {
					serializableDict[key].Add(dict[key][i].ToFloat());
				}
			}
			string json = JSONHelper.ToJSON(serializableDict, 0, true);
			PlayerPrefs.SetString("deliveries", json);
		}

		public static void AddDelivery(string part, DateTime deliveryTime, int quantity = 1)
		{
			var summaries = GetPartsWithDeliveries();
			if (!summaries.ContainsKey(part))
				summaries[part] = new List<DateTime>();
			// quantity copies share the same timestamp, which lets RemoveNextDelivery take them
			// out as one batch.
			for (int i = 0; i < quantity; i++)
				summaries[part].Add(deliveryTime);
			SaveDictionary(summaries);
		}

		public static bool HasDelivery(string part)
		{
			var deliveries = GetPartDeliveries(part);
			// Reads the stored list as it is, so a delivery whose time has passed still counts
			// until the next save removes it.
			return deliveries != null && deliveries.Count > 0;
		}

		public static DateTime GetNextDeliveryTime(string part)
		{
			var deliveries = GetPartDeliveries(part);
			var upcomingDeliveries = deliveries.Where(d => d > DateTime.Now);
			var upcomingDeliveriesOrdered = upcomingDeliveries.OrderBy(d => d);
			// Returns default(DateTime), DateTime.MinValue, when no delivery lies in the future.
			return upcomingDeliveriesOrdered.FirstOrDefault();
		}
		
		public static void RemoveNextDelivery(string part) 
		{
			var deliveries = GetPartsWithDeliveries();
			if (deliveries.ContainsKey(part) && deliveries[part].Count > 0) {
				// Takes the earliest date, whether or not it has passed yet.
				var firstDate = deliveries[part].Min();
				var datesToRemove = deliveries[part]
					.Select(dt => new { dt = dt, time = (dt - firstDate).TotalSeconds })
					.Where(a => a.time < 1)
					.Select(a => a.dt)
					.ToArray();
				foreach (var date in datesToRemove)
				{
					GlobalData.AddPart(part);
					// List.Remove drops one matching entry per call, so duplicate timestamps are
					// each removed and each credited.
					deliveries[part].Remove(date);
				}
				SaveDictionary(deliveries);
			}
		}

		static Dictionary<string, List<DateTime>> RemoveOldDates(Dictionary<string, List<DateTime>> dict)
		{
			var keys = dict.Keys.ToList();
			foreach (string key in keys) {
				var deliveryList = dict[key];
				// i advances only when nothing is removed, because RemoveAt moves the next item
				// into slot i.
				for (int i = 0; i < deliveryList.Count; ) {
					var dateTime = deliveryList[i];
					if (dateTime <= DateTime.Now) { 
						GlobalData.AddPart(key);
						deliveryList.RemoveAt(i);
					}
					else
						i++;
				}
				dict[key] = deliveryList;
			}
			return dict;
		}

		static Dictionary<string, List<DateTime>> EmptyDictionary() { return new Dictionary<string, List<DateTime>>(); }
	}
}
