/*
 * Defines the dashboard payloads: DataSlice, a snapshot of radios, per-site and per-group diff
 * counts, alias lists and generation time, with RadioInfo entries nested inside it; and LiveData,
 * current counters plus three history series. Each type writes its fields in a fixed order that
 * its Deserialize reads back, so a new field must sit at the same position in both methods. Lists
 * are framed by ExWriteCount and ExReadCount: items follow only when the count call returns true,
 * and otherwise the reader leaves the field unassigned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Commands.Dashboard {
	public class DataSlice : ISerializableObject
	{
		public List<RadioInfo> Radios;
		public List<(int Count, int SiteId)> LastSitesDiff;
		public List<(int Count, int GroupId)> LastGroupsDiff;
		public List<(int Id, string Alias)> RadioAliases;
		public List<(int Id, string Alias)> GroupAliases;
		public List<(int Id, string Alias)> SiteAliases;
		public int TopCount;
		public DateTimeEx GenerationTime;

		public DataSlice()
		{
		}

		/// <summary>
		/// Deserializes at once, so a DataSlice built from a stream is complete when the
		/// constructor returns.
		/// </summary>
		public DataSlice(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public void Serialize(BinaryWriter writer)
		{
			// Each RadioInfo writes itself inline, so a radio's group list sits nested inside the
			// Radios block and must be fully read before LastSitesDiff starts.
			if (writer.ExWriteCount(Radios?.Count)) foreach (var radio in Radios) radio.Serialize(writer);
			// The tuples go through ExWrite; the reader matches them with ExReadInt32Pair for the
			// (Count, Id) diff pairs and ExReadIntStringPair for the (Id, Alias) pairs.
			if (writer.ExWriteCount(LastSitesDiff?.Count)) foreach (var item in LastSitesDiff) writer.ExWrite(item);
			if (writer.ExWriteCount(LastGroupsDiff?.Count)) foreach (var item in LastGroupsDiff) writer.ExWrite(item);
			if (writer.ExWriteCount(RadioAliases?.Count)) foreach (var alias in RadioAliases) writer.ExWrite(alias);
			if (writer.ExWriteCount(GroupAliases?.Count)) foreach (var alias in GroupAliases) writer.ExWrite(alias);
			if (writer.ExWriteCount(SiteAliases?.Count)) foreach (var alias in SiteAliases) writer.ExWrite(alias);
			writer.Write(TopCount);
			GenerationTime.Serialize(writer);
		}

		public void Deserialize(BinaryReader reader)
		{
			// One count variable serves all six lists; each ExReadCount call overwrites it before
			// its loop runs.
			if (reader.ExReadCount(out var count))
			{
				Radios = new List<RadioInfo>(count);
				for (int i = 0; i < count; i++)
					Radios.Add(new RadioInfo(reader));
			}
			if (reader.ExReadCount(out count))
			{
				LastSitesDiff = new List<(int Count, int SiteId)>(count);
				for (int i = 0; i < count; i++)
					LastSitesDiff.Add(reader.ExReadInt32Pair());
			}
			if (reader.ExReadCount(out count))
			{
				LastGroupsDiff = new List<(int Count, int GroupId)>(count);
				for (int i = 0; i < count; i++)
					LastGroupsDiff.Add(reader.ExReadInt32Pair());
			}
			if (reader.ExReadCount(out count))
			{
				RadioAliases = new List<(int Id, string Alias)>(count);
				for (int i = 0; i < count; i++)
					RadioAliases.Add(reader.ExReadIntStringPair());
			}
			if (reader.ExReadCount(out count))
			{
				GroupAliases = new List<(int Id, string Alias)>(count);
				for (int i = 0; i < count; i++)
					GroupAliases.Add(reader.ExReadIntStringPair());
			}
			if (reader.ExReadCount(out count))
			{
				SiteAliases = new List<(int Id, string Alias)>(count);
				for (int i = 0; i < count; i++)
					SiteAliases.Add(reader.ExReadIntStringPair());
			}
			// TopCount and GenerationTime come after all six lists and are read unconditionally,
			// unlike the lists.
			TopCount = reader.ReadInt32();
			GenerationTime = DateTimeEx.Deserialize(reader, false);
		}		
	}

	/// <summary>
	/// One radio's site, id, device type, online state and group membership, written as three Int32
	/// values, a boolean and an optional list of Int32 group ids.
	/// </summary>
	public class RadioInfo : ISerializableObject
	{
		public int SiteId;
		public int RadioId;
		public DeviceType DeviceType;
		public bool IsOnline;
		public List<int> Groups;

		public RadioInfo()
		{
		}

		/// <summary>
		/// Stores the groups list by reference, so later changes the caller makes to that list show
		/// up in this RadioInfo.
		/// </summary>
		public RadioInfo(int siteId, int radioId, DeviceType type, bool online, List<int> groups)
		{
			SiteId = siteId;
			RadioId = radioId;
			DeviceType = type;
			IsOnline = online;
			Groups = groups;
		}

		public RadioInfo(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public void Serialize(BinaryWriter writer)
		{
			writer.Write(SiteId);
			writer.Write(RadioId);
			writer.Write((int)DeviceType);
			writer.Write(IsOnline);
			if (writer.ExWriteCount(Groups?.Count)) foreach (var gr in Groups) writer.Write(gr);
		}

		public void Deserialize(BinaryReader reader)
		{
			SiteId = reader.ReadInt32();
			RadioId = reader.ReadInt32();
			// The enum travels as its Int32 value; the cast accepts any integer, including ones
			// that match no DeviceType member.
			DeviceType = (DeviceType)reader.ReadInt32();
			IsOnline = reader.ReadBoolean();
			if (reader.ExReadCount(out var count))
			{
				Groups = new List<int>(count);
				for (int i = 0; i < count; i++)
					Groups.Add(reader.ReadInt32());
			}
		}
	}

	public class LiveData : ISerializableObject
	{
		public int Controllers;
		public int Sites;
		public int Repeaters;
		public int Radios;
		public int OnlineRadios;
		public int ActiveCalls;
		public int QueuedCalls;
		public List<int> OnlineRadiosHistory, ActiveCallsHistory, QueuedCallsHistory;

		public LiveData()
		{
		}

		/// <summary>
		/// Sets only the seven counters; the three history lists stay null, so Serialize passes
		/// null counts to ExWriteCount unless the lists are assigned afterwards.
		/// </summary>
		public LiveData(int controllers, int sites, int repeaters, int radios, int onlineRadios, int activeCalls, int queuedCalls)
		{
			Controllers = controllers;
			Sites = sites;
			Repeaters = repeaters;
			Radios = radios;
			OnlineRadios = onlineRadios;
			ActiveCalls = activeCalls;
			QueuedCalls = queuedCalls;
		}

		public LiveData(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public void Serialize(BinaryWriter writer)
		{
			writer.Write(Controllers);
			writer.Write(Sites);
			writer.Write(Repeaters);
			writer.Write(Radios);
			writer.Write(OnlineRadios);
			writer.Write(ActiveCalls);
			writer.Write(QueuedCalls);

			// The histories are written and read in the order online radios, active calls, queued
			// calls, each as a sequence of Int32 values behind its own count.
			if(writer.ExWriteCount(OnlineRadiosHistory?.Count))
				foreach(var v in OnlineRadiosHistory)
					writer.Write(v);

			if (writer.ExWriteCount(ActiveCallsHistory?.Count))
				foreach (var v in ActiveCallsHistory)
					writer.Write(v);

			if (writer.ExWriteCount(QueuedCallsHistory?.Count))
				foreach (var v in QueuedCallsHistory)
					writer.Write(v);
		}

		public void Deserialize(BinaryReader reader)
		{
			Controllers = reader.ReadInt32();
			Sites = reader.ReadInt32();
			Repeaters = reader.ReadInt32();
			Radios = reader.ReadInt32();
			OnlineRadios = reader.ReadInt32();
			ActiveCalls = reader.ReadInt32();
			QueuedCalls = reader.ReadInt32();

			if(reader.ExReadCount(out var count))
			{
				OnlineRadiosHistory = new List<int>(count);
				for (var i = 0; i < count; ++i)
					OnlineRadiosHistory.Add(reader.ReadInt32());
			}

			if (reader.ExReadCount(out count))
			{
				ActiveCallsHistory = new List<int>(count);
				for (var i = 0; i < count; ++i)
					ActiveCallsHistory.Add(reader.ReadInt32());
			}

			if (reader.ExReadCount(out count))
			{
				QueuedCallsHistory = new List<int>(count);
				for (var i = 0; i < count; ++i)
					QueuedCallsHistory.Add(reader.ReadInt32());
			}
		}
	}
} 
